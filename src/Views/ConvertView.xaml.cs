using System.Windows;
using System.Windows.Controls;

namespace Ovik.Views
{
    /// <summary>
    /// Interaction logic for ConvertView.xaml
    /// </summary>
    public partial class ConvertView : Page
    {
        /// <summary>
        /// The data context comes from the Convert view model of the locator declared in App.xaml.
        /// </summary>
        public ConvertView()
        {
            InitializeComponent();
        }
    }
}
