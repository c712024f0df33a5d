/*
 * File operation results. Unknow is -1, so None keeps the zero value.
 */
namespace SharpLib
{
    public enum FileError
    {
        Unknow = -1,
        None = 0,
        WrongFormat = 1,
        FileNotFound = 2,
        DirNotFound = 3,
        IoException = 4,
    }
}
