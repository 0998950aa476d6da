/*
 * Tests drive a new MainViewModel through its three wizard steps and its About command. The first
 * test sets ViewIndex and checks the view path, Next label and Previous state at each step. The
 * second listens on the default messenger for the About request.
 */
using GalaSoft.MvvmLight.Messaging;
using Ovik.Messaging;
using Ovik.ViewModel;
using Xunit;

namespace Ovik.Tests
{
    /// <summary>
    /// The wizard's rules, through MainViewModel as the locator creates it.
    /// </summary>
    public class MainViewModelTests
    {
        [Fact]
        public void NextIsNamedAfterEachStepAndPreviousIsEnabledPastTheFirst()
        {
            var main = new MainViewModel();

            Assert.Equal("Views/VideoCollectionView.xaml", main.ActiveView);
            Assert.Equal("Next", main.NextName);
            Assert.False(main.Previous.CanExecute(null));

            // Setting ViewIndex directly shows that ActiveView, NextName and Previous all follow
            // the index.
            main.ViewIndex = 1;
            Assert.Equal("Views/OptionsView.xaml", main.ActiveView);
            Assert.Equal("Convert", main.NextName);
            Assert.True(main.Previous.CanExecute(null));

            main.ViewIndex = 2;
            Assert.Equal("Views/ConvertView.xaml", main.ActiveView);
            Assert.Equal("Cancel", main.NextName);
            Assert.True(main.Previous.CanExecute(null));

            // From index 2, Previous steps back one, so NextName returns to "Convert".
            main.Previous.Execute(null);
            Assert.Equal(1, main.ViewIndex);
            Assert.Equal("Convert", main.NextName);
        }

        [Fact]
        public void AboutAsksForTheAboutDisplay()
        {
            var main = new MainViewModel();
            DisplayAboutMessage received = null;
            Messenger.Default.Register<DisplayAboutMessage>(this, message => received = message);

            main.DisplayAbout.Execute(null);
            // Messenger.Default is shared, so unregistering keeps this handler from catching other
            // tests' messages.
            Messenger.Default.Unregister(this);

            Assert.NotNull(received);
            Assert.True(received.Show);
        }
    }
}
