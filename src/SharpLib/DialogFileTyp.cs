/*
 * File-type choices for file dialogs, numbered from 0 in order.
 */
namespace SharpLib
{

    public enum DialogFileTyp
    {
        All,
        Xml,
        Txt,
        Log,
        Hex,
        Sbin,
        Exe,
        Dll,
        PcadLib,
        Images,
        File,
        Backup,
        Cpp_Source,
        Cpp_Headers,
        Cpp_Files,
        Asm_Files,

        /// <summary>
        /// Asm_Files is 15 and nothing uses 16 to 19. Wxml is fixed at 20, so Pxml becomes 21.
        /// </summary>
        Wxml = 20,
        Pxml,
    }
}
