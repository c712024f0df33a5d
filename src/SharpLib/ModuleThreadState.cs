/*
 * Module thread states, with Unknow as the default value.
 */
namespace SharpLib
{
    public enum ModuleThreadState
    {
        Unknow,
        Run,
        Runing,
        Suspending,
        Suspend,
        Stoping,
        Stop
    };
}
