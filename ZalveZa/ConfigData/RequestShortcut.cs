// The shortcut-key configuration of the toolbar buttons (one row per MTButtonAction: KeyAlt, KeyControl,
// KeyShift, KeyOther, KeyAccess), which ShortcutKeyDefine reads. Asked of the server's configuration request
// like the business-object tables of RequestBizObjData (no object: 0, table "_Shortcut"), and kept for the session.
using System.Data;

namespace ZalveZa.ConfigData
{
    public static class RequestShortcut
    {
        private static DataTable s_Shortcuts;

        /// <summary>The configured shortcuts; an empty table with the read columns when the server has none.</summary>
        public static DataTable Request()
        {
            if (s_Shortcuts == null)
            {
                DataTable table = RequestBizObjData.Request(0, "_Shortcut");
                if (table == null)
                {
                    table = new DataTable("_Shortcut");
                    table.Columns.Add("MTButtonAction", typeof(string));
                    table.Columns.Add("KeyAlt", typeof(bool));
                    table.Columns.Add("KeyControl", typeof(bool));
                    table.Columns.Add("KeyShift", typeof(bool));
                    table.Columns.Add("KeyOther", typeof(string));
                    table.Columns.Add("KeyAccess", typeof(string));
                }
                s_Shortcuts = table;
            }
            return s_Shortcuts;
        }
    }
}
