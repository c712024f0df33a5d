/*
 * Result of a comparison, with Unknown as the default value.
 */
namespace SharpLib
{
    public enum EnumCompareState
    {
        Unknown,
        Equal,
        Different
    }
}
