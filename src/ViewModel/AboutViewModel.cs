/*
 * Backs the about dialog: each DisplayAboutMessage resolves an IAboutView from Container and shows
 * it modally, Version reports the executing assembly's version, and Close closes the view stored
 * by the last message.
 */
using System;
using GalaSoft.MvvmLight;
using Ovik.Messaging;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System.Reflection;
using Ovik.Views;
using Autofac;

namespace Ovik.ViewModel
{
    public class AboutViewModel : ViewModelBase
    {
        private IAboutView _view;

        public AboutViewModel()
        {
            Close = new RelayCommand(OnAboutClose);
            Messenger.Default.Register<DisplayAboutMessage>(this, OnAboutMessage);
        }

        public void OnAboutMessage(DisplayAboutMessage message)
        {
            _view = Container.Instance.Resolve<IAboutView>();
            _view.ShowDialog();
        }

        public string Version
        {
            get
            {
                return "Version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public RelayCommand Close { get; private set; }

        public void OnAboutClose()
        {
            // Close runs while ShowDialog is still blocking in OnAboutMessage, and acts on the
            // view that call stored.
            _view.Close();
        }
    }
}
