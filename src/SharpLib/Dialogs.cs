/*
 * Shows the WPF file and folder dialogs, owned by the main window, and returns the chosen path, or
 * an empty string when the user cancels. Open and save share one helper. It sets the title, a
 * filter picked by file type and Program.DirName as the starting folder.
 */
using Microsoft.Win32;

namespace SharpLib
{
    /// <summary>
    /// Стандартные диалоги выбора файла и папки. Отмена дает ""
    /// </summary>
    public static class Dialogs
    {
        public static string SelectFolder(string title, string initialDir, bool multiselect)
        {
            var dialog = new OpenFolderDialog();
            dialog.Title = title;
            dialog.InitialDirectory = initialDir;
            dialog.Multiselect = multiselect;

            // ShowDialog returns bool?, so comparing it with true treats both false and null as
            // cancel. Only FolderName is returned, even when multiselect is true.
            return (dialog.ShowDialog(Program.CurrentWindow) == true) ? dialog.FolderName : "";
        }

        public static string OpenFile(DialogFileTyp typ, string title)
        {
            return ShowFileDialog(new OpenFileDialog(), typ, title);
        }

        public static string SaveFile(DialogFileTyp typ, string title)
        {
            return ShowFileDialog(new SaveFileDialog(), typ, title);
        }

        static string ShowFileDialog(FileDialog dialog, DialogFileTyp typ, string title)
        {
            dialog.Title = title;
            dialog.Filter = GetFilter(typ);
            dialog.InitialDirectory = Program.DirName;

            return (dialog.ShowDialog(Program.CurrentWindow) == true) ? dialog.FileName : "";
        }

        /// <summary>
        /// Each filter pairs a label with a pattern, separated by '|'. Every choice ends with an
        /// all-files entry, and any other type gets only that entry.
        /// </summary>
        static string GetFilter(DialogFileTyp typ)
        {
            switch (typ)
            {
                case DialogFileTyp.Backup: return "Резервная копия базы (*.backup)|*.backup|Все файлы (*.*)|*.*";
                case DialogFileTyp.Xml:    return "Файлы XML (*.xml)|*.xml|Все файлы (*.*)|*.*";
                default:                   return "Все файлы (*.*)|*.*";
            }
        }
    }
}
