using System.Windows.Controls;

namespace SharpLib
{
    /// <summary>
    /// Дерево
    /// </summary>
    public class SharpTreeView : TreeView
    {
    }
}
