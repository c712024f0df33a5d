namespace SharpLib
{
    /// <summary>
    /// Типы приборов по коду из базы (devices.typ)
    /// </summary>
    public enum StelsDeviceTyp
    {
        Unknow = 0,
        A8_01 = 1,
    }

    public static class StelsDevices
    {
        public static string GetDesc(StelsDeviceTyp typ)
        {
            switch (typ)
            {
                case StelsDeviceTyp.A8_01: return "A8-01";
                default:                   return "Неизвестный";
            }
        }
    }
}
