using AlumniApp.States;
using AlumniApp.ViewModels;
namespace AlumniApp;

public partial class App : Application
{
    private static MainViewModel viewModel;
    public static class AppConstants
    {
        public const bool IS_IOS = false;
    }
    public App(RefreshViewState refreshViewState)
    {
        InitializeComponent();
        viewModel = new MainViewModel();
        // The view model has to exist before LoadSession, since LoadSession writes through the
        // static ViewModel property; the page is built afterwards so it sees the restored session.
        LoadSession();
        MainPage = new NavigationPage(new MainPage(refreshViewState));
    }

    public static void LoadSession()
    {
            ViewModel.Session.AlumniID = Preferences.Get("alumniid", "");
            ViewModel.Session.EmailAddress = Preferences.Get("alumniemail", "");
            // With no saved name, the display name falls back to "Login or Register" instead of
            // staying empty.
            ViewModel.Session.DisplayName = Preferences.Get("alumniname", "Login or Register");
    }
    /// <summary>
    /// Writes the same three keys that LoadSession reads, so the two must keep matching key names.
    /// </summary>
    public static void SaveSession()
    {
            Preferences.Set("alumniid", ViewModel.Session.AlumniID);
            Preferences.Set("alumniemail", ViewModel.Session.EmailAddress);
            Preferences.Set("alumniname", ViewModel.Session.DisplayName);
    }

        public static MainViewModel ViewModel
        {
            get { return viewModel; }
            set { viewModel = value; }
        }
}
