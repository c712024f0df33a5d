using System;
using SharpLib;
using Xunit;

namespace MS_Manager.Tests
{
    /// <summary>
    /// Base of the tests on PostgreSQL: each test class works in a database of its own name, made
    /// anew for every test (at the given version; none for null) and dropped after it.
    /// </summary>
    public abstract class TestDatabase : IDisposable
    {
        protected AlmeviaDbProvider Provider;

        protected TestDatabase(string version)
        {
            var config = new AppDbConfig();
            config.Name = "mgs_test_" + GetType().Name.ToLowerInvariant();
            Provider = new AlmeviaDbProvider(config);
            Provider.DeleteDatabase();

            if (version != null) Assert.True(Provider.CreateDatabase(version), Provider.Database.LastError);
        }

        protected void Sql(string sql)
        {
            Assert.True(Provider.Database.ExecuteScriptTO(sql, 30), Provider.Database.LastError);
        }

        public void Dispose()
        {
            Provider.DeleteDatabase();
        }
    }
}
