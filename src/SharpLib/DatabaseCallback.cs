/*
 * Callback that reports a DatabaseEvent, with its sender and an untyped data payload.
 */
namespace SharpLib
{
    public delegate void DatabaseCallback(object sender, DatabaseEvent evt, object data);
}
