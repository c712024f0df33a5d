/*
 * Delegate that hands an untyped data object to a GUI synchronization handler.
 */
namespace SharpLib
{
    public delegate void GuiSynchronizeHandler(object data);
}
