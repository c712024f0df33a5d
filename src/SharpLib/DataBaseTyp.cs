/*
 * Database engines the library can name, with Unknow as the default value.
 */
namespace SharpLib
{
    public enum DataBaseTyp
    {
        Unknow,
        SqlCompact,
        PostgreSql,
        Sqlite,
        MySql,
    }
}
