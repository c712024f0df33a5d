/*
 * A Label whose Text reads Content as a string, giving null when Content holds anything else.
 */
using System.Windows.Controls;

namespace SharpLib
{
    /// <summary>
    /// Метка с текстом
    /// </summary>
    public class TextLabel : Label
    {
        public string Text
        {
            get { return Content as string; }
            set { Content = value; }
        }
    }
}
