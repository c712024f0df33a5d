/*
 * Delegate that reports one output line from a batch process, tagged with its stream.
 */
namespace SharpLib
{
    public delegate void ProcessBatExecute(Stdout std, string message);
}
