/*
 * Sets up a sales-order detail page for a drawn window item and handles two of its events. The
 * constructor builds a parameter panel and a window-drawing control inside pnlDraw. It copies page
 * parameters and configuration values into fields and connects handlers on both controls and on
 * the toolbar buttons. The render handler needs an existing drawing and a saved detail before it
 * builds a TSRenderResult. The price/quantity handler forwards the parameter panel's event data to
 * tsItemInfo, and both handlers pass any exception to ggb.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.DoorDesign;
using ZalveZa.PageCommon;
using ZalveZa.SM.Controls;
using ZalveZa.SM.ModifyBill;
using ZalveZa.SM.ParmModule;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.WP.IArgs;

#endregion

namespace ZalveZa.SM {
    public partial class SMSalesOrderDetailGlassItemWP_b : UIPageBase {
        #region Fields

        /// <summary>
        /// Protected, so derived pages can reach it; it is created in the constructor, added under
        /// pnlDraw, and is the source of most of the drawing events subscribed there.
        /// </summary>
        protected TSDrawWindowCal solreLiaDrawWindowCal;
        private long mOrderID;
        private long mOrderDetailID;
        private bool mSaved = false;

        /// <summary>
        /// Created empty in the constructor and public, so other code can fill or read it by string
        /// key.
        /// </summary>
        public Dictionary<string, long> mdicDoorInvoiceDetailID;

        /// <summary>
        /// Holds the same object as mPageParms, because both are assigned from the constructor's
        /// pageParms argument.
        /// </summary>
        private StringDict mInitPageParms;
        private StringDict mPageParms;
        private long mCustomerID;
        private long mItemID;
        private long mDetailID;
        private long mWindowID;
        private long mSeriesID;
        private long mColorID;
        private System.Windows.Forms.Timer mTimer;
        private long mVersionID;
        private int mRowIndex;
        private string mBillNo;
        private DataTable mDetailTable;
        private ModifyStatus mBillModifyStatus;
        private bool mModifyMode;
        private DataTable mItemTable;
        private DataTable mPriceTable;
        private DataTable mParmTable;
        private DateTime mStartTime;
        private long mUserID;
        private bool mChanged;
        private string mItemCode;
        private string mItemName;
        private string mColorCode;
        private string mColorName;
        private bool mInitialized;
        private bool mEditable;
        /// <summary>
        /// Starts true, can be replaced by the WPAdjustPriceType setting, and is forced back to
        /// true under web registration when automatic price computing is off.
        /// </summary>
        private bool mAdjustPriceByFormula;
        /// <summary>
        /// Set only to true, and only in the constructor when one of the three permission checks
        /// passes; otherwise it keeps the default false.
        /// </summary>
        private bool mAdjustPrice;
        private bool mPreferenceMode;
        private int mPreferenceBill;
        private long mDoubleColourContentLayout;
        private long mFittingPackageCalType;
        private bool mDetailFillColor;
        private bool mLockPicFillColor;
        private string mRemark;
        private IContainer components;
        private Panel pnlTop;
        private Panel pnlBottom;
        private Panel pnlLeft;
        private ERPToolButtonPerm tsbtnSave;
        private ToolStripSeparator toolStripSeparator1;
        private ERPToolButtonPerm tsbtnDelete;
        private ERPToolButtonPerm tsbtnCalculate;
        private ERPToolButtonPerm tsbtnCopy;
        private ERPToolButtonPerm tsbtnCalcArea;
        private ERPToolButtonPerm tsbtnCalcPrice;
        private ToolStripSeparator toolStripSeparator2;
        private Label lblItem;
        private Panel pnlDraw;
        private GroupBox grpItem;
        private TSItemInfo tsItemInfo;
        private ITSEditorNew mtstxtItem;
        private TSEditor tsEditor;
        private TSBillParmPanelEx tscmParmPanel;
        private ERPToolButtonPerm tsbtnPaste;
        private ERPToolButtonPerm tsbtnUndo;
        private ITSEditorNew mtstxtFitting;
        private ERPToolButtonPerm tsbtnRedo;
        private ERPToolButtonPerm tsbtnZoomIn;
        private ERPToolButtonPerm tsbtnZoomOut;
        private ERPToolButtonPerm tsbtnPrint;
        private ERPToolButtonPerm tsbtnExport;
        private ToolStripSeparator toolStripSeparator3;
        private ERPToolButtonPerm tsbtnImport;
        protected ToolStrip toolStrip1;
        private ERPToolButtonPerm tsbtnFittings;
        private ERPToolButtonPerm tsbtnRecount;
        private ERPToolButtonPerm tsbtnView;
        private ERPToolButtonPerm tsbtnExtractProductive;
        private ERPToolButtonPerm tsbtnLock;
        private ERPToolButtonPerm tsbtnGlass;
        private ToolStripButton tsbtnMenu;
        private ERPToolButtonPerm tsbtnMaterial;
        private ERPToolButtonPerm tsbtnRender;

        #endregion

        #region Constructors

        public SMSalesOrderDetailGlassItemWP_b(StringDict pageParms) {
            gds();
            mdicDoorInvoiceDetailID = new Dictionary<string, long>();
            // Assigned again after gdr runs, so the later value is the one kept.
            mStartTime = gdt();
            mItemCode = "";
            mItemName = "";
            mColorCode = "";
            mColorName = "";
            mInitialized = true;
            mEditable = true;
            mAdjustPriceByFormula = true;
            mRemark = "";
            gdu(this);
            gdv("开始SMSalesOrderDetailGlassItemWP_b", enActionTime.Start);
            gdr();
            mStartTime = gdt();

            // The panel receives the same parameter dictionary the page reads below, so both see
            // the same keys.
            tscmParmPanel = new TSBillParmPanelEx(pageParms);
            gdw(tscmParmPanel, new Point(0, 0));
            gdx(tscmParmPanel, "tscmParmPanel");
            gdy(tscmParmPanel, 2);
            gdz(tscmParmPanel, true);
            gea(tscmParmPanel, true);

            Panel pnlParm = new Panel();
            gdx(pnlParm, "pnlParm");
            geb(pnlParm, DockStyle.Fill);
            gec(pnlParm, true);
            gdw(pnlParm, new Point(558, 112));
            // Adds 100 to the value gdw returns for the parameter panel; for example, 400 gives
            // 500.
            gee(pnlParm, ged(tscmParmPanel) + 100);
            // Nests the controls: the parameter panel goes into pnlParm, then pnlParm goes into
            // pnlDraw.
            geg(gef(pnlParm), tscmParmPanel);
            geg(gef(pnlDraw), pnlParm);
            gdv("结束SMSalesOrderDetailGlassItemWP_b_01", enActionTime.Action);

            mPageParms = pageParms;
            mModifyMode = false;
            // The key is optional; without it mBillModifyStatus keeps its default value.
            if (((Dictionary<string, string>) mPageParms).ContainsKey("BillModifyStatus")) {
                mBillModifyStatus = geh(((Dictionary<string, string>) mPageParms)["BillModifyStatus"]);
            }
            // Without this key the page stays out of modify mode, because false was assigned just
            // above.
            if (((Dictionary<string, string>) mPageParms).ContainsKey("ModifyMode")) {
                mModifyMode = gej(gei(((Dictionary<string, string>) mPageParms)["ModifyMode"]));
            }
            // Both checks must pass before gel converts the value; otherwise mPreferenceBill stays
            // at its default.
            if (((Dictionary<string, string>) mPageParms).ContainsKey("PreferenceBill")
                && gek(((Dictionary<string, string>) mPageParms)["PreferenceBill"], "")) {
                mPreferenceBill = gel(((Dictionary<string, string>) mPageParms)["PreferenceBill"]);
            }
            // Throws only when the WP display flag is off and web registration is also off. By
            // then the parameter panel has already been built and the parameters read.
            if (!CommonHelper.App_DisplayWPBase && !ZalveZa.AppConfig.Settings.NeedWebRegister) {
                throw new Exception("本系统没有注册【绘制窗型】功能，请与软件供应商联系！");
            }
            // Unlike the keys above, _PageStatus is read with no ContainsKey check, so a
            // dictionary without it makes the indexer throw KeyNotFoundException.
            if (gem(((Dictionary<string, string>) mPageParms)["_PageStatus"], "_VersionDone")
                || gem(((Dictionary<string, string>) mPageParms)["_PageStatus"], "_Approved")) {
                gen(tsbtnCalculate, false);
            }
            ZalveZa.AppConfig.Settings.GetConfigValue("TSWPDetailFillColor", ref mDetailFillColor);
            ZalveZa.AppConfig.Settings.GetConfigValue("TSWPDetailLockPicFillColor", ref mLockPicFillColor);
            // This is a static member, so the flag read here reaches all code that reads
            // DoorHelper, not only this page.
            DoorHelper.MC_DisplayColorImage = mDetailFillColor;

            // Constructed here with 10 passed to geo and gcs attached through gep.
            mTimer = new System.Windows.Forms.Timer();
            geo(mTimer, 10);
            gep(mTimer, new EventHandler(gcs));
            gdv("结束SMSalesOrderDetailGlassItemWP_b_02", enActionTime.Action);

            solreLiaDrawWindowCal = new TSDrawWindowCal();
            gdv("结束SMSalesOrderDetailGlassItemWP_b_02_1", enActionTime.Action);
            geq(solreLiaDrawWindowCal, 18);
            geg(gef(pnlDraw), solreLiaDrawWindowCal);
            geb(solreLiaDrawWindowCal, DockStyle.Fill);
            ger(solreLiaDrawWindowCal, true);
            // The lock-picture fill-color setting read above is handed to the drawing control
            // here.
            ges(solreLiaDrawWindowCal, mLockPicFillColor);
            gdv("结束SMSalesOrderDetailGlassItemWP_b_03", enActionTime.Action);

            mInitPageParms = pageParms;
            gbz(pnlParm);
            geu(tsItemInfo, pageParms);
            gdv("结束SMSalesOrderDetailGlassItemWP_b_04", enActionTime.Action);

            // ItemNCodeName is added to the item editor's list columns after gew is called on
            // them, and gbu receives the prompt-return event.
            gev(mtstxtItem, false);
            gew(mtstxtItem.TextBox.ListColumns);
            mtstxtItem.TextBox.ListColumns.Add("ItemNCodeName");
            gex(mtstxtItem, new ZalveZa.UIControl.PromptReturnEventHandler(gbu));

            ZalveZa.AppConfig.Settings.GetConfigValue("TSFittingPackageCalType", ref mFittingPackageCalType);
            // A nonzero fitting package calculation type wires the fitting editor's
            // prompt-parameter and business-object events. A zero value passes false to gey for
            // the editor.
            if (mFittingPackageCalType != 0L) {
                gew(mtstxtFitting.TextBox.ListColumns);
                mtstxtFitting.TextBox.ListColumns.Add("ItemNCodeName");
                gez(mtstxtFitting, new ZalveZa.Controls.PromptParmsNeedEventHandler(gbq));
                gfa(mtstxtFitting, new ZalveZa.Controls.PromptBizObjCreatedEventHandler(gbr));
            } else {
                gey(mtstxtFitting, false);
            }

            // The drawing control reports glass, district, door info and three prompt-object
            // events to handlers here. The fitting editor is also passed to it through gfd.
            gfb(solreLiaDrawWindowCal, new TSDoorGlassInfoChangedHandler(gbp));
            gfc(solreLiaDrawWindowCal, new TSDoorDistrictInfoHandler(gbl));
            gfd(solreLiaDrawWindowCal, mtstxtFitting);
            gfe(solreLiaDrawWindowCal, new ZalveZa.Controls.PromptBizObjCreatedEventHandler(gbo));
            gff(solreLiaDrawWindowCal, new ZalveZa.Controls.PromptBizObjCreatedEventHandler(gbn));
            gfg(solreLiaDrawWindowCal, new ZalveZa.Controls.PromptBizObjCreatedEventHandler(gbm));
            // The parameter panel reports parameter, add-price and door price/quantity changes;
            // the price/quantity event goes to the handler at the end of this class.
            gfh(tscmParmPanel, new TSBillParmPanelEx.ParmValueChangedEventHandler(gbs));
            gfi(tscmParmPanel, new DoorPriceQtyChangedEventHandle(tscmParmPanel_DoorPriceQtyChanged));
            gfj(solreLiaDrawWindowCal, new TSDoorInfoChangedHandler(gbk));
            gfk(tscmParmPanel, new TSBillParmPanelEx.ParmAddPriceValueChangedEventHandler(gbt));
            gdv("结束SMSalesOrderDetailGlassItemWP_b", enActionTime.Action);

            gcj();
            // The recount, view, extract-productive and lock buttons each get their own click
            // handler.
            gfl(tsbtnRecount, new EventHandler(gdm));
            gfl(tsbtnView, new EventHandler(gdn));
            gfl(tsbtnExtractProductive, new EventHandler(gdo));
            gfl(tsbtnLock, new EventHandler(gdp));

            // Checks mInitPageParms, not mPageParms, though both hold the same dictionary. The
            // menu button is set up only when PreferenceBill equals the exact string 6.
            if (((Dictionary<string, string>) mInitPageParms).ContainsKey("PreferenceBill")
                && gem(((Dictionary<string, string>) mInitPageParms)["PreferenceBill"], "6")) {
                gfn(tsbtnMenu, gfm("MenuIcon386"));
                gfl(tsbtnMenu, new EventHandler(gdj));
                gfo(tsbtnMenu, true);
            }

            // Any one of the three conditions is enough; the web-register case also needs the
            // simple-bill permission.
            if (ApplicationPermission.App_AdjustPriceItem || CommonHelper.App_DisplayWPPrice
                || (ZalveZa.AppConfig.Settings.NeedWebRegister && ApplicationPermission.App_SimpleBill)) {
                mAdjustPrice = true;
            }
            ZalveZa.AppConfig.Settings.GetConfigValue("WPAdjustPriceType", ref mAdjustPriceByFormula);
            ZalveZa.AppConfig.Settings.GetConfigValue("DoubleColourContentLayout", ref mDoubleColourContentLayout);

            // With web registration and automatic calculation off, both the area and price buttons
            // receive the result of gfp.
            if (ZalveZa.AppConfig.Settings.NeedWebRegister && !ApplicationPermission.RENVATORGreen_AutoCalculate) {
                gfq(tsbtnCalcArea, gfp());
                gfq(tsbtnCalcPrice, gfp());
            }
            // This runs after the WPAdjustPriceType setting is read, so in this case it overrides
            // that value.
            if (ZalveZa.AppConfig.Settings.NeedWebRegister && !ApplicationPermission.RENVATORGreen_AutoComputedPrice) {
                mAdjustPriceByFormula = true;
            }

            // The render button gets its click handler and then has false passed to gfr.
            gfl(tsbtnRender, new EventHandler(tsbtnRender_Click));
            gfr(tsbtnRender, false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each check shows a message and returns before any render object is created.
        /// </summary>
        private void tsbtnRender_Click(object sender, EventArgs e) {
            try {
                if (!gfu(solreLiaDrawWindowCal)) {
                    gfv("找不到生成效果图的窗型，请先编辑窗型。");
                    return;
                }
                // A zero mDetailID means the detail has no saved id yet; a true result from gfw
                // also blocks rendering.
                if (mDetailID == 0L || gfw(solreLiaDrawWindowCal)) {
                    gfv("请先保存明细。");
                    return;
                }
                // The result object receives the drawing control's gfx value and the saved detail
                // id, and is then passed to gga.
                TSRenderResult renderResult = new TSRenderResult();
                gfy(renderResult, gfx(solreLiaDrawWindowCal));
                gfz(renderResult, mDetailID);
                gga(renderResult);
            } catch (Exception ex) {
                ggb(ex);
            }
        }

        /// <summary>
        /// Passes the value ggc extracts from the event arguments to tsItemInfo through ggd, so
        /// item info follows price and quantity changes made in the parameter panel.
        /// </summary>
        private void tscmParmPanel_DoorPriceQtyChanged(object sender, DoorPriceEventArgs e) {
            try {
                ggd(tsItemInfo, ggc(e));
            } catch (Exception ex) {
                ggb(ex);
            }
        }

        #endregion
    }
}
