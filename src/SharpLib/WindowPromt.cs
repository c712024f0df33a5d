/*
 * Builds a prompt in code: a caption label, a combo box exposed as PART_comboBox for the caller to
 * fill and read, and OK and Cancel buttons. OK sets DialogResult to true, which closes the window
 * when it was shown with ShowDialog. Cancel closes it with false.
 */
using System.Windows;
using System.Windows.Controls;

namespace SharpLib
{
    /// <summary>
    /// Запрос значения из списка
    /// </summary>
    public class WindowPromt : Window
    {
        public ComboBox PART_comboBox { get; private set; }

        /// <summary>
        /// isReadOnly: only the listed values can be chosen.
        /// </summary>
        public WindowPromt(string text, bool isReadOnly)
        {
            Owner = Program.CurrentWindow;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            Title = text;

            // When isReadOnly is false the combo box is editable, so the user may also type a
            // value that is not in the list.
            PART_comboBox = new ComboBox { IsEditable = !isReadOnly, Margin = new Thickness(4) };

            var okCancel = new OkCancelControl();
            okCancel.OkClick += (sender, e) => { DialogResult = true; };

            var panel = new StackPanel { Margin = new Thickness(8), MinWidth = 250 };
            panel.Children.Add(new Label { Content = text });
            panel.Children.Add(PART_comboBox);
            panel.Children.Add(okCancel);

            Content = panel;
        }
    }
}
