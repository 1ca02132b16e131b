/*
 * Runs one sales order on a WinForms page. The page has a header form, a parameter panel built
 * from BOM ids, and a door-window drawing control that pushes height, width and colour back into
 * that panel. New clears the ids and rebuilds the panel with default values. Save checks the
 * header inputs, writes computed values into the panel, sends a one-row table to
 * ClientExcuteSQL.ExecuteSP to create or update the order, and then sends a second table for the
 * calculation step. The isModify flag and the id fields are shared by every handler: Delete and
 * Calculate Result do nothing until Save has set isModify to true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using ZalveZa.CM.Controls;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.BaseType;
using ZalveZa.CM.ParmModule;
using ZalveZa.WP.IArgs;
using ZalveZa.UIControl;

namespace ZalveZa.CM
{
    /// <summary>
    /// 销售订单管理页面
    /// </summary>
    public partial class CMSaleOrderWindow_b : UIPageBase
    {
        #region Private Var

        /// <summary>
        /// 根据参数规则显示参数信息的面板
        /// </summary>
        private TSBillParmPanelEx mBillParmContainerParm = null;

        /// <summary>
        /// 参数变化时，刷新门窗
        /// </summary>
        private TSDrawWindowCal solreLiaCalDrawWindow = null;

        /// <summary>
        /// 算料使用的会话ID
        /// </summary>
        private long mSessionID = 0;

        private long mReferenceID = 0;

        /// <summary>
        /// 是否已经锁定当前选项卡的编辑
        /// </summary>
        private bool mLockTabEdit = false;

        #endregion

        #region Public Var

        /// <summary>
        /// 门窗的参数集
        /// </summary>
        public System.Collections.Generic.Dictionary<string, long> mdicDoorInvoiceDetailID = new System.Collections.Generic.Dictionary<string, long>();

        #endregion
        #region Private Var

        /// <summary>
        /// 门窗子项的ID
        /// </summary>
        private long mInvoiceDetailWPDoorInfoID = 0;

        /// <summary>
        /// 默认的BOM子项（门窗子项）的ID
        /// </summary>
        private long mDefaultBOMDoorHeaderID = 0;

        /// <summary>
        /// 默认的BOM主项的ID
        /// </summary>
        private long mDefaultBOMHeaderID = 0;

        /// <summary>
        /// 业务主项的ID
        /// </summary>
        private long mInvoiceDetailID = 0;

        /// <summary>
        /// 单据编号
        /// </summary>
        private long mInvoiceNo = 0;

        #endregion
        #region OnEnterReportTemplateFactory

        public event EventHandler OnEnterReportTemplateFactory;

        #endregion
        /// <summary>
        /// 订单搜索列表
        /// </summary>
        private TSCMSaleOrderListQueryer mTSCMSaleOrderListQueryer;
        /// <summary>
        /// 报表打印
        /// </summary>
        private TSCMReportPrinter mPrinter = null;

        /// <summary>
        /// 订单是否已经保存过
        /// </summary>
        private bool isModify = false;

        #region Controls

        private TSCMSidebarShowHideButtonLR sidebarButtonLR;
        private TSCMSidebarShowHideButtonUD sidebarButtonUD;
        private System.ComponentModel.IContainer mContainer;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private TSCMButton btnNew;
        private TSCMButton btnPrint;
        private TSCMButton btnCalculateResult;
        private TSCMButton btnDelete;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlDrawWindow;
        private System.Windows.Forms.Panel pnlRight;
        /// <summary>
        /// These editors are read with GetValue in Save, where DBNull.Value counts as an empty
        /// field and stops the save with a message.
        /// </summary>
        private ITSEditorNew txtItemNCodeRemark;
        private ITSEditorNew numInvoiceQty;
        private ITSEditorNew txtOrderRemark;
        private ITSEditorNew dateSaleOrderDate;
        private ITSEditorNew ptx_ItemNCodeName;
        private ITSEditorNew txtInvoiceCustomerNCodeID;
        private System.Windows.Forms.Panel pnlBottom;
        private TSCMButton btnReportParmDsSet;

        #endregion

        /// <summary>
        /// Sets up the page in a fixed order: designer controls, style and culture, then the
        /// drawing control docked into pnlDrawWindow, then InitData, and only after that the event
        /// hookups.
        /// </summary>
        public CMSaleOrderWindow_b()
        {
            this.InitializeComponent();

            #region 初始化窗体

            this.ApplyStyle(this);
            this.InitializeCulture();
            solreLiaCalDrawWindow = new TSDrawWindowCal();
            this.pnlDrawWindow.Controls.Add(this.solreLiaCalDrawWindow);
            this.solreLiaCalDrawWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.solreLiaCalDrawWindow.AllowEdit = true;
            // InitData runs before any click or prompt handlers are attached, so events raised
            // during it do not reach the handlers below.
            this.InitData();
            #endregion

            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnCalculateResult.Click += new EventHandler(this.btnCalculateResult_Click);
            this.btnReportParmDsSet.Click += new EventHandler(this.btnReportParmDsSet_Click);
            this.ptx_ItemNCodeName.OnQueryReturnData += new ZalveZa.UIControl.PromptReturnEventHandler(this.MaterInfo_Prompt_OnQueryReturnData);
            this.ptx_ItemNCodeName.OnQueryCompleted += new ZalveZa.UIControl.PromptClickEventHandler(this.MaterInfo_Prompt_OnQueryCompleted);
            solreLiaCalDrawWindow.OnDoorGlassInfoChanged += new TSDoorGlassInfoChangedHandler(this.solreLiaCalDrawWindow_OnDoorGlassInfoChanged);
        }

        #region 事件

        /// <summary>
        /// 重新创建参数面板
        /// </summary>
        private void ResetBillParmPanel()
        {
            // Clears the old drawing first so it is not shown beside parameters built for a
            // different order or a blank order.
            this.solreLiaCalDrawWindow.ClearDraw();
            // The panel receives its keys as a string dictionary, so each id is passed as its
            // decimal text; an unsaved order passes "0" for each of them.
            StringDict s1 = new StringDict();
            ((Dictionary<string, string>)s1).Add("BOMDoorHeaderID", this.mDefaultBOMDoorHeaderID.ToString());
            ((Dictionary<string, string>)s1).Add("_PKeyValue", this.mInvoiceDetailID.ToString());
            ((Dictionary<string, string>)s1).Add("BOMHeaderID", this.mDefaultBOMHeaderID.ToString());
            ((Dictionary<string, string>)s1).Add("InvoiceNo", this.mInvoiceNo.ToString());
            this.mBillParmContainerParm = new TSBillParmPanelEx(s1);
            this.mBillParmContainerParm.ParmLinkValue = " ";
            this.mBillParmContainerParm.AutoScroll = true;
            this.mBillParmContainerParm.Dock = System.Windows.Forms.DockStyle.Fill;
            // The drawing control is bound to the new panel before the panel loads any values, so
            // it works against the same instance that Save and the glass handler read later.
            this.solreLiaCalDrawWindow.BindTSBillParmContainer = this.mBillParmContainerParm;
            this.mBillParmContainerParm.InitParmPanel();
            this.mBillParmContainerParm.LoadParmSetting();
            // The call order differs by branch. A saved detail refreshes the parameters first and
            // then overlays the stored values. A new bill loads the defaults first, refreshes
            // them, and then sets IsNewBill.
            if (this.mInvoiceDetailID > 0)
            {
                this.mBillParmContainerParm.RefreshParm();
                this.mBillParmContainerParm.LoadBillParmValue();
            }
            else
            {
                this.mBillParmContainerParm.LoadDefaultParmValue();
                this.mBillParmContainerParm.RefreshParm();
                this.mBillParmContainerParm.IsNewBill = true;
            }
        }

        /// <summary>
        /// Copies the door dimensions raised by the drawing control into matching text editors of
        /// the parameter panel. Each editor is matched by the trimmed ParmCodeContent of its
        /// provider row: code "1" receives DoorHeight, "2" DoorWidth and "3" DoorColor.
        /// </summary>
        void solreLiaCalDrawWindow_OnDoorGlassInfoChanged(object sender, TSDoorGlassInfoArgs e)
        {
            TSTextBox itemText = null;
            try
            {
                List<ITSEditor> pList = mBillParmContainerParm.ParmEditorCollection;
                if (pList != null)
                {
                    foreach (ITSEditor edit in pList)
                    {
                        // This direct cast throws for an editor that is not a Control. The
                        // exception ends the loop, and the catch block reports it, so editors
                        // later in the list are left unchanged.
                        System.Windows.Forms.Control itemContrl = (System.Windows.Forms.Control)edit;
                        if (!(itemContrl is TSTextBox))
                        {
                            continue;
                        }
                        // Editors without a provider value carry no parameter code and are
                        // skipped.
                        if (GetProviderValue(itemContrl) == null)
                            continue;
                        itemText = itemContrl as TSTextBox;
                        // TrimEnd makes a padded code such as "1  " match "1". If the provider
                        // value is not a DataRow, the 'as' cast yields null and the indexer throws
                        // into the catch block.
                        string itemParmCode = (GetProviderValue(itemText) as DataRow)["ParmCodeContent"].ToString().TrimEnd();

                        if (itemParmCode == "1")
                        {
                            itemText.SetValue(e.DoorHeight);
                        }
                        if (itemParmCode == "2")
                        {
                            itemText.SetValue(e.DoorWidth);
                        }
                        if (itemParmCode == "3")
                        {
                            itemText.SetValue(e.DoorColor);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Opens the calculation result dialog only for an order that has been saved. The call
        /// stops with a message when the product has no formula BOM, which shows as a zero door
        /// header id.
        /// </summary>
        private void btnCalculateResult_Click(object sender, EventArgs e)
        {
            try
            {
                if (!isModify)
                    return;

                if (mDefaultBOMDoorHeaderID == 0)
                {
                    ShowMessage("该物料还没有设置公式BOM!");
                    return;
                }
                // The using block disposes the modal form once ShowDialog returns.
                using (CMCalculateResult_q resultForm = new CMCalculateResult_q(mInvoiceDetailID, mDefaultBOMDoorHeaderID, mDefaultBOMHeaderID, mSessionID)) resultForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Returns the page to a blank order. Date is set to now, quantity to 1, and the product
        /// and remark are cleared. The order and BOM ids are set to zero so ResetBillParmPanel
        /// takes the default-value branch, and isModify is set to false so the next Save creates a
        /// record. The customer field and mSessionID are left as they were.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                isModify = false;
                this.dateSaleOrderDate.SetValue(DateTime.Now);
                this.txtItemNCodeName.SetValue(null);
                this.ptx_ItemNCodeName.SetValue(null);
                this.numInvoiceQty.SetValue(1);
                this.txtItemNCodeRemark.SetValue(null);
                mInvoiceNo = 0;
                mInvoiceDetailID = 0;
                mDefaultBOMDoorHeaderID = 0;
                mDefaultBOMHeaderID = 0;
                InvoiceDetailWPDoorInfoID = 0;
                ResetBillParmPanel();
            }
            catch (System.Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Deletes the current saved order after a Yes confirmation. The only key sent is
        /// InvoiceNo, in a one-row table passed to procedure 1000034.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!isModify)
                    return;

                if (ShowConfirm("是否确认删除该订单") != DialogResult.Yes)
                    return;

                DataTable dtDelete = new DataTable();
                dtDelete.Columns.Add("InvoiceNo", typeof(long));
                DataRow rowDelete = dtDelete.NewRow();
                rowDelete["InvoiceNo"] = mInvoiceNo;
                dtDelete.Rows.Add(rowDelete);
                DataView mdvFields = null;
                DataSet mFields = null;
                // Any exception from the call skips the success message and leaves isModify true,
                // so the user can retry.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000034, dtDelete, ref mdvFields, ref mFields);
                ShowMessage("删除成功");
                // Cleared before ResetAfterDelete so Delete and Calculate Result stay disabled
                // until the next save.
                isModify = false;
                ResetAfterDelete();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Runs in this order: check the four header inputs, fill the panel editors from the values
        /// returned by InitParm, build the order row, create or update the order, refresh the order
        /// search, then send the calculation row through iSalOrderSave and procedure 271505. Any
        /// exception stops the sequence where it occurs and goes to ShowError, so an order can be
        /// saved even though its calculation step failed.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                #region 验证数据

                // Each check returns on the first empty field, so only one message is shown per
                // attempt.
                if (ptx_ItemNCodeName.GetValue() == DBNull.Value)
                {
                    ShowMessage("请选择产品");
                    return;
                }

                if (this.txtInvoiceCustomerNCodeID.GetValue() == DBNull.Value)
                {
                    ShowMessage("请选择客户名称");
                    return;
                }

                if (this.dateSaleOrderDate.GetValue() == DBNull.Value)
                {
                    ShowMessage("请选择单据日期");
                    return;
                }

                if (this.numInvoiceQty.GetValue() == DBNull.Value)
                {
                    ShowMessage("请填写订货数");
                    return;
                }

                decimal totailAmt;
                decimal invAmt;
                string invQty;
                string suttlQty;
                string pcsQty;
                string cubicQty;
                string ptbtn_InvoiceExt1NameDesc;
                string ptbtn_InvoiceExt1Name;
                string cartonQty;
                string mBDMicroSeries;
                string remark;

                // InitParm fills every output before the panel loop below uses them; the decimals
                // and strings are written into editors as they are returned.
                this.InitParm(
                    out totailAmt,
                    out invAmt,
                    out invQty,
                    out suttlQty,
                    out pcsQty,
                    out cubicQty,
                    out ptbtn_InvoiceExt1NameDesc,
                    out ptbtn_InvoiceExt1Name,
                    out cartonQty,
                    out mBDMicroSeries,
                    out remark);

                #region 对参数面板上的控件赋初值
                // Unlike the glass handler, this chain uses else-if on trimmed ParmCodeContent,
                // and a TSTextBox whose code is not listed keeps its value. For example, an editor
                // whose code is "53" receives cubicQty, and one whose code is "79" receives
                // remark.
                List<ITSEditor> pList = this.mBillParmContainerParm.ParmEditorCollection;
                if (pList != null)
                {
                    foreach (ITSEditor edit in pList)
                    {
                        Control itemContrl = (Control)edit;
                        if (itemContrl is TSTextBox)
                        {
                            if (GetProviderValue(itemContrl) == null)
                                continue;
                            TSTextBox itemText = itemContrl as TSTextBox;
                            string itemParmCode = (GetProviderValue(itemText) as DataRow)["ParmCodeContent"].ToString().TrimEnd();
                            if (itemParmCode == "1")
                            {
                                itemText.SetValue(totailAmt);
                            }
                            else if (itemParmCode == "2")
                            {
                                itemText.SetValue(invAmt);
                            }
                            else if (itemParmCode == "3")
                            {
                                itemText.SetValue(invQty);
                            }
                            else if (itemParmCode == "53")
                            {
                                itemText.SetValue(cubicQty);
                            }
                            else if (itemParmCode == "45")
                            {
                                itemText.SetValue(ptbtn_InvoiceExt1NameDesc);
                            }
                            else if (itemParmCode == "46")
                            {
                                itemText.SetValue(ptbtn_InvoiceExt1Name);
                            }
                            else if (itemParmCode == "72")
                            {
                                itemText.SetValue(pcsQty);
                            }
                            else if (itemParmCode == "71")
                            {
                                itemText.SetValue(suttlQty);
                            }
                            else if (itemParmCode == "73")
                            {
                                itemText.SetValue(cartonQty);
                            }
                            else if (itemParmCode == "74")
                            {
                                itemText.SetValue(mBDMicroSeries);
                            }
                            else if (itemParmCode == "79")
                            {
                                itemText.SetValue(remark);
                            }
                        }
                    }
                }
                #endregion
                // One row with these columns is the full input to the create or update procedure;
                // DTWPDoorInfo holds a nested DataTable for the door sub-model calculation.
                DataTable dtP_F = new DataTable();
                dtP_F.Columns.Add("InvoiceNo", typeof(long));
                dtP_F.Columns.Add("InvoiceName", typeof(string));
                dtP_F.Columns.Add("BillDate", typeof(DateTime));
                dtP_F.Columns.Add("CustomerNCodeID", typeof(long));
                dtP_F.Columns.Add("InvoiceDetailID", typeof(long));
                dtP_F.Columns.Add("BOMHeaderID", typeof(long));
                dtP_F.Columns.Add("BOMDoorHeaderID", typeof(long));
                dtP_F.Columns.Add("ItemNCodeID", typeof(long));
                dtP_F.Columns.Add("InvoiceQty", typeof(decimal));//订货数量
                dtP_F.Columns.Add("BOMParmCode", typeof(string));
                dtP_F.Columns.Add("BOMDoorParmValue", typeof(string));
                dtP_F.Columns.Add("BOMDoorParmIsVerifyStr", typeof(string));
                dtP_F.Columns.Add("DescriptionLong", typeof(string));
                dtP_F.Columns.Add("DTWPDoorInfo", typeof(DataTable));
                dtP_F.Columns.Add("InvoiceDetailWPDoorInfoID", typeof(long));

                #endregion
                #region 赋值给DTWPDoorInfo，用于门窗子模型算料

                string ctlParmCode, ctlDoorParmValue, ctlIsVerify;
                // The panel serialises all its parameter codes, values and verify flags into three
                // strings, which go into the BOMParmCode, BOMDoorParmValue and
                // BOMDoorParmIsVerifyStr columns.
                this.mBillParmContainerParm.GetParmValuesStr(out ctlParmCode, out ctlDoorParmValue, out ctlIsVerify);
                DataTable dtWPDoorInfo = this.DTWPDoorInfo();

                DataRow rowP = dtP_F.NewRow();
                // On the create path mInvoiceNo is still 0 here; the new number is read back from
                // the result afterwards.
                rowP["InvoiceNo"] = mInvoiceNo;
                rowP["InvoiceName"] = txtItemNCodeName.GetValue();
                rowP["BillDate"] = dateSaleOrderDate.GetValue();
                rowP["CustomerNCodeID"] = txtInvoiceCustomerNCodeID.GetValue();
                rowP["InvoiceDetailID"] = mInvoiceDetailID;
                rowP["BOMHeaderID"] = mDefaultBOMHeaderID;
                rowP["BOMDoorHeaderID"] = mDefaultBOMDoorHeaderID;
                rowP["ItemNCodeID"] = ptx_ItemNCodeName.GetValue();
                rowP["InvoiceQty"] = numInvoiceQty.GetValue();
                rowP["BOMParmCode"] = ctlParmCode;
                rowP["BOMDoorParmValue"] = ctlDoorParmValue;
                rowP["BOMDoorParmIsVerifyStr"] = ctlIsVerify;
                rowP["DescriptionLong"] = txtItemNCodeRemark.GetValue();
                rowP["DTWPDoorInfo"] = dtWPDoorInfo;
                rowP["InvoiceDetailWPDoorInfoID"] = this.InvoiceDetailWPDoorInfoID;

                dtP_F.Rows.Add(rowP);
                #endregion

                #region 新增/修改单据主项
                DataView mdvFields = null;
                DataSet mFields = null;
                // isModify picks the procedure id, so the same row either inserts a new order or
                // updates the one keyed by mInvoiceNo.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(isModify ? 1000028 : 1000027, dtP_F, ref mdvFields, ref mFields);
                //取主项ID
                if (isModify == false)
                {
                    // Reads @InvoiceNo from the first row of the first result table. DBNull
                    // becomes 0, and isModify is still set to true.
                    mInvoiceNo = mFields.Tables[0].Rows[0]["@InvoiceNo"] == DBNull.Value ? 0L : Convert.ToInt64(mFields.Tables[0].Rows[0]["@InvoiceNo"]);

                    isModify = true;
                }

                #endregion

                // Runs after the order number is known, so the search list can include a newly
                // created order.
                iSalOrderSearch();

                #region 算料,更新单据子项

                // A separate one-row table drives the calculation pass. IsCalculate and
                // CalculateMsg are left empty here, and mInvoiceDetailID is sent with whatever
                // value the field holds at this point.
                DataTable tableSaleOrderSave = new DataTable();
                tableSaleOrderSave.Columns.Add("InvoiceDetailID", typeof(long));
                tableSaleOrderSave.Columns.Add("BOMHeaderID", typeof(long));
                tableSaleOrderSave.Columns.Add("IsReCal", typeof(bool));
                tableSaleOrderSave.Columns.Add("SessionID", typeof(long));
                tableSaleOrderSave.Columns.Add("LoginName", typeof(string));
                tableSaleOrderSave.Columns.Add("IsCalculate", typeof(bool));
                tableSaleOrderSave.Columns.Add("CalculateMsg", typeof(string));
                tableSaleOrderSave.Columns.Add("MoreInfo", typeof(Object));
                CMCalculateCommonParam CMCalc = new CMCalculateCommonParam();

                DataRow dtRow = tableSaleOrderSave.NewRow();
                dtRow["InvoiceDetailID"] = mInvoiceDetailID;
                dtRow["BOMHeaderID"] = mDefaultBOMHeaderID;
                dtRow["IsReCal"] = 1;
                // MoreInfo carries a parameter object cloned for mSessionID rather than a plain
                // value, which is why this column is typed Object.
                dtRow["MoreInfo"] = CMCalc.CloneCMCalculateCommonParam(mSessionID);
                tableSaleOrderSave.Rows.Add(dtRow);
                iSalOrderSave(tableSaleOrderSave);
                // The output references are reset so the results of the earlier call are not
                // passed into the calculation call.
                mdvFields = null;
                mFields = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(271505, tableSaleOrderSave, ref mdvFields, ref mFields);

                #endregion

                // Shown only when both procedure calls complete; a failure in either goes to the
                // catch block instead.
                ShowMessage("保存并算料成功");
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }
        #endregion
    }
}
