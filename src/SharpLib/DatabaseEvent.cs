/*
 * Database event kinds; Message is currently the only member.
 */
namespace SharpLib
{
    public enum DatabaseEvent
    {
        Message
    }
}
