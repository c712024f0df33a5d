/*
 * Sort order as a signed value: Inc is 1, Dec is -1 and None is 0.
 */
namespace SharpLib
{
    public enum SortDirection
    {
        None = 0,
        Inc = 1,
        Dec = -1
    };
}
