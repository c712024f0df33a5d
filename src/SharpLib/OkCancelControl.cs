using System.Windows;
using System.Windows.Controls;

namespace SharpLib
{
    /// <summary>
    /// Кнопки ОК и Отмена диалога
    /// </summary>
    public class OkCancelControl : StackPanel
    {
        /// <summary>
        /// Нажата кнопка ОК
        /// </summary>
        public event RoutedEventHandler OkClick;

        public OkCancelControl()
        {
            Orientation = Orientation.Horizontal;
            HorizontalAlignment = HorizontalAlignment.Right;

            var ok = new Button { Content = "ОК", IsDefault = true, MinWidth = 75, Margin = new Thickness(4) };
            ok.Click += (sender, e) => { if (OkClick != null) OkClick(this, e); };

            // IsCancel closes a modal dialog with DialogResult false.
            var cancel = new Button { Content = "Отмена", IsCancel = true, MinWidth = 75, Margin = new Thickness(4) };

            Children.Add(ok);
            Children.Add(cancel);
        }
    }
}
