/*
 * Lets the user pick or edit a door structure for a sale-order glass line, draws it, and fills the
 * glass grid gki with one row per door cell. Both selection paths (the page opened by
 * btnStandNC_Click and the form opened by btDrawDoorStuct_Click) end up loading the same fields:
 * gir, gis and git for cells, sticks and notes, and giu, giv and giw for serialized structure
 * data. They then call DrawPicture. DrawPicture renders through gie into gkb, rebuilds the
 * parameter grid gkk and resets gki. Editing a value in gkk redraws the image and, once every
 * parameter has a value, recalculates each cell's width, height, area and amount in
 * FillDefaultValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.UIBase;
using ZalveZa.SM.SLDraw.Args;
using ZalveZa.BaseType;
using ZalveZa.SLDBAction;
using System.Text.RegularExpressions;
using System.Drawing;
using ZalveZa.CM.Presentation;
using ZalveZa.PageCommon;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

#region 门型与玻璃组装UI

namespace ZalveZa.CM
{
    public partial class CMSaleOrderGlass_b : UIPageBase
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private frmDrawDoorStuctImage gid;
        /// <summary>
        /// Query frame created by InitPage. Its Open event hands results to gki through a multi-UOM
        /// adapter.
        /// </summary>
        private CMSaleOrderGlassFrame_Query gih;
        /// <summary>
        /// 选择门型
        /// </summary>
        private void btnStandNC_Click(object sender, EventArgs e)
        {
            try
            {
                long lngDoorStructSeriesID;

                // gja must be non-zero before a series can be looked up. Otherwise the user is
                // asked to pick a product series and nothing opens.
                if (gja != 0)
                {
                    lngDoorStructSeriesID = GetDoorStructSeriesID(gii);
                }
                else
                {
                    MsgBox.Show("请选择产品系列！");
                    return;
                }

                // The series ID goes to the selection page as a query-string parameter. If
                // GetDoorStructSeriesID found no row, the value passed is 0.
                UIPageBase obj = UIPageHelper.CreatePage_("44011?DisplayDoorStructSeriesID=" + lngDoorStructSeriesID.ToString());
                // The callback is registered before the page opens, so the chosen row comes back
                // through btnStandNC_Click_Result.
                UIPageHelper.RegistCPV_Done(obj, btnStandNC_Click_Result);
                UIPageHelper.OpenPage_(obj);
            }
            catch (Exception ex)
            {
                WXLogHelper.WriteError(ex);
            }
        }
        /// <summary>
        /// 打开门型处理
        /// </summary>
        private void btnStandNC_Click_Result(object sender, PromptReturnArgs resArgs)
        {
            try
            {
                #region 提取门型信息

                //创建窗体参数表名称
                List<string> lstParamCode = new List<string>();
                //获取结果集
                DataRow dr = resArgs.Result as DataRow;
                // giz keeps the chosen header ID. The database queries below use it as their key.
                giz = Convert.ToInt64(dr["BOMDoorStructHeaderID"]);
                //提取参数代号
                string[] paramCodes = dr["RelateParmCode"].ToString().Split(',');
                // RelateParmCode is a comma list. For example "W,H" becomes ["W","H"], and
                // DrawPicture turns each entry into one row of the parameter grid gkk.
                lstParamCode.InsertRange(0, paramCodes);
                //创建门型表结构
                DataTable dsDoorStruct = new DataTable();
                dsDoorStruct.Columns.Add("BOMDoorStructHeaderID", typeof(Int64));
                dsDoorStruct.Columns.Add("DTStructCell", typeof(DataTable));
                dsDoorStruct.Columns.Add("DTStructStick", typeof(DataTable));
                dsDoorStruct.Columns.Add("DTStructNote", typeof(DataTable));

                // The stored procedure takes a one-row table keyed by the header ID, with empty
                // table-typed columns that it fills and returns.
                DataRow dr_DoorStruct = dsDoorStruct.NewRow();
                dr_DoorStruct["BOMDoorStructHeaderID"] = giz;
                dsDoorStruct.Rows.Add(dr_DoorStruct);
                dsDoorStruct.AcceptChanges();
                DataSet PageDs = null;
                DataView ret = null;
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1101408, dsDoorStruct, out ret, out PageDs);
                // If the procedure returns no rows, gir, gis and git keep whatever they held
                // before, and DrawPicture draws those.
                if (PageDs.Tables.Count > 0 && PageDs.Tables[0].Rows.Count > 0)
                {
                    gir = PageDs.Tables[0].Rows[0]["@DTStructCell"] as DataTable;
                    gis = PageDs.Tables[0].Rows[0]["@DTStructStick"] as DataTable;
                    git = PageDs.Tables[0].Rows[0]["@DTStructNote"] as DataTable;
                }

                object ret_ = SLPage.PageVariant.Db(1026400, $"BOMDoorStructHeaderID={giz}");
                // All three serialized lists are recreated before the loop. Data from an earlier
                // selection is dropped even if the query returns fewer types.
                giu = new List<byte[]>();
                giv = new List<byte[]>();
                giw = new List<byte[]>();
                foreach (DataRowView dr2 in (ret_ as DataView))
                {
                    // StructInfoType 0 goes to giu, 1 to giw and 2 to giv. This matches the cell,
                    // stick and note order used in DrawDoorStuct_Done. Any other type is ignored.
                    switch (Convert.ToInt32(dr2["StructInfoType"]))
                    {
                        default: break;
                        case 0: //单元格
                            giu.Add((byte[])dr2["StructInfo"]);
                            break;
                        case 1: //压条
                            giw.Add((byte[])dr2["StructInfo"]);
                            break;
                        case 2: //标示 
                            giv.Add((byte[])dr2["StructInfo"]);
                            break;
                    }
                }
                #endregion
                #region 绘图

                // DrawPicture needs gir, gis and git to be set, so it has to run after the loading
                // steps above.
                DrawPicture(lstParamCode);
                // This path also builds the stick-type list. The path through DrawDoorStuct_Done
                // does not call it.
                InitStickTypeTable();
                #endregion
            }
            catch (Exception ex)
            {
                WXLogHelper.WriteError(ex);
            }
        }
        /// <summary>
        /// 门型维护
        /// </summary>
        private void btDrawDoorStuct_Click(object sender, EventArgs e)
        {
            try
            {
                long doorStructSeriesID;
                if (gja != 0)
                {
                    doorStructSeriesID = GetDoorStructSeriesID(gii);
                    // The form is created only when a series is selected. The early return keeps
                    // the subscription below from running on an unset form.
                    gid = new frmDrawDoorStuctImage(doorStructSeriesID);

                }
                else
                {
                    MsgBox.Show("请选择产品系列！");
                    return;
                }
                // Saving in the form raises DoorStructDone, which copies the form's tables and
                // lists into this page.
                gid.DoorStructDone += new ZalveZa.SLDBAction.IArgs.TSBOMDoorStructHeaderFinishHandle(DrawDoorStuct_Done);
                UIPageHelper.OpenForm(gid);
            }
            catch (Exception ex)
            {
                WXLogHelper.WriteError(ex);
            }
        }
        /// <summary>
        /// 门型维护完成
        /// </summary>
        private void DrawDoorStuct_Done(ZalveZa.SLDBAction.IArgs.TSBOMDoorStructHeaderInfoArgs resArgs)
        {
            try
            {
                // The renderer is created here as well as in DrawPicture. Handlers such as
                // FocusDoorLocation use gie without checking it first.
                if (gie == null)
                    gie = new CommonFunction();
                // These six assignments replace everything loaded by btnStandNC_Click_Result.
                // Whichever selection path ran last decides what gets drawn.
                gir = resArgs.DTCell;
                gis = resArgs.DTStick;
                git = resArgs.DTNote;
                giu = resArgs.LstCellSerial;
                giv = resArgs.LstNoteSerial;
                giw = resArgs.LstStickSerial;
                this.DrawPicture(resArgs.LstParmCode);
            }
            catch (Exception ex)
            {
                WXLogHelper.WriteError(ex);
            }
        }
        #region 绘图
        /// <summary>
        /// 绘图
        /// </summary>
        private void DrawPicture(List<string> lc)
        {
            if (gie == null)
                gie = new CommonFunction();
            // gie draws the sticks, cells and notes into gkb before any grid work, so the picture
            // shows even if the grid steps below throw.
            gie.DrawPicture(gis.DefaultView, gir.DefaultView, git.DefaultView, gkb);
            DataView dv = ((TSDataGridView)gki).DataSource;
            InitParmGridView(lc);
            ((TSDataGridView)gki).DeleteAllRows();
            ((TSDataGridView)gki).DataSource.Table.Rows.Clear();
            // The dictionary is empty here, so FillDefaultValue's W/H check fails and it writes
            // nothing. Sizes are filled only later, from dgvParameterInfo_CellValueChanged.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            //第一步 W H 写入
            FillDefaultValue(dict);
            //第二步 绘制列表为空结果集
            ((TSDataGridView)gki).DeleteAllRows();
            //第三步 绘制列表添加结果集
            dv = ((TSDataGridView)gki).DataSource;
            // Each door cell gets one glass row. Names containing "F" take gix for
            // IsContainConvert and all others take giy. For example, "F1" gets gix and "A1" gets
            // giy.
            foreach (DataRowView dr in gir.DefaultView)
            {
                DataRow drnew = dv.Table.NewRow();
                drnew["BOMDoorShapeIndexName"] = dr["BOMDoorShapeIndexName"];
                drnew["IsContainConvert"] = dr["BOMDoorShapeIndexName"].ToString().Contains("F") ? gix : giy;
                //暂时默认产品行1
                drnew["PureQty"] = 1;
                dv.Table.Rows.Add(drnew);
            }
            // The filter hides rows without a shape index name from the grid. The rows stay in the
            // table.
            dv.RowFilter = "BOMDoorShapeIndexName<>''";
        }
        #endregion
        #region 初始化为折弯参数区域
        /// <summary>
        /// 初始化参数表
        /// </summary>
        /// <param name="lc">门型代号宽 高</param>
        private void InitParmGridView(List<string> lc)
        {
            // The grid is rebuilt from scratch, one row per parameter code with an empty value.
            // Every value starts blank, so no recalculation happens until the user has typed them
            // all.
            gkk.Rows.Clear();
            foreach (string s in lc)
            {
                gkk.Rows.Add(s, "");
            }
        }
        /// <summary>
        /// 填充参数区域
        /// </summary>
        /// <param name="dict"></param>
        private void FillDefaultValue(Dictionary<string, string> dict)
        {
            int selectrow = 0;
            int dbReturn = 0;
            CYSAREX.Data.Contants.enDataProxyError errType = 0;
            string backMsg = "";
            string sql = "";
            // Both W and H must be present. Other codes in the dictionary are used only inside the
            // width and height expressions.
            if (dict.ContainsKey("W") && dict.ContainsKey("H"))
            {
                decimal.TryParse(dict["W"], out decimal ParmW);
                decimal.TryParse(dict["H"], out decimal ParmH);
                DataView dvgls = ((TSDataGridView)gki).DataSource;
                // The work-order row is read once for the current invoice detail gik. Its price,
                // quantity, glass item and kit are shared by every cell.
                DataView dataviewgzd = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1026200, "InvoiceDetailID=" + gik);
                foreach (DataRowView dr in gir.DefaultView)
                {
                    string str = dr["BOMDoorShapeIndexName"].ToString().TrimEnd();
                    string DoorCellName = dr["BOMDoorCellName"].ToString().TrimEnd();
                    int DoorDistrictID = dr["BOMDoorDistrictID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BOMDoorDistrictID"]);
                    // A cell's BOMDoorDistrictID is matched to BOMDoorListID in the stick table to
                    // find its width and height expressions. This filter is left set on gis's
                    // default view after the loop.
                    gis.DefaultView.RowFilter = "BOMDoorListID=" + DoorDistrictID;
                    if (gis.DefaultView.Count > 0)
                    {
                        string wValue = gis.DefaultView[0]["BOMDoorNoteWidth"].ToString().TrimEnd();
                        string hValue = gis.DefaultView[0]["BOMDoorNoteHeight"].ToString().TrimEnd();
                        // Cells whose width or height expression is blank are skipped and their
                        // grid rows are left unchanged.
                        if (wValue != "" && hValue != "")
                        {
                            string valueMj = "(" + wValue + ")*(" + hValue + ")";
                            string valueWidth = "";
                            string valueHeight = "";
                            string valuePcsamount = "0";
                            decimal valueSndpureqty = 0;
                            long glassitemncodeid = 0;
                            long kitid = 0;
                            // The area expression is the product of the raw expressions, and
                            // parameter codes are then replaced with numbers. For example, with
                            // W=1200 and H=2000, "W-50" and "H" give "(1200-50)*(2000)".
                            valueMj = GetDlValue(valueMj, dict);
                            valueWidth = GetDlValue(wValue, dict);
                            valueHeight = GetDlValue(hValue, dict);
                            #region 工作单单价
                            if (dataviewgzd.Count > 0)
                            {
                                valuePcsamount = Convert.ToDecimal(dataviewgzd[0]["DoorComputePrice"] == DBNull.Value ? 0 : dataviewgzd[0]["DoorComputePrice"]).ToString().TrimEnd();
                                valueSndpureqty = Convert.ToDecimal(dataviewgzd[0]["SndPureQty"] == DBNull.Value ? 0 : dataviewgzd[0]["SndPureQty"]);
                                glassitemncodeid = Convert.ToInt64(dataviewgzd[0]["GlassItemNCodeID"] == DBNull.Value ? 0 : dataviewgzd[0]["GlassItemNCodeID"]);
                                kitid = Convert.ToInt64(dataviewgzd[0]["KitID"] == DBNull.Value ? 0 : dataviewgzd[0]["KitID"]);
                            }
                            #endregion

                            // The substituted expressions are evaluated in a SQL select.
                            // Continuing the example, Width is 1150 and Height is 2000, and
                            // ActualArea is 2300000/1000000.0 = 2.3. The price and quantity are
                            // sent in as literals.
                            DataView dw_result = ZalveZa.Data.WSSynCaller.DirectCall(sql + " select " + valueWidth
                                                          + " as 'Width'," + valueHeight + " as 'Height',"
                                                          + valueMj + "/1000000.0 as 'ActualArea'"
                                                          + "," + valuePcsamount + " as 'DoorComputePrice'"
                                                          + "," + valueSndpureqty + " as SndPureQty", "", ref dbReturn, ref errType, ref backMsg, ref selectrow);
                            ZalveZa.Helper.WinFunction.ParseDBReturn(dbReturn, errType, backMsg);
                            if (dw_result != null && dw_result.Count > 0)
                            {
                                // The area is rounded to 2 decimals before it is stored and
                                // multiplied, so the amounts use the rounded value.
                                decimal Mj = Math.Round(Convert.ToDecimal(dw_result[0]["ActualArea"]), 2);
                                decimal decWidth = Convert.ToDecimal(dw_result[0]["Width"]);
                                decimal decHeight = Convert.ToDecimal(dw_result[0]["Height"]);
                                decimal decPcsamount = Convert.ToDecimal(dw_result[0]["DoorComputePrice"]);
                                decimal decSndpureqty = Convert.ToDecimal(dw_result[0]["SndPureQty"]);
                                //修改
                                dvgls.RowFilter = "BOMDoorShapeIndexName='" + str + "'";
                                if (dvgls.Count > 0)
                                {
                                    dvgls[0]["ItemAttrib1"] = decWidth;
                                    dvgls[0]["ItemAttrib2"] = decHeight;
                                    dvgls[0]["ActualArea"] = Convert.ToDecimal(Mj);
                                    // An existing row takes the area as its quantity and
                                    // multiplies it by the row's own price, with DBNull counted as
                                    // 0. New rows use the work order's quantity and price instead.
                                    dvgls[0]["SndPureQty"] = Convert.ToDecimal(Mj);
                                    dvgls[0]["TotalAmount"] = Convert.ToDecimal(Mj) * Convert.ToDecimal(dvgls[0]["DoorComputePrice"] == DBNull.Value ? 0 : dvgls[0]["DoorComputePrice"]);
                                    dvgls[0]["BOMDoorShapeName"] = DoorCellName;
                                }
                                //添加
                                else
                                {
                                    DataRow drgls = dvgls.Table.NewRow();
                                    drgls["BOMDoorShapeIndexName"] = dr["BOMDoorShapeIndexName"];
                                    if (dataviewgzd.Count > 0)
                                    {
                                        // The flags are copied only when a work-order row exists.
                                        // Otherwise they stay at the column defaults.
                                        drgls["IsContainConvert"] = dataviewgzd[0]["IsContainConvert"];
                                        drgls["IsContainsShaShan"] = dataviewgzd[0]["IsContainsShaShan"];
                                        drgls["IsContainLayer"] = dataviewgzd[0]["IsContainLayer"];
                                    }
                                    drgls["ItemAttrib1"] = decWidth;
                                    drgls["ItemAttrib2"] = decHeight;
                                    drgls["ActualArea"] = Convert.ToDecimal(Mj);
                                    drgls["SndPureQty"] = decSndpureqty;
                                    drgls["DoorComputePrice"] = decPcsamount;
                                    drgls["TotalAmount"] = decSndpureqty * decPcsamount;
                                    drgls["BOMDoorShapeName"] = DoorCellName;
                                    //赋值添加标志
                                    if (glassitemncodeid != 0)
                                    {
                                        drgls["GlassItemNCodeID"] = glassitemncodeid;
                                        drgls["GlassItemNCode"] = dataviewgzd[0]["GlassItemNCode"].ToString();
                                        drgls["GlassItemNCodeName"] = dataviewgzd[0]["GlassItemNCodeName"].ToString();
                                    }

                                    if (kitid != 0)
                                    {
                                        drgls["KitID"] = kitid;
                                        drgls["KitNCode"] = dataviewgzd[0]["KitNCode"].ToString();
                                        drgls["KitNCodeName"] = dataviewgzd[0]["KitNCodeName"].ToString();
                                    }
                                    dvgls.Table.Rows.Add(drgls);
                                }
                            }

                        }
                    }
                }
                // This restores the same filter DrawPicture sets, undoing the per-cell filter used
                // above.
                dvgls.RowFilter = "BOMDoorShapeIndexName<>''";
            }
        }

        #endregion
        #region 计算表达式

        /// <summary>
        /// Replaces each parameter name in an expression with its whole-number value from dict and
        /// keeps all other characters. For example, "(W-50)*(H)" with W=1200 and H=2000 returns
        /// "(1200-50)*(2000)".
        /// </summary>
        private string GetDlValue(string dlCalcuateString, Dictionary<string, string> dict)
        {
            string result = "";
            List<string> lstTemp = new List<string>();
            // A name starts with a letter, an underscore or a CJK character and may go on with
            // digits. In "W2-5", "W2" is one name and "5" is literal text.
            var reg = new Regex(@"[A-Za-z_\u4E00-\uFA29]+[0-9A-Za-z_\u4E00-\uFA29]*", RegexOptions.IgnoreCase);
            var item = reg.Match(dlCalcuateString);
            if (!item.Success)
            {
                // Strings with no names, such as "600", are returned unchanged.
                return dlCalcuateString;
            }

            int intCol = 0;
            //找到匹配的字符
            while (item.Success)
            {
                string letterStr = item.Value;
                int intIndex = item.Index;
                //先添加前面的字符
                if (intCol == 0 && intIndex != 0)
                    result = dlCalcuateString.Substring(0, intIndex);
                intCol = 1;
                // Lookups use the uppercased name, so "w" in an expression matches key "W". Keys
                // are taken as they appear in the grid, so a lowercase key never matches.
                if (dict.ContainsKey(letterStr.ToUpper()))
                {
                    if (intIndex > 0 && result == "")
                    {
                        result += dlCalcuateString.Substring(0, intIndex);
                    }
                    // Values are rounded to a whole number first, so "1200.6" becomes 1201. An
                    // empty value becomes 0, and a non-numeric one throws.
                    int intDgvIndex = dict[letterStr.ToUpper()] == "" ? 0 : Convert.ToInt32(Convert.ToDecimal(dict[letterStr.ToUpper()]).ToString("0"));
                    result += intDgvIndex.ToString();
                }
                else
                {
                    // Names missing from dict are kept as written. The SQL evaluation then sees
                    // them as identifiers.
                    result += letterStr;
                }
                item = item.NextMatch();
                if (!item.Success)
                {
                    // After the last match the rest of the string is appended. Between matches,
                    // only the text up to the next match is appended.
                    result += dlCalcuateString.Substring(intIndex + letterStr.Length);
                }
                else
                {
                    result += dlCalcuateString.Substring(intIndex + letterStr.Length, item.Index - intIndex - letterStr.Length);
                }

            }
            return result;
        }
        #endregion
        #region 获取门型产品系列
        /// <summary>
        /// 获取门型产品系列
        /// </summary>
        /// <param name="doorStructHeaderID">门型Header</param>
        /// <returns>产品系列</returns>
        private long GetDoorStructSeriesID(long doorStructHeaderID)
        {
            DataView dvProductOrProcessRoute;
            int dbReturn = 0;
            int selectrow = 0;
            CYSAREX.Data.Contants.enDataProxyError errType = 0;
            string backMsg = "", strSql;
            // The header ID is joined to its factory series to read that series'
            // DoorStructSeriesID.
            strSql = @"
select DoorStructSeriesID
from dbo.SLFactorySeries s
    inner join dbo.MMBOMDoorHeader i on 
        i.FactorySeriesID = s.FactorySeriesID
where i.BOMDoorHeaderID = " + doorStructHeaderID + @"
";
            dvProductOrProcessRoute = ZalveZa.Data.WSSynCaller.DirectQuery(strSql, "", ref dbReturn, ref errType, ref backMsg, ref selectrow);
            ZalveZa.Helper.WinFunction.ParseDBReturn(dbReturn, errType, backMsg);
            // Only the first row is used. No match returns 0, which callers pass on as is.
            if (dvProductOrProcessRoute.Count > 0)
            {
                return Convert.ToInt64(dvProductOrProcessRoute[0]["DoorStructSeriesID"]);
            }
            return 0;
        }
        #endregion
        #region 根据门型产品系列切换视图
        private void InitPage()
        {
            StringDict dictQuery = new StringDict();
            // The query frame is opened for business object 10262 over this page's controls.
            dictQuery.Add("_BizObjID", "10262");
            gih = new CMSaleOrderGlassFrame_Query(dictQuery, this.Controls);
            ((CMSaleOrderGlassFrame_Query)gih).Open += Query_Open;
            // In SP mode the glass grid is added to the frame's own controls before Switch runs.
            if (m_IsSPMode)
            {
                ((CMSaleOrderGlassFrame_Query)gih).Controls.AddRange(new Control[] { gki });
            }
            ((CMSaleOrderGlassFrame_Query)gih).Switch();
        }

        private void Query_Open(object sender_, ZalveZa.Presentation.UIOpenResultEventArgs e_)
        {
            try
            {
                ZalveZa.PageCommon.Adapter.ItemWithMultiUOMPage_Result adapter = new ZalveZa.PageCommon.Adapter.ItemWithMultiUOMPage_Result(gki);
                // The adapter wraps gki, so the frame's result is applied to the glass grid.
                e_.Then(adapter);
            }
            catch (Exception ex)
            {
                WXLogHelper.WriteError(ex);
            }
        }

        private void dgvParameterInfo_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // Header clicks, which use negative indexes, are ignored.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    string strParamCode = gkk.Rows[e.RowIndex].Cells["尺寸对象"].Value.ToString();
                    Dictionary<string, string> dict = new Dictionary<string, string>();
                    //高度参数按宽度定位
                    if (strParamCode == "H")
                        strParamCode = "W";
                    // Passing an empty focus name and empty values only highlights the parameter
                    // in the drawing.
                    FocusDoorLocation(strParamCode, "", dict);
                }
            }
            catch (Exception ex)
            {
                WXLogHelper.WriteError(ex);
            }
        }

        private void dgvParameterInfo_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    DataGridViewRow dgvRow = gkk.Rows[e.RowIndex];
                    string strParamCode = dgvRow.Cells["尺寸对象"].Value.ToString();
                    int intParmValue;
                    // Blank or non-integer input is sent to listeners as 0. Decimals such as
                    // "12.5" also become 0 here, while GetDlValue would round them.
                    if (!int.TryParse(dgvRow.Cells["尺寸值"].Value.ToString(), out intParmValue))
                        intParmValue = 0;
                    TSParmHWValueChangeEventArgs parmchange = new TSParmHWValueChangeEventArgs(intParmValue, strParamCode);
                    // gip is raised on every cell change, before the value column check and before
                    // the completeness check below.
                    if (gip != null)
                    {
                        gip(this, parmchange);
                    }
                    //初始化参数
                    bool bolAllow = true;
                    Dictionary<string, string> dict = new Dictionary<string, string>();
                    #region 当宽改变后，读取出其它参数绘图，要求绘图的W同时改变
                    if (gkk.Columns[e.ColumnIndex].Name == "尺寸值")
                    {
                        // Values are collected from every row. The first blank value stops the
                        // scan, so nothing is redrawn or recalculated until all parameters are
                        // filled. With a duplicate code, the first row's value wins.
                        foreach (DataGridViewRow d in gkk.Rows)
                        {
                            if (d.Cells["尺寸值"].Value.ToString() == "")
                            {
                                bolAllow = false;
                                break;
                            }
                            if (!dict.ContainsKey(d.Cells["尺寸对象"].Value.ToString()))
                            {
                                dict.Add(d.Cells["尺寸对象"].Value.ToString(), d.Cells["尺寸值"].Value.ToString());
                            }
                        }
                        if (bolAllow)
                        {
                            // Only the current code, here always W, and the values are used by the
                            // redraw. The two empty arguments are ignored.
                            DrawRealTime("W", "", "", dict);
                            // giq listeners get the freshly redrawn bitmap, so this has to follow
                            // DrawRealTime.
                            TSDrawChangeEventArgs e2 = new TSDrawChangeEventArgs(GetDrawImage());
                            if (giq != null)
                                giq(this, e2);
                            // Grid sizes are recalculated from the same values used for the
                            // drawing, which requires codes W and H among them.
                            FillDefaultValue(dict);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                WXLogHelper.WriteError(ex);
            }
        }

        private void DrawRealTime(string strCurrentParamCode, string strFocusIndexName, string strRelParamCode, Dictionary<string, string> dictParmValue)
        {
            if (gie != null)
            {
                // With no renderer or no stick rows, the picture is cleared instead of redrawn.
                if (gis.Rows.Count > 0)
                {
                    gie.OnNoteValueChanged(strCurrentParamCode, dictParmValue, gkb);
                }
                else
                    gkb.Image = null;
            }
            else
                gkb.Image = null;
        }
        #endregion
        #region 调取门型图片
        public Image GetDrawImage()
        {
            if (gie != null)
            {
                // Returns the renderer's last bitmap, or null before anything has been drawn.
                return gie.Bmp;
            }
            return null;
        }
        #endregion
        /// <summary>
        /// 绘图区域门型绘图时方框变色处理
        /// </summary>
        /// <param name="strCurrentParamCode"></param>
        /// <param name="strFocusIndexName"></param>
        /// <param name="dictParmValue"></param>
        public void FocusDoorLocation(string strCurrentParamCode, string strFocusIndexName, Dictionary<string, string> dictParmValue)
        {
            // gie must already exist, which DrawPicture or DrawDoorStuct_Done guarantees. The call
            // outlines the cell named by strFocusIndexName or the marker of strCurrentParamCode.
            gie.OnNoteValueChanged(dictParmValue, gkb, strCurrentParamCode, strFocusIndexName);
        }

        private void dataGridView_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (gki.CurrentRow != null)
                {
                    int rowindex = gki.CurrentRow.Index;
                    // gin holds the last handled row. Moving between cells of the same row does
                    // not repeat the highlight.
                    if (rowindex == gin)
                        return;
                    if (rowindex >= 0)
                    {
                        string strFocusIndexName = gki["BOMDoorShapeIndexName", rowindex].Value.ToString();
                        // Rows with an empty shape index name are not highlighted, but gin is
                        // still updated to them.
                        if (strFocusIndexName != "")
                        {
                            Dictionary<string, string> dictParmValue = new Dictionary<string, string>();
                            FocusDoorLocation("", strFocusIndexName, dictParmValue);
                        }
                    }
                    gin = rowindex;
                }
            }
            catch (Exception ex)
            {
                WXLogHelper.WriteError(ex);
            }
        }

        /// <summary>
        /// 压条方式列表
        /// </summary>
        private void InitStickTypeTable()
        {
            // Builds a four-entry value/text list for stick types: 0 for none, 1 for 45° sticks,
            // and 2 and 3 for the two 90° joint styles.
            DataTable dtStickType = new DataTable();
            dtStickType.Columns.Add("ConstValue", typeof(int));
            dtStickType.Columns.Add("ConstText", typeof(string));
            DataRow dr = dtStickType.NewRow();
            dr["ConstValue"] = 0;
            dr["ConstText"] = "无";
            dtStickType.Rows.Add(dr);
            dr = dtStickType.NewRow();
            dr["ConstValue"] = 1;
            dr["ConstText"] = "45°压条";
            dtStickType.Rows.Add(dr);
            dr = dtStickType.NewRow();
            dr["ConstValue"] = 2;
            dr["ConstText"] = "90°竖包横";
            dtStickType.Rows.Add(dr);
            dr = dtStickType.NewRow();
            dr["ConstValue"] = 3;
            dr["ConstText"] = "90°横包竖";
            dtStickType.Rows.Add(dr);
        }
    }
}
#endregion
