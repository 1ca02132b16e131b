/*
 * Edit page for one sales order detail line of a window-type item. The user picks an item code
 * through a prompt limited to item type 40, which sets the door BOM header that drives the
 * parameter panel. The item info panel and the structure project control then hold the price and
 * structure data. On load in edit mode, ChangeStatusByItemInfo reads the saved detail, header and
 * parameter rows, and SetStructProject reads the structure rows. Saving is deferred through a 10
 * ms timer to FillFieldsData, which inserts or updates the detail row depending on whether
 * _PKeyValue is empty, then stores the structure tables and the zipped drawing. PageParms is
 * shared state: its _PKeyValue, _PageStatus, BOMHeaderID, BOMDoorHeaderID and ItemNCodeID keys are
 * read on load, rewritten by save, copy and new, and handed to the BOM result page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.SM.Controls;
using ZalveZa.SM.SLDraw;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.IUI;
using ZalveZa.BaseType;
using ZalveZa.UIBase;

namespace ZalveZa.SM
{
    /// <summary>
    /// Page class; the toolbar buttons, prompt events and load timer all funnel into the few
    /// methods that read or write PageParms and the ID fields below.
    /// </summary>
    public class SMSalesOrderDetailComWindowItem_b : UIPageBase
    {
        #region 变量定义...

        /// <summary>
        /// Built in the constructor rather than the designer, docked into pnlMain;
        /// GetDTStructProject and the image save both read from it.
        /// </summary>
        private TSStructProject tsStructProject = null;

        /// <summary>
        /// 页面参数
        /// </summary>
        private StringDict PageParms;
        /// <summary>
        /// Door BOM header of the current item, 0 when none is known; it gates the material view
        /// and the calculate follow-up, and the prompt handler compares against it to skip
        /// reloading the panel.
        /// </summary>
        private long BOMDoorHeaderID = 0;
        /// <summary>
        /// Key of the saved detail row: 0 until ChangeStatusByItemInfo loads it or the insert
        /// procedure returns it, then used for the structure save and the image save.
        /// </summary>
        private long InvoiceDetailID = 0;
        /// <summary>
        /// Set only from PageParms in ChangeStatusByItemInfo and used there to read the saved
        /// parameter values.
        /// </summary>
        private long BOMHeaderID = 0;
        /// <summary>
        /// Mirrors the chosen item; the save itself reads tstxtItemNCodeID.Value4DB instead of this
        /// field.
        /// </summary>
        private long ItemNCodeID = 0;
        /// <summary>
        /// Save timer: the click only enables it, and the Tick handler disables it before saving,
        /// so each click produces one save.
        /// </summary>
        private Timer LoadTimer;
        #endregion

        #region 构造函数...
        /// <summary>
        /// 构造函数
        /// </summary>
        public SMSalesOrderDetailComWindowItem_b(StringDict pageParms)
        {
            // Must run first, because every following line uses controls the designer code
            // creates.
            InitializeComponent();
            LoadTimer = new Timer();
            LoadTimer.Interval = 10;
            LoadTimer.Tick += new EventHandler(LoadTimer_Tick);
            // The structure control is added to pnlMain and then given tscmParmPanel through
            // AddToPnlControl, after which the parameter panel is docked to fill its container.
            tsStructProject = new ZalveZa.SLDBAction.Controls.SLProject.TSStructProject();
            pnlMain.Controls.Add(tsStructProject);
            tsStructProject.Dock = DockStyle.Fill;
            tsStructProject.IsInvoice = true;
            tsStructProject.AddToPnlControl(tscmParmPanel);
            tscmParmPanel.Dock = DockStyle.Fill;
            // The same pageParms object is kept here, given to tsItemInfo1 and later passed to
            // SMBOMDoorDetailCustomer, while this page rewrites its keys during save, copy and
            // new.
            this.PageParms = pageParms;
            //TSItemInfo
            tsItemInfo1.PageParam = pageParms;
            //tstxtItemNCodeID
            tstxtItemNCodeID.PromptReturn += new ZalveZa.UIControl.PromptReturnEventHandler(tstxtItemNCodeID_PromptReturn);
            tstxtItemNCodeID.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(tstxtItemNCodeID_PromptParmsNeed);
            tstxtItemNCodeID.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(tstxtItemNCodeID_PromptBizObjCreated);
        }

        /// <summary>
        /// Restricts the prompt's business object to rows with ItemType 40, matching the ItemType
        /// parameter set in the PromptParmsNeed handler.
        /// </summary>
        void tstxtItemNCodeID_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                e.CriteriaCustomer = "ItemType in (40)";                
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Handles a pick from the prompt list: the selected row's ItemNCodeID is stored, then the
        /// item info and parameter panel are refreshed from it.
        /// </summary>
        void tstxtItemNCodeID_PromptReturn(object sender, ZalveZa.UIControl.PromptReturnArgs e)
        {
            try
            {
                DataRow dr = (DataRow)e.SelectedDataRow;
                // Convert.ToInt64 throws on a DBNull ItemNCodeID; the catch below reports it and
                // nothing else is refreshed.
                ItemNCodeID = Convert.ToInt64(dr["ItemNCodeID"]);
                ItemNCodeIDPromptReturn((DataRow)e.SelectedDataRow);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Forces NCodeClassID 3, TreeType 3 and ItemType 40 into the prompt parameters,
        /// overwriting any value a caller put there.
        /// </summary>
        void tstxtItemNCodeID_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            try
            {
                // Each key is overwritten when present and added otherwise, so the handler works
                // whether or not the prompt pre-filled it.
                if (e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms["NCodeClassID"] = "3";
                }
                else
                {
                    e.PageParms.Add("NCodeClassID", "3");
                }
                if (e.PageParms.ContainsKey("TreeType"))
                {
                    e.PageParms["TreeType"] = "3";
                }
                else
                {
                    e.PageParms.Add("TreeType", "3");
                }
                if (e.PageParms.ContainsKey("ItemType"))
                {
                    e.PageParms["ItemType"] = "40";
                }
                else
                {
                    e.PageParms.Add("ItemType", "40");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 物料单号回调函数
        /// </summary>
        /// <param name="drItem"></param>
        private void ItemNCodeIDPromptReturn(DataRow drItem)
        {
            DataRow drItemNCode = null;
            // Looks up the item row for the editor's current value; when the editor is null or the
            // query finds no row, drItemNCode stays null and the door header falls back to 0.
            if (tstxtItemNCodeID.Value4DB != null)
            {
                FillItemNCodeRow(Convert.ToInt64(tstxtItemNCodeID.Value4DB), out drItemNCode);
            }
            if (drItemNCode == null)
            {
                BOMDoorHeaderID = 0;
            }
            else
            {
                long lBOMDoorHeaderID = Convert.ToInt64(drItemNCode["BOMDoorHeaderID"]);
                // Re-picking an item with the same door header returns here, so the parameter
                // panel is not reinitialised and the item info panel keeps its earlier values; for
                // example, two items both on header 12 leave the entered parameters intact.
                if (BOMDoorHeaderID == lBOMDoorHeaderID)
                {
                    return;
                }
                BOMDoorHeaderID = lBOMDoorHeaderID;
                ItemInfoArgs itemInfo = new ItemInfoArgs(drItem, drItemNCode);
                tsItemInfo1.ItemInfo = itemInfo;
                // Item info is replaced with the picked row and the door header row, then its
                // price-method state and UOM follow the new item.
                tsItemInfo1.ChangeStatusByDoorComputePriceMethod(Convert.ToInt64(tstxtItemNCodeID.Value4DB));
                tsItemInfo1.UOM = drItem["UOM"].ToString();
            }
            // Reached with a new header or with 0 when no item row exists, so the panel is rebuilt
            // for that header or for none.
            tscmParmPanel.ParmPanelInit(BOMDoorHeaderID);
        }

        /// <summary>
        /// 物料行
        /// </summary>
        /// <param name="lItemNCodeID"></param>
        /// <param name="drItemNCode"></param>
        private void FillItemNCodeRow(long lItemNCodeID, out DataRow drItemNCode)
        {
            // Cleared first so the caller gets null whenever the lookup yields no row.
            drItemNCode = null;
            DataRowView drvItemNCode = FillItemNCodedrItem(lItemNCodeID);
            if (drvItemNCode != null)
            {
                drItemNCode = drvItemNCode.Row;
            }
        }

        /// <summary>
        /// 物料对象选择字段
        /// </summary>
        /// <returns></returns>
        private DataRowView FillItemNCodedrItem(long lItemNCodeID)
        {
            DataRowView drvData = null;
            // View query 49800 filtered on the item ID; only the first row is used and an empty
            // view returns null.
            DataView dvData = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49800, "ItemNCodeID = " + lItemNCodeID);
            if (dvData.Count > 0)
            {
                drvData = dvData[0];
            }
            return drvData;
        }

        /// <summary>
        /// 根据选择的信息去更改ITEM
        /// </summary>
        private void ChangeStatusByItemInfo()
        {
            // Add mode loads nothing and leaves the page blank. Otherwise the PageParms values for
            // _PKeyValue, BOMDoorHeaderID, BOMHeaderID and ItemNCodeID must parse as numbers,
            // since Convert.ToInt64 on "" throws.
            if (PageParms["_PageStatus"] == "_Add")
            {
                return;
            }
            tstxtDetailCoding.Visible = true;
            InvoiceDetailID = Convert.ToInt64(PageParms["_PKeyValue"]);
            BOMDoorHeaderID = Convert.ToInt64(PageParms["BOMDoorHeaderID"]);
            BOMHeaderID = Convert.ToInt64(PageParms["BOMHeaderID"]);
            long lItemNCodeID = Convert.ToInt64(PageParms["ItemNCodeID"]);
            DataView dv;
            // The detail row comes from query 80400 and the door header row from query 1001600;
            // with no detail row the method stops after the ID fields are set but before any
            // control is filled.
            dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(80400, "InvoiceDetailID=" + InvoiceDetailID);
            DataView dvc = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1001600, "BOMDoorHeaderID=" + BOMDoorHeaderID);
            if (dv.Count <= 0)
            {
                return;
            }
            ItemNCodeID = lItemNCodeID;
            // The editor value is set in code, so the prompt handler does not run and
            // BOMDoorHeaderID keeps the value read from PageParms.
            tstxtItemNCodeID.Value4DB = lItemNCodeID;
            tstxtDetailCoding.Value4DB = dv[0]["CustomBrand"].ToString().TrimEnd();
            // The panel is built for the saved door header before SetParmValue applies the saved
            // parameter rows from query 55201, so the values land on that header's parameter set.
            tscmParmPanel.ParmPanelInit(BOMDoorHeaderID);
            tsStructProject.DimensionType = dv[0]["DimensionType"].ToString();
            DataView dvParm = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(55201, "BOMHeaderID=" + BOMHeaderID);
            tscmParmPanel.SetParmValue(dvParm.ToTable());
            // The door header row is optional: an empty result from query 1001600 passes null to
            // ItemInfoArgs.
            ItemInfoArgs itemInfo = new ItemInfoArgs((DataRow)dv[0].Row, dvc.Count > 0 ? (DataRow)dvc[0].Row : null);
            tsItemInfo1.ItemInfo = itemInfo;
            tsItemInfo1.SetFieldsValue(dv[0].Row);
            tsItemInfo1.ChangeStatusByDoorComputePriceMethod(lItemNCodeID);
        }
        /// <summary>
        /// 清理数据
        /// </summary>
        public void ClearStructProject()
        {
            // Empties the structure control; the New button calls the control's Clear directly
            // instead of this method.
            tsStructProject.Clear();
        }
        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="lInvoiceDetailID"></param>
        public void SetStructProject(long lInvoiceDetailID)
        {
            // Loads the six structure datasets for one detail ID and hands them to the control in
            // a fixed positional order: series, cell, note, stick, connection union and window
            // frame. OnLoad calls it after ChangeStatusByItemInfo, so in add mode the ID is still
            // 0.
            DataView dvInvoiceDetailProjectSeries = null;
            DataView dvNote = null;
            DataView dvConUnion = null;
            DataView dvStick = null;
            DataView dvCell = null;
            DataView dvWindowFrame = null;
            dvInvoiceDetailProjectSeries = FillProjectSeriesDataView(lInvoiceDetailID);
            dvCell = FillProjectCellDataView(lInvoiceDetailID);
            dvNote = FillProjectNoteDataView(lInvoiceDetailID);
            dvStick = FillProjectStickDataView(lInvoiceDetailID);
            dvConUnion = FillProjectConUnionDataView(lInvoiceDetailID);
            dvWindowFrame = FillProjectWindowFrameDataView(lInvoiceDetailID);
            tsStructProject.ShowInvoiceDetailStructProject(dvInvoiceDetailProjectSeries, dvCell, dvNote, dvStick, dvConUnion, dvWindowFrame);
        }
        /// <summary>
        /// 获取BOM明细
        /// </summary>
        /// <returns></returns>
        public DataTable GetDTStructProject()
        {
            // Builds a one-row table whose two columns each hold a DataTable, filled by the
            // structure control's ReadProjectInfo.
            DataTable dt = new DataTable("StructProject");
            dt.Columns.Add("Detail", typeof(DataTable));
            dt.Columns.Add("ConUnion", typeof(DataTable));
            DataTable DtExtend = null;

            DataTable DtConUnion = null;
            DataTable DtCell = null;
            // ReadProjectInfo fills three tables by ref; only the extended detail and ConUnion
            // tables are placed into the returned row.
            tsStructProject.ReadProjectInfo(ref DtExtend, ref DtConUnion, ref DtCell);
            DataRow drDetail = dt.NewRow();
            drDetail["Detail"] = DtExtend;
            drDetail["ConUnion"] = DtConUnion;
            dt.Rows.Add(drDetail);
            return dt;
        }
        #endregion

        #region 数据集读取...

        /// <summary>
        /// 填充方案明细数据
        /// </summary>
        /// <param name="lInvoiceDetailID"></param>
        private DataView FillProjectSeriesDataView(long lInvoiceDetailID)
        {
            // DirectQuery reports its status through these ref locals; they start at zero or empty
            // for each call.
            int iReturnValue = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErrMsg = "";
            int iMessageID = 0;

            iMessageID = 0;
            strErrMsg = "";
             // The left join keeps detail rows that have no series row, with the series columns
             // null.
             DataView dv = WSSynCaller.DirectQuery(@"
select d.*, s.ItemNCodeID, s.BOMDoorStructHeaderID, s.SingleNumName, s.ParentID, s.Position
from SMInvoiceDetailSL d
left join SMInvoiceDetailProjectSeries s on
    s.SMInvoiceDetailSLID = d.SMInvoiceDetailSLID
where d.InvoiceDetailID = " + lInvoiceDetailID, "", ref iReturnValue, ref enDataProxyError, ref strErrMsg, ref iMessageID);
            // Turns the status values filled by DirectQuery into an error report when they
            // indicate a failure.
            WinFunction.ParseDBReturn(iReturnValue, enDataProxyError, strErrMsg);
            return dv;
        }

        /// <summary>
        /// 水箱信息
        /// </summary>
        /// <param name="lInvoiceDetailID"></param>
        /// <returns></returns>
        private DataView FillProjectCellDataView(long lInvoiceDetailID)
        {
            // Returns every project cell row stored for the detail.
            int iReturnValue = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErrMsg = "";
            int iMessageID = 0;

            iMessageID = 0;
            strErrMsg = "";
            return WSSynCaller.DirectQuery(@"
select * from SMInvoiceDetailProjectCell where InvoiceDetailID = " + lInvoiceDetailID, "", ref iReturnValue, ref enDataProxyError, ref strErrMsg, ref iMessageID);
        }
        /// <summary>
        /// 填充方案备注表
        /// </summary>
        /// <param name="lInvoiceDetailID"></param>
        private DataView FillProjectNoteDataView(long lInvoiceDetailID)
        {
            // Returns every project note row stored for the detail.
            int iReturnValue = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErrMsg = "";
            int iMessageID = 0;

            iMessageID = 0;
            strErrMsg = "";
            return WSSynCaller.DirectQuery(@"
select * from SMInvoiceDetailProjectNote where InvoiceDetailID = " + lInvoiceDetailID, "", ref iReturnValue, ref enDataProxyError, ref strErrMsg, ref iMessageID);
        }
        /// <summary>
        /// 填充方案棒型
        /// </summary>
        /// <param name="lInvoiceDetailID"></param>
        private DataView FillProjectStickDataView(long lInvoiceDetailID)
        {
            // Returns every project stick row stored for the detail.
            int iReturnValue = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErrMsg = "";
            int iMessageID = 0;

            iMessageID = 0;
            strErrMsg = "";
            return WSSynCaller.DirectQuery(@"
select * from SMInvoiceDetailProjectStick where InvoiceDetailID = " + lInvoiceDetailID , "", ref iReturnValue, ref enDataProxyError, ref strErrMsg, ref iMessageID);

        }

        /// <summary>
        /// 回路数据
        /// </summary>
        /// <param name="lInvoiceDetailID"></param>
        /// <returns></returns>
        private DataView FillProjectConUnionDataView(long lInvoiceDetailID)
        {
            // Returns every connection union row stored for the detail.
            int iReturnValue = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErrMsg = "";
            int iMessageID = 0;

            iMessageID = 0;
            strErrMsg = "";
            return WSSynCaller.DirectQuery(@"
select * from SMInvoiceDetailProjectConUnion where InvoiceDetailID = " + lInvoiceDetailID, "", ref iReturnValue, ref enDataProxyError, ref strErrMsg, ref iMessageID);
        }
        /// <summary>
        /// 窗型
        /// </summary>
        /// <param name="lInvoiceDetailID"></param>
        /// <returns></returns>
        private DataView FillProjectWindowFrameDataView(long lInvoiceDetailID)
        {
            // Returns every window frame row stored for the detail.
            int iReturnValue = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErrMsg = "";
            int iMessageID = 0;

            iMessageID = 0;
            strErrMsg = "";
            return WSSynCaller.DirectQuery(@"
select * from SMInvoiceDetailWindowFrame where InvoiceDetailID = " + lInvoiceDetailID, "", ref iReturnValue, ref enDataProxyError, ref strErrMsg, ref iMessageID);

        }

        #endregion

        #region 界面数据读取...

        /// <summary>
        /// 读取界面上数据
        /// </summary>
        private void FillFieldsData()
        {
            // Save routine run from the timer. It validates price and item, builds a one-row table
            // for the insert or update procedure, copies server results back to the page, then
            // saves the structure tables and the drawing.
            string strBOMParmCode = "";
            string strBOMDoorParmValue = "";
            string strBOMDoorParmIsVerifyStr = "";
            // A zero selling price asks for confirmation first; any answer other than Yes ends the
            // save before anything is sent.
            if (tsItemInfo1.BillPrice == decimal.Zero)
            {
                if (WinFunction.ShowConfirmMessage("<销售价格>为0，是否继续保存？") != DialogResult.Yes)
                {
                    return;
                }
            }
            // An editor reporting DBNull means no product series was picked, so the save stops
            // with an error.
            if (tstxtItemNCodeID.Value4DB == (object)System.DBNull.Value)
            {
                WinFunction.ShowErrorMessage("请选择产品系列");
                return;
            }
            // The parameter panel is serialised into three strings that go into the BOMParmCode,
            // BOMDoorParmValue and BOMDoorParmIsVerifyStr columns.
            tscmParmPanel.GetParmValuesStr(out strBOMParmCode, out strBOMDoorParmValue, out strBOMDoorParmIsVerifyStr);
            // Input row for procedure 1000104 or 1000105; columns never assigned below, such as
            // SessionID and LoginName, are sent as DBNull.
            DataTable dt = new DataTable();
            dt.Columns.Add("SessionID", typeof(long));
            dt.Columns.Add("LoginName", typeof(string));
            dt.Columns.Add("InvoiceNo", typeof(long));
            dt.Columns.Add("CustomBrand", typeof(string));
            dt.Columns.Add("InvoiceDetailID", typeof(long));
            dt.Columns.Add("BOMHeaderID", typeof(long));
            dt.Columns.Add("BOMDoorHeaderID", typeof(long));
            dt.Columns.Add("ItemNCodeID", typeof(long));
            dt.Columns.Add("InvoiceQty", typeof(decimal));
            dt.Columns.Add("DoorPricePolicy", typeof(decimal));
            dt.Columns.Add("DoorComputePriceQty", typeof(decimal));
            dt.Columns.Add("DoorPriceAddMinus", typeof(decimal));
            dt.Columns.Add("DiscountRate", typeof(decimal));
            dt.Columns.Add("OriginalBillPrice", typeof(decimal));
            dt.Columns.Add("OriginalTotalAmount", typeof(decimal));
            dt.Columns.Add("OriginalDiscountAmount", typeof(decimal));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("DoorPriceAddMinusDesc", typeof(string));
            dt.Columns.Add("BOMParmCode", typeof(string));
            dt.Columns.Add("BOMDoorParmValue", typeof(string));
            dt.Columns.Add("BOMDoorParmIsVerifyStr", typeof(string));
            dt.Columns.Add("IsNeedUpdateBOMDoor", typeof(bool));
            dt.Columns.Add("IsSpecial", typeof(bool));
            dt.Columns.Add("DoorPriceAdjust", typeof(decimal));
            dt.Columns.Add("FactDoorComputePriceQty", typeof(decimal));
            dt.Columns.Add("MeterialDiscountRate", typeof(float));
            dt.Columns.Add("IsIngoreModify", typeof(bool));
            dt.Columns.Add("UOM", typeof(string));
            dt.Columns.Add("RoundAmount", typeof(decimal));
            dt.Columns.Add("RoundPrice", typeof(decimal));
            dt.Columns.Add("RepairResion", typeof(string));
            dt.Columns.Add("RepairPrincipal", typeof(int));
            dt.Columns.Add("RepairInvoiceDetailID", typeof(long));
            dt.Columns.Add("RepairDetailCoding", typeof(string));
            dt.Columns.Add("RepairPrice", typeof(decimal));
            dt.Columns.Add("IsCustomDoor", typeof(bool));
            dt.Columns.Add("InvoiceSNCode", typeof(string));
            dt.Columns.Add("DimensionType", typeof(int));
            dt.Columns.Add("DetailIndex", typeof(int));
            DataRow dr = dt.NewRow();
            dr["InvoiceNo"] = PageParms["_ParentPKeyValue"];
            // Empty strings are skipped because assigning "" to a long column throws; the column
            // stays DBNull instead.
            if (PageParms["_PKeyValue"] != "")
            {
                dr["InvoiceDetailID"] = PageParms["_PKeyValue"];
            }
            if (PageParms["BOMHeaderID"] != "")
            {
                dr["BOMHeaderID"] = PageParms["BOMHeaderID"];
            }
            dr["BOMDoorHeaderID"] = BOMDoorHeaderID;
            dr["ItemNCodeID"] = Convert.ToInt64(tstxtItemNCodeID.Value4DB);
            dr["InvoiceQty"] = tsItemInfo1.InvoiceQty;
            dr["DoorPricePolicy"] = tsItemInfo1.AreaPrice;
            dr["DoorComputePriceQty"] = tsItemInfo1.PriceQty;
            dr["DoorPriceAddMinus"] = tsItemInfo1.DoorPriceAddMinus;
            dr["DiscountRate"] = tsItemInfo1.Discount;
            dr["OriginalBillPrice"] = tsItemInfo1.BillPrice;
            dr["OriginalTotalAmount"] = tsItemInfo1.InvoiceAmount;
            // Discount amount is the total times the discount; with InvoiceAmount 1000 and
            // Discount 0.9 the column gets 900.
            dr["OriginalDiscountAmount"] = tsItemInfo1.InvoiceAmount * tsItemInfo1.Discount;
            dr["Description"] = tsItemInfo1.Description;
            dr["DoorPriceAddMinusDesc"] = tsItemInfo1.DoorPriceAddMinusDesc;
            dr["BOMParmCode"] = strBOMParmCode;
            dr["BOMDoorParmValue"] = strBOMDoorParmValue;
            dr["BOMDoorParmIsVerifyStr"] = strBOMDoorParmIsVerifyStr;
            // These flags are constants on every save: IsNeedUpdateBOMDoor true, IsIngoreModify
            // false and IsCustomDoor false once the ints convert to the bool columns.
            dr["IsNeedUpdateBOMDoor"] = 1;
            dr["IsSpecial"] = tsItemInfo1.IsSpecial;
            dr["DetailIndex"] = tsItemInfo1.DetailIndex;
            dr["MeterialDiscountRate"] = tsItemInfo1.MeterialDiscount;
            dr["DoorPriceAdjust"] = tsItemInfo1.DoorPriceAdjust;
            dr["IsIngoreModify"] = 0;
            dr["UOM"] = tsItemInfo1.UOM;
            dr["CustomBrand"] = tstxtDetailCoding.Value4DB;
            dr["RoundAmount"] = tsItemInfo1.RoundAmount;
            dr["RoundPrice"] = tsItemInfo1.RoundPrice;
            dr["RepairResion"] = tsItemInfo1.RepairResion;
            dr["RepairPrice"] = tsItemInfo1.RepairPrice;
            dr["IsCustomDoor"] = 0;
            // An empty DimensionType from the structure control is sent as 0; a value such as "2"
            // is parsed to 2.
            dr["DimensionType"] = string.IsNullOrEmpty(tsStructProject.DimensionType) ? 0 : Convert.ToInt32(tsStructProject.DimensionType);
            if (tsItemInfo1.RepairPrincipal == "")
            {
                dr["RepairPrincipal"] = tsItemInfo1.RepairPrincipal;
            }
            dt.Rows.Add(dr);
            // Marks the row unchanged before it is passed to the procedure.
            dt.AcceptChanges();

            DataView dv = null;
            DataSet ds = null;
            // An empty _PKeyValue means the line was never saved, so the insert procedure runs;
            // its first result row carries @-prefixed outputs such as the new key.
            if (PageParms["_PKeyValue"] == "")
            {
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000104, dt, ref dv, ref ds);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow drReturn = ds.Tables[0].Rows[0];
                    InvoiceDetailID = Convert.ToInt64(drReturn["@InvoiceDetailID"]);
                    // After a successful insert, PageParms switches to _Edit with the new keys, so
                    // the next save takes the update branch and the calculate, copy and delete
                    // buttons find a key.
                    PageParms["_PKeyValue"] = drReturn["@InvoiceDetailID"].ToString();
                    PageParms["BOMHeaderID"] = drReturn["@BOMHeaderID"].ToString();
                    PageParms["BOMDoorHeaderID"] = BOMDoorHeaderID.ToString();
                    PageParms["ItemNCodeID"] = Convert.ToInt64(tstxtItemNCodeID.Value4DB).ToString();
                    PageParms["_PageStatus"] = "_Edit";
                    // Server-computed quantity, amount and price replace what was typed, keeping
                    // the panel in line with the stored row.
                    tsItemInfo1.PriceQty = Convert.ToDecimal(drReturn["@DoorComputePriceQty"]);
                    tsItemInfo1.InvoiceAmount = Convert.ToDecimal(drReturn["@OriginalTotalAmount"]);
                    tsItemInfo1.BillPrice = Convert.ToDecimal(drReturn["@OriginalBillPrice"]);
                    tsItemInfo1.FactDoorComputePriceQty = Convert.ToDecimal(drReturn["@DoorComputePriceQty"]);
                    tstxtDetailCoding.Value4DB = drReturn["@CustomBrand"].ToString();
                    tsItemInfo1.DetailIndex = Convert.ToInt32(drReturn["@DetailIndex"]);
                    tstxtDetailCoding.Visible = true;
                }
            }
            else
            {
                // Update branch; the BOM keys in PageParms change only when the procedure returns
                // a non-null @BOMHeaderID.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000105, dt, ref dv, ref ds);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow drReturn = ds.Tables[0].Rows[0];
                    if (drReturn["@BOMHeaderID"] != System.DBNull.Value)
                    {
                        PageParms["BOMHeaderID"] = drReturn["@BOMHeaderID"].ToString();
                        PageParms["BOMDoorHeaderID"] = BOMDoorHeaderID.ToString();
                        PageParms["ItemNCodeID"] = Convert.ToInt64(tstxtItemNCodeID.Value4DB).ToString();
                    }
                    tsItemInfo1.PriceQty = Convert.ToDecimal(drReturn["@DoorComputePriceQty"]);
                    tsItemInfo1.InvoiceAmount = Convert.ToDecimal(drReturn["@OriginalTotalAmount"]);
                    tsItemInfo1.BillPrice = Convert.ToDecimal(drReturn["@OriginalBillPrice"]);
                    tsItemInfo1.FactDoorComputePriceQty = Convert.ToDecimal(drReturn["@FactDoorComputePriceQty"]);
                }
            }

            // Runs after either branch: procedure 1000146 receives the detail ID and the nested
            // structure table. If the insert returned no row, InvoiceDetailID keeps its earlier
            // value.
            DataTable dtStruct = new DataTable();
            dtStruct.Columns.Add("InvoiceDetailID", typeof(long));
            dtStruct.Columns.Add("DTStructProject", typeof(DataTable));
            DataRow drStruct = dtStruct.NewRow();
            drStruct["InvoiceDetailID"] = InvoiceDetailID;
            drStruct["DTStructProject"] = GetDTStructProject();
            dtStruct.Rows.Add(drStruct);
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000146, dtStruct, ref dv, ref ds);
            // When the structure control has a drawing, it is zipped to bytes and stored against
            // the detail ID.
            Bitmap bmpDraw = (Bitmap)tsStructProject.GetDrawImageValue();
            if (bmpDraw != null)
            {
                byte[] bytImage = (byte[])ZalveZa.UIControl.CommonFuntion.GetZippedBytesFromImage(bmpDraw);
                ZalveZa.PageCommon.CommonHelper.SaveImageByNCodeID(InvoiceDetailID, bytImage, "4", true);
            }
            // Shown on every path through this method that did not return early or throw.
            WinFunction.ShowNormalMessage("保存成功");
        }

        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Loads the page: positions the detail coding editor, limits the prompt list to the
            // item name, then loads the saved detail before its structure rows, since
            // SetStructProject uses the InvoiceDetailID that ChangeStatusByItemInfo sets.
            try
            {
                base.OnLoad(e);
                // Keeps the coding editor 50 pixels in from the page's right edge at its designer
                // height.
                tstxtDetailCoding.Location = new Point(this.Width - tstxtDetailCoding.Width - 50, tstxtDetailCoding.Location.Y);
                tstxtItemNCodeID.ListColumns.Clear();
                tstxtItemNCodeID.ListColumns.Add("ItemNCodeName");
                ChangeStatusByItemInfo();
                SetStructProject(InvoiceDetailID);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without saving; any unsaved input is dropped.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // Saving happens on a later timer tick, after this click handler has returned;
                // LoadTimer_Tick performs the save.
                LoadTimer.Enabled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing the keys and setting _Add makes the next save insert a new line and
                // makes delete and calculate refuse.
                PageParms["_PKeyValue"] = "";
                PageParms["BOMHeaderID"] = "";
                PageParms["BOMDoorHeaderID"] = "";
                PageParms["ItemNCodeID"] = "";
                PageParms["_PageStatus"] = "_Add";
                // Clears the item, the parameters and both ID fields, then the coding, item info
                // and structure controls are emptied.
                init();
                tstxtDetailCoding.Value4DB = System.DBNull.Value;
                tsItemInfo1.SetFieldsValue(null);
                tsItemInfo1.ChangeStatusByDoorComputePriceMethod(null);
                tsStructProject.Clear();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void init()
        {
            // Resets only the editor, the parameters and two ID fields; BOMHeaderID and
            // ItemNCodeID keep their values until the next load.
            tstxtItemNCodeID.Value4DB = null;
            tscmParmPanel.ClearAllParms();
            InvoiceDetailID = 0;
            BOMDoorHeaderID = 0;
        }

        /// <summary>
        /// 多件复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopyDetail_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an explicit No cancels; the procedure gets the current detail key as the
                // copy source.
                if (WinFunction.ShowConfirmMessage("是否确定复制该订单行？") != DialogResult.No)
                {
                    System.Data.DataTable dt = new System.Data.DataTable();
                    dt.Columns.Add("SourceInvoiceDetailIDStr", typeof(string));
                    dt.Columns.Add("CustomBrand", typeof(string));
                    dt.Columns.Add("InvoiceDetailIDStr", typeof(string));
                    dt.Columns.Add("BOMHeaderIDStr", typeof(string));
                    dt.Columns.Add("ItemNCodeIDStr", typeof(string));

                    //插入空行
                    DataRow dr = dt.NewRow();
                    // Only the source key is filled; the other columns go as DBNull.
                    dr["SourceInvoiceDetailIDStr"] = PageParms["_PKeyValue"];
                    dt.Rows.Add(dr);
                    dt.AcceptChanges();
                    DataView dv = null;
                    DataSet ds = null;
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000136, dt, ref dv, ref ds);
                    string strCustomBrand = "";
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        strCustomBrand = ds.Tables[0].Rows[0]["@CustomBrand"].ToString();
                        string iDetailID = ds.Tables[0].Rows[0]["@InvoiceDetailIDStr"].ToString();
                        // A non-empty @CustomBrand is shown and the page moves to the copy's
                        // detail, item and BOM header keys and reloads; otherwise a non-empty new
                        // ID gets a success message. BOMDoorHeaderID is not changed in PageParms,
                        // so the reload uses the existing door header.
                        if (strCustomBrand != "")
                        {
                            WinFunction.ShowNormalMessage("" + strCustomBrand);
                            PageParms["_PKeyValue"] = ds.Tables[0].Rows[0]["@InvoiceDetailIDStr"].ToString();
                            PageParms["ItemNCodeID"] = ds.Tables[0].Rows[0]["@ItemNCodeIDStr"].ToString();
                            PageParms["BOMHeaderID"] = ds.Tables[0].Rows[0]["@BOMHeaderIDStr"].ToString();
                            ChangeStatusByItemInfo();
                        }
                        else if (iDetailID != "")
                        {
                            WinFunction.ShowNormalMessage("成功复制订单明细行!");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 删除明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletion needs a saved key; after confirmation procedure 1000106 runs and the
                // page closes.
                if (PageParms["_PKeyValue"] != "")
                {
                    if (WinFunction.ShowConfirmMessage("是否确定删除该明细？") == DialogResult.Yes)
                    {
                        System.Data.DataTable dt = new System.Data.DataTable();
                        dt.Columns.Add("InvoiceDetailID", typeof(long));
                        dt.Columns.Add("SessionID", typeof(long));
                        DataRow dr = dt.NewRow();
                        dr["InvoiceDetailID"] = PageParms["_PKeyValue"];
                        dt.Rows.Add(dr);
                        dt.AcceptChanges();
                        DataView dv = null;
                        DataSet ds = null;
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000106, dt, ref dv, ref ds);
                        this.Close();
                    }
                }
                else
                {
                        WinFunction.ShowNormalMessage("该明细未保存,无法删除！");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 算料。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                // Calculation needs a saved key; it sends the detail and BOM header keys with
                // IsReCal true to procedure 271505.
                if (PageParms["_PKeyValue"] != "")
                {
                    DataTable dt = new DataTable();
                    dt.Columns.Add("InvoiceDetailID", typeof(long));
                    dt.Columns.Add("BOMHeaderID", typeof(long));
                    dt.Columns.Add("IsReCal", typeof(bool));
                    dt.Columns.Add("SessionID", typeof(long));
                    dt.Columns.Add("LoginName", typeof(string));
                    dt.Columns.Add("IsCalculate", typeof(bool));
                    dt.Columns.Add("CalculateMsg", typeof(string));

                    //插入空行
                    DataRow dr = dt.NewRow();
                    dr["InvoiceDetailID"] = PageParms["_PKeyValue"];
                    dr["BOMHeaderID"] = PageParms["BOMHeaderID"];
                    dr["IsReCal"] = 1;
                    dt.Rows.Add(dr);
                    dt.AcceptChanges();
                    DataView dv = null;
                    DataSet ds = null;
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(271505, dt, ref dv, ref ds);
                    // The result view is offered only when a door header is known, and it gets the
                    // shared PageParms.
                    if (BOMDoorHeaderID > 0)
                    {
                        if (WinFunction.ShowConfirmMessage("算料成功！是否查看算料结果？") == DialogResult.Yes)
                        {
                            List<DataRow> RefreshDRList = new List<DataRow>();
                            RequestPage.ShowDialogPage(new SMBOMDoorDetailCustomer(PageParms, RefreshDRList));
                        }
                    }
                }
                else
                {
                    WinFunction.ShowErrorMessage("请先保存");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 查看算料结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMeterial_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a door header there is nothing to show, so the user is told and the page
                // is not opened.
                List<DataRow> RefreshDRList = new List<DataRow>();
                if (BOMDoorHeaderID == 0)
                {
                    WinFunction.ShowNormalMessage("该物料还没有设置公式BOM!");
                    return;
                }
                RequestPage.ShowDialogPage(new SMBOMDoorDetailCustomer(PageParms, RefreshDRList));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 界面布局...

        /// <summary>
        /// Designer container; Dispose releases it when the page is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.GroupBox gbItemInfo;
        private TSItemInfo tsItemInfo1;
        private System.Windows.Forms.Label lblTitle;
        private ZalveZa.Controls.TSEditor tstxtDetailCoding;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private TSSMParmPanel tscmParmPanel;
        private ZalveZa.Controls.ERPToolButtonPerm btnOpenAdd;
        private ZalveZa.Controls.ERPToolButtonPerm btnAddSubmit;
        private ZalveZa.Controls.ERPToolButtonPerm btnCopyDetail;
        private ZalveZa.Controls.ERPToolButtonPerm btnDelete;
        private ZalveZa.Controls.ERPToolButtonPerm btnCalculate;
        private ZalveZa.Controls.ERPToolButtonPerm btnMeterial;
        private System.Windows.Forms.ToolStripSeparator btnSeq2;
        private System.Windows.Forms.ToolStripSeparator btnSeq1;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew tstxtItemNCodeID;

        /// <summary>
        /// Disposes the designer components only on an explicit dispose, then lets the base class
        /// finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the toolbar and title dock to the top, the item info group to the
        /// bottom and pnlMain fills the rest, while the item and detail coding editors sit at fixed
        /// positions over the title area.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMSalesOrderDetailComWindowItem_b));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tscmParmPanel = new TSSMParmPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSeq2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOpenAdd = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnAddSubmit = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCopyDetail = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnDelete = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSeq1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCalculate = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnMeterial = new ZalveZa.Controls.ERPToolButtonPerm();
            this.gbItemInfo = new System.Windows.Forms.GroupBox();
            this.tsItemInfo1 = new TSItemInfo();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tstxtDetailCoding = new ZalveZa.Controls.TSEditor();
            this.tstxtItemNCodeID = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.pnlMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.gbItemInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tscmParmPanel);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 68);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(978, 324);
            this.pnlMain.TabIndex = 0;
            // 
            // tscmParmPanel
            // 
            this.tscmParmPanel.Location = new System.Drawing.Point(548, 68);
            this.tscmParmPanel.Name = "tscmParmPanel";
            this.tscmParmPanel.Size = new System.Drawing.Size(230, 144);
            this.tscmParmPanel.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSeq2,
            this.btnOpenAdd,
            this.btnAddSubmit,
            this.btnCopyDetail,
            this.btnDelete,
            this.btnSeq1,
            this.btnCalculate,
            this.btnMeterial});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(978, 35);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSeq2
            // 
            this.btnSeq2.Name = "btnSeq2";
            this.btnSeq2.Size = new System.Drawing.Size(6, 35);
            // 
            // btnOpenAdd
            // 
            this.btnOpenAdd.ButtonOperationCode = null;
            this.btnOpenAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenAdd.Image")));
            this.btnOpenAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenAdd.Name = "btnOpenAdd";
            this.btnOpenAdd.Size = new System.Drawing.Size(57, 32);
            this.btnOpenAdd.Text = "";
            this.btnOpenAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOpenAdd.Click += new System.EventHandler(this.btnOpenAdd_Click);
            // 
            // btnAddSubmit
            // 
            this.btnAddSubmit.ButtonOperationCode = null;
            this.btnAddSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnAddSubmit.Image")));
            this.btnAddSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddSubmit.Name = "btnAddSubmit";
            this.btnAddSubmit.Size = new System.Drawing.Size(57, 32);
            this.btnAddSubmit.Text = "";
            this.btnAddSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAddSubmit.Click += new System.EventHandler(this.btnAddSubmit_Click);
            // 
            // btnCopyDetail
            // 
            this.btnCopyDetail.ButtonOperationCode = null;
            this.btnCopyDetail.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyDetail.Image")));
            this.btnCopyDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyDetail.Name = "btnCopyDetail";
            this.btnCopyDetail.Size = new System.Drawing.Size(69, 32);
            this.btnCopyDetail.Text = "";
            this.btnCopyDetail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCopyDetail.Click += new System.EventHandler(this.btnCopyDetail_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.ButtonOperationCode = null;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(69, 32);
            this.btnDelete.Text = "";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSeq1
            // 
            this.btnSeq1.Name = "btnSeq1";
            this.btnSeq1.Size = new System.Drawing.Size(6, 35);
            // 
            // btnCalculate
            // 
            this.btnCalculate.ButtonOperationCode = null;
            this.btnCalculate.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculate.Image")));
            this.btnCalculate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(57, 32);
            this.btnCalculate.Text = "";
            this.btnCalculate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // btnMeterial
            // 
            this.btnMeterial.ButtonOperationCode = null;
            this.btnMeterial.Image = ((System.Drawing.Image)(resources.GetObject("btnMeterial.Image")));
            this.btnMeterial.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMeterial.Name = "btnMeterial";
            this.btnMeterial.Size = new System.Drawing.Size(81, 32);
            this.btnMeterial.Text = "";
            this.btnMeterial.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnMeterial.Click += new System.EventHandler(this.btnMeterial_Click);
            // 
            // gbItemInfo
            // 
            this.gbItemInfo.Controls.Add(this.tsItemInfo1);
            this.gbItemInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbItemInfo.Location = new System.Drawing.Point(0, 392);
            this.gbItemInfo.Name = "gbItemInfo";
            this.gbItemInfo.Size = new System.Drawing.Size(978, 170);
            this.gbItemInfo.TabIndex = 0;
            this.gbItemInfo.TabStop = false;
            this.gbItemInfo.Text = "";
            // 
            // tsItemInfo1
            // 
            this.tsItemInfo1.AreaPrice = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.tsItemInfo1.BillPrice = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.tsItemInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsItemInfo1.DoorComputePriceMethod = 0;
            this.tsItemInfo1.DoorComputePriceMinArea = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.tsItemInfo1.DoorPriceAddMinus = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.tsItemInfo1.DoorPriceAddMinusDesc = "";
            this.tsItemInfo1.FactDoorComputePriceQty = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tsItemInfo1.InvoiceAmount = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.tsItemInfo1.InvoiceQty = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tsItemInfo1.IsSpecial = false;
            this.tsItemInfo1.IsUnCommon = true;
            this.tsItemInfo1.ItemInfo = null;
            this.tsItemInfo1.Location = new System.Drawing.Point(3, 17);
            this.tsItemInfo1.MeterialDiscount = new decimal(new int[] {
            10000,
            0,
            0,
            131072});
            this.tsItemInfo1.Name = "tsItemInfo1";
            this.tsItemInfo1.PageParam = null;
            this.tsItemInfo1.PriceQty = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tsItemInfo1.RepairPrice = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.tsItemInfo1.RepairPrincipal = "";
            this.tsItemInfo1.RepairResion = "";
            this.tsItemInfo1.RoundAmount = new decimal(new int[] {
            0,
            0,
            0,
            262144});
            this.tsItemInfo1.RoundPrice = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.tsItemInfo1.Size = new System.Drawing.Size(972, 150);
            this.tsItemInfo1.TabIndex = 1;
            this.tsItemInfo1.UOM = "";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(0, 35);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(978, 33);
            this.lblTitle.TabIndex = 8;
            this.lblTitle.Text = "";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tstxtDetailCoding
            // 
            this.tstxtDetailCoding.BorderColor = System.Drawing.SystemColors.Desktop;
            this.tstxtDetailCoding.CanBeEmpty = true;
            this.tstxtDetailCoding.Caption = "";
            this.tstxtDetailCoding.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tstxtDetailCoding.ForeColor = System.Drawing.Color.Black;
            this.tstxtDetailCoding.FormatString = "";
            this.tstxtDetailCoding.IncludeNCodeForbidden = false;
            this.tstxtDetailCoding.Location = new System.Drawing.Point(692, 35);
            this.tstxtDetailCoding.Name = "txtDetailCoding";
            this.tstxtDetailCoding.NCodeClassID = 0;
            this.tstxtDetailCoding.PromptBizObjID = 0;
            this.tstxtDetailCoding.ResetInputPromptDataNextTime = false;
            this.tstxtDetailCoding.SelectionStart = 0;
            this.tstxtDetailCoding.ShowImageBox = false;
            this.tstxtDetailCoding.Size = new System.Drawing.Size(194, 24);
            this.tstxtDetailCoding.TabIndex = 25;
            this.tstxtDetailCoding.Text = "";
            this.tstxtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.String;
            this.tstxtDetailCoding.WordWrap = true;
            // 
            // tstxtItemNCodeID
            // 
            this.tstxtItemNCodeID.CaculateCanEdit = false;
            this.tstxtItemNCodeID.Caption = "";
            this.tstxtItemNCodeID.CaptionForeColor = System.Drawing.Color.Black;
            this.tstxtItemNCodeID.CodeColumnName = "ItemNCode";
            this.tstxtItemNCodeID.fTVNCodeClassID = 1009;
            this.tstxtItemNCodeID.IDColumnName = "ItemNCodeID";
            this.tstxtItemNCodeID.IncludeNCodeForbidden = false;
            this.tstxtItemNCodeID.Location = new System.Drawing.Point(19, 41);
            this.tstxtItemNCodeID.Name = "txtItemNCodeName";
            this.tstxtItemNCodeID.NCodeClassID = 3;
            this.tstxtItemNCodeID.PopupManageButtonVisible = true;
            this.tstxtItemNCodeID.PromptBizObjID = 10016;
            this.tstxtItemNCodeID.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Prompt;
            this.tstxtItemNCodeID.ResetInputPromptDataNextTime = false;
            this.tstxtItemNCodeID.SelectionStart = 0;
            this.tstxtItemNCodeID.ShowImageBox = false;
            this.tstxtItemNCodeID.Size = new System.Drawing.Size(224, 18);
            this.tstxtItemNCodeID.TabIndex = 13;
            this.tstxtItemNCodeID.Text = "";
            this.tstxtItemNCodeID.TextColumnName = "ItemNCodeName";
            this.tstxtItemNCodeID.TSEditorStyle = ZalveZa.Enums.EditorStyle.Default;
            this.tstxtItemNCodeID.WordWrap = true;
            // 
            // SMSalesOrderDetailComWindowItem_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tstxtItemNCodeID);
            this.Controls.Add(this.tstxtDetailCoding);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.gbItemInfo);
            this.Controls.Add(this.toolStrip1);
            this.Name = "SMSalesOrderDetailComWindowItem_b";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(978, 562);
            this.pnlMain.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gbItemInfo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Signals readiness straight after the base pre-show step; loading itself happens in
        /// OnLoad.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            OnPageReady(new UIReadyEventArgs());
        }

        /// <summary>
        /// Disabling the timer before the save keeps it to one run per click, even when the save
        /// shows dialogs or throws; errors are reported and nothing already sent is undone.
        /// </summary>
        private void LoadTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                LoadTimer.Enabled = false;
                FillFieldsData();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
