/*
 * Checks that ModuleVersion compares parts as numbers and pads missing parts with zeros. It also
 * checks how a server version selects a migration.
 */
using SharpLib;
using Xunit;

namespace MS_Manager.Tests
{
    public class ModuleVersionTests
    {
        [Fact]
        public void PartsCompareAsNumbers()
        {
            Assert.True(new ModuleVersion("1.10") >= new ModuleVersion("1.9"));
            Assert.False(new ModuleVersion("1.9") >= new ModuleVersion("1.10"));
            Assert.True(new ModuleVersion("1.1") >= new ModuleVersion("1.1.0.0"));
            Assert.True(new ModuleVersion("1.1") <= new ModuleVersion("1.1.0.0"));
        }

        [Fact]
        public void ServerVersionPicksLastMigrationNotAboveIt()
        {
            // The loop of DatabaseControl.UpdateVersion: server 2.5 with migrations for 1.0, 2.0, 3.0.
            string[] migrations = { "1.0", "2.0", "3.0" };
            var server = new ModuleVersion("2.5");
            int index = 0;

            for (int i = 0; i < migrations.Length; i++)
            {
                // index ends on the last migration not above the server: 1.0 and 2.0 pass and 3.0
                // does not, so index is 1. If nothing matched, index would stay 0.
                if (server >= new ModuleVersion(migrations[i])) index = i;
            }

            Assert.Equal(1, index);
        }
    }
}
