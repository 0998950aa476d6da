namespace Ovik.Messaging
{
    /// <summary>
    /// Navigation direction for next or previous.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Back moves to the previous step and Forward to the next.
        /// </summary>
        Back,
        Forward
    }
}
