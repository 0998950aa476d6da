using System;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using Ovik.Messaging;
using Ovik.ViewModel;

namespace Ovik
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The data context comes from the Main view model of the locator declared in App.xaml.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands dropped files to the video collection; a drop that holds no files is ignored.
        /// </summary>
        private void Window_Drop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
                return;

            Messenger.Default.Send<FileDropMessage>(new FileDropMessage
            {
                Files = (string[])e.Data.GetData(DataFormats.FileDrop)
            });
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            ViewModelLocator.Cleanup();
        }
    }
}
