using Npgsql;

using NpgsqlTypes;





namespace SharpLib
{
    public class PostgreSqlBuilder : DatabaseSqlBuilder
    {
        /// <summary>
        /// Always passes PostgreSql to the base; only the table name varies.
        /// </summary>
        public PostgreSqlBuilder(string tableName) : base(DataBaseTyp.PostgreSql, tableName) { }
    }
}
