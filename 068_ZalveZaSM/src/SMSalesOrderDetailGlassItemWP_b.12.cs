/*
 * Handles four actions on one order line of a door or glass product: recalculating its materials,
 * opening the door BOM detail page, deleting the line, and pricing it automatically. Every action
 * reads the line's values from the fym field, where an empty _PKeyValue means the line has not
 * been saved. Server work is done by building a one-row DataTable and passing it to ExecuteSP with
 * a numeric procedure id. Recalculation and editing both end by making a SMBOMDoorDetailCustomer
 * page the parent page. Auto-pricing either opens a separate form or computes adjustment items
 * itself and writes the result into the gal control. Every handler shows any exception through
 * ShowException instead of letting it escape the event.
 */
using System;
using ZalveZa.IUI;
using System.Data;
using ZalveZa.PageCommon;
using System.Collections.Generic;
using ZalveZa.SM.Controls;
using System.Windows.Forms;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.SM.ParmModule;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.StartServer;
using System.Linq;
using ZalveZa.UIBase;

namespace ZalveZa.SM
{
    /// <summary> 玻璃门明细项
    /// </summary>
    public partial class SMSalesOrderDetailGlassItemWP_b : UIPageBase
    {
        /// <summary> 重算并查看算料结果
        /// </summary>
        private void RecalculateItemClicked(object e, EventArgs o)
        {
            // Runs a licence check, two guards and one server call that recalculates the saved
            // line from its stored item values, then offers to open the door BOM detail page on
            // the same fym data that EditItemClicked uses.
            try
            {
                // When web registration is required and auto-calculation is not licensed, a
                // purchase prompt is built. It is shown only if it reports mbExpire, and the
                // permission flag is read again after it closes, so a licence granted inside the
                // dialog lets the recalculation go on.
                if (AppConfig.Settings.NeedWebRegister && AppShop.ApplicationPermission.RENVATORGreen_AutoCalculate == false)
                {
                    frmBuyPrompt a = new frmBuyPrompt("", new List<DayOfWeek?>() { null }, AppShop.ApplicationPermission.RENVATORGreen_AutoCalculate, eSoftWareType.清晰订单_RENVATOR, -30, "");//试用还有几次
                    if (a.mbExpire)
                    {
                        a.ShowDialog();
                        if (AppShop.ApplicationPermission.RENVATORGreen_AutoCalculate == false)
                            return;
                    }
                }
                // A positive fyr ends the method before anything is sent, with a message that the
                // line is already produced.
                if (fyr > 0)
                {
                    ShowOnlyErrMsg("该明细已完成生产,无需再算料.");
                    return;
                }
                // The primary key must be non-empty here, because the next steps convert it to a
                // long with Convert.ToInt64, which throws on an empty string.
                if (fym["_PKeyValue"] == "")
                {
                    ShowErrMsg("请先保存");
                    return;
                }
                // The parameter table gets eight columns, but only InvoiceDetailID, BOMHeaderID,
                // IsReCal and MoreInfo are filled; SessionID, LoginName, IsCalculate and
                // CalculateMsg stay DBNull in the single row.
                DataTable Proded = new DataTable();
                Proded.Columns.Add("InvoiceDetailID", typeof(long));
                Proded.Columns.Add("BOMHeaderID", typeof(long));
                Proded.Columns.Add("IsReCal", typeof(bool));
                Proded.Columns.Add("SessionID", typeof(long));//显示用会话
                Proded.Columns.Add("LoginName", typeof(string));
                Proded.Columns.Add("IsCalculate", typeof(bool));//IsCalculate算料,IsReCal重算
                Proded.Columns.Add("CalculateMsg", typeof(string));
                Proded.Columns.Add("MoreInfo", typeof(object));
                WPCulculate wpCS = new WPCulculate();
                long invoiceDetailID = Convert.ToInt64(fym["_PKeyValue"]);
                // NewRow only creates a row with this table's schema; the row is not part of
                // Proded until Rows.Add below.
                DataRow srch = (DataRow)(Proded.NewRow()) as DataRow;
                srch["InvoiceDetailID"] = fym["_PKeyValue"];
                srch["BOMHeaderID"] = fym["BOMHeaderID"];
                srch["IsReCal"] = true;
                // MoreInfo carries the object returned by searchItemInfo for this invoice detail
                // id and fyj, so the recalculation works from the values saved for the line rather
                // than from unsaved edits on screen.
                srch["MoreInfo"] = wpCS.searchItemInfo(invoiceDetailID, fyj);//根据保存的值进行重算
                Proded.Rows.Add(srch);
                // AcceptChanges marks the added row Unchanged before the table is handed to the
                // procedure call.
                Proded.AcceptChanges();
                System.Data.DataView Data = null;
                System.Data.DataSet oDS = null;
                // Data and oDS are passed by ref for the call to fill; this handler reads neither
                // afterwards.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(271505, Proded, ref Data, ref oDS);
                // The offer to view results is made only when fyo is positive; EditItemClicked
                // refuses to open the same page when fyo is zero.
                if (fyo > 0)
                {
                    //弹框提示是否查看算料结果
                    if (ShowMessageAnswerBox("算料成功！是否查看算料结果？") == DialogResult.Yes)
                    {
                        // Adds the key when missing and overwrites it otherwise, so the detail
                        // page always receives the current InvoiceDetailWPDoorInfoID as a string.
                        if (!fym.ContainsKey("InvoiceDetailWPDoorInfoID"))
                            fym.Add("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID.ToString());
                        else
                            fym["InvoiceDetailWPDoorInfoID"] = InvoiceDetailWPDoorInfoID.ToString();
                        // The list passed to the detail page is always empty from this handler.
                        List<DataRow> chengpinmengyyl = new List<DataRow>();//成品门一条龙玻璃明细数据
                        this.ParentUIPage = (new SMBOMDoorDetailCustomer(fym, chengpinmengyyl));
                    }
                }
            }
            catch (System.Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary> 编辑
        /// </summary>
        private void EditItemClicked(object e, EventArgs o)
        {
            // Opens the door BOM detail page for the line after the same licence check as
            // recalculation. Unlike RecalculateItemClicked, it does not need the line to be saved
            // and does not call the server.
            try
            {
                if (AppConfig.Settings.NeedWebRegister && AppShop.ApplicationPermission.RENVATORGreen_AutoCalculate == false)
                {
                    frmBuyPrompt a = new frmBuyPrompt("", new List<DayOfWeek?>() { null }, AppShop.ApplicationPermission.RENVATORGreen_AutoCalculate, eSoftWareType.清晰订单_RENVATOR, -30, "");//试用还有几次
                    if (a.mbExpire)
                    {
                        a.ShowDialog();
                        if (AppShop.ApplicationPermission.RENVATORGreen_AutoCalculate == false)
                            return;
                    }
                }
                List<DataRow> chengpinmengyyl = new List<DataRow>();//成品门一条龙玻璃明细数据
                // A zero fyo stops the method with a message that no formula BOM is set for the
                // material; any other value, negative included, lets the page open.
                if (fyo == 0)
                {
                    ShowOnlyErrMsg("该物料还没有设置公式BOM!");
                    return;
                }
                // The key is written before the page is built so that the constructor sees it in
                // fym.
                if (!fym.ContainsKey("InvoiceDetailWPDoorInfoID"))
                    fym.Add("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID.ToString());
                else
                    fym["InvoiceDetailWPDoorInfoID"] = InvoiceDetailWPDoorInfoID.ToString();//成品门需要算料公式计算价格的值
                // The new page receives fym itself and an empty list.
                this.ParentUIPage = (new SMBOMDoorDetailCustomer(fym, chengpinmengyyl));
            }
            catch (System.Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary> 删除
        /// </summary>
        private void DeleteItemClicked(object e, EventArgs o)
        {
            // Deletes the saved line after a confirmation by sending its id to procedure 1000106,
            // then runs ExecuteBizServiceFinish.
            try
            {
                DataTable Proded;
                DataRow srch;
                // An unsaved line, with an empty _PKeyValue, has nothing on the server to delete,
                // so the method stops before asking for confirmation.
                if (fym["_PKeyValue"] == "")
                {
                    ShowOnlyErrMsg("该明细未保存,无法删除！");
                    return;
                }
                // Any answer other than Yes leaves the line untouched.
                if (ShowMessageAnswerBox("是否确定删除该明细？") != DialogResult.Yes)
                    return;
                // Only InvoiceDetailID is set in the single row; SessionID stays DBNull.
                Proded = new DataTable();
                Proded.Columns.Add("InvoiceDetailID", typeof(long));
                Proded.Columns.Add("SessionID", typeof(long));//显示用会话
                //划线明细删除参数
                srch = (DataRow)(Proded.NewRow()) as DataRow;
                srch["InvoiceDetailID"] = fym["_PKeyValue"];
                Proded.Rows.Add(srch);
                Proded.AcceptChanges();
                System.Data.DataView Data = null;
                System.Data.DataSet oDS = null;

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000106, Proded, ref Data, ref oDS);
                // ExecuteBizServiceFinish runs only when ExecuteSP returned without throwing; an
                // exception skips it and goes to ShowException.
                ExecuteBizServiceFinish(false, "");//调用名称为ExecuteBizServiceFinish的操作（保存完成后的操作）
            }
            catch (System.Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>成品门自动计价</summary>
        private void AutoCount(object e, EventArgs o)
        {
            // Prices the line in one of two ways, chosen by GetDoorPriceProgramID for the product
            // id in gam. A non-empty program id opens a pricing form. An empty one runs pricing
            // project fyv on the server and turns the returned adjustment rows into the table fyy,
            // a summary text and a total, which go into gal.
            try
            {
                // gam.Value must convert to a long; a value that does not convert throws and is
                // reported by the catch block.
                long productID = Convert.ToInt64(gam.Value);
                string programID = GetDoorPriceProgramID(productID.ToString());
                if (programID != "")
                {
                    // The saved check is made only on the program path; the other path allows an
                    // unsaved line unless its pricing project has an advanced formula.
                    if (fym["_PKeyValue"] == "")
                    {
                        this.ShowErrMsg("请先保存");
                        return;
                    }
                    // The four log fields are set here and passed to InserLog; they keep these
                    // values after the method ends.
                    fzh = "订单流程";//功能名称
                    fzi = "操作";
                    fzj = "订单流程_订单接单_新窗订单行界面_自动计价";
                    fzk = string.Format("订单流程订单接单新窗订单行界面【产品系列】为{0}的自动计价", productID);
                    InserLog(fzh, fzi, fzj, fzk);
                    // After its first entry, the array lists names each followed by its value, so
                    // fyq is passed as both _PKeyValue and InvoiceDetailID, and the form opens
                    // with _PageStatus set to _Edit.
                    IPageApp pageForm = (IPageApp)Forms.TSForm.GenForm(new string[] {
                           Convert.ToString(47004),
                           "_BizObjID",
                           Convert.ToString(12209),
                           "_PKeyValue",
                           Convert.ToString(fyq),
                           "InvoiceDetailID",
                           Convert.ToString(fyq),
                           "BOMHeaderID",
                           Convert.ToString(fyp),//成品门算料的主项目
                           "BOMDoorHeaderID",
                           Convert.ToString(fyo),//输出的信息的主项目
                           "DoorComputePriceQty",
                           Convert.ToString(gal.TSDouble1),
                           "DoorComputePriceMethod",
                           Convert.ToString(gal.TSInt1),
                           "ProgramID",
                           programID,//计算公式项目名称
                           "_PageStatus",
                           "_Edit",
                    });
                    
                    // The pricing form becomes the parent page and is shown modally; its dialog
                    // result is copied to this page's DialogResult.
                    this.ParentUIPage = pageForm;
                    this.DialogResult = pageForm.ShowDialog();
                }
                else
                {
                    #region
                    // A zero fyv means the product has no pricing project, so nothing is computed.
                    if (fyv == 0)
                    {
                        ShowOnlyErrMsg("该产品没有设置计价方案");
                        return;
                    }
                    // Reads the formula rows of project fyv; only their FormulaType is used, in
                    // the loop below.
                    DataTable csdatabb = ZalveZa.PageCommon.PageCommonHelper.ClientGetData.GetDataView(1106000, "ProjectID=" + fyv).Table;//获取公式类型
                    long SubmitID = 0;
                    if (fym.ContainsKey("_PKeyValue"))//当option是edit的时候，_PKeyValue是为0的，此时不为0，即可以自动计算
                    {
                        // An empty key gives 0 and a saved one its numeric id; if the key is
                        // absent from fym, SubmitID also stays 0.
                        SubmitID = fym["_PKeyValue"] == "" ? 0 : Convert.ToInt64(fym["_PKeyValue"]);
                    }
                    // The loop looks only for FormulaType 3. On the first such row it breaks when
                    // the line is saved and returns with a message when it is not. Rows of other
                    // types change nothing, so a project without type 3 passes whether saved or
                    // not.
                    foreach (DataRow gs in csdatabb.Rows)//遍历产品计算的计价方案是否是高级公式，只要存在高级公式就提示保存
                    {
                        if (Convert.ToInt32(gs["FormulaType"]) == 3)//高级公式
                        {
                            if (SubmitID != 0)//以前已经保存过订单计算的结果才可以
                            {
                                break;
                            }
                            else
                            {
                                this.ShowOnlyErrMsg("产品设置的计价方案中含有高级公式，请先保存订单再进行自动计价操作");
                                return;
                            }
                        }
                    }
                    // The user must agree that the current adjustments, square price, material
                    // discount and whole-door discount will be reset; any other answer ends the
                    // method before the server is called.
                    if (ShowMessageAnswerBox("自动计价将重置当前加减价、平方价、材料打折和整套门折扣，是否继续？") != DialogResult.Yes)
                        return;
                    #region 取单件信息的DataTable结构体
                    // One row of this table is the full input for procedure 271510. The
                    // DTOutBOMDoorFormula and DTOutAddPrice columns and the three formula value
                    // columns are left unset on input.
                    DataTable pdfInsertParm = new DataTable();//通用插入表
                    pdfInsertParm.Columns.Add("ProjectID", typeof(long));
                    pdfInsertParm.Columns.Add("ProductName", typeof(string));//产品系列名称
                    pdfInsertParm.Columns.Add("PriceAreaQty", typeof(decimal));//面积
                    pdfInsertParm.Columns.Add("DoorFanQty", typeof(decimal));//扇数
                    pdfInsertParm.Columns.Add("DTParmValue", typeof(DataTable));
                    pdfInsertParm.Columns.Add("DTOutBOMDoorFormula", typeof(DataTable));
                    pdfInsertParm.Columns.Add("DTOutAddPrice", typeof(DataTable));
                    pdfInsertParm.Columns.Add("PriceFormulaValue", typeof(decimal));
                    pdfInsertParm.Columns.Add("CustomerName", typeof(string));
                    pdfInsertParm.Columns.Add("CustomerRegionNCodeName", typeof(string));
                    pdfInsertParm.Columns.Add("ProductClassification", typeof(string));
                    pdfInsertParm.Columns.Add("CreditLevelNCodeName", typeof(string));
                    pdfInsertParm.Columns.Add("MeterialDiscountFormulaValue", typeof(decimal));
                    pdfInsertParm.Columns.Add("DiscountFormulaValue", typeof(decimal));
                    pdfInsertParm.Columns.Add("InvoiceDetailID", typeof(long));
                    #endregion
                    #region 取客户信息
                    string customerName = "";
                    string customerRegionName = "";
                    string creditLevelNcode = "";
                    // Each customer field falls back to an empty string when fym lacks the key, so
                    // the procedure receives "" rather than DBNull.
                    if (fym.ContainsKey("CustomerNCodeName"))
                    {
                        customerName = fym["CustomerNCodeName"];
                    }
                    if (fym.ContainsKey("CustomerRegionNCodeName"))
                    {
                        customerRegionName = fym["CustomerRegionNCodeName"];
                    }
                    if (fym.ContainsKey("CreditLevelNCodeName"))
                    {
                        creditLevelNcode = fym["CreditLevelNCodeName"];
                    }
                    DataRow pdfInsertValue = (DataRow)pdfInsertParm.NewRow();
                    pdfInsertValue["ProjectID"] = fyv;
                    pdfInsertValue["ProductName"] = gam.Text;//产品系列名称
                    pdfInsertValue["PriceAreaQty"] = gal.TSDouble1;
                    pdfInsertValue["DoorFanQty"] = fyw;
                    pdfInsertValue["CustomerName"] = customerName;
                    pdfInsertValue["CustomerRegionNCodeName"] = customerRegionName;
                    pdfInsertValue["ProductClassification"] = fyx;
                    pdfInsertValue["CreditLevelNCodeName"] = creditLevelNcode;
                    // InvoiceDetailID is 0 for an unsaved line, which the loop above allows only
                    // when the project has no type 3 formula.
                    pdfInsertValue["InvoiceDetailID"] = SubmitID;
                    DataTable DT_parmValue = null;//计算物料参数输入
                    // gao fills DT_parmValue through its out parameter; the loop below reads its
                    // row count, so it must not come back null.
                    gao.GetParmValueTable(out DT_parmValue);

                    //需要传递物料参数的table结构
                    DataTable DTparmValue = new DataTable();
                    // The copy keeps only three columns. BOMParmCode is read from every source
                    // row, while each value column is copied only if the source table has it and
                    // stays DBNull otherwise.
                    DTparmValue.Columns.Add("BOMParmCode", typeof(string));
                    DTparmValue.Columns.Add("BOMDoorParmValue", typeof(string));
                    DTparmValue.Columns.Add("BOMParmValue", typeof(string));
                    //设置参数
                    for (int i = 0; i < DT_parmValue.Rows.Count; i++)
                    {
                        DataRow parmin = (DataRow)DTparmValue.NewRow();
                        DataRow parmout = (DataRow)DT_parmValue.Rows[i];
                        parmin["BOMParmCode"] = parmout["BOMParmCode"];
                        if (DT_parmValue.Columns.Contains("BOMDoorParmValue"))//如果有传入门参数
                            parmin["BOMDoorParmValue"] = parmout["BOMDoorParmValue"];
                        if (DT_parmValue.Columns.Contains("BOMParmValue"))//如果有传入物料参数
                            parmin["BOMParmValue"] = parmout["BOMParmValue"];
                        DTparmValue.Rows.Add(parmin);
                    }
                    pdfInsertValue["DTParmValue"] = DTparmValue;//计算物料参数输入
                    pdfInsertParm.Rows.Add(pdfInsertValue);
                    DataView DdataL = null;
                    DataSet Ddset = null;
                    // The single-row table goes to procedure 271510; the results come back in
                    // Ddset, whose first table's first row holds output values under names
                    // starting with @.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(271510, pdfInsertParm, ref DdataL, ref Ddset);
                    #endregion
                    #region 给界面上计价结果传值
                    // Both flags default to false and change only when project fyv has a
                    // result-parameter row with non-null values.
                    bool bol888 = false;
                    bool blZero = false;
                    using (DataView dvisfe = ZalveZa.PageCommon.PageCommonHelper.ClientGetData.GetDataView(1105800, "ProjectID=" + fyv))//取产品计算结果参数
                    {
                        DataTable dtisfe = dvisfe.ToTable();
                        if (dtisfe.Rows.Count > 0)
                        {
                            if (dtisfe.Rows[0]["IsForbidEditPrice"] != DBNull.Value)//先默认值给文本框
                                bol888 = Convert.ToBoolean(dtisfe.Rows[0]["IsForbidEditPrice"]);
                            else
                                bol888 = false;
                            if (dtisfe.Rows[0]["IsShowZeroAdjustPriceItem"] != DBNull.Value)//先默认值给文本框
                                blZero = Convert.ToBoolean(dtisfe.Rows[0]["IsShowZeroAdjustPriceItem"]);
                            else
                                blZero = false;
                        }
                    }
                    // Without a returned row, the gal fields and the memo are left as they were.
                    if ((Ddset.Tables.Count > 0) && (Ddset.Tables[0].Rows.Count > 0))
                    {
                        gal.TSDouble2 = Convert.ToDecimal(Ddset.Tables[0].Rows[0]["@PriceFormulaValue"]);
                        gal.TSDouble3 = Convert.ToDecimal(Ddset.Tables[0].Rows[0]["@MeterialDiscountFormulaValue"]);
                        gal.TSDouble4 = Convert.ToDecimal(Ddset.Tables[0].Rows[0]["@DiscountFormulaValue"]);
                        // The added-price rows come back as a nested DataTable inside the output
                        // row.
                        DataTable dataTable = Ddset.Tables[0].Rows[0]["@DTOutAddPrice"] as DataTable;
                        string str = "";
                        decimal blackcost;
                        blackcost = 0;//显示的
                        // fyy is built with twelve columns only when it is null; later runs reuse
                        // it, and clearing it makes it hold only this run's adjustments.
                        if (fyy == null)
                        {
                            fyy = new DataTable();
                            fyy.Columns.Add("AdjustNCodeItemID", typeof(long));
                            fyy.Columns.Add("AdjustProjectName", typeof(string));
                            fyy.Columns.Add("InvoiceAdjusPrice", typeof(decimal));
                            fyy.Columns.Add("InvoiceAdjusNum", typeof(decimal));
                            fyy.Columns.Add("DiscountRate", typeof(decimal));
                            fyy.Columns.Add("DiscountAmount", typeof(decimal));
                            fyy.Columns.Add("Despriction", typeof(string));
                            fyy.Columns.Add("ItemAttrib1", typeof(decimal));
                            fyy.Columns.Add("ItemAttrib2", typeof(decimal));
                            fyy.Columns.Add("ItemAttrib3", typeof(decimal));
                            fyy.Columns.Add("ItemAttrib4", typeof(string));
                            fyy.Columns.Add("InvoiceAdjusUOM", typeof(string));
                        }
                        fyy.Rows.Clear();
                        for (int rows = 0; rows < dataTable.Rows.Count; rows++)//按行循环计价结果
                        {
                            // A row counts only when ConditionFormulaTestValue is present, not
                            // blank and nonzero as an integer; rows failing this are left out of
                            // fyy, the text and the total.
                            if (!(DBNull.Value == dataTable.Rows[rows]["ConditionFormulaTestValue"] || "" == dataTable.Rows[rows]["ConditionFormulaTestValue"].ToString()) && Convert.ToBoolean(Convert.ToInt32(dataTable.Rows[rows]["ConditionFormulaTestValue"])))
                            {
                                long adjustItemID = DBNull.Value == dataTable.Rows[rows]["AdjustNCodeItemID"] ? 0 : Convert.ToInt64(dataTable.Rows[rows]["AdjustNCodeItemID"]);//是否有属性id
                                string adjustItemName = dataTable.Rows[rows]["AdjustPriceItemName"].ToString();
                                // Blank or null price, quantity and discount become zero, and a
                                // missing RoundType becomes 0, the plain rounding case.
                                decimal price = DBNull.Value == dataTable.Rows[rows]["PriceFormulaTestValue"] || "" == dataTable.Rows[rows]["PriceFormulaTestValue"].ToString() ? decimal.Zero : Convert.ToDecimal(dataTable.Rows[rows]["PriceFormulaTestValue"]);//单价
                                decimal num = DBNull.Value == dataTable.Rows[rows]["NumFormulaTestValue"] || "" == dataTable.Rows[rows]["NumFormulaTestValue"].ToString() ? decimal.Zero : Convert.ToDecimal(dataTable.Rows[rows]["NumFormulaTestValue"]);//数量
                                decimal discount = DBNull.Value == dataTable.Rows[rows]["DiscountFormulaTestValue"] || "" == dataTable.Rows[rows]["DiscountFormulaTestValue"].ToString() ? decimal.Zero : Convert.ToDecimal(dataTable.Rows[rows]["DiscountFormulaTestValue"]);//折扣
                                int roundType = DBNull.Value == dataTable.Rows[rows]["RoundType"] || "" == dataTable.Rows[rows]["RoundType"].ToString() ? 0 : Convert.ToInt32(dataTable.Rows[rows]["RoundType"]);//进位方式
                                decimal amount = 0;
                                // Every case rounds price × num × discount / 100, with the
                                // discount as a percentage; for example, price 120, num 2.5 and
                                // discount 90 give 270 before rounding. Case 2 keeps one decimal
                                // and case 4 keeps two. Any type outside 0 to 5 is treated like 0.
                                switch (roundType)
                                {
                                    case 0:
                                        amount = MathHelper.R(price * num * discount * new decimal(0.01));//四舍五入
                                        break;
                                    case 1:
                                        amount = MathHelper.Round0(price * num * discount * new decimal(0.01));//向上取整
                                        break;
                                    case 2:
                                        amount = MathHelper.Round(price * num * discount * new decimal(0.01), 1);
                                        break;
                                    case 3:
                                        // Scales by 10, applies Round0 and scales back, so the
                                        // result has one decimal; if Round0 rounds up as case 1
                                        // notes, 33.33 becomes 333.3, then 334, then 33.4.
                                        amount = Convert.ToDecimal((MathHelper.Round0(price * num * discount * new decimal(0.01) * 10) / 10).ToString("0.0"));
                                        break;
                                    case 4:
                                        amount = MathHelper.Round(price * num * discount * new decimal(0.01), 2);
                                        break;
                                    case 5:
                                        // Same as case 3 at two decimals: the value is multiplied
                                        // by 100 before Round0, divided by 100 after, then
                                        // formatted as 0.00.
                                        amount = Convert.ToDecimal((MathHelper.Round0(price * num * discount * new decimal(0.01) * 100) / 100).ToString("0.00"));
                                        break;
                                    default:
                                        amount = MathHelper.R(price * num * discount * new decimal(0.01));//四舍五入  
                                        break;
                                }
                                // Every counted row enters fyy, including rows whose amount is
                                // zero; six columns are filled.
                                DataRow adjustRow = (DataRow)fyy.NewRow();
                                adjustRow["AdjustNCodeItemID"] = adjustItemID;
                                adjustRow["AdjustProjectName"] = adjustItemName;
                                adjustRow["InvoiceAdjusPrice"] = price;
                                adjustRow["InvoiceAdjusNum"] = num;
                                adjustRow["DiscountRate"] = discount;
                                adjustRow["DiscountAmount"] = amount;
                                fyy.Rows.Add(adjustRow);
                                // A zero amount is left out of the text and the total unless
                                // blZero is set, though its row stays in fyy.
                                if (!(amount == decimal.Zero && blZero == false))
                                {
                                    if (str != "")
                                        str += ",";
                                    // The discount factor is printed whenever it differs from 100;
                                    // a discount of exactly 100 leaves the amount at price×num, so
                                    // it is not shown.
                                    str += adjustItemName + ":" + price + "×" + MathHelper.Round(num, 2) + (true == (discount != 100) ? "×" + MathHelper.Round(discount, 2) + "%" : "") + "=" + amount;
                                    // blackcost sums the amounts shown in str, so the text and the
                                    // total always cover the same rows.
                                    blackcost += amount;
                                }
                            }
                        }
                        // The summary text, the total and the bol888 flag are handed together to
                        // gal.
                        gal.SetMemoInfoValue((string)str, (decimal)blackcost, bol888);
                    }
                    #endregion
                    #endregion
                }
            }
            catch (System.Exception ex)
            {
                ShowException(ex);
            }
        }
    }
}
