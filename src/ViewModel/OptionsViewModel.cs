/*
 * Holds one ConversionOptions instance created at construction, which MainViewModel reads through
 * the locator and sends with each conversion batch.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Ovik.Messaging;
using Ovik.Model;
using System.Windows;
using Ovik.Properties;

namespace Ovik.ViewModel
{
    public class OptionsViewModel : ViewModelBase
    {
        public OptionsViewModel()
        {
            Options = new ConversionOptions();
        }

        public ConversionOptions Options { get; private set; }
    }
}
