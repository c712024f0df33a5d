/*
 * Delegate run for a module thread, with sender and untyped data.
 */
namespace SharpLib
{
    public delegate void ModuleThreadDelegate(object sender, object data);
}
