/*
 * Toolbar handlers and record navigation for an order-line page that prices a windowed (WP) item.
 * Pricing takes one of two routes, chosen by whether gco returns a program ID for the product
 * series. If it does, the automatic subject form opens. If it does not, the manual price-item form
 * opens. The finished-product and stock pickers raise callbacks that both go through
 * SetFinishProductValue, which copies the chosen source line's IDs, parameters and price text into
 * this page. The navigation handlers move between lines of item type 30 or 40 under the same
 * parent invoice. All of these paths share the fym dictionary (keys _PKeyValue, _PageStatus,
 * _ParentPKeyValue) and the fyo, fyp, fyq and fyr ID fields.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.SM.Args;
using ZalveZa.SM.Controls;
using ZalveZa.SM.ParmModule;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UICommon;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailGlassItemWP_b : ZalveZa.UIBase.UIPageBase 
    {
        #region CustEvent

        /// <summary>
        /// 根据产品系列获取计价方案
        /// </summary>
        void TSBtnSetComPriceApp_Clik(object e, EventArgs o)
        {
            // Every exception raised in this handler, including one from the SysRight call, ends
            // in ExceptionProcess and not in the caller.
            try
            {
                Int64 IntDoorStructSeriesID = Convert.ToInt64( gge(gam));//获取 产品系列
                // An empty result means the series has no automatic pricing program, so the user
                // is told and nothing opens. This is the reverse of the test in
                // TSBtnSetComPriceItem_Clik, so for any series only one of the two buttons gets
                // past its check.
                String StrProgramID = gco(IntDoorStructSeriesID.ToString());
                if (StrProgramID == "")
                {
                    gfv("该产品没有设置窗计价方案");
                    return;
                }
                // An empty _PKeyValue marks an unsaved line, and the subject form needs a saved
                // InvoiceDetailID, so the user is asked to save first.
                if (gem(((StringDict)fym)["_PKeyValue"], ""))
                {
                    gmq("请先保存");
                    return;
                }
                // The four fz fields are filled and then passed together to
                // SysRight.CheckStandardBIllLogByAction. The series ID is built into the
                // description text.
                fzj = "订单流程_订单接单_新窗订单行界面_自动计价";
                fzi = "操作";
                fzk = $"订单流程订单接单新窗订单行界面【产品系列】为{IntDoorStructSeriesID}的自动计价";
                fzh = "订单流程";
                SysRight.CheckStandardBIllLogByAction(fzh, fzi, fzj, fzk);
                StringDict fycDictParams = new StringDict();
                // The subject form receives every key it needs as a string in this dictionary,
                // including the program ID found above.
                fycDictParams.Add("InvoiceDetailID", fyq.ToString());
                fycDictParams.Add("BOMHeaderID", fyp.ToString());
                fycDictParams.Add("BOMDoorHeaderID", fyo.ToString());
                fycDictParams.Add("ProgramID", StrProgramID);
                fycDictParams.Add("InvoiceDetailWPDoorInfoID", fyj.ToString());
                SMInvoiceDetailWPSubjectNew fycFormSubject = new SMInvoiceDetailWPSubjectNew(fycDictParams);
                CallForm(fycFormSubject);
                // gca runs after CallForm returns and is passed the form's cyb value.
                gca(fycFormSubject.cyb);
            }
            catch (Exception E)
            {
                ExceptionProcess(E);
            }   
        }

        /// <summary>
        /// 计价项目
        /// </summary>
        void TSBtnSetComPriceItem_Clik(object e,System.EventArgs o)
        {
            try
            {
                Int64 IntDoorStructSeriesID = Convert.ToInt64(gge(gam));//获取 产品系列

                #region  //==2019/03/21 窗物料启用自动计价功能，需要失效：

                // A non-empty program ID means the series is priced automatically, so this throws.
                // The catch below turns it into a shown message.
                if (gco(IntDoorStructSeriesID.ToString()) != "")
                {
                    throw (new Exception("该物料启用了窗自动计价功能，无法使用计价项目功能！"));
                }

                #endregion

                fzh = "订单流程";
                fzi = "操作";
                fzj = "订单流程_订单接单_新窗订单行_计价项目";
                fzk = "订单流程订单接单新窗订单行界面打开计价项目界面";
                SysRight.CheckStandardBIllLogByAction(fzh, fzi, fzj, fzk);

                // fyy is loaded lazily, and only once per page, from stored procedure 1107100
                // filtered by this line's key. When the line is unsaved, fyy stays null and the
                // form starts empty, as a new entry.
                if (this.fyy == null && ((StringDict)fym).ContainsKey("_PKeyValue") && ((StringDict)fym)["_PKeyValue"] != "")
                {
                    this.fyy = ((DataView)SysDBAction.ExecSPReturnTable(1107100, "InvoiceDetailID = " + Convert.ToInt64(((StringDict)fym)["_PKeyValue"]))).ToTable(); //== 为Null代表新增，不为Null代表编辑；
                }
                Boolean BoolIsView = false;
                // The form opens read-only only when the page is _Approved and fyz is not
                // BeginModify. An approved line that is being modified stays editable.
                if (gem(((StringDict)fym)["_PageStatus"], "_Approved") && fyz != ZalveZa.SM.ModifyBill.ModifyStatus.BeginModify)
                {
                    BoolIsView = true;
                }
                frmSMInvoiceAdjustPriceItem FrmWPSubject = new frmSMInvoiceAdjustPriceItem(this.fyy, enItemType.WPGlass, BoolIsView);
                // gcn is subscribed so recalculations made inside the price-item form reach this
                // page.
                FrmWPSubject.TSCalculationPriceEvent += gcn;
                CallForm(FrmWPSubject);
            }
            catch (Exception E)
            {
                ExceptionProcess(E);
            }
        }

        /// <summary>
        /// 成品
        /// </summary>
        void TSBtnSetComPriceProduct_Clik(object e, EventArgs o)
        {
            // No try block here, so an exception from creating or calling the picker is not routed
            // to ExceptionProcess. The callback passes type 0 for a finished product.
            FinishProduct FrmWPSubject = new FinishProduct(true);
            FrmWPSubject.FinishPrdocutWithConfig += TSBtnSetComPriceProduct_Callback;
            CallForm( FrmWPSubject );
        }

        /// <summary>
        /// 参数传递
        /// </summary>
        void TSBtnSetComPriceProduct_Callback(object e, FinishProductArgs o)
        {
            try
            {
                // intType 0 keeps fyr set to the picked InvoiceDetailID inside
                // SetFinishProductValue.
                SetFinishProductValue(o.InvoiceDetailID, o.BOMDoorHeaderID, o.BOMHeaderID, o.InvoiceQty, 0);
            }
            catch (Exception E)
            {
                ExceptionProcess(E);
            }
        }

        /// <summary>
        /// 选中库存品
        /// </summary>
        void TSBtnSetComPriceInventory_Clik(object e, EventArgs o)
        {
            try
            {
                // The customer ID comes from fym and is passed to the stock picker.
                Int64 intCustomerID = Convert.ToInt64(((StringDict)fym)["CustomerNCodeID"]);
                frmOutStockProduct FrmOutProduct = new frmOutStockProduct(true, intCustomerID);
                FrmOutProduct.FinishPrdocutWithConfig += TSBtnSetComPriceInventory_Callback;
                CallForm(FrmOutProduct);
            }
            catch (Exception E)
            {
                ExceptionProcess(E);
            }
        }

        /// <summary>
        /// 参数传递
        /// </summary>
        void TSBtnSetComPriceInventory_Callback(object e, FinishProductArgs o)
        {
            try
            {
                // intType 1 marks a stock item. SetFinishProductValue then adds the
                // source-reference text and clears fyr.
                SetFinishProductValue(o.InvoiceDetailID, o.BOMDoorHeaderID, o.BOMHeaderID, o.InvoiceQty, 1);
            }
            catch (Exception E)
            {
                ExceptionProcess(E);
            }
        }

        /// <summary>
        /// 把选中的成品配置的参数，传入物料
        /// </summary>
        /// <param name="InvoiceDetailID">成品的订单明细ID</param>
        /// <param name="BOMDoorHeaderID">门组HeaderID</param>
        /// <param name="BOMHeaderID">物料HeaderID</param>
        /// <param name="InvoiceQty">数量</param>
        /// <param name="intType">0：成品，1：库存品</param>
        void SetFinishProductValue(Int64 InvoiceDetailID, Int64 BOMDoorHeaderID, Int64 BOMHeaderID, Int32 InvoiceQty, Int32 intType)
        {
            ZalveZa.SM.Controls.ItemInfoArgs ItemInfo = null;
            // Loads the picked order line's fields from procedure 80400, keyed by InvoiceDetailID.
            // The InvoiceQty column read here is overwritten later with the picked quantity.
            DataView DVwItemInfo = (DataView)SysDBAction.ExecSPReturnTable(80400, "\r\nItemNCodeID,CustomBrand,WPDoorStructSeriesID,InvoiceDetailWPDoorInfoID,DefaultDoorPricePolicy,DefaultDoorPricePolicy,InvoiceQty,\r\nMeterialDiscountRate,DoorPricePolicy,DoorPriceQtyFormula,DoorComputePriceMinArea,DiscountRate,BillPrice,DoorPriceAddMinusDesc,\r\nDoorPriceAddMinus,TotalAmount,Description,IsSpecial,DoorComputePriceQty,DoorPriceAdjust,UOM,RoundAmount,RoundPrice,RepairPrincipal,RepairResion,\r\nRepairPrice,DoorComputePriceMethod,FactDoorComputePriceQty,MaterialAmount,DetailIndex,BillCoding", "InvoiceDetailID=" + InvoiceDetailID);
            // Loads the door subject row (project, leaf count, property name, pricing method and
            // formula), keyed by BOMDoorHeaderID.
            DataView sDVWPSubject = (DataView)SysDBAction.ExecSPReturnTable(1001600, "\r\n                ProjectID,DoorFanQty,ItemPropertyFullName,DoorComputePriceMethod,DoorPriceQtyFormula", "BOMDoorHeaderID=" + BOMDoorHeaderID);
            // If either the source line or its door subject is missing, the method shows a message
            // and stops before gkm, the IDs or BOMDoorHeaderID in fym are changed.
            if (DVwItemInfo.Count <= 0 || sDVWPSubject.Count <= 0)
            {
                gfv("未找到所选产品的数据！");
                return;
            }
            // State changes start only after both lookups return rows: IDs, the item code, and
            // BOMDoorHeaderID in fym.
            gkm(this.gan, true);
            fyr = InvoiceDetailID;
            fyo = BOMDoorHeaderID;
            ((StringDict)fym)["BOMDoorHeaderID"] = fyo.ToString();
            fyp = BOMHeaderID;
            Int64 intItemNCodeID = Convert.ToInt64(DVwItemInfo[0]["ItemNCodeID"].ToString().Trim());
            ItemNCodeID = intItemNCodeID;
            ghy(gam, intItemNCodeID);
            // Missing (DBNull) series, project and leaf-count values become 0, not an exception.
            fyt = DVwItemInfo[0]["WPDoorStructSeriesID"] != DBNull.Value ? Convert.ToInt32(DVwItemInfo[0]["WPDoorStructSeriesID"]) : 0;
            fyv = sDVWPSubject[0]["ProjectID"] != DBNull.Value ? Convert.ToInt64(sDVWPSubject[0]["ProjectID"]) : 0;
            fyw = sDVWPSubject[0]["DoorFanQty"] != DBNull.Value ? Convert.ToInt32(sDVWPSubject[0]["DoorFanQty"]) : 0;
            fyx = sDVWPSubject[0]["ItemPropertyFullName"].ToString();
            // Sets the key when it exists and adds it otherwise, so picking a product again
            // overwrites the BOMHeaderID left by an earlier pick.
            if (gao.mPageParam.ContainsKey("BOMHeaderID"))
            {
                gao.mPageParam["BOMHeaderID"] = fyp.ToString();
            }
            else
            {
                gao.mPageParam.Add("BOMHeaderID", fyp.ToString());
            }
            gjv(gao);
            gjw(gao);
            gjx(gao, true);
            // The pricing method and quantity formula come from the door subject row, not from the
            // order-line row.
            gjy(gao, Convert.ToInt32(sDVWPSubject[0]["DoorComputePriceMethod"]));
            gjz(gao, sDVWPSubject[0]["DoorPriceQtyFormula"].ToString().Trim());
            // An explicit enumerator with Dispose in finally, the same as a foreach loop. Each
            // editor is cast to Control. Only text boxes that carry a Tag are checked, and that
            // Tag is read as a DataRow holding ParmCodeContent.
            System.Collections.Generic.List<ITSEditor>.Enumerator FrmEnumerator = gao.ParmEditorCollection.GetEnumerator();
            try
            {
                while (FrmEnumerator.MoveNext())
                {
                    Control fycControl = (Control)FrmEnumerator.Current;
                    if (fycControl is TSTextBox && fycControl.Tag != null)
                    {
                        TSTextBox fycTextBox = fycControl as TSTextBox;
                        string xstrParmCode = (fycTextBox.Tag as DataRow)["ParmCodeContent"].ToString().Trim();
                        switch (xstrParmCode)
                        {
                            // Only text boxes whose parameter code is one of these eleven values
                            // are passed to ggo with true. All other codes are left unchanged.
                            case "1":
                            case "2":
                            case "3":
                            case "45":
                            case "46":
                            case "53":
                            case "71":
                            case "72":
                            case "73":
                            case "74":
                            case "79":
                                ggo(fycTextBox, true);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            finally
            {
                FrmEnumerator.Dispose();
            }
            gkp(gao);
            // Writing the picked quantity into the row before building ItemInfo means gal sees the
            // new quantity, not the source line's.
            DVwItemInfo[0]["InvoiceQty"] = InvoiceQty;
            ItemInfo = new ZalveZa.SM.Controls.ItemInfoArgs(DVwItemInfo[0].Row, sDVWPSubject[0].Row);
            gal.ItemInfo = ItemInfo;
            gqg(gal, gjb(InvoiceQty));
            gkq(gal, DVwItemInfo[0].Row);
            gjt(gal, intItemNCodeID);
            // Stock items get reference text built from the source line's BillCoding, CustomBrand
            // and Description. fyr is then reset to 0, so the picked InvoiceDetailID is not kept
            // as it is for a finished product.
            if (intType == 1)
            {
                String strCustomBrand = (string)gqh(DVwItemInfo[0]["CustomBrand"].ToString());
                String strBillCoding = (string)gqh(DVwItemInfo[0]["BillCoding"].ToString());
                String strDescription = (string)gqh(DVwItemInfo[0]["Description"].ToString());
                gqj(gal, String.Format("原订单编码：{0}   原生产单号：{1}    原订单明细的备注：{2}    \n\r", strBillCoding, strCustomBrand, strDescription));
                fyr = 0;
            }
            // This ID is taken from the source line, with DBNull becoming 0, before the check that
            // may end the method early.
            InvoiceDetailWPDoorInfoID = DVwItemInfo[0]["InvoiceDetailWPDoorInfoID"] != DBNull.Value ? Convert.ToInt64(DVwItemInfo[0]["InvoiceDetailWPDoorInfoID"]) : 0;
            // When this check fails the method stops, so no subject price description is written.
            if (!ggg(gkt(gal)))
            {
                return;
            }
            // Reads price subjects for the line keyed by fyq, not by the picked InvoiceDetailID.
            // If none exist, the description is left untouched.
            DataView DVwWPSubject = (DataView)SysDBAction.ExecSqlReturnTable("\r\nselect WPSubjectName,SubjectPriceQty,SubjectPrice,SubjectAmount,SubjectDiscount\r\nfrom SMInvoiceDetailWPSubject \r\nwhere \r\nInvoiceDetailID=" + fyq);
            if (DVwWPSubject.Count <= 0)
            {
                return;
            }
            String strWPSubjectName = "";
            String strPriceDesc = "";
            Int32 intI;
            // Each subject adds "name:price*qty=amount；". For example, name A, price 10, qty 2 and
            // amount 20 give "A:10*2=20；".
            for (intI = 0; intI < DVwWPSubject.Count; intI++)
            {
                strWPSubjectName = DVwWPSubject[intI]["WPSubjectName"].ToString();
                string qty = Convert.ToSingle(DVwWPSubject[intI]["SubjectPriceQty"].ToString()).ToString();
                string price = Convert.ToSingle(DVwWPSubject[intI]["SubjectPrice"].ToString()).ToString();
                string HSubjectAmount = Convert.ToSingle(DVwWPSubject[intI]["SubjectAmount"].ToString()).ToString();
                float NewSubjectDiscount = Convert.ToSingle(DVwWPSubject[intI]["SubjectDiscount"].ToString());
                String HSizeParam = String.Format("{0}:{1}*{2}={3}；", strWPSubjectName, price, qty, HSubjectAmount);
                // A discount below 1 is inserted before '=', so a discount of 0.9 turns the
                // example into "A:10*2*0.9=20；". A discount of 1 or more adds nothing.
                if (NewSubjectDiscount < 1f)
                {
                    HSizeParam = HSizeParam.Insert(HSizeParam.IndexOf('='), String.Format("*{0}", NewSubjectDiscount.ToString()));
                }
                strPriceDesc = strPriceDesc + HSizeParam;
            }
            // The joined text for all subjects is handed to gal in one call.
            gla(gal, strPriceDesc);
        }

        #endregion

        #region 导航
 
        void OpenPage(Object sender, EventArgs e)
        {
            try
            {

                DataView dv;
                // Filters to lines of item type 30 or 40 under the parent invoice number held in
                // _ParentPKeyValue.
                string sqlW = " InvoiceNo=" + Convert.ToInt64(((StringDict)fym)["_ParentPKeyValue"]) + " and ItemType in (30,40)";
                // An unsaved page is moved to _Edit before a stored line is loaded into it.
                if (gem(((StringDict)fym)["_PKeyValue"], ""))
                {
                    ((StringDict)fym)["_PageStatus"] = "_Edit";
                }
                dv = gcp(sqlW);
                if (dv.Count > 0)
                {
                    // Ascending sort, so row 0 is the line with the lowest InvoiceDetailID, the
                    // first one. Given 101, 103 and 105, it opens 101.
                    dv.Sort = "InvoiceDetailID asc";
                    DataRow dr = dv[0].Row;
                    ((StringDict)fym)["_PKeyValue"] = dr["InvoiceDetailID"].ToString();
                    // Only keys already present in fym are updated. Absent keys are left absent.
                    if (((StringDict)fym).ContainsKey("ItemNCodeID"))
                    {
                        ((StringDict)fym)["ItemNCodeID"] = dr["ItemNCodeID"].ToString();
                    }
                    if (((StringDict)fym).ContainsKey("BOMHeaderID"))
                    {
                        ((StringDict)fym)["BOMHeaderID"] = dr["BOMHeaderID"].ToString();
                    }
                    if (((StringDict)fym).ContainsKey("BOMDoorHeaderID"))
                    {
                        ((StringDict)fym)["BOMDoorHeaderID"] = dr["BOMDoorHeaderID"].ToString();
                    }
                    // gca(false) runs only after fym points at the chosen line, and it is skipped
                    // when no line is found.
                    this.gca(false);
                }
                else
                {
                    gfv("该订单没有物料！");
                }
            }
            catch (Exception E)
            {
                ExceptionProcess(E);
            }
        }

        void OpenPagePrevious(Object sender, EventArgs e)
        {
            try
            {
                string sqlW = "";
                // With a saved key, only lines with a smaller InvoiceDetailID qualify. With no
                // key, every line of the invoice qualifies and the page is set to _Edit.
                if (((StringDict)fym)["_PKeyValue"] != "")
                {
                    //查询本条记录的上条记录
                    sqlW = "ItemType in (30,40) and InvoiceDetailID<" + Convert.ToInt64(((StringDict)fym)["_PKeyValue"]) + " and InvoiceNo=" + Convert.ToInt64(((StringDict)fym)["_ParentPKeyValue"]);
                }
                else
                {
                    sqlW = "ItemType in (30,40) and InvoiceNo=" + Convert.ToInt64(((StringDict)fym)["_ParentPKeyValue"]);
                    ((StringDict)fym)["_PageStatus"] = "_Edit";
                }
                DataView dv = gcp(sqlW);
                if (dv.Count > 0)
                {
                    // Descending sort, so row 0 is the nearest smaller ID. From 105, with 101 and
                    // 103 stored, it picks 103. From an unsaved page it picks the highest ID, the
                    // last line.
                    dv.Sort = "InvoiceDetailID desc";
                    // Unlike OpenPage, all four keys are assigned here whether or not they already
                    // exist in fym.
                    DataRow dr = dv[0].Row;
                    ((StringDict)fym)["_PKeyValue"] = dr["InvoiceDetailID"].ToString();
                    ((StringDict)fym)["ItemNCodeID"] = dr["ItemNCodeID"].ToString();
                    ((StringDict)fym)["BOMHeaderID"] = dr["BOMHeaderID"].ToString();
                    ((StringDict)fym)["BOMDoorHeaderID"] = dr["BOMDoorHeaderID"].ToString();
                    this.gca(false);
                }
                else
                {
                    // An empty result means the current line has no earlier line of item type 30
                    // or 40, so the user is told this is already the first one.
                    gfv("已经是第一张！");
                }
            }
            catch (Exception E)
            {
                ExceptionProcess(E);
            }
        }
        #endregion
    }
}
