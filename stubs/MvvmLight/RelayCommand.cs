// Stand-in for MVVM Light's RelayCommand: the MvvmLightLibs package is not served here.
namespace GalaSoft.MvvmLight.Command {
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Command that runs the given action; it can always execute
    /// </summary>
    public class RelayCommand : ICommand {
        private readonly Action execute;

        public RelayCommand(Action execute) {
            // Null is stored without a check; MVVM Light throws ArgumentNullException.
            this.execute = execute;
        }

        /// <summary>
        /// Never raised: CanExecute does not change
        /// </summary>
        public event EventHandler CanExecuteChanged {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) {
            return true;
        }

        public void Execute(object parameter) {
            execute();
        }
    }
}
