// Stand-in for MVVM Light's ViewModelBase: the MvvmLightLibs package is not served here.
namespace GalaSoft.MvvmLight {
    using System.ComponentModel;

    /// <summary>
    /// Base class of the view models: tells the bindings which property changed
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise PropertyChanged for the given property name
        /// </summary>
        public void RaisePropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
