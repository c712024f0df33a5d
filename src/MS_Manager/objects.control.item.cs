/*
 * Wraps a database object, with its optional device and group, as a list-view row that exposes
 * display strings and a status brush. Group, Device and DeviceTyp return empty strings when the
 * related item is null, and Razdel is empty when the object has no device id. Sorting goes through
 * ObjectControlItemSorter, which casts both rows and calls CompareTo with the column name. Most
 * columns fall back to the object number when two rows tie.
 */
using SharpLib;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;


namespace MS_Manager
{
    public class ObjectsControlItem
    {
        private DbObjectItem _objectItem;
        private DbDeviceItem _deviceItem;
        private DbGroupItem _groupItem;

        public string Group { get { return _groupItem != null ? _groupItem.Name : ""; } }
        public string Name { get { return _objectItem.Name; } }

        /// <summary>
        /// If the settings sub label is not "-1", the number is built as the label run through
        /// ToIntEx, a dot, and Razdel; for example, label "12" with Razdel 3 gives "12.3".
        /// Otherwise the plain object Number is used.
        /// </summary>
        public string Number 
        {
            get
            {
                var label = _objectItem.Settings.GetSubLabel();
                if (label != "-1") return label.ToIntEx()+"."+_objectItem.Razdel;

                return _objectItem.Number.ToString();
            }
        }

        public string Razdel { get { return _objectItem.DeviceId != 0 ? _objectItem.Razdel.ToString() : ""; } }
        public string Device { get { return _deviceItem != null ? _deviceItem.Serial.ToString() : ""; } }
        public string DeviceTyp 
        { 
            get 
            {
                if (_deviceItem != null)
                {
                    string typ;
                    // Type codes 1000 and 1256 get fixed names, and any other type is described by
                    // StelsDevices from GetDeviceTyp.
                    if (_deviceItem.Typ == 1000) typ = "Мираж";
                    else if (_deviceItem.Typ == 1256) typ = "Stemax ГБР/Alarm";
                    else typ = StelsDevices.GetDesc(_deviceItem.GetDeviceTyp());
                    return typ;
                }
                return ""; 
            } 
        }
        
        public DbObjectItem ObjectItem { get { return _objectItem; } }

        public System.Windows.Media.Brush CompareBrush
        {
            get 
            {
                // An equal state gives green, a different state gives red, and any other state
                // gives midnight blue.
                if (_objectItem.CompareState == EnumCompareState.Equal)     return System.Windows.Media.Brushes.LimeGreen;
                if (_objectItem.CompareState == EnumCompareState.Different) return System.Windows.Media.Brushes.Red;
                return System.Windows.Media.Brushes.MidnightBlue;
            }
        }

        public ObjectsControlItem(DbObjectItem objectItem, DbDeviceItem deviceItem, DbGroupItem groupItem)
        {
            _objectItem = objectItem;
            _deviceItem = deviceItem;
            _groupItem = groupItem;
        }

        public int CompareTo(ObjectsControlItem x, string field)
        {
            // A row compared with itself is equal.
            if (x == this) return 0;
            int result;
            switch (field)
            {
                // Group, Name and DeviceTyp compare as strings. Razdel and Device compare as
                // numbers after ToIntEx. A tie on any of these falls through to the object number.
                // Number goes straight to the number comparison, and an unknown field returns 0.
                case "Group":   result = Group.CompareTo(x.Group);   if (result != 0) return result; break;
                case "Number":  return CompareToObjectNumber(x);
                case "Name":    result = Name.CompareTo(x.Name);    if (result != 0) return result;  break;
                case "Razdel":  result = Razdel.ToIntEx().CompareTo(x.Razdel.ToIntEx()); if (result != 0) return result; ; break;
                case "Device":  result = Device.ToIntEx().CompareTo(x.Device.ToIntEx()); if (result != 0) return result; ; break;
                case "DeviceTyp": result = DeviceTyp.CompareTo(x.DeviceTyp); if (result != 0) return result; ; break;
                default: return 0;
            }
            return CompareToObjectNumber(x);
        }

        /// <summary>
        /// Splits each Number on "." into a main and a sub part, and treats an undotted number as a
        /// whole value with no main part. It returns 1 when this row sorts after itemB and -1
        /// otherwise, and it never returns 0, so two equal numbers give -1.
        /// </summary>
        public int CompareToObjectNumber(ObjectsControlItem itemB)
        {
            var splitA = this.Number.Split('.');
            int a = -1, aMain = -1, aSlave = -1;
            if (splitA.Length == 2)
            {
                a = splitA[0].ToIntEx(); aMain = a; aSlave = splitA[1].ToIntEx();
            }
            else a = Number.ToIntEx();

            var splitB = itemB.Number.Split('.');
            int b = -1, bMain = -1, bSlave = -1;
            if (splitB.Length == 2)
            {
                b = splitB[0].ToIntEx(); bMain = b; bSlave = splitB[1].ToIntEx();
            }
            else b = itemB.Number.ToIntEx();

            // Main parts are compared first, using the whole number when a row has no dot. For
            // example, "7" against "5.3" compares 5 with 7 and returns 1. The sub part only
            // decides when both rows are dotted with the same main part, so "5.2" against "5.1"
            // returns 1.
            if (aMain == -1 && bMain == -1 && b < a) return 1;
            if (aMain == -1 && bMain != -1 && bMain < a) return 1;
            if (aMain != -1 && bMain == -1 && b < aMain) return 1;
            if (aMain != -1 && bMain != -1 && bMain < aMain) return 1;
            if (aMain != -1 && aSlave != -1 && bMain == aMain && bSlave < aSlave) return 1;

            return -1;
        }
    }

    /// <summary>
    /// Both arguments are cast to ObjectsControlItem, so only rows of that type can be sorted.
    /// </summary>
    public class ObjectControlItemSorter : ListViewExSorter
    {
        public override int CompareByColumn(object x, object y, string field)
        {
            var itemA = (ObjectsControlItem)x;
            var itemB = (ObjectsControlItem)y;
            return itemA.CompareTo(itemB, field);
        }
    }
}
