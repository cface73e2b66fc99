/*
 * Drives the app through the Phone harness and checks screen text, the shared session and saved
 * preferences; tests that start the app each use a new temporary preference file. Parallel runs
 * are off because Phone and App keep static state. The sign-in test also needs the stub servers
 * running.
 */
using AlumniApp.Models;
using AlumniApp.Views;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlumniApp.Tests;

public class AppTests
{
    private static string NewStore() => Path.Combine(Path.GetTempPath(), $"alumniapp-{Guid.NewGuid()}.json");

    [Fact]
    public void StartRestoresTheSavedSession()
    {
        var store = NewStore();
        Phone.Start(store);
        Assert.Contains("[Login or Register]", Phone.Screen());

        var session = App.ViewModel.Session;
        (session.AlumniID, session.DisplayName, session.EmailAddress) = ("RX-1", "Ada", "ada@example.edu");
        App.SaveSession();
        // Starting again on the same file checks that SaveSession wrote the session to preferences
        // and Start read it back.
        Phone.Start(store);

        session = App.ViewModel.Session;
        Assert.Equal(("RX-1", "Ada", "ada@example.edu"), (session.AlumniID, session.DisplayName, session.EmailAddress));
        Assert.Contains("[Ada]", Phone.Screen());
    }

    [Fact]
    public async Task HomePageListsTheCategoriesForTheSession()
    {
        Phone.Start(NewStore());
        var screen = Phone.Screen();
        Assert.Contains("- event Events", screen);
        Assert.DoesNotContain("Directory", screen);
        Assert.DoesNotContain("Giving", screen);

        // More toggles: the first tap adds Giving and Contact Us, the second removes them.
        Phone.Tap("More");
        Assert.Contains("- volunteer_activism Giving", Phone.Screen());
        Phone.Tap("More");
        Assert.DoesNotContain("Giving", Phone.Screen());

        // Tapping a row sets SelectedItem, which runs OnCategorySelected and pushes the web page.
        Phone.Tap("Events");
        var session = App.ViewModel.Session;
        Assert.Equal(("Events", "https://alumni.renrirex.edu/events"), (session.PageTitle, session.Url));
        Assert.Equal("== Events\nweb: https://alumni.renrirex.edu/events", Phone.Screen());

        // Signed in on a page above it, the home page reloads when it appears again.
        session.AlumniID = "RX-1";
        await Phone.CurrentPage.Navigation.PopAsync();
        Assert.Contains("- contacts Directory", Phone.Screen());

        session.AlumniID = "";
        var refreshView = Phone.CurrentPage.GetVisualTreeDescendants().OfType<RefreshView>().Single();
        // Setting IsRefreshing fires the Refreshing event, whose handler reloads the list and
        // clears the shared state the view is bound to.
        refreshView.IsRefreshing = true;
        Assert.DoesNotContain("Directory", Phone.Screen());
        Assert.False(refreshView.IsRefreshing);
    }

    [Fact]
    public void SetPropertyNotifiesOnlyOnChange()
    {
        var session = new Session();
        var changed = new List<string?>();
        session.PropertyChanged += (_, e) => changed.Add(e.PropertyName);
        session.DisplayName = "Ada";
        // The repeated equal value raises nothing, so only two names are recorded.
        session.DisplayName = "Ada";
        session.AlumniID = "RX-1";
        Assert.Equal(["DisplayName", "AlumniID"], changed);
    }

    // Needs the stand-ins that stubs/run starts; its default user is the first member of members.json.
    [Fact]
    public void MembershipCardSignsInAndShowsTheMember()
    {
        var store = NewStore();
        Phone.Start(store);
        Phone.Tap("Login or Register");
        Assert.IsType<MembershipView>(Phone.CurrentPage);
        // Polls for up to about 30 seconds, 120 waits of 250 ms, until the sign-in flow has saved
        // the member's name under the alumniname preference.
        for (int i = 0; i < 120 && Preferences.Get("alumniname", "") != "Ada Okafor"; i++)
            Thread.Sleep(250);

        var session = App.ViewModel.Session;
        Assert.Equal(("RX-2009-10482", "Ada Okafor", "ada.okafor@alumni.renrirex.edu"), (session.AlumniID, session.DisplayName, session.EmailAddress));
        Assert.Contains("barcode: RX-2009-10482", Phone.Screen());

        // Restarting on the same store checks that the signed-in member was persisted, not just
        // held in memory.
        Phone.Start(store);
        session = App.ViewModel.Session;
        Assert.Equal(("RX-2009-10482", "Ada Okafor", "ada.okafor@alumni.renrirex.edu"), (session.AlumniID, session.DisplayName, session.EmailAddress));
        Assert.Contains("[Ada Okafor]", Phone.Screen());
    }
}
