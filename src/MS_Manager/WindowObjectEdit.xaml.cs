/*
 * Dialog that edits the link settings of several selected objects at once. On load, one
 * SharedValue per setting reduces the values of all the objects to a single value. That value is
 * the common one, or null when the objects differ, and it fills the link control. On OK, each
 * control value that is not null is written to every object. A null value leaves each object's own
 * setting as it was. Text inputs first have quote, line-break and equals characters turned into
 * spaces. Items must be set before the window loads.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using SharpLib;
using Mirevel.Pcn;

namespace MS_Manager
{
    /// <summary>
    /// Value is the common value while all added values agree and default(T) once they differ.
    /// Example: adding 5, 5, 7 makes _changed 1, 1, 2, so IsChanged becomes true and Value becomes
    /// null for int?. Adding only 5, 5 leaves Value at 5.
    /// </summary>
    public class SharedValue<T>
    {
        T _value = default(T);
        /// <summary>
        /// Counts how often AddValue replaced _value. The first value counts once, so a count of
        /// two means two values disagreed.
        /// </summary>
        int _changed = 0;

        public bool IsChanged { get { return _changed >= 2; } }
        
        /// <summary>
        /// Once the values differ, the last stored value is hidden, and callers get null for mixed
        /// nullable and string settings.
        /// </summary>
        public T Value { get { return IsChanged ? default(T) : _value; } }

        public SharedValue()
        {
            _changed = 0;
        }
        
        public void AddValue(T value)
        {
            // A stored null always counts as a change. Adding null twice gives IsChanged true, but
            // Value is null either way. For a non-nullable T such as int, adding a value equal to
            // default(T) as the first value is not counted.
            if (_value == null || !_value.Equals(value))
            {
                _value = value;
                _changed++;
            }
        }        
    }    


    public partial class WindowObjectEdit : Window
    {
        /// <summary>
        /// Объекты для изменения
        /// </summary>
        public IList Items { set { _items = value; } }

        /// <summary>
        /// Each element must be an ObjectsControlItem, because both loops cast to it. The list is
        /// read on load and again on OK.
        /// </summary>
        IList _items;

        /// <summary>
        /// ctor
        /// </summary>
        public WindowObjectEdit()
        {
            InitializeComponent();
            Owner = Program.CurrentWindow;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Обработка загрузки
        /// </summary>
        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            LoadLinkParam();
        }

        /// <summary>
        /// Обработка нажатия на кнопку Ок
        /// </summary>
        private void OkClick(object sender, RoutedEventArgs e)
        {
            // The objects' Settings are written before DialogResult is set, which closes the
            // window.
            SaveLinkParam();

            DialogResult = true;
        }

        /// <summary>
        /// Загрузить данные во внешний вид
        /// </summary>
        private void LoadLinkParam()
        {
            // One accumulator per link setting. Each one is paired with a getter in the loop and a
            // control property below.
            SharedValue<bool?> shlModeOnOffHide = new SharedValue<bool?>();
            SharedValue<bool?> gprs1SrcTyp = new SharedValue<bool?>();
            SharedValue<bool?> useGprs1 = new SharedValue<bool?>();
            SharedValue<bool?> useGprs2 = new SharedValue<bool?>();
            SharedValue<bool?> useEth = new SharedValue<bool?>();
            SharedValue<int?> timeOnline = new SharedValue<int?>();
            SharedValue<int?> timeSuppress = new SharedValue<int?>();
            SharedValue<int?> timeActivity = new SharedValue<int?>();
            SharedValue<int?> timeLink = new SharedValue<int?>();
            SharedValue<int?> timerDelayedAlarm = new SharedValue<int?>();
            SharedValue<int?> timerKtsRestore = new SharedValue<int?>();
            SharedValue<int?> timeGprs1Ind = new SharedValue<int?>();
            SharedValue<int?> timeGprs2Ind = new SharedValue<int?>();
            SharedValue<int?> timeEthInd = new SharedValue<int?>();
            SharedValue<int?> timeGprs1Fault = new SharedValue<int?>();
            SharedValue<int?> timeGprs2Fault = new SharedValue<int?>();
            SharedValue<int?> timeEthFault = new SharedValue<int?>();
            SharedValue<string> cidSenders = new SharedValue<string>();
            SharedValue<int?> cidNumber = new SharedValue<int?>();
            SharedValue<int?> cidPartite = new SharedValue<int?>();
            SharedValue<string> geoLat = new SharedValue<string>();
            SharedValue<string> geoLon = new SharedValue<string>();
            SharedValue<bool?> visiAlarmConfirmed = new SharedValue<bool?>();
            SharedValue<bool?> visiGbr = new SharedValue<bool?>();
            SharedValue<bool?> visiRefresh = new SharedValue<bool?>();
            SharedValue<bool?> visiRetake = new SharedValue<bool?>();
            SharedValue<bool?> visiReset = new SharedValue<bool?>();

            // Once a setting is mixed, its getter is not called for the remaining objects, because
            // the result can only stay null. If Items is empty, no value is added and every
            // control property gets null.
            foreach (ObjectsControlItem item in _items)
            {
                DbObjectItem obj = item.ObjectItem;

                if (!shlModeOnOffHide.IsChanged) shlModeOnOffHide.AddValue(obj.Settings.GetShlModeOnOffHide());
                if (!gprs1SrcTyp.IsChanged) gprs1SrcTyp.AddValue(obj.Settings.GetGprs1SrcTyp());
                if (!useGprs1.IsChanged) useGprs1.AddValue(obj.Settings.GetUseChannel(AlmeviaChannelTyp.Gprs_1));
                if (!useGprs2.IsChanged) useGprs2.AddValue(obj.Settings.GetUseChannel(AlmeviaChannelTyp.Gprs_2));
                if (!useEth.IsChanged) useEth.AddValue(obj.Settings.GetUseChannel(AlmeviaChannelTyp.Eth));
                if (!timeOnline.IsChanged) timeOnline.AddValue(obj.Settings.GetTimerOnline());
                if (!timeSuppress.IsChanged) timeSuppress.AddValue(obj.Settings.GetTimerSuppress());
                if (!timeActivity.IsChanged) timeActivity.AddValue(obj.Settings.GetTimerActivity());
                if (!timeLink.IsChanged) timeLink.AddValue(obj.Settings.GetTimerLink());
                if (!timerDelayedAlarm.IsChanged) timerDelayedAlarm.AddValue(obj.Settings.GetTimerDelayedAlarm());
                if (!timerKtsRestore.IsChanged) timerKtsRestore.AddValue(obj.Settings.GetTimerKtsRestore());
                if (!timeGprs1Ind.IsChanged) timeGprs1Ind.AddValue(obj.Settings.GetTimerIndChannel(AlmeviaChannelTyp.Gprs_1));
                if (!timeGprs2Ind.IsChanged) timeGprs2Ind.AddValue(obj.Settings.GetTimerIndChannel(AlmeviaChannelTyp.Gprs_2));
                if (!timeEthInd.IsChanged) timeEthInd.AddValue(obj.Settings.GetTimerIndChannel(AlmeviaChannelTyp.Eth));
                if (!timeGprs1Fault.IsChanged) timeGprs1Fault.AddValue(obj.Settings.GetTimerFaultChannel(AlmeviaChannelTyp.Gprs_1));
                if (!timeGprs2Fault.IsChanged) timeGprs2Fault.AddValue(obj.Settings.GetTimerFaultChannel(AlmeviaChannelTyp.Gprs_2));
                if (!timeEthFault.IsChanged) timeEthFault.AddValue(obj.Settings.GetTimerFaultChannel(AlmeviaChannelTyp.Eth));
                if (!cidSenders.IsChanged) cidSenders.AddValue(obj.Settings.GetCidSenders());
                if (!cidNumber.IsChanged) cidNumber.AddValue(obj.Settings.GetCidNumber());
                if (!cidPartite.IsChanged) cidPartite.AddValue(obj.Settings.GetCidPartite());
                if (!geoLat.IsChanged) geoLat.AddValue(obj.Settings.GetGeoLat());
                if (!geoLon.IsChanged) geoLon.AddValue(obj.Settings.GetGeoLon());
                if (!visiAlarmConfirmed.IsChanged) visiAlarmConfirmed.AddValue(obj.Settings.GetVisiAlarmConfirmed());
                if (!visiGbr.IsChanged) visiGbr.AddValue(obj.Settings.GetVisiGbr());
                if (!visiRefresh.IsChanged) visiRefresh.AddValue(obj.Settings.GetVisiRefresh());
                if (!visiRetake.IsChanged) visiRetake.AddValue(obj.Settings.GetVisiRetake());
                if (!visiReset.IsChanged) visiReset.AddValue(obj.Settings.GetVisiReset());
            }

            // Each control property gets the common value, or null when the objects differ.
            PART_linkControl.ShlModeOnOffHide = shlModeOnOffHide.Value;
            PART_linkControl.Gprs1SrcTyp = gprs1SrcTyp.Value;
            PART_linkControl.UseGprs1 = useGprs1.Value;
            PART_linkControl.UseGprs2 = useGprs2.Value;
            PART_linkControl.UseEth = useEth.Value;
            PART_linkControl.TimeOnline = timeOnline.Value;
            PART_linkControl.TimeSuppress = timeSuppress.Value;
            PART_linkControl.TimeActivity = timeActivity.Value;
            PART_linkControl.TimeLink = timeLink.Value;
            PART_linkControl.TimerDelayedAlarm = timerDelayedAlarm.Value;
            PART_linkControl.TimerKtsRestore = timerKtsRestore.Value;
            PART_linkControl.TimeGprs1Ind = timeGprs1Ind.Value;
            PART_linkControl.TimeGprs2Ind = timeGprs2Ind.Value;
            PART_linkControl.TimeEthInd = timeEthInd.Value;
            PART_linkControl.TimeGprs1Fault = timeGprs1Fault.Value;
            PART_linkControl.TimeGprs2Fault = timeGprs2Fault.Value;
            PART_linkControl.TimeEthFault = timeEthFault.Value;
            PART_linkControl.CidSenders = cidSenders.Value;
            PART_linkControl.CidNumber = cidNumber.Value;
            PART_linkControl.CidPartite = cidPartite.Value;
            PART_linkControl.GeoLat = geoLat.Value;
            PART_linkControl.GeoLon = geoLon.Value;
            PART_linkControl.VisiAlarmConfirmed = visiAlarmConfirmed.Value;
            PART_linkControl.VisiGbr = visiGbr.Value;
            PART_linkControl.VisiRefresh = visiRefresh.Value;
            PART_linkControl.VisiRetake = visiRetake.Value;
            PART_linkControl.VisiReset = visiReset.Value;
        }


        /// <summary>
        /// Turns each apostrophe, carriage return, line feed and equals sign into a space, so the
        /// length is kept. Example: "a=b'c" becomes "a b c".
        /// </summary>
        void ReplaceDBSensitives(ref string str)
        {
            str = str.Replace("'", " ");
            str = str.Replace("\r", " ");
            str = str.Replace("\n", " ");
            str = str.Replace("=", " ");
        }


        /// <summary>
        /// Сохр. настройки связи объекта
        /// </summary>
        private void SaveLinkParam()
        {
            // All control values are read once, before the loop, so every object receives the same
            // inputs.
            bool? shlModeOnOffHide = PART_linkControl.ShlModeOnOffHide;
            bool? gprs1SrcTyp = PART_linkControl.Gprs1SrcTyp;
            bool? useGprs1 = PART_linkControl.UseGprs1;
            bool? useGprs2 = PART_linkControl.UseGprs2;
            bool? useEth = PART_linkControl.UseEth;
            int? timeOnline = PART_linkControl.TimeOnline;
            int? timeSuppress = PART_linkControl.TimeSuppress;
            int? timeActivity = PART_linkControl.TimeActivity;
            int? timeLink = PART_linkControl.TimeLink;
            int? timerDelayedAlarm = PART_linkControl.TimerDelayedAlarm;
            int? timerKtsRestore = PART_linkControl.TimerKtsRestore;
            int? timeGprs1Ind = PART_linkControl.TimeGprs1Ind;
            int? timeGprs2Ind = PART_linkControl.TimeGprs2Ind;
            int? timeEthInd = PART_linkControl.TimeEthInd;
            int? timeGprs1Fault = PART_linkControl.TimeGprs1Fault;
            int? timeGprs2Fault = PART_linkControl.TimeGprs2Fault;
            int? timeEthFault = PART_linkControl.TimeEthFault;

            // Null means the control holds no text. Only text that is not null is cleaned.
            string cidSenders = PART_linkControl.CidSenders;
            if (cidSenders != null)
            {
                // заменим спец символы БД
                ReplaceDBSensitives(ref cidSenders);
            }

            int? cidNumber = PART_linkControl.CidNumber;
            int? cidPartite = PART_linkControl.CidPartite;

            string geoLat = PART_linkControl.GeoLat;
            if (geoLat != null)
            {
                ReplaceDBSensitives(ref geoLat);
            }

            string geoLon = PART_linkControl.GeoLon;
            if (geoLon != null)
            {
                ReplaceDBSensitives(ref geoLon);
            }

            bool? visiAlarmConfirmed = PART_linkControl.VisiAlarmConfirmed;
            bool? visiGbr = PART_linkControl.VisiGbr;
            bool? visiRefresh = PART_linkControl.VisiRefresh;
            bool? visiRetake = PART_linkControl.VisiRetake;
            bool? visiReset = PART_linkControl.VisiReset;

            // For each object a setter runs only when the control holds a value. A null left over
            // from a mixed load keeps each object's own setting.
            foreach (ObjectsControlItem item in _items)
            {
                DbObjectItem obj = item.ObjectItem;

                if (shlModeOnOffHide.HasValue) 
                    obj.Settings.SetShlModeOnOffHide(shlModeOnOffHide.Value);
                if (gprs1SrcTyp.HasValue) 
                    obj.Settings.SetGprs1SrcTyp(gprs1SrcTyp.Value);
                if (useGprs1.HasValue) 
                    obj.Settings.SetUseChannel(AlmeviaChannelTyp.Gprs_1, useGprs1.Value);
                if (useGprs2.HasValue) 
                    obj.Settings.SetUseChannel(AlmeviaChannelTyp.Gprs_2, useGprs2.Value);
                if (useEth.HasValue) 
                    obj.Settings.SetUseChannel(AlmeviaChannelTyp.Eth, useEth.Value);
                // Example: two objects with timers of 30 and 60 load as null. If the field is left
                // empty, they keep 30 and 60. If 45 is typed, both are set to 45.
                if (timeOnline.HasValue) 
                    obj.Settings.SetTimerOnline(timeOnline.Value);
                if (timeSuppress.HasValue) 
                    obj.Settings.SetTimerSuppress(timeSuppress.Value);
                if (timeActivity.HasValue) 
                    obj.Settings.SetTimerActivity(timeActivity.Value);
                if (timeLink.HasValue) 
                    obj.Settings.SetTimerLink(timeLink.Value);
                if (timerDelayedAlarm.HasValue) 
                    obj.Settings.SetTimerDelayedAlarm(timerDelayedAlarm.Value);
                if (timerKtsRestore.HasValue) 
                    obj.Settings.SetTimerKtsRestore(timerKtsRestore.Value);
                if (timeGprs1Ind.HasValue) 
                    obj.Settings.SetTimerIndChannel(AlmeviaChannelTyp.Gprs_1, timeGprs1Ind.Value);
                if (timeGprs2Ind.HasValue) 
                    obj.Settings.SetTimerIndChannel(AlmeviaChannelTyp.Gprs_2, timeGprs2Ind.Value);
                if (timeEthInd.HasValue) 
                    obj.Settings.SetTimerIndChannel(AlmeviaChannelTyp.Eth, timeEthInd.Value);
                if (timeGprs1Fault.HasValue) 
                    obj.Settings.SetTimerFaultChannel(AlmeviaChannelTyp.Gprs_1, timeGprs1Fault.Value);
                if (timeGprs2Fault.HasValue) 
                    obj.Settings.SetTimerFaultChannel(AlmeviaChannelTyp.Gprs_2, timeGprs2Fault.Value);
                if (timeEthFault.HasValue) 
                    obj.Settings.SetTimerFaultChannel(AlmeviaChannelTyp.Eth, timeEthFault.Value);

                // IsChecked is a nullable bool, so an indeterminate box counts as unchecked. A
                // checked box wins over any typed text and writes an empty string to every object.
                // Otherwise empty text changes nothing, but text that cleaning reduced to spaces
                // is still written.
                if (PART_linkControl.PART_checkBoxClearCidSndrs.IsChecked == true) 
                    obj.Settings.SetCidSenders("");
                else if (cidSenders != null && cidSenders != "")
                    obj.Settings.SetCidSenders(cidSenders);

                if (cidNumber.HasValue) 
                    obj.Settings.SetCidNumber(cidNumber.Value);
                if (cidPartite.HasValue) 
                    obj.Settings.SetCidPartite(cidPartite.Value);
                
                if (geoLat != null && geoLat != "")
                    obj.Settings.SetGeoLat(geoLat.ToDoubleEx().ToString());
                if (geoLon != null && geoLon != "")
                    obj.Settings.SetGeoLon(geoLon.ToDoubleEx().ToString());

                // The Visi flags follow the same rule: null keeps each object's own value.
                if (visiAlarmConfirmed.HasValue) 
                    obj.Settings.SetVisiAlarmConfirmed(visiAlarmConfirmed.Value);
                if (visiGbr.HasValue) 
                    obj.Settings.SetVisiGbr(visiGbr.Value);
                if (visiRefresh.HasValue) 
                    obj.Settings.SetVisiRefresh(visiRefresh.Value);
                if (visiRetake.HasValue) 
                    obj.Settings.SetVisiRetake(visiRetake.Value);
                if (visiReset.HasValue) 
                    obj.Settings.SetVisiReset(visiReset.Value);
            }
        }
    }
}
