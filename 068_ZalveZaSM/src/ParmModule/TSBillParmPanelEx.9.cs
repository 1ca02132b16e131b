/*
 * Connects a panel of parameter controls to stored parameter values. Each child of tsm is a
 * TSEditor or a TSCheckBox whose Tag holds the DataRow that describes its parameter, keyed by
 * BOMParmCode and BOMDoorParmID. Two methods also accept composite children that hold such an
 * editor. Values come in from data view 55201, filtered by the BOMHeaderID page parameter, or from
 * a dictionary of earlier values. They go out as carriage-return-joined strings, a dictionary or a
 * DataTable, and GetParmValueTable also rebuilds the tro map from parameter code to control.
 */
using System;
using System.Collections.Generic;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using ZalveZa.BaseType;
using ZalveZa.AppShop;
using System.Runtime.CompilerServices;
using System.Data.SQLite;
using ZalveZa.PERef;
using ZalveZa.UIBase;
using FastReport.Bars;
using System.Linq;
using ZalveZa.PageCommon;
using ZalveZa.ConfigData;
using ZalveZa.StyleResource;

namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// 参数小面板,产品编辑时使用需要,带前面的CodeContent,右侧的ImageIndex
    /// </summary>
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParamEditorDoorValue()
        {
            // Returns with every control untouched when there is no page parameter map or
            // BOMHeaderID is missing, empty or "0", so no query runs without a header.
            if (mPageParam == null)
                return;
            if (!mPageParam.ContainsKey("BOMHeaderID"))
                return;
            if (mPageParam["BOMHeaderID"] == "")
                return;
            if (mPageParam["BOMHeaderID"] == "0")
                return;
            //加载产品的参数
            DataView dvDoorValue = TSDBDataSetRef.GetDataDataView(55201, "BOMHeaderID=" + mPageParam["BOMHeaderID"]);

            // The view is loaded once for the header and refiltered for each control. Any child
            // that is not a TSEditor is cast to TSCheckBox, so tsm must hold only those two types.
            foreach (Control ctl in tsm.Controls)
            {
                DataRow dr;
                if (ctl is TSEditor)
                    dr = ctl.Tag as DataRow;
                else
                    dr = ctl.Tag as DataRow;

                long doorParmID = Convert.ToInt64(dr["BOMDoorParmID"]);
                bool showImage = Convert.ToInt32(dr["DoorParmShowImage"]) == 1;
                // Replacing RowFilter narrows the same view to this parameter. When several rows
                // match, only the first is used.
                dvDoorValue.RowFilter = "BOMDoorParmID=" + doorParmID;

                if (dvDoorValue.Count > 0)
                {
                    // Rows flagged IsDBTypeDiff are shown in red. A null NCodeItemID counts as 0,
                    // which leaves no image.
                    bool isDB = Convert.ToBoolean(dvDoorValue[0]["IsDBTypeDiff"]);
                    long dmgt = (dvDoorValue[0]["NCodeItemID"] != DBNull.Value) ? Convert.ToInt64(dvDoorValue[0]["NCodeItemID"]) : 0;
                    if (ctl is TSEditor)
                    {
                        (ctl as TSEditor).Value4DB = dvDoorValue[0]["BOMDoorParmValue"];
                        if (isDB)
                            (ctl as TSEditor).ForeColor = Color.Red;
                        // An image is set only when the row names a code item and the parameter's
                        // DoorParmShowImage flag is 1.
                        if (dmgt > 0 && showImage)
                        {
                            Image img = TSPageUtil.Util_GetBOMPartImage(dmgt);
                            (ctl as TSEditor).Image = img;
                        }
                    }
                    else
                    {
                        // A trailing-trimmed integer above zero checks the box: "1 " checks it,
                        // while "0", "-2" or non-numeric text such as "Y" leave it clear.
                        int result;
                        ((TSCheckBox)ctl).Checked = int.TryParse(dvDoorValue[0]["BOMDoorParmValue"].ToString().TrimEnd(), out result) ? result > 0 : false;
                        if (isDB)
                            ((TSCheckBox)ctl).ForeColor = Color.Red;
                    }
                }
                else
                {
                    // With no stored row the control is cleared, so a value shown for an earlier
                    // header does not remain.
                    if (ctl is TSEditor)
                        (ctl as TSEditor).Value4DB = DBNull.Value;
                    else
                        ((TSCheckBox)ctl).Checked = false;
                }
            }
        }
        /// <summary>
        /// Applies the same read-only state to every child. Any non-TSEditor child is cast to
        /// TSCheckBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParmEditorReadOnly(bool bolReadOnly)
        {
            foreach (Control ctl in tsm.Controls)
            {
                if (ctl is TSEditor)
                {
                    var edit = ctl as TSEditor;
                    edit.ReadOnly = bolReadOnly;
                    continue;
                }
                var ckb = (TSCheckBox)ctl;
                ckb.ReadOnly = bolReadOnly;
            }
        }
        /// <summary>
        /// Builds three parallel strings, one entry for each control with a non-empty BOMParmCode.
        /// For example, code A on an editor showing "10 " and code B on a checked box give "A\rB",
        /// "10\r1" and "0\r0". The verify string holds "0" for every entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetParmValuesStr(out string strCodes, out string strValues, out string strBOMDoorParmIsVerifyStr)
        {
            strCodes = "";
            strValues = "";
            strBOMDoorParmIsVerifyStr = "";
            foreach (Control ctl in tsm.Controls)
            {
                DataRow dr;
                // A composite with four children takes its row from the fourth child. Any other
                // control takes the row from its own Tag.
                if (ctl.Controls.Count == 4)
                    dr = ctl.Controls[3].Tag as DataRow;
                else if (ctl.Controls.Count != 0)
                    dr = ctl.Tag as DataRow;
                else
                    dr = ctl.Tag as DataRow;

                if (dr["BOMParmCode"].ToString() == "")
                    continue;

                // The separator goes before every entry except the first kept one, which keeps the
                // three strings aligned by position.
                if (strCodes != "")
                {
                    strCodes += "\r";
                    strValues += "\r";
                    strBOMDoorParmIsVerifyStr += "\r";
                }
                strCodes += dr["BOMParmCode"].ToString().TrimEnd();

                // The value is read from ctl itself, even when its row came from the fourth child.
                if (ctl is TSEditor)
                    strValues += ((TSEditor)ctl).Text.ToString().TrimEnd();
                else
                    strValues += (((TSCheckBox)ctl).Checked ? 1 : 0);
                strBOMDoorParmIsVerifyStr += "0";
            }
        }

        /// <summary>
        /// 获取这个参数写到Dictionary中
        /// </summary>
        /// <param name="dictValue"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetParmValuesDict(out Dictionary<string, string> dictValue)
        {
            dictValue = new Dictionary<string, string>();
            // Other control types are skipped here rather than cast. On a repeated code the first
            // control's value is kept. A checkbox yields "1" or "0", and editor text is trimmed at
            // the end.
            foreach (Control ctl in tsm.Controls)
            {
                if (!(ctl is TSEditor) && !(ctl is TSCheckBox))
                    continue;
                var dr = ctl.Tag as DataRow;
                if (dr["BOMParmCode"].ToString() == "")
                    continue;
                var columnName = dr["BOMParmCode"].ToString().TrimEnd();
                if (dictValue.ContainsKey(columnName))
                    continue;
                if (ctl is TSEditor)
                    dictValue.Add(columnName, ((TSEditor)ctl).Text.ToString().TrimEnd());
                else
                    dictValue.Add(columnName, (((TSCheckBox)ctl).Checked ? 1 : 0).ToString());
            }
        }
        /// <summary>
        /// 获取这个参数写到DataView格式中
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataView GetParmValues2Dataview()
        {
            // Any failure, including a missing page parameter map or key, is shown through TSDebug
            // and turned into an empty DataView, so callers see zero rows instead of an exception.
            try
            {
                return TSDBDataSetRef.GetDataDataView(55201, "\r\nBOMParmName,BOMDoorParmValue", "BOMHeaderID=" + mPageParam["BOMHeaderID"]);
            }
            catch (Exception e)
            {
                TSDebug.ShowException(e);
                return new DataView();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetOldParamEditorValue(Dictionary<string, string> dictValue)
        {
            // Restores values from dictValue, keyed by the trimmed BOMParmCode. Controls whose
            // code is absent from the dictionary are left unchanged.
            foreach (Control ctl in ((Control)tsm).Controls)
            {
                //对左边的编辑器生成一个默认的
                DataRow dr;

                if (ctl is TSEditor)
                    dr = ctl.Tag as DataRow;
                else
                    dr = ctl.Tag as DataRow;

                string bomParmCode = dr["BOMParmCode"].ToString().TrimEnd();
                //如果这个参数的值不为空就直接修改显示
                if (dictValue.ContainsKey(bomParmCode))
                {
                    string colValue = dictValue[bomParmCode];
                    // A checkbox is always overwritten, and only "0" clears it, so "", "false" and
                    // "1" all check it.
                    if (ctl is TSEditor)
                    {
                        // An editor is filled only when its Value4DB is null or has empty text, so
                        // a loaded value is kept while one cleared to DBNull is filled. The value
                        // goes to Value4DB, SelectedText, SelectedValue and Text.
                        if (((TSEditor)ctl).Value4DB == null || ((TSEditor)ctl).Value4DB.ToString() == "")
                        {
                            ((TSEditor)ctl).Value4DB = colValue;
                            ((TSEditor)ctl).SelectedText = colValue;
                            ((TSEditor)ctl).SelectedValue = colValue;
                            ((TSEditor)ctl).Text = colValue;
                        }
                    }
                    else
                    {
                        ((TSCheckBox)ctl).Checked = (colValue == "0") ? false : true;
                    }
                }
            }
        }
        /// <summary>
        /// Produces one row for each control whose editor Tag holds a parameter row. It copies the
        /// descriptive columns and the current value as text: editor text untrimmed, a checkbox as
        /// "1" or "0".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetParmValueTable(out DataTable dtParmValue)
        {
            dtParmValue = new DataTable();
            dtParmValue.Columns.Add("BOMDoorParmID", typeof(long));//需要写到BOM POOL明細表中間的哪個參數
            dtParmValue.Columns.Add("BOMParmCode", typeof(string));
            dtParmValue.Columns.Add("BOMParmValue", typeof(string));//這個參數到底值爲幾現在明細表裏面對應的哪個列發現了改變
            dtParmValue.Columns.Add("DoorParmUseType", typeof(int));
            dtParmValue.Columns.Add("ParamFormula", typeof(string));
            dtParmValue.Columns.Add("BOMDoorParmFormula", typeof(string));
            dtParmValue.Columns.Add("ParmCodeContent", typeof(int));
            dtParmValue.Columns.Add("DoorParmDBType", typeof(int));
            dtParmValue.Columns.Add("UseSpecialParmFormula", typeof(bool));
            dtParmValue.Columns.Add("ColumnName", typeof(string));
            // The map is rebuilt on each call. On a shared parameter code the first control wins.
            tro = new Dictionary<string, Control>();
            foreach (Control ctl in ((Control)tsm).Controls)
            {
                Control editCtl;
                // A control with fewer than three children is its own editor. Otherwise its last
                // child is the editor, and that child's Tag and value are read.
                if (ctl.Controls.Count < 3)
                    editCtl = ctl;
                else
                    editCtl = ctl.Controls[ctl.Controls.Count - 1];

                DataRow dr = editCtl.Tag as DataRow;
                if (dr == null)
                    continue;

                if (!tro.ContainsKey(dr["BOMParmCode"].ToString().TrimEnd()))
                    tro.Add(dr["BOMParmCode"].ToString().TrimEnd(), editCtl);
                DataRow rowValue = dtParmValue.NewRow();
                // BOMParmCode is copied into the table untrimmed, while the tro key is the trimmed
                // code.
                rowValue["BOMParmCode"] = dr["BOMParmCode"];
                rowValue["ColumnName"] = dr["ColumnName"];
                rowValue["BOMDoorParmID"] = dr["BOMDoorParmID"];
                rowValue["BOMDoorParmFormula"] = dr["BOMDoorParmFormula"];
                rowValue["UseSpecialParmFormula"] = dr["UseSpecialParmFormula"];
                rowValue["DoorParmUseType"] = dr["DoorParmUseType"];
                rowValue["DoorParmDBType"] = dr["DoorParmDBType"];
                rowValue["ParamFormula"] = dr["ParamFormula"];
                rowValue["ParmCodeContent"] = dr["ParmCodeContent"];

                if (editCtl is TSEditor)
                {
                    rowValue["BOMParmValue"] = ((TSEditor)editCtl).Text.ToString();
                }
                else
                {
                    if (((TSCheckBox)editCtl).Checked)
                        rowValue["BOMParmValue"] = "1";
                    else
                        rowValue["BOMParmValue"] = "0";
                }
                dtParmValue.Rows.Add(rowValue);
                // Accepting after each add leaves every row Unchanged, so the returned table
                // carries no Added row state.
                dtParmValue.AcceptChanges();
            }
        }
    }
}
