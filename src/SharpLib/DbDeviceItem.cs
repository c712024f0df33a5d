using System;
using System.Data;

namespace SharpLib
{
    /// <summary>
    /// Прибор (таблица devices)
    /// </summary>
    public class DbDeviceItem
    {
        public int Id { get; private set; }
        public int Serial { get; private set; }
        public int Typ { get; private set; }

        public DbDeviceItem(DataRow row)
        {
            Id = (int)row["id"];
            Serial = (int)row["serial"];
            Typ = (int)row["typ"];
        }

        /// <summary>
        /// Тип прибора по коду Typ, Unknow для неизвестного кода
        /// </summary>
        public StelsDeviceTyp GetDeviceTyp()
        {
            return Enum.IsDefined(typeof(StelsDeviceTyp), Typ) ? (StelsDeviceTyp)Typ : StelsDeviceTyp.Unknow;
        }
    }
}
