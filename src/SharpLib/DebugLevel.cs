/*
 * Flag set of debug levels that can be combined with bitwise OR.
 */
namespace SharpLib
{
    [System.Flags]
    public enum DebugLevel
    {
        Off = 0x0000,
        Debug = 0x0001,
        Info = 0x0002,
        Warn = 0x0004,
        Error = 0x0008,
        In = 0x0400,
        Out = 0x0800,

        /// <summary>
        /// On joins the four severity bits, 0x1|0x2|0x4|0x8 = 0x000F. All also adds In and Out,
        /// giving 0x0C0F.
        /// </summary>
        On = Debug | Info | Warn | Error,
        All = Debug | Info | Warn | Error | In | Out
    }
}
