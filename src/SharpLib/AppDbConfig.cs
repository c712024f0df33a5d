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
        /// Defaults point at a local PostgreSQL server on its standard port, 5432.
        /// </summary>
        public AppDbConfig()
        {
            Host = "127.0.0.1";
            Port = 5432;
            Login = "root";
            Pass = "root";
            Name = "mgs";
        }
    }
}
