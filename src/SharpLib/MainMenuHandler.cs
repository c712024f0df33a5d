/*
 * Delegate that hands a chosen MainMenuOperation to a handler.
 */
namespace SharpLib
{
    public delegate void MainMenuHandler(MainMenuOperation operation);
}
