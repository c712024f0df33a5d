/*
 * Holds database connection settings (host, port, login, password, database name and folder of the
 * PostgreSQL tools) and stores them in an XML file with XmlSerializer. Load gives a new default
 * instance when the file does not exist and otherwise reads the file. Save writes the current
 * values back.
 */
using System.IO;
using System.Xml.Serialization;

namespace SharpLib
{
    public class AppDbConfig
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string Login { get; set; }
        public string Pass { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Каталог программ PostgreSQL (pg_dump, pg_restore); пусто: ищутся через PATH
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// These defaults also apply when loading: XmlSerializer calls this constructor first, so
        /// any element missing from the file keeps the value set here.
        /// </summary>
        public AppDbConfig()
        {
            Host = "127.0.0.1";
            Port = 5432;
            Login = "root";
            Pass = "root";
            Name = "mgs";
            Path = "";
        }

        /// <summary>
        /// Settings stored as XML; the defaults when the file is absent.
        /// </summary>
        public static AppDbConfig Load(string fileName)
        {
            if (!File.Exists(fileName)) return new AppDbConfig();

            using (var stream = File.OpenRead(fileName))
            {
                // A malformed file makes Deserialize throw InvalidOperationException instead of
                // falling back to the defaults.
                return (AppDbConfig)new XmlSerializer(typeof(AppDbConfig)).Deserialize(stream);
            }
        }

        public void Save(string fileName)
        {
            // File.Create truncates an existing file, so all of the old contents are replaced.
            using (var stream = File.Create(fileName))
            {
                new XmlSerializer(typeof(AppDbConfig)).Serialize(stream, this);
            }
        }
    }
}
