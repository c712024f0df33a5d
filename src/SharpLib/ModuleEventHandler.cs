/*
 * Event delegate that passes a module's sender and ModuleEventArgs.
 */
namespace SharpLib
{
    public delegate void ModuleEventHandler(object sender, ModuleEventArgs args);
}
