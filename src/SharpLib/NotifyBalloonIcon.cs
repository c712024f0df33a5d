/*
 * Icon choices for a notification balloon, with None first.
 */
namespace SharpLib
{
    public enum NotifyBalloonIcon
    {
        None,
        Info,
        Warning,
        Error
    }
}
