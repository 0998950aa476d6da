namespace Ovik.Messaging
{
    /// <summary>
    /// A message informing the VideoCollectionViewModel that files have been
    /// added to our list of videos to process.
    /// </summary>
    public class FileDropMessage
    {
        /// <summary>
        /// Full paths of the dropped files; each one is queued as-is.
        /// </summary>
        public string[] Files { get; set; }
    }
}
