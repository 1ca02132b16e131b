/*
 * Builds and fills the child-detail editor page for one sales order line. Init recreates the item
 * chooser and parameter panel, then either loads an existing invoice detail row from the data
 * service or, for a new line, starts empty and may replay an unsaved row through
 * LoadDetailRowInfo. DetailInfo_Shown runs Init when the page is shown, then loads door structure
 * data for the loaded row, hooks price-mode and history-price events, and shrinks the form in add
 * mode. Fields such as nep (keyed by "_PageStatus", "_PKeyValue" and header IDs), ner and the IDs
 * read from rows are shared by these methods, so Init must run before the door-structure loading
 * that reads ner. ValidateEditorValue checks the chosen item, then the parameter panel, then the
 * item editors, and stops at the first failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Controls;
using ZalveZa.Common;
using CYSAREX.Data;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.SLDBAction.IArgs;
using ZalveZa.SLDBAction;

using ZalveZa.SM.ParmModule;
using ZalveZa.SM.ModifyBill;
using ZalveZa.SM.Controls;

using ZalveZa.SM.SLDraw;
using System.Xml.Linq;
using ZalveZa.UIControl;
using System.Diagnostics.Contracts;


namespace ZalveZa.SM
{
    /// <summary>
    /// 销售单明细的子明细页面
    /// </summary>
    public partial class SMSalesOrderDetailChildItem_b : ZalveZa.UIBase.UIPageBase
    {
        #region << 初始化方法 >>
        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            string sPKeyValue;
            DataView dvDetail, dvStruct;
            DataRow drDetail, drStruct;

            // Controls from an earlier Init are removed first, so calling Init again replaces the
            // chooser and panel instead of stacking a second copy in each container.
            if (neo != null && nht.Controls.Contains(neo))
                nht.Controls.Remove(neo);
            if (nen != null && nhs.Controls.Contains(nen))
                nhs.Controls.Remove(nen);

            neo = new TSChooseItem(nep);
            neo.Dock = System.Windows.Forms.DockStyle.Fill;
            nht.Controls.Add(neo);

            // The panel is built from the same nep as the chooser, and its price, parameter and
            // door-structure events are wired before it is added and loaded, so the first loads
            // below already raise them.
            nen = new TSBillParmPanelEx(nep);
            nen.DefaultParmValue = "";
            nen.PanelParmHeightChanged += new TSBillParmPanelEx.TSPanelParmHeightChangedEventHandler(gParmPannel_PanelParmHeightChanged);
            nen.ParmValueChanged += new TSBillParmPanelEx.ParmValueChangedEventHandler(gParmPannel_ParmValueChanged);
            nen.ParmAddPriceValueChanged += new TSBillParmPanelEx.ParmAddPriceValueChangedEventHandler(gParmPannel_ParmAddPriceValueChanged);
            nen.ParamValueChange += new TSBillParmPanelEx.ParamValueChangeEventHandler(gParmPannel_ParamValueChange);
            nen.DoorPriceQtyChanged += new DoorPriceQtyChangedEventHandle(gParmPannel_DoorPriceQtyChanged);
            nen.TSSLDoorStructHeaderBeforeHandle += new TSSLDoorStructHeaderParamValueHandler(RefreshDoorStructHeaderBefore);
            nen.TSSLDoorStructHeaderHandle += new TSSLDoorStructHeaderParamValueHandler(RefresyDoorStructHeader);
            nen.DataSourceHandle += new TSParmDataSourceEventHandle(gParmPannel_DataSourceHandle);
            nen.AutoScroll = true;
            nen.Dock = System.Windows.Forms.DockStyle.Fill;
            nhs.Controls.Add(nen);

            ngq.Dict = nep;
            ngq.EditorContainer = nhu;

            // Any status other than "_Add" (edit or view) loads the stored row keyed by
            // "_PKeyValue"; only "_Add" takes the empty path.
            if (nep["_PageStatus"] != "_Add")        //编辑单据的时候，根据编辑单据的行获取相应的基本信息
            {
                nhp.Visible = true;
                // The item-changed handler is detached while the chooser is filled from the stored
                // row at SetItemInfo, and re-attached once the editors are loaded, so loading does
                // not act as a user change.
                neo.ItemValueChanged -= new ItemValueChangedEventHandler(gChooseItem_ItemValueChanged);
                sPKeyValue = nep["_PKeyValue"];
                // Detail rows are filtered by InvoiceDetailID, and the first row is taken as the
                // line being edited.
                dvDetail = (DataView)this.g_Client["DataService"].GetData(80400, "DetailIndex,CustomBrand,ProjectID,InvoiceDetailID,InvoiceNo,ItemNCodeID,IsClosed,DoorComputePriceMethod,IsCustomDoor,ItemNCode,ItemNCodeName,DoorComputePriceMinArea,DefaultDoorPricePolicy,InvoiceQty,MeterialDiscountRate,DoorPricePolicy,DoorPriceQtyFormula,DoorComputePriceMinArea,DiscountRate,BillPrice,DoorPriceAddMinusDesc,DoorPriceAddMinus,TotalAmount,Description,IsSpecial,DoorComputePriceQty,DoorPriceAdjust,UOM,RoundAmount,RoundPrice,RepairPrincipal,RepairResion,RepairPrice,DoorComputePriceMethod,FactDoorComputePriceQty,BOMDoorStructHeaderID,MaterialAmount,FinishProductInvoiceDetailID", "InvoiceDetailID=" + sPKeyValue);
                dvStruct = (DataView)this.g_Client["DataService"].GetData(1001600, "BOMDoorHeaderID=" + nep["BOMDoorHeaderID"]);
                this.g_Client["DataService"].GetData(55201, "BOMHeaderID = " + nep["BOMHeaderID"]);
                ner = dvDetail;
                nhp.Value = dvDetail[0]["CustomBrand"].ToString();
                neq = Convert.ToInt64(nep["BOMDoorHeaderID"]);
                nen.InitParmEditor();
                nen.LoadParmEditor();
                neo.SetItemInfo(dvDetail[0].Row);

                nfd = dvDetail[0].Row["ProjectID"] == DBNull.Value ? 0 : Convert.ToInt64(dvDetail[0].Row["ProjectID"]);
                // A missing structure row or a DBNull value falls back to 0 or false, so a line
                // with no door structure gets zero fan quantity and editable prices.
                nfe = dvStruct.Count == 0 || dvStruct[0].Row["DoorFanQty"] == DBNull.Value ? 0 : Convert.ToInt32(dvStruct[0].Row["DoorFanQty"]);
                nff = dvStruct.Count == 0 || dvStruct[0].Row["IsForbidEditPrice"] == DBNull.Value ? false : Convert.ToBoolean(dvStruct[0].Row["IsForbidEditPrice"]);
                LoadDetailExtendInfo(Convert.ToInt64(sPKeyValue));
                LoadDetailMaterialInfo(Convert.ToInt64(sPKeyValue));

                drDetail = null;
                drStruct = null;
                if (dvDetail.Count > 0)
                    drDetail = dvDetail[0].Row;
                if (dvStruct.Count > 0)
                    drStruct = dvStruct[0].Row;

                // The same fallback gives FactorySeriesID 0 when there is no structure row or the
                // value is DBNull.
                nfc = drStruct == null || drStruct["FactorySeriesID"] == DBNull.Value ? 0 : Convert.ToInt64(drStruct["FactorySeriesID"]);
                ZalveZa.SM.Controls.ItemInfoArgs drv = new ZalveZa.SM.Controls.ItemInfoArgs(drDetail, drStruct);
                ngq.EditRowInfo(drv);
                ngq.SetDetailRow(drDetail);
                ngq.SetItemNCodeID(drDetail["ItemNCodeID"]);
                ngq.ForbidEditPriceNoPower = nff;
                nen.CBPriceMethod = Convert.ToInt32(drDetail["DoorComputePriceMethod"]);
                // Split() with no arguments splits the formula text on whitespace, so "W H"
                // becomes two entries.
                nen.DoorPriceQtyFormula = drDetail["DoorPriceQtyFormula"].ToString().Split();
                nfg = drDetail["FinishProductInvoiceDetailID"] == DBNull.Value ? 0 : Convert.ToInt64(drDetail["FinishProductInvoiceDetailID"]);
                neo.ItemValueChanged += new ItemValueChangedEventHandler(gChooseItem_ItemValueChanged);

                // A DBNull IsClosed counts as not closed.
                nfb = drDetail["IsClosed"] != DBNull.Value && Convert.ToBoolean(drDetail["IsClosed"]);
                // The two radio buttons always take opposite states: a custom door checks nhw, any
                // other line checks nhx.
                nhx.Checked = !Convert.ToBoolean(drDetail["IsCustomDoor"]);
                nhw.Checked = Convert.ToBoolean(drDetail["IsCustomDoor"]);
                nfo = GetExcludeItems(neo.GetChildItemIDs(), out nfp);
            }
            else
            {
                nhp.Visible = false;
                // A new line has no stored values to protect, so the handler is attached at once
                // and the editor starts from empty row info.
                neo.ItemValueChanged += new ItemValueChangedEventHandler(gChooseItem_ItemValueChanged);
                ZalveZa.SM.Controls.ItemInfoArgs drvEmpty = new ZalveZa.SM.Controls.ItemInfoArgs(null, null);
                ngq.EditRowInfo(drvEmpty);
                nfb = false;
                if (DRUnSaveDetailInfo != null)
                {
                    LoadDetailRowInfo(DRUnSaveDetailInfo);
                }
            }
            // Both branches end here, so editor state is set from whatever nfb and the loaded
            // values now hold.
            SetEditorState();
        }
        #endregion

        #region <<自定义函数>>
        /// <summary>
        /// 当前小构件编辑器加载行信息
        /// </summary>
        /// <param name="drDetail"></param>
        public void LoadDetailRowInfo(DataRow drDetail)
        {
            // The row's BOMDoorHeaderID is written back into nep and neq, so later lookups keyed
            // on nep use the replayed row's header.
            nep["BOMDoorHeaderID"] = drDetail["BOMDoorHeaderID"].ToString();
            neq = Convert.ToInt64(drDetail["BOMDoorHeaderID"]);
            neo.SetItemInfo(drDetail);

            // These columns are optional in the row passed in; a missing column leaves the field's
            // current value, while a DBNull value resets it to 0 or false.
            if (drDetail.Table.Columns.Contains("ProjectID"))
                nfd = drDetail["ProjectID"] == DBNull.Value ? 0 : Convert.ToInt64(drDetail["ProjectID"]);
            if (drDetail.Table.Columns.Contains("IsForbidEditPrice"))
                nff = drDetail["IsForbidEditPrice"] == DBNull.Value ? false : Convert.ToBoolean(drDetail["IsForbidEditPrice"]);
            if (drDetail.Table.Columns.Contains("DoorFanQty"))
                nfe = drDetail["DoorFanQty"] == DBNull.Value ? 0 : Convert.ToInt32(drDetail["DoorFanQty"]);

            // The same row is passed as both detail and structure data, so this row must carry
            // structure columns as well as detail ones.
            ZalveZa.SM.Controls.ItemInfoArgs drv = new ZalveZa.SM.Controls.ItemInfoArgs(drDetail, drDetail);
            ngq.ForbidEditPriceNoPower = nff;
            ngq.EditRowInfo(drv);
            ngq.SetDetailRow(drDetail);
            ngq.SetItemNCodeID(drDetail["ItemNCodeID"]);

            Dictionary<string, string> dic;
            // Current parameter values are captured before the panel is cleared and rebuilt, then
            // restored through SetOldParamEditorValue, so rebuilding keeps what was entered.
            nen.GetParmValuesDict(out dic);
            nen.ClearParmEditor();
            nen.InitParmEditor();
            nen.SetParmEditorReadOnly(true);
            nen.CBPriceMethod = Convert.ToInt32(drDetail["DoorComputePriceMethod"]);
            nen.DoorPriceQtyFormula = drDetail["DoorPriceQtyFormula"].ToString().Split();
            // Default parameter values are applied only when the modify status is not add.
            if (nes != ModifyBill.ModifyStatus.g_Add)
                nen.SetDefaultValue(false);
            nen.SetOldParamEditorValue(dic);
            // Price is refreshed after the old values are restored so it reflects them.
            nen.RefreshPrice();

            SetModifyStatus(nes);
        }
        /// <summary>
        /// 内容显示事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void DetailInfo_Shown(object e, EventArgs o)
        {
            // nfv is disabled while Init and the structure loads run.
            nfv.Enabled = false;
            Init();
            if (net)
                SetModifyStatus(nes);

            // Door structure data is loaded only when Init fetched a stored row; a DBNull
            // BOMDoorStructHeaderID loads with ID 0.
            if (ner != null && ner.Count > 0)
            {
                if (ngc == null)
                    ngc = new ZalveZa.SM.SLDraw.SLDrawItemDisplay();
                long iDetailID = ner[0].Row["BOMDoorStructHeaderID"] != DBNull.Value ? Convert.ToInt64(ner[0].Row["BOMDoorStructHeaderID"]) : 0;
                LoadDoorStructHeader(iDetailID);
                LoadDoorStructDetail(iDetailID);
            }

            ngq.DisplayHistoryPrice += new TSItemInfo.DisplayHistoryPriceEventHandler(tsDetailEditor_DisplayHistoryPrice);

            //柜门价格计算->意甲样式和开启样式的切换显示
            nhw.CheckedChanged += new EventHandler(RBPriceModeChange_CheckedChanged);
            nhx.CheckedChanged += new EventHandler(RBPriceModeChange_CheckedChanged);

            // Pages in neither add nor edit status are treated as read-only, so ngg and ngf are
            // disabled.
            if (nep["_PageStatus"] != "_Add" && nep["_PageStatus"] != "_Edit")
            {
                ngg.Enabled = false;
                ngf.Enabled = false;
            }

            // In add mode the nhg section is hidden and the page shrinks by its height; for
            // example a 600-pixel page with a 120-pixel section becomes 480, which is stored in
            // nfn and given to the parent form.
            if (nep["_PageStatus"] == "_Add")
            {
                nen.SetParmEditorReadOnly(false);
                nhg.Visible = false;
                this.Height = this.Height - nhg.Height;
                nfn = this.Height;
                // With no parent form, or in the designer, only the page itself is resized.
                if (this.ParentForm == null || this.DesignMode)
                    return;
                this.ParentForm.Height = nfn;
            }
        }

        /// <summary>
        /// 按产品ID取得产品行
        /// </summary>
        private void GetItemRow(long itemNCodeID, out DataRow drItem)
        {
            // drItem stays null when no product row matches.
            drItem = null;
            DataRowView drv = GetItemRowView(itemNCodeID);
            if (drv != null)
                drItem = drv.Row;
        }

        /// <summary>
        /// 按产品ID取得产品信息
        /// </summary>
        private DataRowView GetItemRowView(long itemNCodeID)
        {
            DataRowView drv = null;
            // Products are looked up by ItemNCodeID, and the first match is returned, or null if
            // there is none.
            DataView dv = (DataView)this.g_Client["DataService"].GetData(49800, "ItemNCodeID = " + itemNCodeID);
            if (dv.Count > 0)
                drv = dv[0];
            return drv;
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="b"></param>
        private void ValidateEditorValue(out bool b)
        {
            string returnMessage;

            b = true;
            // A result of 0 from GetChildItemIDs counts as no product chosen, and validation stops
            // before the parameter panel is checked.
            if (neo.GetChildItemIDs() == 0)
            {
                MessageBox.Show("请选择产品名称！");
                b = false;
                return;
            }

            b = nen.ValidateEditorValue(out returnMessage);
            if (!b)
            {
                MessageBox.Show(returnMessage);
                return;
            }

            // With no editor list the result stays true from the panel check.
            List<Control> lstEditor = ngq.LstEditor;
            if (lstEditor == null)
                return;

            foreach (Control ctl in lstEditor)
            {
                if (!(ctl is ZalveZa.UIControl.ITSEditor))
                    continue;
                ZalveZa.UIControl.ITSEditor ie = (ZalveZa.UIControl.ITSEditor)ctl;
                // Read-only editors skip their own Validation but still pass through the range
                // checks below.
                if (!ie.ReadOnly)
                {
                    b = ie.Validation(out returnMessage);
                    if (!b)
                    {
                        MessageBox.Show(returnMessage);
                        return;
                    }
                }

                // Range failures throw instead of showing a message and setting b, so the caller
                // gets an exception; quantity and discount must be above 0 (0 throws), while
                // amount and sales price may equal 0 (0 passes, -1 throws). DBNull values skip
                // these checks.
                if (ie.Name == "txtOrderQty" && ie.Value != DBNull.Value && Convert.ToDecimal(ie.Value) <= decimal.Zero)
                    throw new Exception("<" + ie.Caption + ">必须大于0！");
                if (ie.Name == "txtDiscount" && ie.Value != DBNull.Value && Convert.ToDecimal(ie.Value) <= decimal.Zero)
                    throw new Exception("<折扣>必须大于0！");
                if (ie.Name == "txtAmount" && ie.Value != DBNull.Value && Convert.ToDecimal(ie.Value) < decimal.Zero)
                    throw new Exception("<金额>必须大于等于0！");
                if (ie.Name == "txtSalesPrice" && ie.Value != DBNull.Value && Convert.ToDecimal(ie.Value) < decimal.Zero)
                    throw new Exception("<销售价格>必须大于等于0！");
            }
        }

        #endregion
    }
}
