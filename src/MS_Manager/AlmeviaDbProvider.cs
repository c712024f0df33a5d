using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using Npgsql;
using SharpLib;

namespace MS_Manager
{
    /// <summary>
    /// База данных сервера: сведения, создание, миграции, резервные копии, объекты
    /// </summary>
    public class AlmeviaDbProvider
    {
        #region Свойства

        public Database Database { get; private set; }

        /// <summary>
        /// Миграции по порядку версий
        /// </summary>
        public List<DbMigration> Migrations { get; private set; }

        /// <summary>
        /// Версия базы, "" если базы нет
        /// </summary>
        public string MgsVersion { get; private set; }

        /// <summary>
        /// Размер базы в байтах
        /// </summary>
        public long MgsSize { get; private set; }

        public int ObjectsCount { get; private set; }
        public int DevicesCount { get; private set; }

        public DbItemList<DbObjectItem> Objects { get; private set; }
        public DbItemList<DbDeviceItem> Devices { get; private set; }
        public DbItemList<DbGroupItem> Groups { get; private set; }
        public DbSensorList Sensors { get; private set; }

        #endregion

        #region Поля

        AppDbConfig _config;

        #endregion

        #region Конструктор

        public AlmeviaDbProvider(AppDbConfig config)
        {
            _config = config;
            Database = new Database(config);
            Migrations = new List<DbMigration> { new DbMigration("1.0", "1.0.0.0"), new DbMigration("1.1", "1.1.0.0") };
            MgsVersion = "";

            Objects = new DbItemList<DbObjectItem>(Database, "objects", row => new DbObjectItem(Database, row));
            Devices = new DbItemList<DbDeviceItem>(Database, "devices", row => new DbDeviceItem(row));
            Groups = new DbItemList<DbGroupItem>(Database, "groups", row => new DbGroupItem(row));
            Sensors = new DbSensorList(Database);
        }

        #endregion

        #region Приватные методы

        /// <summary>
        /// The name is an identifier, so it is quoted rather than passed as a parameter.
        /// </summary>
        string QuotedName
        {
            get { return "\"" + Database.BaseName.Replace("\"", "\"\"") + "\""; }
        }

        bool DropDatabase()
        {
            return Database.ExecuteServer("DROP DATABASE IF EXISTS " + QuotedName + " WITH (FORCE)");
        }

        /// <summary>
        /// Refreshes the database info and keeps the error of the job that ran before.
        /// </summary>
        bool Refresh(bool ok)
        {
            string error = Database.LastError;
            UpdateDatabaseInfo();
            Database.LastError = error;
            return ok;
        }

        /// <summary>
        /// The script and the new base version in one transaction.
        /// </summary>
        bool Migrate(DbMigration migration)
        {
            var command = new NpgsqlCommand("UPDATE dbversion SET version = @version");
            command.Parameters.AddWithValue("version", migration.BaseVersion);

            return Database.ExecuteTransaction(new NpgsqlCommand(migration.GetScript()), command);
        }

