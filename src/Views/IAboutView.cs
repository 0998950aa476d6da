namespace Ovik.Views
{
    /// <summary>
    /// The interface to provide about displays for lightweight usage
    /// and easy service resolution.
    /// </summary>
    public interface IAboutView
    {
        /// <summary>
        /// Modal: the call blocks until the dialog closes.
        /// </summary>
        bool? ShowDialog();
        void Close();
    }
}
