namespace SharpLib
{
    /// <summary>
    /// Сообщение трассировки модуля (ModuleTraceDelegate)
    /// </summary>
    public class ModuleTraceMessage
    {
    }
}
