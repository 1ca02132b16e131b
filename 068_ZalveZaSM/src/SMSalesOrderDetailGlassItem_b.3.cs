/*
 * Recalculates glass piece sizes, areas and amounts for a door order line from a set of dimension
 * values, and keeps the dimension drawing and grids in step with the user's edits. Ending an edit
 * of a dimension cell in gvi raises gti, and once every row has a value the drawing is redrawn
 * through gtg, gtj is raised with the new image, and buildDrawTable runs. buildDrawTable fills
 * each shape's width and height formulas with values through ReplaceParamValue, has the database
 * evaluate them, and updates or adds rows in the DataView bound to gvk. Moving between rows of gvi
 * or gvk focuses the matching location on the drawing through FocusDoorLocation, with gth
 * remembering the last gvk row handled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Presentation;
using ZalveZa.SLDBAction;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Presentation;
using ZalveZa.SM.SLDraw;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailGlassItem_b : UIPageBase
    {
        /// <summary>
        /// 按尺寸值计算玻璃宽高、面积及金额
        /// </summary>
        /// <param name="dictParmValue">尺寸对象值集合</param>
        private void buildDrawTable(Dictionary<string, string> dictParmValue)
        {
            // intRowCount, enmProxyError, strErrorMessage and intCallFlag are shared by every
            // DirectCall in the loop below, filled by ref and handed to ParseDBReturn right after
            // each call.
            int intCallFlag = 0;
            int intRowCount = 0;
            CYSAREX.Data.Contants.enDataProxyError enmProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strErrorMessage = "";
            decimal decArea = 0;

            // Nothing is recalculated unless both W and H codes are present; values that fail to
            // parse become 0, which makes the area 0 too.
            if (dictParmValue.ContainsKey("W") && dictParmValue.ContainsKey("H"))
            {
                decimal decWidth;
                decimal.TryParse(dictParmValue["W"], out decWidth);
                decimal decHeight;
                decimal.TryParse(dictParmValue["H"], out decHeight);
                // Area is W times H scaled down by one million, e.g. W=1200 and H=800 give
                // 960000/1000000 = 0.96; it only feeds PriceQty, and only when
                // DoorComputePriceMethod is non-zero.
                decArea = decWidth * decHeight / 1000000m;
                if (guv.DoorComputePriceMethod != 0)
                {
                    guv.PriceQty = decArea;
                }

                DataView dvGlass = ((ZalveZa.UIControl.TSDataGridView)gvk).DataSource;
                // Stored glass rows whose InvoiceDetailID equals gtx supply price, quantity,
                // flags, item and kit values for shapes that have no row in the grid yet.
                DataView dvSaved = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1026200, "InvoiceDetailID=" + gtx);
                // Collects one IsContainConvert flag per shape index name across the loop and is
                // passed whole to ConvertChange each time; Add throws if the same shape index name
                // reaches it twice, and the calling handler's catch displays that.
                Dictionary<string, string> dicConvert = new Dictionary<string, string>();

                // Each row of gtk stands for one glass shape: its index name, cell name, and the
                // district id used to find its width and height formulas in gtl.
                foreach (DataRowView drvItem in gtk.DefaultView)
                {
                    string strShapeIndexName = drvItem["BOMDoorShapeIndexName"].ToString().TrimEnd();
                    // Single quotes are doubled because the name goes inside quoted RowFilter
                    // literals below, e.g. A'B becomes A''B.
                    string strFilterName = strShapeIndexName.Replace("'", "''");
                    string strCellName = drvItem["BOMDoorCellName"].ToString().TrimEnd();
                    // A null district id becomes 0, so gtl is then filtered by BOMDoorListID=0.
                    int intDistrictID = drvItem["BOMDoorDistrictID"] == DBNull.Value ? 0 : System.Convert.ToInt32(drvItem["BOMDoorDistrictID"]);

                    gtl.DefaultView.RowFilter = "BOMDoorListID=" + intDistrictID;
                    // Both filters stay in place after the loop ends; only dvGlass gets its filter
                    // replaced afterwards.
                    dvSaved.RowFilter = "BOMDoorShapeIndexName ='" + strFilterName + "'";

                    if (gtl.DefaultView.Count > 0)
                    {
                        string strNoteWidth = gtl.DefaultView[0]["BOMDoorNoteWidth"].ToString().TrimEnd();
                        string strNoteHeight = gtl.DefaultView[0]["BOMDoorNoteHeight"].ToString().TrimEnd();
                        // Shapes whose width or height formula is empty are skipped and their grid
                        // row is left untouched.
                        if (strNoteWidth != "" && strNoteHeight != "")
                        {
                            // Each formula is bracketed before multiplying so a formula such as
                            // W-20 keeps its precedence: (W-20)*(H-20).
                            string strArea = "(" + strNoteWidth + ")*(" + strNoteHeight + ")";
                            string strWidth = "";
                            string strHeight = "";
                            string strComputePrice = "0";
                            string strSndPureQty = "0";
                            long lngGlassItemNCodeID = 0L;
                            long lngKitID = 0L;

                            //公式中的尺寸代码替换为尺寸值
                            strArea = ReplaceParamValue(strArea, dictParmValue);
                            // Codes become rounded whole values, e.g. W-20 with W=1200 becomes
                            // 1200-20, ready for the database to evaluate.
                            strWidth = ReplaceParamValue(strNoteWidth, dictParmValue);
                            strHeight = ReplaceParamValue(strNoteHeight, dictParmValue);
                            // All three substituted strings pass through gxs before being placed
                            // into the SQL text.
                            strWidth = gxs(strWidth);
                            strHeight = gxs(strHeight);
                            strArea = gxs(strArea);

                            // Saved values come from the first dvSaved row matching the shape
                            // name, with DBNull read as 0; with no match the price and quantity
                            // stay "0" and both ids stay 0.
                            if (dvSaved.Count > 0)
                            {
                                strComputePrice = System.Convert.ToDecimal(dvSaved[0]["DoorComputePrice"] == DBNull.Value ? (object)0 : dvSaved[0]["DoorComputePrice"]).ToString().TrimEnd();
                                strSndPureQty = System.Convert.ToDecimal(dvSaved[0]["SndPureQty"] == DBNull.Value ? (object)0 : dvSaved[0]["SndPureQty"]).ToString().TrimEnd();
                                lngGlassItemNCodeID = System.Convert.ToInt64(dvSaved[0]["GlassItemNCodeID"] == DBNull.Value ? (object)0 : dvSaved[0]["GlassItemNCodeID"]);
                                lngKitID = System.Convert.ToInt64(dvSaved[0]["KitID"] == DBNull.Value ? (object)0 : dvSaved[0]["KitID"]);
                            }

                            // The database evaluates the formulas as a one-row SELECT returning
                            // Width, Height, the area divided by one million, and the saved price
                            // and quantity echoed back as numbers.
                            DataView dvResult = WSSynCaller.DirectCall(
                                " select " + strWidth + " as 'Width'," + strHeight + " as 'Height'," + strArea + "/1000000.0 as 'ActualArea'," + strComputePrice + " as 'DoorComputePrice'," + strSndPureQty + " as SndPureQty"
                                , ""
                                , ref intRowCount
                                , ref enmProxyError
                                , ref strErrorMessage
                                , ref intCallFlag);
                            WinFunction.ParseDBReturn(intRowCount, enmProxyError, strErrorMessage);

                            // If the query yields no row, this shape is left unchanged.
                            if (dvResult != null && dvResult.Count > 0)
                            {
                                // Area is rounded to two decimals, e.g. 1180*780/1000000.0 =
                                // 0.9204 gives 0.92.
                                decimal decActualArea = Math.Round(System.Convert.ToDecimal(dvResult[0]["ActualArea"]), 2);
                                decimal decWidthValue = System.Convert.ToDecimal(dvResult[0]["Width"]);
                                decimal decHeightValue = System.Convert.ToDecimal(dvResult[0]["Height"]);
                                decimal decComputePrice = System.Convert.ToDecimal(dvResult[0]["DoorComputePrice"]);
                                decimal decSndPureQty = System.Convert.ToDecimal(dvResult[0]["SndPureQty"]);

                                // dvGlass is the view bound to gvk; filtering it by the shape name
                                // decides whether the shape already has a row to update or needs a
                                // new one.
                                dvGlass.RowFilter = "BOMDoorShapeIndexName='" + strFilterName + "'";
                                if (dvGlass.Count > 0)
                                {
                                    dvGlass[0]["ItemAttrib1"] = decWidthValue;
                                    dvGlass[0]["ItemAttrib2"] = decHeightValue;
                                    dvGlass[0]["ActualArea"] = decActualArea;
                                    // For an existing row the quantity becomes the new area and
                                    // the amount uses the row's own price, null as 0, e.g. 0.92 ×
                                    // 150 = 138.
                                    dvGlass[0]["SndPureQty"] = decActualArea;
                                    dvGlass[0]["TotalAmount"] = decActualArea * System.Convert.ToDecimal(dvGlass[0]["DoorComputePrice"] == DBNull.Value ? (object)0 : dvGlass[0]["DoorComputePrice"]);
                                    dvGlass[0]["BOMDoorShapeName"] = strCellName;

                                    // An empty IsContainConvert cell reads as false; any other
                                    // value is converted with Convert.ToBoolean.
                                    bool bolIsContainConvert = !(dvGlass[0]["IsContainConvert"].ToString().TrimEnd() == "") && System.Convert.ToBoolean(dvGlass[0]["IsContainConvert"]);
                                    dicConvert.Add(strShapeIndexName, bolIsContainConvert.ToString());
                                    ConvertChange(strShapeIndexName, dicConvert);
                                }
                                else
                                {
                                    // A new row copies the convert, ShaShan and layer flags from
                                    // the saved row when there is one, and takes quantity and
                                    // price from the saved values, so its amount is saved quantity
                                    // times saved price rather than the new area.
                                    DataRow drNew = dvGlass.Table.NewRow();
                                    drNew["BOMDoorShapeIndexName"] = drvItem["BOMDoorShapeIndexName"];
                                    if (dvSaved.Count > 0)
                                    {
                                        drNew["IsContainConvert"] = dvSaved[0]["IsContainConvert"];
                                        drNew["IsContainsShaShan"] = dvSaved[0]["IsContainsShaShan"];
                                        drNew["IsContainLayer"] = dvSaved[0]["IsContainLayer"];
                                    }
                                    drNew["ItemAttrib1"] = decWidthValue;
                                    drNew["ItemAttrib2"] = decHeightValue;
                                    drNew["ActualArea"] = decActualArea;
                                    drNew["SndPureQty"] = decSndPureQty;
                                    drNew["DoorComputePrice"] = decComputePrice;
                                    drNew["TotalAmount"] = decSndPureQty * decComputePrice;
                                    drNew["BOMDoorShapeName"] = strCellName;
                                    // Item and kit columns are filled only when the saved id is
                                    // non-zero; their code and name come from that same saved row.
                                    if (lngGlassItemNCodeID != 0L)
                                    {
                                        drNew["GlassItemNCodeID"] = lngGlassItemNCodeID;
                                        drNew["GlassItemNCode"] = dvSaved[0]["GlassItemNCode"].ToString();
                                        drNew["GlassItemNCodeName"] = dvSaved[0]["GlassItemNCodeName"].ToString();
                                    }
                                    if (lngKitID != 0L)
                                    {
                                        drNew["KitID"] = lngKitID;
                                        drNew["KitNCode"] = dvSaved[0]["KitNCode"].ToString();
                                        drNew["KitNCodeName"] = dvSaved[0]["KitNCodeName"].ToString();
                                    }
                                    dvGlass.Table.Rows.Add(drNew);

                                    // With no saved row the convert flag defaults to false.
                                    bool bolIsContainConvert = dvSaved.Count > 0 && !(dvSaved[0]["IsContainConvert"].ToString().TrimEnd() == "") && System.Convert.ToBoolean(dvSaved[0]["IsContainConvert"]);
                                    dicConvert.Add(drvItem["BOMDoorShapeIndexName"].ToString(), bolIsContainConvert.ToString());
                                    ConvertChange(strShapeIndexName, dicConvert);
                                }
                            }
                        }
                    }
                }

                // Once all shapes are processed, the filter left by the loop is replaced so every
                // row with a non-empty shape index name shows again, between the call to gwc and
                // the calls to gwd and gwe.
                gwc();
                dvGlass.RowFilter = "BOMDoorShapeIndexName<>''";
                gwd();
                gwe();
            }
        }

        /// <summary>
        /// 将公式中的尺寸代码替换为尺寸值
        /// </summary>
        /// <param name="strExpression">公式</param>
        /// <param name="dictParmValue">尺寸对象值集合</param>
        /// <returns></returns>
        private string ReplaceParamValue(string strExpression, Dictionary<string, string> dictParmValue)
        {
            string strResult = "";
            // A code is a run that starts with a letter, underscore or CJK character and continues
            // with letters, digits, underscores or CJK characters; numbers and operators are not
            // matched and are copied through as the text between matches.
            Regex regParam = new Regex("[A-Za-z_\\u4E00-\\uFA29]+[0-9A-Za-z_\\u4E00-\\uFA29]*", RegexOptions.IgnoreCase);
            Match match = regParam.Match(strExpression);
            // An expression containing no code is returned unchanged.
            if (!match.Success)
            {
                strResult = strExpression;
            }
            else
            {
                int intStarted = 0;
                while (match.Success)
                {
                    string strName = match.Value;
                    int intIndex = match.Index;
                    // Text before the first code is copied once, e.g. the opening bracket in
                    // (W)*(H).
                    if (intStarted == 0 && intIndex != 0)
                    {
                        strResult = strExpression.Substring(0, intIndex);
                    }
                    intStarted = 1;
                    // Lookup uses the upper-cased code, so w and W both find the key W; codes
                    // missing from the dictionary are kept as written.
                    if (dictParmValue.ContainsKey(strName.ToUpper()))
                    {
                        if (intIndex > 0 && strResult == "")
                        {
                            strResult += strExpression.Substring(0, intIndex);
                        }
                        // An empty value becomes 0; others are rounded to a whole number through
                        // the "0" format before conversion, e.g. 1200.6 gives 1201.
                        int intValue = dictParmValue[strName.ToUpper()] == "" ? 0 : System.Convert.ToInt32(System.Convert.ToDecimal(dictParmValue[strName.ToUpper()]).ToString("0"));
                        strResult += intValue.ToString();
                    }
                    else
                    {
                        strResult += strName;
                    }
                    // After each code, the text up to the next match, or everything after the last
                    // match, is appended. Trace for (W)*(H) with W=1200 and H=800: ( then 1200
                    // then )*( then 800 then ) gives (1200)*(800).
                    match = match.NextMatch();
                    if (!match.Success)
                    {
                        strResult += strExpression.Substring(intIndex + strName.Length);
                    }
                    else
                    {
                        strResult += strExpression.Substring(intIndex + strName.Length, match.Index - intIndex - strName.Length);
                    }
                }
            }
            return strResult;
        }

        /// <summary>
        /// 通过门BOM表头ID获取型材系列ID
        /// </summary>
        /// <param name="bomDoorHeaderID">门BOM表头ID</param>
        /// <returns></returns>
        Int64 GetDoorStructSeriesID(Int64 bomDoorHeaderID)
        {
            int ii = 0;
            CYSAREX.Data.Contants.enDataProxyError eDataPrxyErr = CYSAREX.Data.Contants.enDataProxyError.None;
            string strErr = "";
            int intCallFlag = 0;
            object objSQL;
            // Reaches the series through the factory series that the BOM door header points to.
            objSQL = @"
select DoorStructSeriesID
from dbo.SLFactorySeries s
    inner join dbo.MMBOMDoorHeader i on 
        i.FactorySeriesID = s.FactorySeriesID
where i.BOMDoorHeaderID = " + bomDoorHeaderID + @"
";

            System.Data.DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(
                              System.Convert.ToString(objSQL)
                            , ""
                            , ref ii
                            , ref eDataPrxyErr
                            , ref strErr
                            , ref intCallFlag);
            WinFunction.ParseDBReturn(ii, eDataPrxyErr, strErr);
            // Returns the first row's DoorStructSeriesID, or 0 when the header has no matching
            // series.
            if (dv.Count > 0)
                return System.Convert.ToInt64(WinFunction.Get_DataRowField(WinFunction.GetDataRow(dv, 0), "DoorStructSeriesID"));

            return 0;
        }

        /// <summary>
        /// 选图
        /// </summary>
        private void OpenPickUp()
        {
            StringDict strDic = new StringDict();
            // The picker is opened for business object id 10262.
            strDic.Add("_BizObjID", "10262");

            gte = new SMGlassFrame_Query(strDic, this.Controls);
            // The handler is attached before OpenForPick so the picked result reaches
            // OpenHelperClosed; gvk is handed to the picker through AddControls.
            gte.HelpOpenResult += new UIOpenResultEventHandler(OpenHelperClosed);
            gte.AddControls(new Control[] { gvk });
            gte.OpenForPick();
        }

        private void OpenHelperClosed(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                //返回结果写入表格
                ItemWithMultiUOMPage_Result pageResult = new ItemWithMultiUOMPage_Result(gvk);
                // The picked result is loaded into gvk through ItemWithMultiUOMPage_Result, and
                // any exception is shown with DisplayError instead of propagating.
                e.LoadDataLink(pageResult);
            }
            catch (System.Exception ex)
            {
                DisplayError(ex);
            }
        }

        /// <summary>
        /// 开启尺寸窗体
        /// 尺寸值发送变化
        /// 调用尺寸序列修改功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SPGlassItem_SLDraw_ParamValueChanged(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // Header cells, with a negative row or column index, are ignored.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    string strParmCode = "";//尺寸代码
                    strParmCode = ((DataGridViewRow)(this.gvi.Rows)[e.RowIndex]).Cells["尺寸对象"].Value.ToString();
                    
                    Dictionary<string, string> dictParmValue = new Dictionary<string, string>();
                    // H is handled as W, so the height row and the width row focus the same
                    // drawing location; the dictionary passed along is empty.
                    if (strParmCode == "H")
                        strParmCode = "W";
                    FocusDoorLocation(strParmCode, "", dictParmValue);
                }
            }
            catch (Exception eError)
            {
                DisplayError(eError);
            }
        }

        //尺寸值发生变化之后触发
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    DataGridViewRow oDGR = ((DataGridViewRow)(this.gvi.Rows)[e.RowIndex]);
                    string strParmCode = oDGR.Cells["尺寸对象"].Value.ToString();//尺寸代码

                    Decimal newValue;
                    // A null or non-numeric value is passed on as 0 in the gti notification.
                    if (!Decimal.TryParse((oDGR.Cells["尺寸值"].Value == null ? "" : oDGR.Cells["尺寸值"].Value.ToString()), out newValue))
                        newValue = 0;

                    // gti is raised for every edited cell, with its code and parsed value, before
                    // the completeness check below.
                    TSParmHWValueChangeEventArgs param = new TSParmHWValueChangeEventArgs(newValue, strParmCode);
                    if (gti != null)
                        gti(this, param);

                    //尺寸值发生变化
                    bool bolIsOver = true;
                    Dictionary<string, string> dicInvalidValue = new Dictionary<string, string>();
                    // Only an edit in the value column leads to redraw and recalculation.
                    if (this.gvi.Columns[e.ColumnIndex].Name == "尺寸值")
                    {
                        foreach (DataGridViewRow dr in this.gvi.Rows)
                        {
                            // One empty value stops the scan and skips redraw and recalculation,
                            // so partial input leaves the drawing and tables as they were.
                            if (((DataGridViewRow)dr).Cells["尺寸值"].Value == null || ((DataGridViewRow)dr).Cells["尺寸值"].Value.ToString() == string.Empty)
                            {
                                bolIsOver = false;
                                break;
                            }
                            // When a code appears in more than one row, only its first value is
                            // kept.
                            if (!dicInvalidValue.ContainsKey(((DataGridViewRow)dr).Cells["尺寸对象"].Value.ToString()))
                            {
                                dicInvalidValue.Add(((DataGridViewRow)dr).Cells["尺寸对象"].Value.ToString(), ((DataGridViewRow)dr).Cells["尺寸值"].Value.ToString());
                            }
                        }
                        if (bolIsOver)
                        {
                            // The drawing is updated first so that GetDrawImage hands the new
                            // image to gtj, and buildDrawTable then recalculates the glass rows
                            // from the same values.
                            MoveDrawImage(strParmCode, "", "", dicInvalidValue);
                            TSDrawChangeEventArgs eargs = new TSDrawChangeEventArgs(GetDrawImage());

                            if (gtj != null)
                                gtj(this, eargs);

                            buildDrawTable(dicInvalidValue);
                        }
                    }
                }
            }
            catch (Exception eError)
            {
                DisplayError(eError);
            }
        }

        private void MoveDrawImage(string strCurrentParamCode, string strFocusIndexName, string strLayerName, Dictionary<string, string> dictParmValue)
        {
            // The image in gve is cleared when there is no gtg or gtl has no rows; otherwise gtg
            // redraws into gve using the lock mode held in gud.
            if (gtg != null)
            {
                if (gtl.Rows.Count > 0)
                {
                    gtg.miLockShowType = gud;
                    gtg.OnNoteValueChanged(strCurrentParamCode, dictParmValue, gve);
                }
                else
                {
                    gve.Image = null;
                }
            }
            else
            {
                gve.Image = null;
            }
        }

        /// <summary>
        /// 对图片绘图对象获取
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Image GetDrawImage()
        {
            // Returns null when no gtg is set.
            if (gtg != null)
            {
                return gtg.GetPartImage();
            }
            else
                return null;
        }

        /// <summary>
        /// 焦点刷新,尺寸线~~调用函数修改
        /// </summary>
        /// <param name="strCurrentParamCode"></param>
        /// <param name="strFocusIndexName"></param>
        /// <param name="dictParmValue"></param>
        public void FocusDoorLocation(string strCurrentParamCode, string strFocusIndexName, Dictionary<string, string> dictParmValue)
        {
            // gtg is used without a null check; the handlers that call this catch and display any
            // exception it throws.
            gtg.OnNoteValueChanged(dictParmValue, gve, strCurrentParamCode, strFocusIndexName);
        }

        /// <summary>
        /// 尺寸型材联动列表移动
        /// 完成尺寸对图与表格对应行的定位,便于点击位置,不区分工艺流程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            int intRowIndex;
            string strCurValue;
            Dictionary<string, string> dictParmValue;
            try
            {
                if (gvk.CurrentCell != null )
                {
                    intRowIndex = gvk.CurrentCell.RowIndex;

                    // gth holds the last row handled, so the drawing is refocused only when the
                    // row actually changes and that row has a non-empty shape name.
                    if (intRowIndex >= 0 && gth != intRowIndex)
                    {
                        //有尺寸链
                        if (gvk.Rows[intRowIndex].Cells["BOMDoorShapeIndexName"].Value.ToString() != "")
                        {
                            strCurValue = gvk.Rows[intRowIndex].Cells["BOMDoorShapeIndexName"].Value.ToString();
                            dictParmValue = new Dictionary<string, string>();
                            FocusDoorLocation("", strCurValue, dictParmValue);
                        }
                    }
                    // gth is updated even when the new row has no shape name, so returning to it
                    // later does nothing.
                    gth = intRowIndex;
                }
            }
            catch (Exception eError)
            {
                DisplayError(eError);
            }
        }

        /// <summary>
        /// 配件选择方式
        /// </summary>
        private void InitItemSelect()
        {
            ((ZalveZa.UIControl.TSTextBox)gvb).ListColumns.Clear();
            ((ZalveZa.UIControl.TSTextBox)gvb).ListColumns.Add("ItemNCodeName");

            DataTable dtConstValue = new DataTable();

            // Each row pairs an integer ConstValue from 0 to 3 with its ConstText label.
            dtConstValue.Columns.Add("ConstValue", typeof(int));
            dtConstValue.Columns.Add("ConstText", typeof(string));

            DataRow dr = dtConstValue.NewRow();
            dr["ConstValue"] = 0;
            dr["ConstText"] = "无";
            dtConstValue.Rows.Add(dr);

            dr = dtConstValue.NewRow();
            dr["ConstValue"] = 1;
            dr["ConstText"] = "45°压条";
            dtConstValue.Rows.Add(dr);

            dr = dtConstValue.NewRow();
            dr["ConstValue"] = 2;
            dr["ConstText"] = "90°竖包横";
            dtConstValue.Rows.Add(dr);

            dr = dtConstValue.NewRow();
            dr["ConstValue"] = 3;
            dr["ConstText"] = "90°横包竖";
            dtConstValue.Rows.Add(dr);
        }
    }
}
