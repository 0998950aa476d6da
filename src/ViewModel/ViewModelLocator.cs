/*
 * Gives views one shared instance of each view model. The fields are static, so every
 * ViewModelLocator, including the ones MainViewModel creates on the fly, exposes the same objects.
 * The constructor creates whichever instances are missing, so the first locator builds them all
 * and later ones reuse them. Cleanup releases each view model and clears the fields, after which a
 * new locator builds fresh ones.
 */
using System;
using System.Windows;

namespace Ovik.ViewModel
{
    public class ViewModelLocator
    {
        // References to our various view models
        private static MainViewModel _main = null;
        private static OptionsViewModel _options = null;
        private static VideoCollectionViewModel _videoCollection = null;
        private static AboutViewModel _about = null;
        private static ConvertViewModel _convert = null;

        #region Constructor
        /// <summary>
        /// Constructs a new view model locator.
        /// </summary>
        public ViewModelLocator()
        {
            CreateViewModels();
        }
        #endregion
        
        #region Private Methods
        /// <summary>
        /// AboutViewModel and ConvertViewModel register their message handlers in their
        /// constructors, so they must exist before MainViewModel sends About, Convert or Cancel
        /// messages.
        /// </summary>
        private void CreateViewModels()
        {
            if (_main == null)
            {
                _main = new MainViewModel();
            }
            if (_options == null)
            {
                _options = new OptionsViewModel();
            }
            if (_videoCollection == null)
            {
                _videoCollection = new VideoCollectionViewModel();
            }
            if (_about == null)
            {
                _about = new AboutViewModel();
            }
            if (_convert == null)
            {
                _convert = new ConvertViewModel();
            }
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Gets the Main property.
        /// </summary>
        public MainViewModel Main
        {
            get
            {
                // Getters return null after Cleanup until another locator is constructed.
                return _main;
            }
        }

        public OptionsViewModel Options
        {
            get
            {
                return _options;
            }
        }

        public VideoCollectionViewModel VideoCollection
        {
            get
            {
                return _videoCollection;
            }
        }

        public AboutViewModel About
        {
            get
            {
                return _about;
            }
        }

        public ConvertViewModel Convert
        {
            get
            {
                return _convert;
            }
        }
        #endregion
        #region Static Methods
        /// <summary>
        /// Cleans up the view models created by the locator.
        /// </summary>
        public static void Cleanup()
        {
            // Every field must be set, so Cleanup needs a locator built since the last call;
            // ViewModelBase.Cleanup unregisters each view model from the default messenger.
            _main.Cleanup();
            _main = null;

            _options.Cleanup();
            _options = null;

            _videoCollection.Cleanup();
            _videoCollection = null;

            _about.Cleanup();
            _about = null;

            _convert.Cleanup();
            _convert = null;
        }
        #endregion
    }
}
