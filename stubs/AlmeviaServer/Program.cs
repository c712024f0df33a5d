// Stand-in for the monitoring system's server (also usable as its monitor or admin program):
// the real programs are not part of this project. It carries a file version (1.1.0.0, see the
// .csproj) and runs until it is stopped, so that versions and "server is running" can be shown.
using System;
using System.Threading;

namespace AlmeviaServer
{
    static class Program
    {
        static void Main()
        {
            Console.WriteLine("AlmeviaServer stand-in running; stop it to end.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
