/*
 * Gives view models SetProperty, which stores a new value and raises PropertyChanged with the
 * caller's property name, doing nothing when the value equals the current one.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AlumniApp.ViewModels
{
    public class ObservableViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
