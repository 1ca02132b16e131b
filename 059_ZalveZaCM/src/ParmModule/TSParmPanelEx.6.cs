/*
 * Reacts to edits in a parameter panel's editors. Each editor comes from the TSParmIEditor of the
 * keys in panelMove1.DictControlRect, and its DataSource row carries the parameter's
 * ParmCodeContent. ChangeWHValue and OnParamValueChanged scan all editors for the values of codes
 * 1 and 2 and pass them on through mFireParamValueChange. OnParamValueChanged then, as the
 * mAddPriceTotal mode and the group checkboxes allow, blanks formulas in the table from
 * GetParmValueTable, runs stored procedure 1001806 and writes its results back into ParmEditors.
 * It then raises a modify notification and sends the size values to
 * TSSLDoorStructHeaderParamValueChanged. The other handlers fill the query dictionary and
 * business-object filters for the editors' prompt dialogs.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;

using ZalveZa.Base;
using ZalveZa.BD;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.DoorDesign;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Controls;
using ZalveZa.SLDBAction.IArgs;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.WP;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.Base.TSTools;
using ZalveZa.CM.Args;
using ZalveZa.CM.Controls;
using ZalveZa.StyleResource;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM.ParmModule
{
    /// <summary>
    /// 参数设置布局控件扩展名
    /// </summary>
    public partial class TSParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// 值切入事件的实现
        /// </summary>
        public void ChangeWHValue()
        {
            // Both values start at "0", so a panel without code 1 or 2 editors still fires the
            // event with "0" and "0".
            string flag = "0";
            string widthValue = "0";
            ParamValueEventArgs _event = null;
            // When several editors share a code, the last one in key order sets the value. A
            // checkbox of either code writes to flag, while a code 2 text editor writes to
            // widthValue.
            foreach (Control control in panelMove1.DictControlRect.Keys)
            {
                Control control1 = (Control)(control as TSParmEditor).TSParmIEditor;
                // Keys whose TSParmIEditor is null have no inner editor to read and are skipped.
                if (control1 == null) continue;
                var currentRow = ((ITSEditorNew)control1).DataSource as DataRow;
                // A DBNull ParmCodeContent counts as 0. Otherwise the trimmed text is parsed, so
                // "2  " becomes 2, and non-numeric text makes int.Parse throw. This method has no
                // catch for that.
                int parmCodeContent = currentRow["ParmCodeContent"] != DBNull.Value ? int.Parse(currentRow["ParmCodeContent"].ToString().TrimEnd()) : 0;
                if (parmCodeContent == 1)
                {
                    if (control1 is TSCheckBox)
                    {
                        // A checkbox is turned into "0" or "1" so that it travels in the same
                        // string as a typed value.
                        flag = ((TSCheckBox)control1).Checked == false ? "0" : "1";
                    }
                    else
                    {
                        flag = ((TSEditor)control1).Text.ToString();
                    }
                }
                else if (parmCodeContent == 2)
                {
                    if (control1 is TSCheckBox)
                    {
                        flag = ((TSCheckBox)control1).Checked == false ? "0" : "1";
                    }
                    else
                    {
                        widthValue = ((TSEditor)control1).Text.ToString();
                    }
                }
            }
            // The panel itself is passed as the sender here, while OnParamValueChanged passes the
            // edited editor.
            _event = new ParamValueEventArgs(flag, widthValue);
            mFireParamValueChange(this, _event); //宽度 （高度）
        }

        /// <summary>
        /// 值变动事件的实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnParamValueChanged(object sender, EventArgs e)
        {
            try
            {
                bool boolYM1 = false;
                bool boolYM2 = false;
                bool boolXM = false;
                // The sender must be an ITSEditorNew whose DataSource is the edited parameter's
                // DataRow. Any failure lands in the catch at the end of this method.
                ITSEditorNew tsObj = (ITSEditorNew)sender;
                var row = tsObj.DataSource as DataRow;
                // These start empty, unlike ChangeWHValue's "0" defaults, so a panel without code
                // 1 or 2 editors reports empty strings.
                string flag = "";
                string widthValue = "";
                string bomParmCode = row["BOMParmCode"].ToString().TrimEnd();
                // One pass collects the width and height values and the three group checkboxes
                // (132, 131, 137) that gate the mAddPriceTotal == 1 refresh below.
                foreach (Control key in panelMove1.DictControlRect.Keys)
                {
                    Control control1 = (Control)(key as TSParmEditor).TSParmIEditor;
                    if (control1 == null) continue;
                    var currentRow = ((ITSEditorNew)control1).DataSource as DataRow;
                    int controlParmCodeContent = currentRow["ParmCodeContent"] != DBNull.Value ? int.Parse(currentRow["ParmCodeContent"].ToString().TrimEnd()) : 0;
                    if (controlParmCodeContent == 1)
                    {
                        if (control1 is TSCheckBox)
                        {
                            flag = ((TSCheckBox)control1).Checked == false ? "0" : "1";
                        }
                        else
                        {
                            flag = ((TSEditor)control1).Text.ToString();
                        }
                    }
                    else if (controlParmCodeContent == 2)
                    {
                        if (control1 is TSCheckBox)
                        {
                            flag = ((TSCheckBox)control1).Checked == false ? "0" : "1";
                        }
                        else
                        {
                            widthValue = ((TSEditor)control1).Text.ToString();
                        }
                    }
                    else if (controlParmCodeContent == 132)
                    {
                        if (control1 is TSCheckBox)
                            boolYM1 = ((TSCheckBox)control1).Checked;
                    }
                    else if (controlParmCodeContent == 131)
                    {
                        if (control1 is TSCheckBox)
                            boolYM2 = ((TSCheckBox)control1).Checked;
                    }
                    else if (controlParmCodeContent == 137)
                    {
                        if (control1 is TSCheckBox)
                            boolXM = ((TSCheckBox)control1).Checked;
                    }
                }
                // The width/height event fires on every edit, before and independent of the mAddPriceTotal
                // gate.
                ParamValueEventArgs valueArgs = new ParamValueEventArgs(flag, widthValue);
                mFireParamValueChange(sender, valueArgs);
                DataTable dtParmValue;
                // This table is the one whose formula columns are blanked, broadcast and sent to
                // the stored procedure, and it is also scanned for sizes further down.
                GetParmValueTable(out dtParmValue);
                // This is the code of the edited row, not of the rows scanned in the loop, and the
                // gate below tests it.
                int parmCodeContent = row["ParmCodeContent"] != DBNull.Value ? int.Parse(row["ParmCodeContent"].ToString().TrimEnd()) : 0;

                // With mAddPriceTotal == 0 the refresh always runs. With mAddPriceTotal == 1, an edit to codes 135/136,
                // 1/2 or 133/134 only proceeds when that pair's checkbox (132, 131, 137 in turn)
                // is checked. Codes outside those six always proceed.
                if ((mAddPriceTotal == 1 && ((boolYM1 && (parmCodeContent == 135 || parmCodeContent == 136)) ||
                    (boolYM2 && (parmCodeContent == 1 || parmCodeContent == 2)) ||
                    (boolXM && (parmCodeContent == 133 || parmCodeContent == 134)) ||
                    (parmCodeContent != 135 && parmCodeContent != 136 && parmCodeContent != 1 && parmCodeContent != 2 && parmCodeContent != 133 && parmCodeContent != 134)))
                    || mAddPriceTotal == 0)
                {
                    // The else-if chain clears only one group: the edited parameter's group when
                    // its checkbox is on, otherwise 135/136 takes precedence over 1/2, which takes
                    // precedence over 133/134.
                    if (mAddPriceTotal == 1)
                    {
                        //需要更新的公式置为空
                        if (boolYM1 && !(boolYM2 && (parmCodeContent == 1 || parmCodeContent == 2)) && !(boolXM && (parmCodeContent == 133 || parmCodeContent == 134)))
                        {
                            // Example: with checkboxes 132 and 131 both checked and code 2 edited,
                            // the first test fails and the 1/2 rows are cleared. If code 135 is
                            // edited instead, the 135/136 rows are cleared. The filter compares
                            // ParmCodeContent with string literals.
                            var listRow = dtParmValue.Select("ParmCodeContent in ('135','136')");
                            foreach (DataRow dr in listRow)
                            {
                                // Both formula columns are blanked together, so neither keeps a
                                // formula for the cleared group.
                                dr["ParamFormula"] = "";
                                dr["BOMDoorParmFormula"] = "";
                            }
                        }
                        else if (boolYM2 && !(boolXM && (parmCodeContent == 133 || parmCodeContent == 134)))
                        {
                            var listRow = dtParmValue.Select("ParmCodeContent in ('1','2')");
                            foreach (DataRow dr in listRow)
                            {
                                dr["ParamFormula"] = "";
                                dr["BOMDoorParmFormula"] = "";
                            }
                        }
                        else if (boolXM)
                        {
                            var listRow = dtParmValue.Select("ParmCodeContent in ('133','134')");
                            foreach (DataRow dr in listRow)
                            {
                                dr["ParamFormula"] = "";
                                dr["BOMDoorParmFormula"] = "";
                            }
                        }
                    }
                    //显示选中的公式参数
                    if (m_IgnorSetTag.Contains(bomParmCode.Trim()))
                    {
                        // This point is reached only for edited codes found in m_IgnorSetTag,
                        // which is checked against the trimmed code. For any other code, the
                        // broadcast and the stored procedure are skipped, but the steps after this
                        // block still run.
                        if (TSParmDataSourceEvent != null)
                        {
                            // TSParmDataSourceEvent receives the table after the formula clearing above, so
                            // listeners see the blanked formulas.
                            TSParmDataSourceArgs args = new TSParmDataSourceArgs(dtParmValue);
                            TSParmDataSourceEvent(this, args);
                        }

                        //获得该参数的类型；公式参数改变
                        DataTable IndexSheetTable = new DataTable();
                        // The column names and types make up the parameter layout that procedure
                        // 1001806 receives. The DataTable column holds the whole parameter table
                        // inside one cell.
                        IndexSheetTable.Columns.Add("DTParmValue", typeof(DataTable));
                        IndexSheetTable.Columns.Add("BOMDoorHeaderID", typeof(long));
                        IndexSheetTable.Columns.Add("CurrentBOMDoorParmID", typeof(long));
                        IndexSheetTable.Columns.Add("CurrentBOMParmCode", typeof(string));
                        IndexSheetTable.Columns.Add("IsWoodCalculate", typeof(bool));//本身木作计算
                        // The procedure takes a single-row table that carries the whole parameter
                        // table, the header and current parameter IDs, and the mLoading flag.
                        DataRow dr1 = IndexSheetTable.NewRow();
                        dr1["DTParmValue"] = dtParmValue;
                        dr1["BOMDoorHeaderID"] = mPageParam["BOMDoorHeaderID"];
                        dr1["CurrentBOMDoorParmID"] = row["BOMDoorParmID"];
                        dr1["CurrentBOMParmCode"] = bomParmCode;
                        // mLoading is what gets passed as IsWoodCalculate.
                        dr1["IsWoodCalculate"] = mLoading;
                        IndexSheetTable.Rows.Add(dr1);
                        DataView dv = null;
                        DataSet ds = null;
                        // Results come back through the ref DataView. The DataSet is not read
                        // afterwards.
                        PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001806, IndexSheetTable, ref dv, ref ds);
                        // Only the first result row is used. Each result column whose name is a
                        // key in ParmEditors is written into that editor's value, and other columns are
                        // ignored.
                        if (dv != null && dv.Count > 0)
                        {
                            foreach (DataColumn column in dv.Table.Columns)
                            {
                                string colName = column.ColumnName;
                                // The matching editor is cast to TSEditor so that the value can be
                                // set through Value4DB.
                                if (ParmEditors.ContainsKey(colName)) //在此类不显示的参数
                                {
                                    ((TSEditor)ParmEditors[colName].TSParmIEditor).Value4DB = dv[0][colName];
                                }
                            }
                        }
                    }
                }
                //参数修改，保存操作提示
                if (parmCodeContent > 0 && tsObj != null)
                {
                    // The notification goes out only for a positive code, so rows with a DBNull or
                    // zero ParmCodeContent never raise it. The value reported is the editor's
                    // display Text.
                    ParamValueChangeEventArgs args = new ParamValueChangeEventArgs();
                    args.ParmCode = row["BOMParmCode"].ToString().TrimEnd();
                    args.ParmCodeContent = parmCodeContent;
                    args.ParmName = row["BOMParmName"].ToString().TrimEnd();
                    args.ParmValue = tsObj.Text.ToString();
                    args.NCodeClassID = row["NCodeClassID"].ToInt();
                    mFireParamValueModify(args);
                }

                #region 断面面积
                // The reported code starts as the edited parameter's code and is replaced by "H1"
                // when a type 17 row is found.
                string currentBOMParmCode = bomParmCode;
                string currentBOMParmValue = "";
                string SLDoorStructSpecTypeID = "";
                Dictionary<string, string> parmDict = new Dictionary<string, string>();
                // These are width and height codes W through W15 and H through H15. They are
                // matched after ToUpper, so "w3" also counts, but the dictionary keeps the row's
                // own spelling.
                string[] sizeParmCodes = { "W", "W1", "W2", "W3", "W4", "W5", "W6", "W7", "W8", "W9", "W10", "W11", "W12", "W13", "W14", "W15",
                    "H", "H1", "H2", "H3", "H4", "H5", "H6", "H7", "H8", "H9", "H10", "H11", "H12", "H13", "H14", "H15" };
                foreach (DataRow dr in dtParmValue.Rows)
                {
                    string BOMParmCode1 = dr["BOMParmCode"].ToString().TrimEnd();
                    string BOMParmValue = dr["BOMParmValue"].ToString().TrimEnd();
                    //参数的实体、断面参数
                    string ParmType = dr["ParmCodeContent"].ToString().TrimEnd();
                    decimal parmValue;
                    // A size row or type 17 row whose value does not parse as a decimal is skipped
                    // for the dictionary but still goes through the type 3 and 15 checks below.
                    if ((Array.IndexOf(sizeParmCodes, BOMParmCode1.ToUpper()) >= 0 || ParmType == "17")
                        && decimal.TryParse(BOMParmValue, out parmValue))
                    {
                        // A single zero size makes the whole set invalid. The dictionary is
                        // emptied and scanning stops, so no TSSLDoorStructHeaderParamValueChanged event fires, and any type 3 or 15
                        // rows after this point are not read.
                        if (parmValue == decimal.Zero)
                        {
                            parmDict.Clear();
                            break;
                        }
                        // The first row for a code wins. The value is stored rounded to a whole
                        // number, so "1200.6" is stored as "1201".
                        if (!parmDict.ContainsKey(BOMParmCode1))
                        {
                            parmDict.Add(BOMParmCode1, parmValue.ToString("0")); //宽度这些
                        }
                        if (ParmType == "17")
                        {
                            // A type 17 row is also stored under "H1", unless an H1 entry already
                            // exists, and the reported current code becomes "H1".
                            currentBOMParmCode = "H1";
                            if (!parmDict.ContainsKey("H1"))
                            {
                                parmDict.Add("H1", parmValue.ToString("0"));
                            }
                        }
                    }
                    //门框断面ID
                    if (ParmType == "3")
                    {
                        // When several type 3 or type 15 rows exist, the last one read supplies
                        // the ID.
                        currentBOMParmValue = BOMParmValue.TrimEnd();
                    }
                    //门扇断面ID
                    if (ParmType == "15")
                    {
                        SLDoorStructSpecTypeID = BOMParmValue.TrimEnd();
                    }
                }
                // The event needs a subscriber and at least one collected size. An empty table, or
                // a zero size met during the scan, suppresses it.
                if (TSSLDoorStructHeaderParamValueChanged != null && parmDict.Keys.Count > 0)
                {
                    TSSLDoorStructHeaderParamValueArgs args = new TSSLDoorStructHeaderParamValueArgs(parmDict, currentBOMParmCode, currentBOMParmValue, SLDoorStructSpecTypeID);
                    TSSLDoorStructHeaderParamValueChanged(sender, args);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, including a failed int.Parse, stops the remaining steps of this
                // handler and is traced and shown.
                TSExceptionProxy.TraceAndShowException(ex);
            }
        }

        /// <summary>
        /// 设置控件的Prompt框查询参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPromptParmCreate(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                ITSEditorNew tsObj = (ITSEditorNew)sender;
                // The sender is cast both to ITSEditorNew and to TSEditor, so the prompt editor
                // has to be both.
                var currentRow = ((TSEditor)sender).DataSource as DataRow;
                int parmCodeContent;
                if (currentRow["ParmCodeContent"] != DBNull.Value)
                    parmCodeContent = int.Parse(currentRow["ParmCodeContent"].ToString().TrimEnd());
                else
                    parmCodeContent = 0;

                long currentBOMDoorParmID = currentRow["BOMDoorParmID"].ToLong();
                // The page parameter is cast to string before conversion, so a non-string value
                // there throws and ends up in the catch below.
                long BOMDoorHeaderID = ((string)mPageParam["BOMDoorHeaderID"]).ToLongEx();
                // The filter is built by concatenation. For example, parameter 12 under header 5
                // gives "BOMDoorParmID=12 and BOMDoorHeaderID=5".
                DataView customerCriteriaDataview = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteSQLStr(1002500, "BOMDoorParmID=" + currentBOMDoorParmID + " and BOMDoorHeaderID=" + BOMDoorHeaderID);
                //如果客户条件表有数据
                if (customerCriteriaDataview.Count > 0)
                {
                    string criteriaCode = "";
                    // The item IDs are joined by commas, so rows 7 and 9 produce "NCodeItemID in
                    // (7,9)". When the query returns nothing, any CustomerCriteria already in the
                    // dictionary stays as it was.
                    foreach (DataRowView drv in customerCriteriaDataview)
                    {
                        if (criteriaCode != "")
                            criteriaCode += ",";
                        criteriaCode += (drv["NCodeItemID"].ToString());
                    }
                    criteriaCode = "NCodeItemID in (" + criteriaCode + ")";
                    // Each key is added or overwritten, so opening the prompt again on the same
                    // dictionary does not throw on a duplicate key.
                    if (!e.Dict.ContainsKey("CustomerCriteria"))
                        e.Dict.Add("CustomerCriteria", criteriaCode);
                    else
                        e.Dict["CustomerCriteria"] = criteriaCode;
                }
                //添加分类树的KeyValue
                if (parmCodeContent >= 100 && parmCodeContent <= 104) //属性三
                {
                    if (!e.Dict.ContainsKey("NCodeClassID"))
                        e.Dict.Add("NCodeClassID", "3");
                    else
                        e.Dict["NCodeClassID"] = "3";
                    if (!e.Dict.ContainsKey("TreeType"))
                        e.Dict.Add("TreeType", "3");
                    else
                        e.Dict["TreeType"] = "3";
                }
                else  //属性一
                {
                    if (!e.Dict.ContainsKey("NCodeClassID"))
                        e.Dict.Add("NCodeClassID", GetNCodeClassID(tsObj).ToString());
                    else
                        e.Dict["NCodeClassID"] = GetNCodeClassID(tsObj).ToString();
                    if (!e.Dict.ContainsKey("TreeType"))
                        e.Dict.Add("TreeType", "5");
                    else
                        e.Dict["TreeType"] = "5";
                }
            }
            catch (Exception ex)
            { TSExceptionProxy.TraceAndShowException(ex); }
        }

        /// <summary>
        /// 设置物料名称的BizObjCreate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetRawmtrlName(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Raw-material prompts are filtered to ItemType 20.
                e.SetBizObjName("ItemType=20");
            }
            catch (Exception ex)
            { TSExceptionProxy.TraceAndShowException(ex); }
        }

        /// <summary>
        /// 设置物料名称的BizObjCreate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetMtrlName(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Material prompts are filtered to ItemType 10, which is the only difference from
                // SetRawmtrlName.
                e.SetBizObjName("ItemType=10");
            }
            catch (Exception ex)
            { TSExceptionProxy.TraceAndShowException(ex); }
        }

        /// <summary>
        /// 设置控件的Prompt框创建回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            ITSEditorNew tsObj = (ITSEditorNew)sender;

            try
            {
                ((TSEditor)tsObj).BizObjCreated -= OnBizObjCreated;
                e.SetBizObjName(GetPropetyString(tsObj));
                // The return still runs the finally block, so the handler is attached again after
                // both a normal return and an exception.
                return;
            }
            catch (Exception ex)
            { TSExceptionProxy.TraceAndShowException(ex); }
            finally
            {
                ((TSEditor)tsObj).BizObjCreated += OnBizObjCreated;
            }

        }


    }

}
