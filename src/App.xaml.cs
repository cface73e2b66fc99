/*
 * Starts the app by creating one shared view model, filling its session from stored preferences
 * and showing the main page inside a navigation stack. LoadSession and SaveSession copy the
 * session's ID, email and display name to and from three preference keys, so the view model must
 * exist before either runs.
 */
using AlumniApp.States;
using AlumniApp.ViewModels;
namespace AlumniApp;

public partial class App : Application
{
    /// <summary>
    /// Backing field for ViewModel; it stays null until the App constructor assigns it.
    /// </summary>
    private static MainViewModel viewModel;
    public static class AppConstants
    {
        public const bool IS_IOS = false;
        // ALUMNIAPP_AUTHORITY and ALUMNIAPP_API point the app at other servers, such as stand-ins.
        public static readonly string AUTHORITY = Environment.GetEnvironmentVariable("ALUMNIAPP_AUTHORITY")
            ?? "https://renrirexalumni.b2clogin.com/tfp/renrirexalumni.onmicrosoft.com/B2C_1_signin";
        public const string CLIENT_ID = "3f1c9a52-7d4e-4b8a-9c61-2e5f0d8b7a14";
        public static readonly string[] SCOPES = { "https://renrirexalumni.onmicrosoft.com/api/member.read" };
        public static readonly string API = Environment.GetEnvironmentVariable("ALUMNIAPP_API")
            ?? "https://alumni.renrirex.edu/api";
    }
    public App(RefreshViewState refreshViewState)
    {
        InitializeComponent();
        // Must come before LoadSession, which reads ViewModel.Session.
        viewModel = new MainViewModel();
        LoadSession();
        MainPage = new NavigationPage(new MainPage(refreshViewState));
    }

    public static void LoadSession()
    {
            // Missing keys fall back to empty strings, and the name to "Login or Register", so a
            // first launch looks signed out.
            ViewModel.Session.AlumniID = Preferences.Get("alumniid", "");
            ViewModel.Session.EmailAddress = Preferences.Get("alumniemail", "");
            ViewModel.Session.DisplayName = Preferences.Get("alumniname", "Login or Register");
    }
    public static void SaveSession()
    {
            // Keys must match those in LoadSession, or saved values won't reload.
            Preferences.Set("alumniid", ViewModel.Session.AlumniID);
            Preferences.Set("alumniemail", ViewModel.Session.EmailAddress);
            Preferences.Set("alumniname", ViewModel.Session.DisplayName);
    }

        public static MainViewModel ViewModel
        {
            get { return viewModel; }
            // Replacing the instance makes later LoadSession and SaveSession calls use the new
            // Session.
            set { viewModel = value; }
        }
}
