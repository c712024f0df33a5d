/*
 * Tells whether a folder dialog starts from a special folder or from a path.
 */
namespace SharpLib
{
    public enum DialogFolderType
    {
        SpecialFolder,
        Path
    }
}
