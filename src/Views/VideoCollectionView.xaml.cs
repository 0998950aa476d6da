using System.Windows;
using System.Windows.Controls;

namespace Ovik.Views
{
    /// <summary>
    /// Interaction logic for VideoCollectionView.xaml
    /// </summary>
    public partial class VideoCollectionView : Page
    {
        /// <summary>
        /// The data context comes from the VideoCollection view model of the locator; files
        /// dropped on the page bubble up to the main window's drop handler.
        /// </summary>
        public VideoCollectionView()
        {
            InitializeComponent();
        }
    }
}
