/*
 * Message type with a single member, Error, whose value is 0.
 */
namespace SharpLib
{
    public enum WindowProcessMessageTyp
    {
        Error
    }
}
