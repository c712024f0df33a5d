using System;
using System.Data;
using System.IO;

namespace SharpLib
{
    /// <summary>
    /// План объекта (таблица objectimage)
    /// </summary>
    public class DbPlanItem
    {
        public int Id { get; private set; }

        /// <summary>
        /// Изображение (jpg)
        /// </summary>
        public byte[] Data { get; private set; }

        public DbPlanItem(DataRow row)
        {
            Id = (int)row["id"];
            Data = (row["data"] as byte[]) ?? new byte[0];
        }

        /// <summary>
        /// Записать план в файл "номер объекта_id плана.jpg" каталога dirName
        /// </summary>
        public bool ExportImage(string dirName, int objectNumber, ref string err)
        {
            try
            {
                File.WriteAllBytes(Path.Combine(dirName, objectNumber + "_" + Id + ".jpg"), Data);
                return true;
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return false;
            }
        }
    }
}
