using System;
using System.IO;
using System.Xml.Serialization;
using SharpLib;

namespace MS_Manager
{
    /// <summary>
    /// Конфигурация прибора, собранная мастером
    /// </summary>
    public class WizardData
    {
        /// <summary>
        /// Коды методов постановки/снятия в порядке рамок страницы 4
        /// </summary>
        public static readonly int[] IdentCodes = { 1, 2, 5 };

        static readonly string[] IdentNames = { "Электронный ключ", "Кодовая панель", "Клавиатура ПУ-ТМ" };

        public StelsDeviceTyp DeviceTyp { get; set; }
        public int Serial { get; set; }
        public int RazdelCount { get; set; }

        /// <summary>
        /// Код метода постановки/снятия (IdentCodes)
        /// </summary>
        public int Ident { get; set; }

        public string UserName1 { get; set; }
        public string UserPhone1 { get; set; }
        public string UserName2 { get; set; }
        public string UserPhone2 { get; set; }

        public WizardData()
        {
            DeviceTyp = StelsDeviceTyp.A8_01;
            RazdelCount = 1;
            Ident = 5;
        }

        /// <summary>
        /// Название метода постановки/снятия; "" для неизвестного кода
        /// </summary>
        public static string GetIdentName(int ident)
        {
            int index = Array.IndexOf(IdentCodes, ident);

            return (index != -1) ? IdentNames[index] : "";
        }

        public void Save(string fileName)
        {
            using (var stream = File.Create(fileName))
            {
                new XmlSerializer(typeof(WizardData)).Serialize(stream, this);
            }
        }

        public static WizardData Load(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                return (WizardData)new XmlSerializer(typeof(WizardData)).Deserialize(stream);
            }
        }
    }
}
