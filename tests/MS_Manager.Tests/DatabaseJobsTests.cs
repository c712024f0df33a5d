/*
 * Runs the provider's database jobs against a PostgreSQL server: creating at a given or the latest
 * version, migrating, deleting, backup and restore, and the cleanup statements. Each test calls
 * CreateDatabase itself. A failed assert shows Database.LastError.
 */
using System.IO;
using Xunit;

namespace MS_Manager.Tests
{
    public class DatabaseJobsTests : TestDatabase
    {
        public DatabaseJobsTests() : base(null) { }

        [Fact]
        public void CreateAtVersionGivesVersionAndCounts()
        {
            // Right after creation, the version, a positive size and a zero object count are
            // already filled in, with no separate Init call.
            Assert.True(Provider.CreateDatabase("1.0"), Provider.Database.LastError);
            Assert.Equal("1.0", Provider.MgsVersion);
            Assert.True(Provider.MgsSize > 0);
            Assert.Equal(0, Provider.ObjectsCount);

            Sql("INSERT INTO devices (serial) VALUES (1); INSERT INTO objects (number) VALUES (1), (2)");
            // Rows added by plain SQL show up in ObjectsCount and DevicesCount only after Init
            // reads them again.
            Provider.Init();
            Assert.Equal(2, Provider.ObjectsCount);
            Assert.Equal(1, Provider.DevicesCount);
        }

        [Fact]
        public void MigrateFromFirstToSecondVersion()
        {
            Assert.True(Provider.CreateDatabase("1.0"), Provider.Database.LastError);
            // Migrating from 1.0 to 1.1 must move the stored version and create the event_time
            // index. The pg_indexes query then returns exactly one row.
            Assert.True(Provider.ExecuteMigrations("1.0", "1.1"), Provider.Database.LastError);

            Assert.Equal("1.1", Provider.MgsVersion);
            Assert.Single(Provider.Database.ExecuteGetTable("SELECT 1 FROM pg_indexes WHERE indexname = 'event_event_time_idx'").Rows);
        }

        [Fact]
        public void CreateAtUnknownVersionRunsAllThenDelete()
        {
            // An empty version creates the database through every migration and ends at 1.1, the
            // latest one here.
            Assert.True(Provider.CreateDatabase(""), Provider.Database.LastError);
            Assert.Equal("1.1", Provider.MgsVersion);

            // After deletion the version is empty, the size is 0, and any query gives null instead
            // of a table.
            Assert.True(Provider.DeleteDatabase(), Provider.Database.LastError);
            Assert.Equal("", Provider.MgsVersion);
            Assert.Equal(0L, Provider.MgsSize);
            Assert.Null(Provider.Database.ExecuteGetTable("SELECT 1"));
        }

        [Fact]
        public void RestoreBringsBackSiteDeletedAfterBackup()
        {
            string file = Path.GetTempFileName();
            Assert.True(Provider.CreateDatabase(""), Provider.Database.LastError);
            Sql("INSERT INTO objects (number, name) VALUES (1, 'a'), (2, 'b')");

            Assert.True(Provider.BackupDatabase(file), Provider.Database.LastError);
            Sql("DELETE FROM objects WHERE number = 2");
            // UpdateDatabaseInfo refreshes ObjectsCount after the delete, so the later count of 2
            // proves the restore worked.
            Provider.UpdateDatabaseInfo();
            Assert.Equal(1, Provider.ObjectsCount);

            // RestoreDatabase brings back both rows and version 1.1, with the counts already
            // refreshed.
            Assert.True(Provider.RestoreDatabase(file), Provider.Database.LastError);
            File.Delete(file);
            Assert.Equal(2, Provider.ObjectsCount);
            Assert.Equal("1.1", Provider.MgsVersion);
        }

        [Fact]
        public void CleanupRunsWithoutTransactionAndReportsErrors()
        {
            Assert.True(Provider.CreateDatabase(""), Provider.Database.LastError);
            Sql("INSERT INTO event (event_time) VALUES (NOW() - INTERVAL '2 years'), (NOW())");

            // These are the cleanup statements, each run alone through Sql, because PostgreSQL
            // does not allow VACUUM inside a transaction block. Only the row that is two years old
            // is removed.
            Sql("DELETE FROM event WHERE event_time < NOW() - INTERVAL '1 year'");
            Sql("VACUUM FULL ANALYZE event");
            Sql("REINDEX TABLE event");
            Assert.Single(Provider.Database.ExecuteGetTable("SELECT * FROM event").Rows);

            // With a failing statement and a timeout argument of 30, ExecuteScriptTO returns false
            // and puts the server's message, which names the table, in LastError.
            Assert.False(Provider.Database.ExecuteScriptTO("VACUUM FULL ANALYZE nosuchtable", 30));
            Assert.Contains("nosuchtable", Provider.Database.LastError);
        }
    }
}
