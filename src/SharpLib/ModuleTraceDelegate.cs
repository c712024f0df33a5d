/*
 * Delegate that receives one ModuleTraceMessage.
 */
namespace SharpLib
{
    public delegate void ModuleTraceDelegate(ModuleTraceMessage message);
}
