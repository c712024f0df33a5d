using System.IO;

namespace MS_Manager
{
    /// <summary>
    /// Миграция: скрипт Migrations/BaseVersion.sql дает базу версии BaseVersion, нужную серверу
    /// версии ServerVersion
    /// </summary>
    public class DbMigration
    {
        public string BaseVersion { get; private set; }
        public string ServerVersion { get; private set; }

        public DbMigration(string baseVersion, string serverVersion)
        {
            BaseVersion = baseVersion;
            ServerVersion = serverVersion;
        }

        /// <summary>
        /// Текст скрипта (встроенный ресурс)
        /// </summary>
        public string GetScript()
        {
            using (var stream = typeof(DbMigration).Assembly.GetManifestResourceStream("MS_Manager.Migrations." + BaseVersion + ".sql"))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
