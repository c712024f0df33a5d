using System.Collections.Generic;
using System.Linq;
using Mirevel.Pcn;

namespace SharpLib
{
    /// <summary>
    /// Настройки объекта: строки "ключ=значение" одного текстового поля. Значение, которое не
    /// задавалось, читается как null
    /// </summary>
    public class DbObjectSettings
    {
        #region Поля

        Dictionary<string, string> _values = new Dictionary<string, string>();

        #endregion

        #region Конструктор

        public DbObjectSettings(string text)
        {
            foreach (var line in (text ?? "").Split('\n'))
            {
                int pos = line.IndexOf('=');
                if (pos > 0) _values[line.Substring(0, pos)] = line.Substring(pos + 1).TrimEnd('\r');
            }
        }

        #endregion

        #region Приватные методы

        string GetString(string key)
        {
            string value;
            return _values.TryGetValue(key, out value) ? value : null;
        }

        bool? GetBool(string key)
        {
            string value = GetString(key);
            return (value != null) ? value == "1" : (bool?)null;
        }

        int? GetInt(string key)
        {
            string value = GetString(key);
            return (value != null) ? value.ToIntEx() : (int?)null;
        }

        void Set(string key, string value) { _values[key] = value; }

        void Set(string key, int value) { Set(key, value.ToString()); }

        void Set(string key, bool value) { Set(key, value ? "1" : "0"); }

        #endregion

        #region Методы

        /// <summary>
        /// Текст для записи в базу
        /// </summary>
        public override string ToString()
        {
            return string.Join("\n", _values.Select(x => x.Key + "=" + x.Value));
        }

        /// <summary>
        /// Подномер объекта, "-1" если не задан
        /// </summary>
        public string GetSubLabel() { return GetString("SubLabel") ?? "-1"; }

        public bool? GetShlModeOnOffHide() { return GetBool("ShlModeOnOffHide"); }
        public void SetShlModeOnOffHide(bool value) { Set("ShlModeOnOffHide", value); }

        public bool? GetGprs1SrcTyp() { return GetBool("Gprs1SrcTyp"); }
        public void SetGprs1SrcTyp(bool value) { Set("Gprs1SrcTyp", value); }

        public bool? GetUseChannel(AlmeviaChannelTyp channel) { return GetBool("UseChannel." + channel); }
        public void SetUseChannel(AlmeviaChannelTyp channel, bool value) { Set("UseChannel." + channel, value); }

        public int? GetTimerOnline() { return GetInt("TimerOnline"); }
        public void SetTimerOnline(int value) { Set("TimerOnline", value); }

        public int? GetTimerSuppress() { return GetInt("TimerSuppress"); }
        public void SetTimerSuppress(int value) { Set("TimerSuppress", value); }

        public int? GetTimerActivity() { return GetInt("TimerActivity"); }
        public void SetTimerActivity(int value) { Set("TimerActivity", value); }

        public int? GetTimerLink() { return GetInt("TimerLink"); }
        public void SetTimerLink(int value) { Set("TimerLink", value); }

        public int? GetTimerDelayedAlarm() { return GetInt("TimerDelayedAlarm"); }
        public void SetTimerDelayedAlarm(int value) { Set("TimerDelayedAlarm", value); }

        public int? GetTimerKtsRestore() { return GetInt("TimerKtsRestore"); }
        public void SetTimerKtsRestore(int value) { Set("TimerKtsRestore", value); }

        public int? GetTimerIndChannel(AlmeviaChannelTyp channel) { return GetInt("TimerInd." + channel); }
        public void SetTimerIndChannel(AlmeviaChannelTyp channel, int value) { Set("TimerInd." + channel, value); }

        public int? GetTimerFaultChannel(AlmeviaChannelTyp channel) { return GetInt("TimerFault." + channel); }
        public void SetTimerFaultChannel(AlmeviaChannelTyp channel, int value) { Set("TimerFault." + channel, value); }

        public string GetCidSenders() { return GetString("CidSenders"); }
        public void SetCidSenders(string value) { Set("CidSenders", value); }

        public int? GetCidNumber() { return GetInt("CidNumber"); }
        public void SetCidNumber(int value) { Set("CidNumber", value); }

        public int? GetCidPartite() { return GetInt("CidPartite"); }
        public void SetCidPartite(int value) { Set("CidPartite", value); }

        public string GetGeoLat() { return GetString("GeoLat"); }
        public void SetGeoLat(string value) { Set("GeoLat", value); }

        public string GetGeoLon() { return GetString("GeoLon"); }
        public void SetGeoLon(string value) { Set("GeoLon", value); }

        public bool? GetVisiAlarmConfirmed() { return GetBool("VisiAlarmConfirmed"); }
        public void SetVisiAlarmConfirmed(bool value) { Set("VisiAlarmConfirmed", value); }

        public bool? GetVisiGbr() { return GetBool("VisiGbr"); }
        public void SetVisiGbr(bool value) { Set("VisiGbr", value); }

        public bool? GetVisiRefresh() { return GetBool("VisiRefresh"); }
        public void SetVisiRefresh(bool value) { Set("VisiRefresh", value); }

        public bool? GetVisiRetake() { return GetBool("VisiRetake"); }
        public void SetVisiRetake(bool value) { Set("VisiRetake", value); }

        public bool? GetVisiReset() { return GetBool("VisiReset"); }
        public void SetVisiReset(bool value) { Set("VisiReset", value); }

        #endregion
    }
}
