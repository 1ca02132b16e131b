/*
 * Finds a parameter's editor control, keeps the editor maps and grid row for later use, and folds
 * default-limit rows into one default value and flag pair. mdvParm, cyv and cyx are static, so all
 * instances share them. GetParmEditor uses mdvParm only when miBillType is 1.
 */
namespace ZalveZa.PageCommon
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using ZalveZa.Controls;
    using ZalveZa.UIControl;

    public partial class ParmLimitBillHelper
    {
        public delegate void ControlParmSetDefaultHandle(object sender, ControlParmSetDefaultArgs args);
        public delegate void GetBillFieldHandle(object sender, GetBillFieldArgs args);

        /// <summary>
        /// cyx starts as an empty dictionary, while mdvParm and cyv start null. With bill type 1,
        /// GetParmEditor dereferences mdvParm, so it must be set first.
        /// </summary>
        static ParmLimitBillHelper()
        {
            mdvParm = null;
            cyv = null;
            cyx = new Dictionary<string, bool>();
        }

        /// <summary>
        /// 根据参数ID获取控件
        /// </summary>
        private ITSEditor GetParmEditor(int iParmID, Dictionary<string, TSEditor> dicEditor, Dictionary<string, TSCheckBox> dicEditorCheck)
        {
            ITSEditor editor = null;
            // Bill type 1 maps the ID to its trimmed BOMParmCode and builds the key from cyk plus
            // that code.
            if (this.miBillType == 1)
            {
                // Only the first matching row counts. With no match, null is returned.
                DataRow[] rowArray = mdvParm.Table.Select("BOMDoorParmID=" + iParmID);
                if (rowArray.Length > 0)
                {
                    string str = rowArray[0]["BOMParmCode"].ToString().Trim();
                    // The editor map takes priority over the checkbox map. Null maps are skipped.
                    if (dicEditor != null && dicEditor.ContainsKey(this.cyk + str + ""))
                    {
                        editor = dicEditor[this.cyk + str + ""];
                    }
                    else if (dicEditorCheck != null && dicEditorCheck.ContainsKey(this.cyk + str + ""))
                    {
                        editor = dicEditorCheck[this.cyk + str + ""];
                    }
                }
                return editor;
            }
            // Other bill types key directly on cyk plus the numeric ID.
            if (dicEditor != null && dicEditor.ContainsKey(this.cyk + iParmID))
            {
                editor = dicEditor[this.cyk + iParmID];
            }
            else if (dicEditorCheck != null && dicEditorCheck.ContainsKey(this.cyk + iParmID))
            {
                editor = dicEditorCheck[this.cyk + iParmID];
            }
            return editor;
        }

        /// <summary>
        /// These are references, not copies, so the stored fields follow later changes to the
        /// passed objects.
        /// </summary>
        public void InitGlobalParm(Dictionary<string, TSEditor> dicEditor, Dictionary<string, TSCheckBox> dicEditorCheck, DataRow drGrid)
        {
            this.cym = dicEditor;
            this.cyn = dicEditorCheck;
            this.cyo = drGrid;
        }

        /// <summary>
        /// Read-only and not-empty are sticky: once true from the caller or from any row, they stay
        /// true. DBNull reads as false. The default value restarts empty and takes the first
        /// non-empty trimmed LimitDefaultValue: "", "9", "3" yields "9".
        /// </summary>
        private void GetParmLimitDefault(int piIsRu, int piColType, List<DataRow> plstWinParmDefault, ref bool pblnIsReadOnly, ref string pstrDefaultVal, ref bool pblnIsNotEmpty)
        {
            pstrDefaultVal = string.Empty;
            foreach (DataRow row in plstWinParmDefault)
            {
                pblnIsReadOnly = pblnIsReadOnly ? pblnIsReadOnly : Convert.ToBoolean((row["IsReadOnly"] == DBNull.Value) ? 0 : row["IsReadOnly"]);
                pblnIsNotEmpty = pblnIsNotEmpty ? pblnIsNotEmpty : Convert.ToBoolean((row["IsNotEmpty"] == DBNull.Value) ? 0 : row["IsNotEmpty"]);
                pstrDefaultVal = (pstrDefaultVal != "") ? pstrDefaultVal : row["LimitDefaultValue"].ToString().Trim();
            }
            DateTime time;
            // Column type 4 keeps the default only if DateTime.TryParse accepts it. Otherwise it
            // becomes empty.
            if ((piColType == 4) && !DateTime.TryParse(pstrDefaultVal, out time))
            {
                pstrDefaultVal = string.Empty;
            }
        }
    }
}
