/*
 * Kinds of process output stream, with Unknow as the default value.
 */
namespace SharpLib
{
    public enum Stdout
    {
        Unknow,
        Output,
        Error,
        Warning,
    }
}
