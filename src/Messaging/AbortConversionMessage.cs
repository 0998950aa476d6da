/*
 * Empty message; its arrival makes the running conversion batch stop.
 */
namespace Ovik.Messaging
{
    public class AbortConversionMessage
    {
    }
}
