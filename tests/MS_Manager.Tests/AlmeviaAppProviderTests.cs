/*
 * Tests AlmeviaAppProvider for the server. Init must read the file version of the file at
 * provider.FileName and give an empty version once that file is gone. Files.IsRun must follow a
 * server process by its name.
 */
using System.Diagnostics;
using System.IO;
using SharpLib;
using Xunit;

namespace MS_Manager.Tests
{
    /// <summary>
    /// The stand-in program (stubs/AlmeviaServer) is built beside the tests by the project reference.
    /// </summary>
    public class AlmeviaAppProviderTests
    {
        [Fact]
        public void VersionIsReadFromServerExe()
        {
            var provider = new AlmeviaAppProvider(AlmeviaAppProviderTyp.Server);

            // The built assembly is copied under the provider's file name so that Init finds a
            // file with a version. The finally block deletes it even if an assert fails.
            File.Copy(Path.Combine(Program.DirName, "AlmeviaServer.dll"), provider.FileName, true);
            try
            {
                provider.Init();
                Assert.Equal("1.1.0.0", provider.Version);
            }
            finally
            {
                File.Delete(provider.FileName);
            }

            provider.Init();
            Assert.Equal("", provider.Version);
        }

        [Fact]
        public void IsRunWhileServerRuns()
        {
            var provider = new AlmeviaAppProvider(AlmeviaAppProviderTyp.Server);
            string exe = Path.Combine(Program.DirName, "AlmeviaServer");

            // The bare name is tried first and ".exe" is added only when no such file exists.
            using (var process = Process.Start(new ProcessStartInfo(File.Exists(exe) ? exe : exe + ".exe") { RedirectStandardOutput = true }))
            {
                // Reading the first output line waits until the process has started and printed,
                // so IsRun is not checked too early.
                process.StandardOutput.ReadLine();
                Assert.True(Files.IsRun(provider.FileName));

                process.Kill();
                // Waiting for exit makes sure the process is gone before IsRun is expected to be
                // false.
                process.WaitForExit();
            }

            Assert.False(Files.IsRun(provider.FileName));
        }
    }
}
