namespace VSCleaner.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Input;
    using Common;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using VSCleaner.Properties;

    /// <summary>
    /// Keeps the folder list in user settings and deletes files under bin, obj and clientbin
    /// subfolders of each listed folder.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase {
        /// <summary>
        /// IsCleanAvailable
        /// </summary>
        private bool isCleanAvailable;
        public bool IsCleanAvailable {
            get { return isCleanAvailable; }
            set { 
                isCleanAvailable = value;
                RaisePropertyChanged("IsCleanAvailable");
            }
        }
        /// <summary>
        /// FolderList
        /// </summary>
        private ObservableCollection<string> folderList;
        public ObservableCollection<string> FolderList {
            get { return folderList; }
            set { 
                folderList = value;
                RaisePropertyChanged("FolderList");
            }
        }
        /// <summary>
        /// AddFolderCommand
        /// </summary>
        private ICommand addFolderCommand;
        public ICommand AddFolderCommand {
            get { return addFolderCommand; }
            set { 
                addFolderCommand = value;
                RaisePropertyChanged("AddFolderCommand");
            }
        }
        /// <summary>
        /// CleanCommand
        /// </summary>
        private ICommand cleanCommand;
        public ICommand CleanCommand {
            get { return cleanCommand; }
            set { 
                cleanCommand = value;
                RaisePropertyChanged("CleanCommand");
            }
        }
        private List<string> deleteFolderList;
        public List<string> DeleteFolderList {
            get { return deleteFolderList; }
            set { 
                deleteFolderList = value;
                RaisePropertyChanged("DeleteFolderList");
            }
        }
        private List<string> deleteFileList;
        public List<string> DeleteFileList {
            get { return deleteFileList; }
            set { 
                deleteFileList = value;
                RaisePropertyChanged("DeleteFileList");
            }
        }
        /// <summary>
        /// CleanInProgressVisibility
        /// </summary>
        private Visibility cleanInProgressVisibility;
        public Visibility CleanInProgressVisibility {
            get { return cleanInProgressVisibility; }
            set { 
                cleanInProgressVisibility = value;
                RaisePropertyChanged("CleanInProgressVisibility");
            }
        }
        /// <summary>
        /// ProgressValue
        /// </summary>
        private int progressValue;
        public int ProgressValue {
            get { return progressValue; }
            set { 
                progressValue = value;
                RaisePropertyChanged("ProgressValue");
            }
        }

        public MainWindowViewModel() {
            AddFolderCommand = new RelayCommand(AddFolder);
            CleanCommand = new RelayCommand(Clean);
            // This creates FolderList, so it must run before anything reads FolderList.
            LoadFromSettings();
            //Set Visibility to Collapse
            CleanInProgressVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Delete bin and OBJ folder content
        /// </summary>
        private void Clean() {
            CleanInProgressVisibility = Visibility.Visible;
            //Get the Bin and OBJ folder
            DeleteFolderList = new List<string>();
            // Both lists are rebuilt on every run so results from an earlier clean are never
            // reprocessed.
            DeleteFileList = new List<string>();

            // Progress jumps through fixed steps of 10, 40, 85 and 100, not in proportion to the
            // files processed.
            ProgressValue = 10;
            //Iterate to Finds the Bin and OBJ folder first level
            foreach (string folder in folderList.Where(Directory.Exists)) {
                // Listed folders that no longer exist on disk are skipped by the Exists filter.
                var foldersPath = Directory.GetDirectories(folder);
                foreach (var folderPath in foldersPath) {
                    // ToLower makes the name match case-insensitive, so Bin, OBJ and ClientBin
                    // qualify. Only direct children of each listed folder are checked, not nested
                    // projects.
                    string folderName = Path.GetFileName(folderPath).ToLower();
                    if (folderName == "bin" || folderName == "obj" || folderName == "clientbin") {
                        DeleteFolderList.Add(folderPath);
                    }
                }
            }

            ProgressValue = 40;
            //Iterate to Finds the Files in the respective collection folders
            if (DeleteFolderList.Count > 0) {
                foreach (var item in DeleteFolderList) {
                    // Only files are collected, so the matched directories and their
                    // subdirectories stay in place, emptied.
                    DeleteFileList.AddRange(Directory.GetFiles(item, "*", SearchOption.AllDirectories));
                }
            }
            ProgressValue = 85;
            //Delete all files, leaving those in use or protected
            int leftCount = 0;
            foreach (var file in DeleteFileList) {
                //Delete the file
                try {
                    // Locked or read-only files raise IOException or UnauthorizedAccessException.
                    // They are counted and skipped so the remaining files still get deleted.
                    // Exists skips files already gone since the scan.
                    if (File.Exists(file)) File.Delete(file);
                } catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) {
                    leftCount++;
                }
            }

            ProgressValue = 100;
            //Set Visibility to Collapse
            CleanInProgressVisibility = Visibility.Collapsed;

            //Show the message to user
            string message = leftCount == 0 ? "VS Folders are cleaned." : "VS Folders are cleaned, " + leftCount + " files in use or protected were left.";
            System.Windows.MessageBox.Show(message, "Clean Finished", MessageBoxButton.OK);
        }

        /// <summary>
        /// Show the Folder in which the user wants to clean the bin and Obj folder
        /// </summary>
        private void AddFolder() {
            var folderBrowser = new FolderBrowserDialog();
            folderBrowser.ShowNewFolderButton = false;
            if (folderBrowser.ShowDialog() == DialogResult.OK) {
                // A path already in the list is not added again, but settings are still saved.
                // Availability is rechecked even when the dialog is cancelled.
                string path = folderBrowser.SelectedPath;
                //Check for duplicate entries of folders
                if (!FolderList.Contains(path))
                    FolderList.Add(path);
                //Save Folder List in Setting
                SaveInSettings();
            }
            //Check if Clean is available
            CheckIfCleanAvailable();
        }
        /// <summary>
        /// Load folder list from Settings
        /// </summary>
        private void LoadFromSettings() {
            // Folders may be null, for instance before anything was saved. In that case the list
            // stays empty.
            StringCollection folderStringCollection = Settings.Default.Folders;
            FolderList = new ObservableCollection<string>();

            //Load from settings
            if (folderStringCollection != null) {
                foreach (string path in folderStringCollection) {
                    FolderList.Add(path);
                }
            }

            //Check if Clean is available
            CheckIfCleanAvailable();
        }
        /// <summary>
        /// Convert the ObservableCollection to StringCollection to and Save it in Settings
        /// </summary>
        public void SaveInSettings() {
            // This replaces the stored collection with a fresh copy, and Save persists it to
            // user-scoped settings.
            Settings.Default.Folders = FolderList.ToStringCollection();
            Settings.Default.Save();
        }
        /// <summary>
        /// Check if the CleanCommamd is Available
        /// </summary>
        public void CheckIfCleanAvailable() {
            // FolderList changes are not observed here, so every caller that edits the list must
            // call this afterwards.
            if (FolderList.Count > 0)
                IsCleanAvailable = true;
            else
                IsCleanAvailable = false;
        }
    }
}
