/*
 * Reads integer and boolean settings from a settings DataRow and a per-item DataRow, and copies
 * such values into the ConfigParmValue column of a config-parameter table. SetValue fills this
 * instance in two passes: the settings row first, then the item row replaces the shutter flag, the
 * push-screen flag and at most one of the two convert flags, depending on StructItem. The two
 * static methods write into config-parameter rows matched by their trimmed ConfigParmColumnName
 * and never read or change an instance.
 */
using System;
using System.Linq;
using System.Data;

namespace ZENROVIO.BLLWP.Function
{
    /// <summary>
    /// Every field is written only by SetValue, so before that call the ints are 0 and the flags
    /// false.
    /// </summary>
    public class WPSetting
    {
        private int _FixedPressType;
        private int _ActivityPressType;
        private int _ScreenPressType;
        private bool _IsFixedPressDouble;
        private int _PushGrooveUpConnectType;
        private int _PushGrooveDownConnectType;
        private bool _IsPullContainScreen;
        private bool _IsPushContainScreen;
        private bool _IsFixedContainConvert;
        private bool _IsActivityContainConvert;
        private bool _IsContainShutter;

        public int FixedPressType { get { return _FixedPressType; } }
        public int ActivityPressType { get { return _ActivityPressType; } }
        public int ScreenPressType { get { return _ScreenPressType; } }
        public bool IsFixedPressDouble { get { return _IsFixedPressDouble; } }
        public int PushGrooveUpConnectType { get { return _PushGrooveUpConnectType; } }
        public int PushGrooveDownConnectType { get { return _PushGrooveDownConnectType; } }
        public bool IsPullContainScreen { get { return _IsPullContainScreen; } }
        public bool IsPushContainScreen { get { return _IsPushContainScreen; } }
        public bool IsFixedContainConvert { get { return _IsFixedContainConvert; } }
        public bool IsActivityContainConvert { get { return _IsActivityContainConvert; } }
        public bool IsContainShutter { get { return _IsContainShutter; } }

        public void SetValue(DataRow drSetting, DataRow drLapData) 
        {
            // TryParse writes 0 or false to the out field when the text does not parse, so a
            // DBNull cell (empty text) or a malformed one resets the field instead of keeping an
            // earlier value; bool.TryParse accepts only "True"/"False" in any case, so a cell of
            // "1" gives false.
            int.TryParse(drSetting["FixedPressType"].ToString(), out this._FixedPressType);
            int.TryParse(drSetting["ActivityPressType"].ToString(), out this._ActivityPressType);
            int.TryParse(drSetting["ScreenPressType"].ToString(), out this._ScreenPressType);
            bool.TryParse(drSetting["IsFixedPressDouble"].ToString(), out this._IsFixedPressDouble);

            int.TryParse(drSetting["PushGrooveUpConnectType"].ToString(), out this._PushGrooveUpConnectType);
            int.TryParse(drSetting["PushGrooveDownConnectType"].ToString(), out this._PushGrooveDownConnectType);

            // IsPushContainScreen is not read from drSetting; it comes only from drLapData below.
            bool.TryParse(drSetting["IsPullContainScreen"].ToString(), out this._IsPullContainScreen);
            bool.TryParse(drSetting["IsFixedContainConvert"].ToString(), out this._IsFixedContainConvert);
            bool.TryParse(drSetting["IsActivityContainConvert"].ToString(), out this._IsActivityContainConvert);

            int structItem = 0;
            int.TryParse(drLapData["StructItem"].ToString(), out structItem);
            bool isContainConvert = false;
            bool.TryParse(drLapData["IsContainConvert"].ToString(), out isContainConvert);
            bool isContainShutter = false;
            bool.TryParse(drLapData["IsContainShutter"].ToString(), out isContainShutter);
            bool isContainScreen = false;
            bool.TryParse(drLapData["IsContainScreen"].ToString(), out isContainScreen);

            // These two overwrite from the item row whatever StructItem is.
            this._IsPushContainScreen = isContainScreen;
            this._IsContainShutter = isContainShutter;

            // Only StructItem 1 or 4 replaces a convert flag: with StructItem 4 and
            // IsContainConvert "True", the activity flag becomes true and the fixed flag keeps its
            // drSetting value; any other StructItem leaves both as read from drSetting.
            if (structItem == 1)
            {
                this._IsFixedContainConvert = isContainConvert;
            }
            else if (structItem == 4)
            {
                this._IsActivityContainConvert = isContainConvert;
            }

            return;
        }

        /// <summary>  设置配置参数的配置值 </summary>
        public static void SetConfigParmValue(DataTable dtConfigParm, DataRow drSetting)
        {
            string strColumnName = "";
            // A row gets the drSetting cell unconverted; rows with no matching column, or whose
            // cell is DBNull, keep their current ConfigParmValue.
            foreach (DataRow drConfigParm in dtConfigParm.Rows)
            {
                // Trailing spaces are removed so the stored name can match a column name exactly.
                strColumnName = drConfigParm["ConfigParmColumnName"].ToString().TrimEnd();

                if (!drSetting.Table.Columns.Contains(strColumnName)) { continue; }

                if (drSetting[strColumnName] == DBNull.Value) { continue; } //为空时不设置

                drConfigParm["ConfigParmValue"] = drSetting[strColumnName];
            }
        }

        /// <summary>  设置单元配置参数的配置值 </summary>
        public static void SetCellSettingParmValue(DataTable dtConfigParm, DataRow drLapData)
        {
            int structItem = 0;
            int.TryParse(drLapData["StructItem"].ToString(), out structItem);

            bool isContainConvert = false;
            bool.TryParse(drLapData["IsContainConvert"].ToString(), out isContainConvert);

            bool isContainShutter = false;
            bool isContainScreen = false;
            bool.TryParse(drLapData["IsContainShutter"].ToString(), out isContainShutter);
            bool.TryParse(drLapData["IsContainScreen"].ToString(), out isContainScreen);

            // Unlike SetConfigParmValue this stores bool values, and the shutter and screen rows
            // are always written, as false when the item cell does not parse; names are compared
            // case-sensitively.
            foreach (DataRow drConfigParm in dtConfigParm.Rows)
            {
                string strColumnName = drConfigParm["ConfigParmColumnName"].ToString().TrimEnd();

                if (strColumnName.Equals("IsContainShutter"))
                {
                    drConfigParm["ConfigParmValue"] = isContainShutter;
                }
                if (strColumnName.Equals("IsPushContainScreen"))
                {
                    drConfigParm["ConfigParmValue"] = isContainScreen;
                }
                // Convert rows are written only for the matching StructItem, as in SetValue;
                // otherwise they keep their current value.
                if (strColumnName.Equals("IsFixedContainConvert") && structItem == 1)
                {
                    drConfigParm["ConfigParmValue"] = isContainConvert;
                }
                if (strColumnName.Equals("IsActivityContainConvert") && structItem == 4)
                {
                    drConfigParm["ConfigParmValue"] = isContainConvert;
                }
            }
        }
    }
}
