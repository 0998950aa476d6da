/*
 * Keeps the list of videos chosen for conversion. The list is filled either by files dropped onto
 * the window, which arrive as a FileDropMessage, or by the multi-select open dialog. Both paths
 * append one VideoItem per file path and collapse the hint text, while clearing empties the list
 * and shows the hint again. MainViewModel copies Videos through the locator when the conversion
 * view is reached, so this list is what gets converted.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using Ovik.Messaging;
using Ovik.Model;
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace Ovik.ViewModel
{
    public class VideoCollectionViewModel : ViewModelBase
    {
        #region Private Members
        private ObservableCollection<VideoItem> _videos;
        private Visibility _informationVisibility;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the VideoCollectionViewModel class.
        /// </summary>
        public VideoCollectionViewModel()
        {
            PickFiles = new RelayCommand(OnPickFiles);
            // Clear is enabled only while at least one video is listed.
            ClearFiles = new RelayCommand(OnClearFiles, ClearFilesCanExecute);
            _videos = new ObservableCollection<VideoItem>();

            // Watch for new files to be dragged and dropped.
            Messenger.Default.Register<FileDropMessage>(this, OnFileDrop);

            InformationText = "Drag video files to convert or click the pick file(s) button.";
            InformationVisibility = Visibility.Visible;
        }
        #endregion

        private bool ClearFilesCanExecute()
        {
            return Videos.Count > 0;
        }

        /// <summary>
        /// Adds all dropped files to our list of videos.
        /// </summary>
        private void OnFileDrop(FileDropMessage message)
        {
            foreach (string file in message.Files)
            {
                // The hint is collapsed inside the loop, so a drop with no files leaves it
                // showing.
                InformationVisibility = Visibility.Collapsed;

                // Paths are not checked for duplicates or type, so a file dropped twice is queued
                // twice.
                Videos.Add(new VideoItem
                {
                    Path = file
                });
            }
        }

        /// <summary>
        /// Opens the file dialog allowing selection of one or more files.
        /// </summary>
        private void OnPickFiles()
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.CheckFileExists = true;
            fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);
            fileDialog.Multiselect = true;
            fileDialog.Title = "Pick any video file(s) to convert";
            // Video Files is the default filter; All Files lets any file through.
            fileDialog.Filter = "Video Files |*.avi;*.wmv;*.mpg;*.mpeg;*.mp4;|All Files (*.*) |*.*";
            
            // ShowDialog returns bool?, so comparing with true treats a cancelled dialog as no
            // selection.
            if (fileDialog.ShowDialog() == true)
            {
                foreach (string file in fileDialog.FileNames)
                {
                    InformationVisibility = Visibility.Collapsed;

                    Videos.Add(new VideoItem
                    {
                        Path = file
                    });
                }
            }
        }

        /// <summary>
        /// Clears all files added.
        /// </summary>
        private void OnClearFiles()
        {
            Videos.Clear();
            // Clearing shows the hint again, undoing the collapse done when files were added.
            InformationVisibility = Visibility.Visible;
        }

        public ObservableCollection<VideoItem> Videos { get { return _videos; } }

        public RelayCommand PickFiles { get; private set; }
        public RelayCommand ClearFiles { get; private set; }
        /// <summary>
        /// Set once in the constructor; it raises no change notification.
        /// </summary>
        public string InformationText { get; set; }

        public Visibility InformationVisibility
        {
            get { return _informationVisibility; }
            set 
            {
                if (_informationVisibility != value)
                {
                    _informationVisibility = value;
                    RaisePropertyChanged("InformationVisibility");
                }
            }
        }
    }
}
