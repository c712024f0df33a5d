/*
 * Builds Npgsql commands for one table on top of the shared SQL builder, appending RETURNING id to
 * the base SQL and binding the fields and the key as typed parameters.
 */
using Npgsql;

using NpgsqlTypes;





namespace SharpLib
{
    public class PostgreSqlBuilder : DatabaseSqlBuilder
    {
        public PostgreSqlBuilder(string tableName) : base(DataBaseTyp.PostgreSql, tableName) { }

        /// <summary>
        /// Types in the order of DatabaseSqlDataTyp (Serial and Bigserial are stored as integers).
        /// </summary>
        static readonly NpgsqlDbType[] _dbTypes =
        {
            NpgsqlDbType.Unknown, NpgsqlDbType.Boolean,
            NpgsqlDbType.Char, NpgsqlDbType.Varchar, NpgsqlDbType.Text, NpgsqlDbType.Smallint, NpgsqlDbType.Integer,
            NpgsqlDbType.Bigint, NpgsqlDbType.Real, NpgsqlDbType.Double,
            NpgsqlDbType.Date, NpgsqlDbType.Time, NpgsqlDbType.Timestamp, NpgsqlDbType.Integer, NpgsqlDbType.Bigint,
            NpgsqlDbType.Bytea
        };

        public static NpgsqlDbType GetDbType(DatabaseSqlDataTyp typ)
        {
            // Indexes the array by the enum's integer value, so the array must keep the enum's
            // order; a value past its end throws IndexOutOfRangeException.
            return _dbTypes[(int)typ];
        }

        /// <summary>
        /// Команда с параметрами; возвращает id вставленной, измененной или удаленной записи
        /// </summary>
        public NpgsqlCommand GetCommand(DatabaseSqlQueryTyp query)
        {
            var command = new NpgsqlCommand(GetSql(query) + " RETURNING id");

            // Insert binds only the fields, Delete only the key, and any other query both, fields
            // first and then the key.
            if (query != DatabaseSqlQueryTyp.Delete)
                foreach (var field in Fields) AddParameter(command, field);
            if (query != DatabaseSqlQueryTyp.Insert)
                AddParameter(command, Key);

            return command;
        }

        static void AddParameter(NpgsqlCommand command, Field field)
        {
            // A null value becomes DBNull so the parameter is sent as SQL NULL.
            command.Parameters.Add(new NpgsqlParameter(field.Name, GetDbType(field.Typ)) { Value = field.Value ?? System.DBNull.Value });
        }
    }
}
