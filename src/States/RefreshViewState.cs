/*
 * Holds the refresh view's IsRefreshing flag and notifies bound views only when its value changes.
 */
using AlumniApp.ViewModels;

namespace AlumniApp.States
{
    public class RefreshViewState : ObservableViewModelBase
    {
        private bool isRefreshing;
        public bool IsRefreshing
        {
            get => isRefreshing;
            set => SetProperty(ref isRefreshing, value);
        }
    }
}
