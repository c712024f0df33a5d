using System;

namespace SharpLib
{
    /// <summary>
    /// Аргументы события модуля (ModuleEventHandler)
    /// </summary>
    public class ModuleEventArgs : EventArgs
    {
    }
}
