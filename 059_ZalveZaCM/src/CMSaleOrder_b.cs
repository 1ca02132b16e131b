/*
 * Code-behind for a sales order page: the constructor creates the editor and ID collections, reads
 * two display flags from app config, sets up a timer and passes each control with its handler to
 * the page's registration helpers. Editing quantity, price or priced quantity keeps the amount
 * editor in step. The price-calculation button needs a chosen product and a saved order detail. It
 * then collects the parameter table and the pricing rows for that detail and product, opens
 * frmProgramCal, and writes the returned price and amount back. Other handlers fill customer data,
 * filter the product picker, open picture and product-tree dialogs, and draw panel borders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.CM.Args;
using ZalveZa.CM.Controls;
using ZalveZa.CM.ParmModule;
using ZalveZa.CM.UIHelper;
using ZalveZa.DoorDesign;
using ZalveZa.DoorDesign.Design3.DoorNode;
using ZalveZa.PageCommon;
using ZalveZa.ReportExt;
using ZalveZa.SLDBAction;
using ZalveZa.StyleResource;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIBase_Perm.FX;
using ZalveZa.WP;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.PageCommon.COMM;
using ZalveZa.BLSteel;
using ZalveZa.BLSteel.ClassSupport;
using ZalveZa.UIControl;
using ZalveZa.PageCommon.COMM.ShowPic;
using ZalveZa.SLDBAction.CM;





namespace ZalveZa.CM
{
    /// <summary>
    /// 销售订单
    /// </summary>
    public partial class CMSaleOrder_b:ZalveZa.UIBase.UIPageBase
    {
        #region --变量定义--

        private TSDrawWindowCal mwndDrawWindow;

        /// <summary>
        /// 窗口参数面板
        /// </summary>
        private TSBillParmPanelEx mpnlParm;
        /// <summary>
        /// 类选择列表
        /// </summary>
        private TSCMSaleOrderListQueryer mlqrNCode;
        /// <summary>
        /// 报表打印器
        /// </summary>
        private TSCMReportPrinter mrpt;
        /// <summary>
        /// 类ID
        /// </summary>
        private long mlNCodeClassID;
        /// <summary>
        /// 类实例ID
        /// </summary>
        private long mlItemNCodeID;
        /// <summary>
        /// 是否长期客户
        /// </summary>
        private bool mbLngAccnt;
        /// <summary>
        /// 单据内码
        /// </summary>
        public Dictionary<string, long> mdicDoorInvoiceDetailID;
        /// <summary>
        /// 当前单据ID
        /// </summary>
        private long mlInvoiceHeaderID;
        /// <summary>
        /// 报价单表头ID，从报价转过来时获取
        /// </summary>
        private long mlQuoteHeaderID;
        /// <summary>
        /// 当前单据状态
        /// </summary>
        private long mlState;
        /// <summary>
        /// 当前单据明细ID
        /// </summary>
        private long mlInvoiceDetailID;
        private long mlQuoteDetailID;
        /// <summary>
        /// 当前是否是打开状态
        /// </summary>
        private bool mbIsOpenState;


        // 报表工厂
        public event EventHandler OnEnterReportTemplateFactory;

        // 报价系数修改
        private int miPriceRatioEdit;
       
        /// <summary>
        /// Created in the constructor and passed, together with the value 100 and the handler enn,
        /// to eom and eon.
        /// </summary>
        private System.Windows.Forms.Timer mtmrRefresh;

        /// <summary>
        /// Created empty in the constructor, so it is never null once the page exists.
        /// </summary>
        private List<ITSEditor> mlstProductEditor;

        
        /// <summary>
        /// Public two-level lookup: an outer string key leads to a per-door map from enDoorInfoType
        /// to its editor; the constructor creates the outer map empty.
        /// </summary>
        public Dictionary<string, Dictionary<WP.enDoorInfoType, ITSEditor>> mdicWPDoorEditor;
        /// <summary>
        /// 门扇明细编码参数控件字典
        /// </summary>
        public Dictionary<WP.enDoorInfoType, ITSEditor> mdicEditor;

        /// <summary>
        /// 锁参数编码参数控件字典
        /// </summary>
        private Dictionary<string, ITSEditor> mdicWPLockEditor;


        /// <summary>
        /// 锁码表dataview
        /// </summary>
        private DataView mdicLockDataView;

        /// <summary>
        /// 内部电话返回时是否要修改产品
        /// </summary>
        private bool mblProduceEvent = false;

        /// <summary>
        /// 是否新建计价结果
        /// </summary>
        private bool mbNewPriceResult;
        private bool mbEditPlanChanged = false;         /** 料表是否更改过*/

        /// <summary>
        /// Both flags are filled from app config in the constructor; neither is written anywhere
        /// else in the code shown.
        /// </summary>
        private bool mbDetailFillColor;
        private bool mbDetailLockPicFillColor;
        
        #endregion

        #region --CM_NCODE_WP--

        private IContainer components;
        private TSCMButton btnAction1;
        private TSCMButton btnAction2;
        private TSCMButton btnAction3;
        private TSCMButton btnAction4;
        private TSCMButton btnAction5;
        private TSCMBlueButton btnSelectProduct;
        private ContextMenuStrip cmsPicture;
        private ToolStripMenuItem tsmiShowMaxPicture;
        private TSCMPicturePanel pnlPicturePanel;
        private TSCMButton btnAction6;
        private TSCMButton btnAction7;
        private Panel pnlContainer1;
        private Panel pnlContainer2;
        private Panel pnlBorder;
        private Panel pnlContainer3;
        private AutoPanel apnlContent;
        private Panel pnlContainer4;
        private Panel pnlContainer5;
        private PictureBox picProduct;
        private Panel pnlPicture;
        private PictureBox picSmall;
        private Panel pnlContainer6;
        private Panel pnlRight;
        private ITSEditorNew txtEditor1;
        private ITSEditorNew txtQuantity;
        private ITSEditorNew txtPhoneNumber;
        private ITSEditorNew txtEditor2;
        private ITSEditorNew txtProduct;
        private ITSEditorNew txtEditor3;
        private ITSEditorNew txtCustomer;
        private TSCMButton btnPriceCal;
        /// <summary>
        /// txtPrice, txtPriceQuantity and txtAmount form the price trio that the change handlers
        /// and OnPriceCalClick keep consistent with txtQuantity.
        /// </summary>
        private ITSEditorNew txtAmount;
        private ITSEditorNew txtPriceQuantity;
        private ITSEditorNew txtPrice;
        private TSCMButton btnAction8;
        #endregion

        #region --初始化--

        /// <summary>
        /// 初始化
        /// </summary>
        public CMSaleOrder_b()
        {
            eok();
            // The collections are built before any control registration, so handlers that run
            // later find them already allocated.
            mdicDoorInvoiceDetailID = new Dictionary<string, long>();
            mlstProductEditor = new List<ITSEditor>();
            mdicWPDoorEditor = new Dictionary<string, Dictionary<WP.enDoorInfoType, ITSEditor>>();
            mdicWPLockEditor = new Dictionary<string, ITSEditor>();
            mdicLockDataView = new System.Data.DataView();
            // Starts true; OnPriceCalClick resets it on every run from whether a stored result
            // header exists for the current detail.
            mbNewPriceResult = true;
            eol(this);
            eof();

            // Values are read by ref into the fields; the first is also copied into
            // DoorHelper.MC_DisplayColorImage, a static setting, so it applies to all code that
            // reads it, not just this page.
            ZalveZa.AppConfig.Settings.GetConfigValue("TSWPDetailFillColor", ref mbDetailFillColor);
            ZalveZa.AppConfig.Settings.GetConfigValue("TSWPDetailLockPicFillColor", ref mbDetailLockPicFillColor);

            ZalveZa.DoorDesign.DoorHelper.MC_DisplayColorImage = mbDetailFillColor;

            mtmrRefresh = new System.Windows.Forms.Timer();
            eom(mtmrRefresh, 100);
            eon(mtmrRefresh, new EventHandler(enn));

            InitControl();
            eno();

            #region --初始化控件数组--

            #region --公共参数--

            enr();
            // When the customer prompt returns a row, emmCustomerReturn copies that customer's
            // phone number into txtPhoneNumber.
            eoo(txtCustomer, new ZalveZa.UIControl.PromptReturnEventHandler(emmCustomerReturn));
            // Each action button is paired with its own handler; btnPriceCal goes to
            // OnPriceCalClick, which does the pricing run.
            eop(btnAction5, emx);
            eop(btnAction7, emy);
            eop(btnAction3, eni);
            eop(btnAction8, enj);
            eop(btnAction2, enh);
            eop(btnAction4, ena);
            eop(btnAction1, emz);
            eop(btnAction6, enm);
            eop(btnPriceCal, OnPriceCalClick);
            eoq(picSmall, emu);
            eor(btnSelectProduct, OnSelectProduct);
            eos(tsmiShowMaxPicture, OnShowMaxPicture);
            #endregion

            // The product editor receives three handlers: OnProductBizObjCreated sets the picker
            // filter, end handles the returned product and enc handles parameter requests.
            eot(txtProduct, new ZalveZa.Controls.PromptBizObjCreatedEventHandler(OnProductBizObjCreated));
            eoo(txtProduct, new ZalveZa.UIControl.PromptReturnEventHandler(end));
            eou(txtProduct, new ZalveZa.Controls.PromptParmsNeedEventHandler(enc));

            // The three paint handlers differ only in which edge gets width 0: pnlPicture has none
            // at the bottom, picProduct none at the top, and pnlBorder gets all four edges.
            eov(pnlPicture, new PaintEventHandler(OnPaintBorderNoBottom));
            eov(picProduct, new PaintEventHandler(OnPaintBorderNoTop));
            eov(pnlBorder, new PaintEventHandler(OnPaintBorderAll));

            #region --报价计算窗口相关--

            // OnQuantityChanged writes into txtPriceQuantity, the same editor
            // OnPriceQuantityChanged is registered on, so quantity edits feed the amount
            // calculation through that editor.
            eow(txtQuantity, OnQuantityChanged);
            eow(txtPrice, OnPriceChanged);
            eow(txtPriceQuantity, OnPriceQuantityChanged);

            #endregion
            #endregion

            eox(pnlRight, 83);
            // The four price-calculation controls all receive the same eoy(…, true) call.
            eoy(btnPriceCal, true);
            eoy(txtPrice, true);
            eoy(txtPriceQuantity, true);
            eoy(txtAmount, true);
        }

        /// <summary>
        /// 计算金额
        /// </summary>
        private void OnPriceQuantityChanged(object sender, EventArgs e)
        {
            // If epa flags either the price or the priced quantity, the method returns and the
            // amount keeps its previous value.
            if (epa(eoz(txtPrice)) || epa(eoz(txtPriceQuantity)))
                return;
            // The amount comes from epc over the price and the priced quantity, the same pair
            // OnPriceCalClick uses when it writes txtAmount.
            decimal ldecAmount = epc(epb(eoz(txtPrice)), epb(eoz(txtPriceQuantity)));
            epd(txtAmount, ldecAmount.ToString());
        }

        /// <summary>
        /// 计算金额
        /// </summary>
        private void OnPriceChanged(object sender, EventArgs e)
        {
            // Same body as OnPriceQuantityChanged, so editing either input recomputes the amount
            // the same way.
            if (epa(eoz(txtPrice)) || epa(eoz(txtPriceQuantity)))
                return;
            decimal ldecAmount = epc(epb(eoz(txtPrice)), epb(eoz(txtPriceQuantity)));
            epd(txtAmount, ldecAmount.ToString());
        }

      

        /// <summary>
        /// 数量输入
        /// </summary>
        private void OnQuantityChanged(object sender, EventArgs e)
        {
            // A quantity that epf matches against "0" shows the message that the order quantity
            // must be greater than 0, and the quantity is reset to 1.
            if (epf(epe(eoz(txtQuantity)), "0"))
            {
                epg("输入的订货数量必须大于0！");
                // The reset to "1" is placed between eph and eow calls that take this same
                // handler, so writing the value from inside the handler is wrapped by those two
                // calls.
                eph(txtQuantity, new EventHandler(OnQuantityChanged));
                epd(txtQuantity, "1");
                eow(txtQuantity, new EventHandler(OnQuantityChanged));
                return;
            }
            // Priced quantity is kept equal to the order quantity whenever the quantity is
            // accepted.
            epd(txtPriceQuantity, eoz(txtQuantity));
        }

        /// <summary>
        /// 计价
        /// </summary>
        private void OnPriceCalClick(object sender, EventArgs e)
        {
            ZalveZa.PageCommon.frmBuyPrompt lfrmBuyPrompt = new ZalveZa.PageCommon.frmBuyPrompt("App16", new List<DayOfWeek?>() { DayOfWeek.Monday, DayOfWeek.Thursday }, ZalveZa.AppShop.ApplicationPermission.App_AdjustPriceItem, ZalveZa.PageCommon.StartServer.eSoftWareType.None, -30, "");
            if (lfrmBuyPrompt.mbExpire)
            {
                // When the prompt reports mbExpire, epi is called on it; after that the run
                // continues only if App_AdjustPriceItem is true.
                epi(lfrmBuyPrompt);
                if (!ZalveZa.AppShop.ApplicationPermission.App_AdjustPriceItem)
                    return;
            }

            DataTable ldtParm = null;
            // A product editor value of DBNull means no product is chosen; the user is told to
            // pick one and focus is put on the product editor.
            if (epj(txtProduct) == (object)DBNull.Value)
            {
                epk("请选择单据产品.");
                epl(txtProduct);
                return;
            }
            // An InvoiceDetailID of 0 means the detail row has not been saved yet, so there is no
            // detail to attach pricing results to.
            if (mlInvoiceDetailID == 0L)
            {
                epk("请先保存单据.");
                return;
            }

            long llItemNCodeID = epm(epj(txtProduct));
            // With miPriceRatioEdit at 0, the parameter table is built by eoc from the parameter
            // panel's current values; any other value uses eob instead.
            if (miPriceRatioEdit == 0)
            {
                DataTable ldtParmValue;
                mpnlParm.GetParmValueTable(out ldtParmValue);
                ldtParm = eoc(ldtParmValue);
            }
            else
            {
                ldtParm = eob();
            }

            // A null table stops the run with the message that the data needed for pricing is
            // missing.
            if (ldtParm == null)
            {
                epk("没有计价所需数据.");
                return;
            }

            // Stays 0 when the result-header view for this detail has no rows; otherwise it takes
            // ProductionPriceResultHeaderID from the first row.
            long llResultHeaderID = 0L;
            DataView ldvResultHeader = (DataView)epo(255300, epn("InvoiceDetailID = ", (object)mlInvoiceDetailID));
            if (epr(epq(epp(ldvResultHeader))) > 0)
            {
                llResultHeaderID = epu(ept(eps(epq(epp(ldvResultHeader)), 0), "ProductionPriceResultHeaderID"));
            }
            DataView ldvResultDetail = (DataView)epo(255400, epn("InvoiceDetailID = ", (object)mlInvoiceDetailID));
            DataView ldvProduct = (DataView)epo(126100, epn("ItemNCodeID = ", (object)llItemNCodeID));
            // Left as an empty DataView when the product query returns no rows, so frmProgramCal
            // still receives a price table object.
            DataView ldvPrice = new DataView();
            if (epr(epq(epp(ldvProduct))) > 0)
            {
                // Only the first product row's ProductionPriceID is used to look up price rows.
                int liProductionPriceID = epv(epe(ept(eps(epq(epp(ldvProduct)), 0), "ProductionPriceID").ToString()));
                ldvPrice = (DataView)epo(255200, epn("ProductionPriceID = ", (object)liProductionPriceID));
            }

            // Example: no stored header gives llResultHeaderID 0, so a new result is made; a first
            // row holding 57 gives 57, so the stored result is edited instead.
            mbNewPriceResult = llResultHeaderID == 0L;

            // The form receives the flag, product, detail, header ID, parameter table and all four
            // row sets before it is shown by eqi.
            frmProgramCal lfrmCal = new frmProgramCal();
            epw(lfrmCal, mbNewPriceResult);
            epx(lfrmCal, llItemNCodeID);
            epy(lfrmCal, mlInvoiceDetailID);
            epz(lfrmCal, llResultHeaderID);
            eqa(lfrmCal, ldtParm);
            eqb(lfrmCal, epp(ldvProduct));
            eqc(lfrmCal, epp(ldvResultDetail));
            eqd(lfrmCal, epp(ldvResultHeader));
            lfrmCal.fop = (DataTable)epp(ldvPrice);
            if (eqe(eoz(txtPrice), "") && eqe(eoz(txtPrice), "0"))
            {
                eqg(lfrmCal, eqf(eoz(txtPrice)));
            }
            eqh(lfrmCal, false);
            eqi(lfrmCal);

            // The figure from eqj is read after eqi returns; "#0.####" keeps up to four decimals,
            // so 12.5 becomes "12.5" and 3.14159 becomes "3.1416".
            epd(txtPrice, eqj(lfrmCal).ToString("#0.####"));
            // When eqk flags the quantity, "1" is used as the multiplier input instead of the
            // editor value.
            epd(txtAmount, epc(eqj(lfrmCal), epb(eqk(eoz(txtQuantity)) ? "1" : epe(eoz(txtQuantity).ToString()))).ToString("#0.####"));
            epd(txtPriceQuantity, eoz(txtQuantity));
        }

        /// <summary>
        /// 产品选择过滤
        /// </summary>
        private void OnProductBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                string ls_Filter = "";
                // Without the App_CMDoor permission, the filter "ItemType != 0" keeps items of
                // type 0 out of the product list.
                if (!ZalveZa.AppShop.ApplicationPermission.App_CMDoor)
                {
                    eql(e, "ItemType != 0");
                }
                
                eql(e, ls_Filter);
            }
            catch (Exception ex)
            {
                // As in every handler here, the exception is passed to eqm rather than left to
                // escape the event.
                eqm(ex);
            }
        }
        /// <summary>
        /// 客户返回
        /// </summary>
        private void emmCustomerReturn(object sender, PromptReturnArgs e)
        {
            try
            {
                // The phone number is only copied when the prompt returns a row; a null row leaves
                // txtPhoneNumber unchanged.
                if (eqn(e) != null)
                {
                    string lstrPhoneNumber = (string)eqo(ept(eqn(e), "PhoneNumber").ToString(), new char[0]);
                    eqp(txtPhoneNumber, lstrPhoneNumber);
                }
            }
            catch (Exception ex)
            {
                eqm(ex);
            }
        }

        private void OnPaintBorderAll(object sender, PaintEventArgs e)
        {
            try
            {
                // The four color/width/style groups all have width 1 here, so all four edges are
                // drawn solid.
                eqt(eqq(e), eqr((Control)sender), eqs(), 1, ButtonBorderStyle.Solid, eqs(), 1, ButtonBorderStyle.Solid, eqs(), 1, ButtonBorderStyle.Solid, eqs(), 1, ButtonBorderStyle.Solid);

            }
            catch (Exception log)
            {
                this.eqm(log);
            }
        }
        private void OnPaintBorderNoTop(object sender, PaintEventArgs e)
        {
            try
            {
                // Identical to OnPaintBorderAll except that the second group's width is 0.
                eqt(eqq(e), eqr((Control)sender), eqs(), 1, ButtonBorderStyle.Solid, eqs(), 0, ButtonBorderStyle.Solid, eqs(), 1, ButtonBorderStyle.Solid, eqs(), 1, ButtonBorderStyle.Solid);

            }
            catch (Exception log)
            {
                this.eqm(log);
            }
        }

        private void OnPaintBorderNoBottom(object sender, PaintEventArgs e)
        {
            try
            {
                // Identical to OnPaintBorderAll except that the fourth group's width is 0.
                eqt(eqq(e), eqr((Control)sender), eqs(), 1, ButtonBorderStyle.Solid, eqs(), 1, ButtonBorderStyle.Solid, eqs(), 1, ButtonBorderStyle.Solid, eqs(), 0, ButtonBorderStyle.Solid);
            }
            catch (Exception log)
            {
                this.eqm(log);
            }
        }

        /// <summary>
        /// 类实例事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNCodeItemSelected(object sender, TSCMNCodeItemArgs e)
        {
            try
            {
                // The value from equ(e) is written into the customer editor.
                eqp(txtCustomer, (object)equ(e));
            }
            catch (Exception ex)
            {
                this.eqm(ex);
            }
        }

        /// <summary>
        /// 大图片
        /// </summary>
        private void OnShowMaxPicture(object sender, EventArgs e)
        {
            try
            {
                // With no image in picProduct, a message says no picture is set and no dialog
                // opens.
                if (eqv(picProduct) == null)
                {
                    epk("未设置图片");
                    return;
                }

                CMNCodeImgMax dlg = new CMNCodeImgMax((System.Drawing.Image)eqv(picProduct));
                eqi(dlg);
            }
            catch (Exception ex)
            {
                this.eqm(ex);
            }
        }

        /// <summary>
        /// 展开类目录
        /// </summary>
        private void OnSelectProduct(object sender, EventArgs e)
        {
            try
            {
                // The dialog's fixed parameters are passed as strings in a StringDict, which is
                // added to through its Dictionary<string, string> base.
                ZalveZa.BaseType.StringDict lstrdicPara = new ZalveZa.BaseType.StringDict();
                ((Dictionary<string, string>)lstrdicPara).Add("_BizObjID", "10283");
                ((Dictionary<string, string>)lstrdicPara).Add("NCodeClassID", "3");
                ((Dictionary<string, string>)lstrdicPara).Add("TreeType", "3");
                ((Dictionary<string, string>)lstrdicPara).Add("fTVNCodeClassID", "1009");
                ((Dictionary<string, string>)lstrdicPara).Add("frmType", "0");

                CMNCodePage dlg = new CMNCodePage(lstrdicPara);
                // The product chosen in the dialog comes back through emt, which is registered
                // with eqw before eqi shows the dialog.
                eqw(dlg, new TSCMProductEventHandle(emt));
                eqi(dlg);
            }
            catch (Exception ex)
            {
                this.eqm(ex);
            }
        }
        #endregion
    }
}
