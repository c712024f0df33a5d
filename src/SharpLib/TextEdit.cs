using System.Windows.Controls;

namespace SharpLib
{
    /// <summary>
    /// Поле ввода текста
    /// </summary>
    public class TextEdit : TextBox
    {
    }
}
