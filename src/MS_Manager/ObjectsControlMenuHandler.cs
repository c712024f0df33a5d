/*
 * Delegate that hands an ObjectsControlAction to a menu handler.
 */
namespace MS_Manager
{
    public delegate void ObjectsControlMenuHandler(ObjectsControlAction action);
}
