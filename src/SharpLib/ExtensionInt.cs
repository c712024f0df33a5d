/*
 * Gives an int's default ToString text as an extension method.
 */
namespace SharpLib
{
    public static class ExtensionInt
    {
        public static string ToStringEx(this int value)
        {
            return value.ToString();
        }
    }
}
