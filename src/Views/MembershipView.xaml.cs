/*
 * Code-behind for a membership page that silently acquires a token when it is built. It then reads
 * the signed-in user's claims, looks up the member record by the email claim, and stores that
 * member's ID, display name and email in the shared session before saving it.
 */
using AlumniApp.Models;
using AlumniApp.MSALClient;
using AlumniApp.Services;
using Microsoft.Identity.Client;
using System.Linq;
using System.Security.Claims;

namespace AlumniApp.Views;

public partial class MembershipView
{
	public MembershipView()
	{
		BindingContext = App.ViewModel;
		InitializeComponent();
		// Started without being awaited, so the constructor returns before the session fields are
		// filled.
		SetViewDataAsync();
	}

    private async Task SetViewDataAsync()
	{
        try
        {
            await PublicClientSingleton.Instance.AcquireTokenSilentAsync();

            App.ViewModel.IdTokenClaims = PublicClientSingleton.Instance.MSALClientHelper.AuthResult.ClaimsPrincipal.Claims.Select(c => c.Value);
            // Null when the token carries no email claim; that null is stored and passed to the
            // member lookup.
            var emailAddress = PublicClientSingleton.Instance.MSALClientHelper.AuthResult.ClaimsPrincipal.FindFirst("email")?.Value;
            App.ViewModel.Session.EmailAddress = emailAddress;

            Member member = await new MembershipService().GetMemberDetails(emailAddress);

            App.ViewModel.Session.AlumniID = member.AlumniID;
            App.ViewModel.Session.DisplayName = member.DisplayName;
            // The email from the member record replaces the claim value stored above.
            App.ViewModel.Session.EmailAddress = member.Email;
            App.SaveSession();
        }
        catch (MsalUiRequiredException)
        {
            // Reached when silent acquisition needs user interaction; a new MembershipView inside
            // a new NavigationPage is pushed.
            await Application.Current.MainPage.Navigation.PushAsync(new NavigationPage(new MembershipView()));
        }
    }
}
