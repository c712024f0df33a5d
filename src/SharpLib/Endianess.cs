/*
 * Byte order choice; Little comes first and is the default value.
 */
namespace SharpLib
{
    public enum Endianess
    {
        Little,
        Big
    };
}
