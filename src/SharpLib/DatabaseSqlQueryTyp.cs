/*
 * Kinds of data-changing SQL queries, with Unknow as the default value.
 */
namespace SharpLib
{
    public enum DatabaseSqlQueryTyp
    {
        Unknow,
        Insert, Update, Delete
    };
}
