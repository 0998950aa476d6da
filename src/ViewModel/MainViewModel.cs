using System;
using GalaSoft.MvvmLight;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.CommandWpf;
using Ovik.Model;
using GalaSoft.MvvmLight.Messaging;
using Ovik.Messaging;

namespace Ovik.ViewModel
{
    /// <summary>
    /// This class contains properties that the main View can data bind to.
    /// <para>
    /// Use the <strong>mvvminpc</strong> snippet to add bindable properties to this ViewModel.
    /// </para>
    /// <para>
    /// You can also use Blend to data bind with the tool's support.
    /// </para>
    /// <para>
    /// See http://www.galasoft.ch/mvvm
    /// </para>
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        #region Private Members

        private ObservableCollection<VideoItem> _videos;

        /// <summary>
        /// Holds the page paths of the wizard in step order, and the index selects among them.
        /// </summary>
        public List<string> _views;

        #endregion
        #region Public Members
        // Get's our viewmodel name and views to display.
        public List<string> Views
        {
            get { return _views; }
        }

        public string Title
        {
            get
            {
                return "Ovik";
            }
        }

        public ObservableCollection<VideoItem> Videos
        {
            get { return _videos; }
        }

        // Whether or not drag and drop is allowed, for file adding.

        public bool AllowDrop
        {
            get { return _allowDrop; }
            set
            {
                if (_allowDrop != value)
                {
                    _allowDrop = value;
                    RaisePropertyChanged("AllowDrop");
                }
            }
        }

        // Returns the active view based upon our index.
        public string ActiveView
        {
            // Valid only while ViewIndex lies between zero and ViewCount - 1; outside that range
            // the list indexer throws.
            get { return this.Views[ViewIndex]; }
        }

        // Commands
        public RelayCommand DisplayAbout { get; private set; }
        public RelayCommand Previous { get; private set; }
        public RelayCommand Next { get; private set; }
        #endregion
        #region Index & State

        /// <summary>
        /// The setter does not check its range, so callers must keep the index inside the list of
        /// views.
        /// </summary>
        public int ViewIndex
        {
            get { return _viewIndex; }
            set
            {
                _viewIndex = value;
                UpdateIndexState();
                RaisePropertyChanged("ViewIndex");
                RaisePropertyChanged("ActiveView");
            }
        }

        /// <summary>
        /// With three views, index 2 shows Cancel, index 1 shows Convert, and index 0 shows Next.
        /// </summary>
        private void UpdateIndexState()
        {
            // Name the next button after what it does at the current step.

            if (ViewIndex == ViewCount - 1)
            {
                NextName = "Cancel";
                return;
            } 
            if (ViewIndex == ViewCount - 2)
            {
                NextName = "Convert";
            }
            else
            {
                NextName = "Next";
            }
        }

        public int ViewCount
        {
            get { return this.Views.Count; }
        }

        private bool _allowDrop = true;
        private string _nextName = "Next";
        private int _viewIndex;
        private bool _nextDisabled;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MainViewModel class.
        /// </summary>
        public MainViewModel()
        {
            _videos =  new ObservableCollection<VideoItem>();
            _views = new List<string>();

            DisplayAbout = new RelayCommand(OnDisplayAbout);
            Previous = new RelayCommand(OnPrevious, PreviousCanExecute);
            Next = new RelayCommand(OnNext, NextCanExecute);
            // Must run after the commands exist and before any read of ActiveView, which indexes
            // into the list.
            InitializeViews();
        }

        #region Initialization

        /// <summary>
        /// Each step's position in this list is its wizard index; the last entry must stay the
        /// convert step that Next starts and Cancel stops.
        /// </summary>
        private void InitializeViews()
        {
            _views.Add("Views/VideoCollectionView.xaml");
            _views.Add("Views/OptionsView.xaml");
            _views.Add("Views/ConvertView.xaml");     
        }
        #endregion

        #endregion
        #region Commands

        /// <summary>
        /// Handles the logic when the next button is clicked.
        /// 
        /// Basic method for navigation through our process.
        /// </summary>
        public void OnNext()
        {
            // On the last step Next acts as Cancel: it sends the abort message and disables itself
            // until Previous is pressed.
            if (ViewIndex == ViewCount - 1)
            {
                Messenger.Default.Send<AbortConversionMessage>(new AbortConversionMessage());
                _nextDisabled = true;
                return;
            }

            // Incrementing goes through the setter, which renames the button and notifies the
            // views.
            ViewIndex += 1;

            // If we are converting
            if (ViewIndex == ViewCount - 1)
            {
                // Fetch our viewmodel data
                ViewModelLocator viewModels = new ViewModelLocator();

                // Send our videos to convert to the convert viewmodel.
                Messenger.Default.Send<ConvertVideosMessage>(new ConvertVideosMessage
                {
                    Videos = new List<VideoItem>(viewModels.VideoCollection.Videos),
                    Options = viewModels.Options.Options
                });
            }
        }

        public void OnPrevious()
        {
            _nextDisabled = false;
            ViewIndex -= 1;
        }

        public bool NextCanExecute()
        {
            if (_nextDisabled)
            {
                return false;
            }
            // Always true while the index stays in range, so only the cancel flag disables Next.
            return ViewIndex < ViewCount;
        }

        public bool PreviousCanExecute()
        {
            // Previous stays disabled on the first step.
            return ViewIndex > 0;
        }

        public void OnDisplayAbout()
        {
            Messenger.Default.Send<DisplayAboutMessage>(new DisplayAboutMessage
            {
                Show = true
            });
        }

        public string NextName 
        { 
            get 
            { 
                return _nextName; 
            }
            set
            {
                if (value != _nextName)
                {
                    _nextName = value;
                    RaisePropertyChanged("NextName");
                }
            }
        }
        #endregion
    }
}
