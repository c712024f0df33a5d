/*
 * Image formats, with Unknow as the default value.
 */
namespace SharpLib
{
    public enum ImageTyp
    {
        Unknow,
        Png,
        Bmp,
        Tif,
        Jpg,
        Gif
    }
}
