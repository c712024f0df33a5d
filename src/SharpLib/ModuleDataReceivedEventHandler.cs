/*
 * Event delegate that passes the sender and the raw bytes it received.
 */
namespace SharpLib
{
    public delegate void ModuleDataReceivedEventHandler(object sender, byte[] buffer);
}
