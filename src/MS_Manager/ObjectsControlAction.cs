/*
 * Lists the actions the objects control can raise, starting from None.
 */
namespace MS_Manager
{
    public enum ObjectsControlAction
    {
        None,
        SelectAll,
        Edit,
        ExportPlans,
    }
}
