/*
 * Holds the current page title and URL alongside a user's email address, alumni ID and display
 * name, each as a nullable property backed by a private field.
 */
using AlumniApp.ViewModels;

namespace AlumniApp.Models
{
    public class Session : ObservableViewModelBase
    {
        private string? pageTitle;
        public string? PageTitle 
        { 
            get => pageTitle;
            // Each setter hands its backing field by reference to the inherited SetProperty, which
            // can therefore write the field itself.
            set => SetProperty(ref pageTitle, value);
        }

        private string? url;
        public string? Url
        {
            get => url;
            set => SetProperty(ref url, value);
        }

        private string? emailAddress;
        public string? EmailAddress
        {
            get => emailAddress;
            set => SetProperty(ref emailAddress, value);
        }

        private string? alumniID;
        public string? AlumniID
        {
            get => alumniID;
            set => SetProperty(ref alumniID, value);
        }

        private string? displayName;
        public string? DisplayName
        {
            get => displayName;
            set => SetProperty(ref displayName, value);
        }
    }
}
