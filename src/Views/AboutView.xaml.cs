using System.Windows;

namespace Ovik.Views
{
    /// <summary>
    /// Interaction logic for AboutView.xaml
    /// </summary>
    public partial class AboutView : Window, IAboutView
    {
        /// <summary>
        /// The data context comes from the About view model of the locator; Container resolves
        /// this window as IAboutView.
        /// </summary>
        public AboutView()
        {
            InitializeComponent();
        }
    }
}
