using System.Data;

namespace SharpLib
{
    /// <summary>
    /// Группа объектов (таблица groups)
    /// </summary>
    public class DbGroupItem
    {
        public int Id { get; private set; }
        public string Name { get; private set; }

        public DbGroupItem(DataRow row)
        {
            Id = (int)row["id"];
            Name = (string)row["name"];
        }
    }
}