        /// <summary>
        /// Runs pg_dump or pg_restore from the configured folder (else PATH) with the password in
        /// PGPASSWORD (-w: never asks); stderr becomes LastError on failure.
        /// </summary>
        bool RunTool(string program, params string[] args)
        {
            try
            {
                var info = new ProcessStartInfo(_config.Path.IsValid() ? Path.Combine(_config.Path, program) : program);
                foreach (var arg in new[] { "-h", _config.Host, "-p", _config.Port.ToString(), "-U", _config.Login, "-w" })
                    info.ArgumentList.Add(arg);
                foreach (var arg in args)
                    info.ArgumentList.Add(arg);

                info.Environment["PGPASSWORD"] = _config.Pass;
                info.UseShellExecute = false;
                info.CreateNoWindow = true;
                info.RedirectStandardOutput = true;
                info.RedirectStandardError = true;

                using (var process = Process.Start(info))
                {
                    var error = process.StandardError.ReadToEndAsync();
                    process.StandardOutput.ReadToEnd();
                    process.WaitForExit();

                    if (process.ExitCode == 0) return true;

                    Database.LastError = error.Result;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Database.LastError = ex.Message;
                return false;
            }
        }

        #endregion

        #region Методы

        public void Init()
        {
            UpdateDatabaseInfo();
        }

        /// <summary>
        /// Прочитать версию, размер и количество объектов и приборов ("" и 0 если базы нет)
        /// </summary>
        public void UpdateDatabaseInfo()
        {
            MgsVersion = "";
            MgsSize = 0;
            ObjectsCount = 0;
            DevicesCount = 0;

            DataTable table = Database.ExecuteGetTable("SELECT (SELECT version FROM dbversion), pg_database_size(current_database()), " +
                                                       "(SELECT count(*) FROM objects), (SELECT count(*) FROM devices)");
            if (table == null) return;

            DataRow row = table.Rows[0];
            MgsVersion = (row[0] as string) ?? "";
            MgsSize = (long)row[1];
            ObjectsCount = (int)(long)row[2];
            DevicesCount = (int)(long)row[3];
        }

        /// <summary>
        /// Создать базу и выполнить миграции до версии version включительно (все, если такой нет)
        /// </summary>
        public bool CreateDatabase(string version)
        {
            int last = Migrations.FindIndex(x => x.BaseVersion == version);
            if (last == -1) last = Migrations.Count - 1;

            bool ok = Database.ExecuteServer("CREATE DATABASE " + QuotedName);
            for (int i = 0; ok && i <= last; i++) ok = Migrate(Migrations[i]);

            return Refresh(ok);
        }

        /// <summary>
        /// Выполнить миграции после версии from до версии to включительно; до первой ошибки
        /// </summary>
        public bool ExecuteMigrations(string from, string to)
        {
            int last = Migrations.FindIndex(x => x.BaseVersion == to);

            bool ok = true;
            for (int i = Migrations.FindIndex(x => x.BaseVersion == from) + 1; ok && i <= last; i++) ok = Migrate(Migrations[i]);

            return Refresh(ok);
        }

        public bool DeleteDatabase()
        {
            return Refresh(DropDatabase());
        }

        public bool BackupDatabase(string fileName)
        {
            return RunTool("pg_dump", "-F", "c", "-f", fileName, Database.BaseName);
        }

        /// <summary>
        /// Заменить базу базой из файла. The file is checked (pg_restore -l) before the database
        /// is dropped.
        /// </summary>
        public bool RestoreDatabase(string fileName)
        {
            bool ok = RunTool("pg_restore", "-l", fileName) && DropDatabase() &&
                      Database.ExecuteServer("CREATE DATABASE " + QuotedName) &&
                      RunTool("pg_restore", "--no-owner", "-d", Database.BaseName, fileName);

            return Refresh(ok);
        }

        public void BackupDatabase()
        {
            string fileName = Dialogs.SaveFile(DialogFileTyp.Backup, "Сохранение резервной копии базы");
            if (fileName.IsNotValid()) return;

            if (BackupDatabase(fileName)) WindowMessageBox.ShowInformation("Резервная копия базы сохранена в файл " + fileName);
            else WindowMessageBox.ShowError("Ошибка сохранения резервной копии базы\r\n" + Database.LastError);
        }

        public void RestoreDatabase()
        {
            string fileName = Dialogs.OpenFile(DialogFileTyp.Backup, "Загрузка базы из резервной копии");
            if (fileName.IsNotValid()) return;

            if (RestoreDatabase(fileName)) WindowMessageBox.ShowInformation("База загружена из файла " + fileName);
            else WindowMessageBox.ShowError("Ошибка загрузки базы из резервной копии\r\n" + Database.LastError);
        }

        /// <summary>
        /// Проверка объектов: ссылка на несуществующую группу или прибор сбрасывается в 0
        /// </summary>
        public bool ExecuteCommandCheckObj(ref string err)
        {
            DataTable table = Database.ExecuteGetTable(
                "WITH fixed AS (UPDATE objects SET " +
                "group_id = CASE WHEN group_id IN (SELECT id FROM groups) THEN group_id ELSE 0 END, " +
                "device_id = CASE WHEN device_id IN (SELECT id FROM devices) THEN device_id ELSE 0 END " +
                "WHERE (group_id <> 0 AND group_id NOT IN (SELECT id FROM groups)) " +
                "OR (device_id <> 0 AND device_id NOT IN (SELECT id FROM devices)) RETURNING id) " +
                "SELECT (SELECT count(*) FROM objects), (SELECT count(*) FROM fixed)");

            if (table == null)
            {
                err = Database.LastError;
                return false;
            }

            err = "Проверено объектов: " + table.Rows[0][0] + ", исправлено: " + table.Rows[0][1];
            return true;
        }

        #endregion
    }
}
