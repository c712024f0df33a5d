using System.Collections.Generic;
using System.Linq;

namespace SharpLib
{
    /// <summary>
    /// Построитель запроса INSERT, UPDATE или DELETE одной таблицы; значения передаются параметрами
    /// </summary>
    public class DatabaseSqlBuilder
    {
        #region Вложенные типы

        protected class Field
        {
            public string Name;
            public DatabaseSqlDataTyp Typ;
            public object Value;
        }

        #endregion

        #region Свойства

        public DataBaseTyp Typ { get; private set; }

        public string TableName { get; private set; }

        /// <summary>
        /// Поля INSERT / UPDATE
        /// </summary>
        protected List<Field> Fields { get; private set; }

        /// <summary>
        /// Поле условия WHERE для UPDATE / DELETE
        /// </summary>
        protected Field Key { get; private set; }

        #endregion

        #region Конструктор

        public DatabaseSqlBuilder(DataBaseTyp typ, string tableName)
        {
            Typ = typ;
            TableName = tableName;
            Fields = new List<Field>();
        }

        #endregion

        #region Методы

        public void AddField(string name, DatabaseSqlDataTyp typ, object value)
        {
            Fields.Add(new Field { Name = name, Typ = typ, Value = value });
        }

        public void SetKey(string name, DatabaseSqlDataTyp typ, object value)
        {
            Key = new Field { Name = name, Typ = typ, Value = value };
        }

        /// <summary>
        /// A field named "a" is given as the parameter "@a".
        /// </summary>
        public virtual string GetSql(DatabaseSqlQueryTyp query)
        {
            switch (query)
            {
                case DatabaseSqlQueryTyp.Insert:
                    return "INSERT INTO " + TableName + " (" + string.Join(", ", Fields.Select(x => x.Name)) +
                           ") VALUES (" + string.Join(", ", Fields.Select(x => "@" + x.Name)) + ")";
                case DatabaseSqlQueryTyp.Update:
                    return "UPDATE " + TableName + " SET " + string.Join(", ", Fields.Select(x => x.Name + " = @" + x.Name)) +
                           " WHERE " + Key.Name + " = @" + Key.Name;
                case DatabaseSqlQueryTyp.Delete:
                    return "DELETE FROM " + TableName + " WHERE " + Key.Name + " = @" + Key.Name;
                default:
                    return "";
            }
        }

        #endregion
    }
}
