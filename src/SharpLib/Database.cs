using System;
using System.Data;
using Npgsql;

namespace SharpLib
{
    /// <summary>
    /// База данных PostgreSQL (параметры подключения из AppDbConfig)
    /// </summary>
    public class Database
    {
        AppDbConfig _config;

        #region Свойства

        /// <summary>
        /// Имя базы
        /// </summary>
        public string BaseName { get { return _config.Name; } }

        /// <summary>
        /// Текст последней ошибки
        /// </summary>
        public string LastError { get; set; }

        #endregion

        #region Конструктор

        public Database(AppDbConfig config)
        {
            _config = config;
            LastError = "";
        }

        #endregion

        #region Методы

        /// <summary>
        /// No pooling, so a dropped database keeps no idle connection. "postgres" is the server's
        /// maintenance database (CREATE/DROP DATABASE, server version).
        /// </summary>
        NpgsqlConnection Open(string baseName)
        {
            var builder = new NpgsqlConnectionStringBuilder();
            builder.Host = _config.Host;
            builder.Port = _config.Port;
            builder.Username = _config.Login;
            builder.Password = _config.Pass;
            builder.Database = baseName;
            builder.Pooling = false;

            var connection = new NpgsqlConnection(builder.ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Runs the commands one after the other, in one transaction when asked.
        /// </summary>
        bool Execute(string baseName, bool transaction, int timeout, params NpgsqlCommand[] commands)
        {
            try
            {
                using (var connection = Open(baseName))
                {
                    NpgsqlTransaction tr = transaction ? connection.BeginTransaction() : null;

                    foreach (var command in commands)
                    {
                        command.Connection = connection;
                        command.Transaction = tr;
                        command.CommandTimeout = timeout;
                        command.ExecuteNonQuery();
                    }

                    if (tr != null) tr.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Выполнить скрипт без транзакции с таймаутом в секундах
        /// </summary>
        public bool ExecuteScriptTO(string sql, int timeout)
        {
            return Execute(BaseName, false, timeout, new NpgsqlCommand(sql));
        }

        /// <summary>
        /// Выполнить команду в служебной базе сервера (создание, удаление баз)
        /// </summary>
        public bool ExecuteServer(string sql)
        {
            return Execute("postgres", false, 60, new NpgsqlCommand(sql));
        }

        /// <summary>
        /// Выполнить команды в одной транзакции
        /// </summary>
        public bool ExecuteTransaction(params NpgsqlCommand[] commands)
        {
            return Execute(BaseName, true, 0, commands);
        }

        /// <summary>
        /// The first value of the result, or null with LastError on failure or when no row came
        /// back.
        /// </summary>
        public object ExecuteScalar(NpgsqlCommand command)
        {
            try
            {
                using (var connection = Open(BaseName))
                {
                    command.Connection = connection;
                    object result = command.ExecuteScalar();
                    if (result == null) LastError = "Запись не найдена";
                    return result;
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Результат запроса, null при ошибке
        /// </summary>
        public DataTable ExecuteGetTable(string sql)
        {
            try
            {
                using (var connection = Open(BaseName))
                using (var adapter = new NpgsqlDataAdapter(sql, connection))
                {
                    var table = new DataTable();
                    adapter.Fill(table);
                    return table;
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Версия сервера, "" если он недоступен
        /// </summary>
        public string GetVersion()
        {
            try
            {
                using (var connection = Open("postgres"))
                {
                    return connection.ServerVersion;
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return "";
            }
        }

        #endregion
    }
}
