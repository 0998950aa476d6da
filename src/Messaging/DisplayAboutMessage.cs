namespace Ovik.Messaging
{
    /// <summary>
    /// Either causes the about display to be displayed, or hides it.
    /// </summary>
    public class DisplayAboutMessage
    {
        /// <summary>
        /// True asks for the about display; the shown handler opens it whatever the value.
        /// </summary>
        public bool Show { get; set; }
    }
}
