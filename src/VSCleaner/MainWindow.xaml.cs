namespace VSCleaner {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using VSCleaner.ViewModel;
    
    
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window {
        
        private MainWindowViewModel dataContext;
        
        public MainWindow() {
            this.InitializeComponent();
            dataContext = new MainWindowViewModel();
            this.DataContext = dataContext;
        }
        
        private void RemoveClick(object sender, RoutedEventArgs e) {
            Button btnRemove = sender as Button;
            // The Tag must carry the folder path exactly as stored in FolderList, or nothing is
            // removed.
            string folderPath = btnRemove.Tag.ToString();

            //Check for valid folder path and remove
            if (dataContext.FolderList.Contains(folderPath)) {
                // Availability is rechecked and settings are saved only after an actual removal.
                dataContext.FolderList.Remove(folderPath);

                //Set CleanAvailable
                dataContext.CheckIfCleanAvailable();
                //Save Folder Collection in Settings
                dataContext.SaveInSettings();
            }
        }
    }
}
