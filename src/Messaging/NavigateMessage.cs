/*
 * Message carrying one navigation Direction, either Back or Forward.
 */
namespace Ovik.Messaging
{
    public class NavigateMessage
    {
        public Direction Direction { get; set; }
    }
}
