/*
 * Shows warning, error, information and yes/no messages with fixed captions and icons. All of them
 * go through one helper that makes the main window the owner when there is one.
 */
using System.Windows;

namespace SharpLib
{
    /// <summary>
    /// Сообщения пользователю поверх главного окна
    /// </summary>
    public static class WindowMessageBox
    {
        public static void ShowWarning(string text)
        {
            Show(text, "Внимание", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static void ShowError(string text)
        {
            Show(text, "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static void ShowInformation(string text)
        {
            Show(text, "Информация", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static bool ShowQuestion(string text)
        {
            // Any result other than Yes gives false.
            return Show(text, "Вопрос", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }

        static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            Window owner = Program.CurrentWindow;

            // With no application or no main window, the box is shown without an owner.
            return (owner != null) ? MessageBox.Show(owner, text, caption, button, image) : MessageBox.Show(text, caption, button, image);
        }
    }
}
