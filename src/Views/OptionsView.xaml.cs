using System.Windows;
using System.Windows.Controls;

namespace Ovik.Views
{
    /// <summary>
    /// Interaction logic for OptionsView.xaml
    /// </summary>
    public partial class OptionsView : Page
    {
        /// <summary>
        /// The data context comes from the Options view model of the locator.
        /// </summary>
        public OptionsView()
        {
            InitializeComponent();
        }
    }
}
