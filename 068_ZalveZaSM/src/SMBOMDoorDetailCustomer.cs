/*
 * Hosts a dialog page that shows one door detail of an invoice, with a bill parameter panel, a
 * formula tab and a drawing control, and lets the user step through a list of detail rows. The
 * constructor copies the incoming page parameters into m_PageParm, which every later step reads
 * and the navigation handlers rewrite. On Load, InitForm queries the door header, builds the
 * formula tab, loads the approval flag and then creates or refreshes the parameter panel, after
 * which fillButtonEnable hides the editing buttons for finished bill states. Events from the
 * parameter panel redraw the door drawing and resize the parameter area.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using TS.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.SLDBAction.IArgs;
using ZalveZa.SM.CommonFunction;
using ZalveZa.SM.Controls;
using ZalveZa.SM.ParmModule;
using ZalveZa.SM.SLDraw;
using ZalveZa.Styles;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.WP;
using TSBillParmPanelEx = ZalveZa.CM.ParmModule.TSBillParmPanelEx;
using TSPanelParmHeightArgs = ZalveZa.CM.Controls.TSPanelParmHeightArgs;

namespace ZalveZa.SM
{
    public partial class SMBOMDoorDetailCustomer : UIPageBase
    {
        private TSTabFormula4Bill m_TSTabFormula4Bill;
        private StringDict m_PageParm;
        private TSBillParmPanelEx m_TSPnlParm;
        /// <summary>
        /// AddBillParmArea reads this only when it first creates the parameter panel, so it has an
        /// effect only if set before Load runs.
        /// </summary>
        private bool m_blnReadOly = false; //是否只读

        private Panel m_pnlRef;
        /// <summary>
        /// Rows used by the first, previous, next and last handlers; it stays null when the
        /// constructor argument is not a List&lt;DataRow&gt;, because of the as cast.
        /// </summary>
        private List<DataRow> m_lstDetail = null; //宽高计算时，传递明细信息里面的值。
        /// <summary>
        /// Filled from the door header in InitForm and used as the filter for both the approval
        /// lookup and the door picture match.
        /// </summary>
        private Int64 m_NCodeItemID = 0;
        /// <summary>
        /// Non-zero means approved; LoadNCodeApproved overwrites it only when exactly one row comes
        /// back, so otherwise the previous value stays.
        /// </summary>
        private int m_intSLApproved = 0;

        private SLDrawItemDisplay m_ucSLDrawItemDisplay = null; //作图显示控件
        private Int64 m_lngFactorySeriesID = 0;
        /// <summary>
        /// Set only in the constructor from _PKeyValue; ShowDoorPicture saves a matched picture
        /// under this id.
        /// </summary>
        private Int64 m_lngRCodeID = 0;
        private TSPicture m_pic;
        /// <summary>
        /// Width, height, left and top passed to the door image builder; SetPictureSize fills them.
        /// </summary>
        private float m_fWidth = 0;
        private float m_fHeight = 0;
        private float m_fLeft = 0;
        private float m_fTop = 0;

        public SMBOMDoorDetailCustomer(StringDict pageParm, object objLstDetail)
        {
            m_lstDetail = objLstDetail as List<DataRow>;
            InitializeComponent();
            new PerformVerifyPermission(toolStrip1, 10001);
            Rectangle rectangle = Screen.PrimaryScreen.Bounds;
            // Sizes the dialog relative to the primary screen, e.g. a 1920x1080 screen gives
            // 1820x880.
            this.Width = rectangle.Width - 100;
            this.Height = rectangle.Height - 200;
            this.DialogSizeAuto = true;
            this.TSStyleChanged();//主题颜色改变触发的方法

            m_PageParm = new StringDict();

            // Copies the keys into a separate dictionary that the handlers can rewrite; a key
            // already present keeps its first value.
            foreach (string strKey in pageParm.Keys)
            {
                if (!m_PageParm.ContainsKey(strKey))
                    m_PageParm.Add(strKey, pageParm[strKey]);
            }

            // Forced to the System value here; AddBillParmArea switches it to Frame when the page
            // is read only.
            m_PageParm[TSConstant.CONST_FrameOrSystem] = TSConstant.CONST_System;

            this.Load += new EventHandler(this.SMBOMDoorDetailCustomer_Load);
            this.SetHelpButton();
            m_pic = new TSPicture();

            // long.Parse throws on a non-numeric value, so a bad _PKeyValue stops construction.
            if (m_PageParm.ContainsKey("_PKeyValue"))
                this.m_lngRCodeID = long.Parse(m_PageParm["_PKeyValue"]);

            // Default module name used by the parameter logs in the save and calculate handlers.
            if (!m_PageParm.ContainsKey("_ModuleLog"))
                m_PageParm.Add("_ModuleLog", "公式算料");
        }

        public bool ParmIsReadOnly
        {
            set { m_blnReadOly = value; }
        }

        private void SMBOMDoorDetailCustomer_Load(object sender, EventArgs e)
        {
            try
            {
                // InitForm must run first because fillButtonEnable only hides buttons; errors from
                // either go to DealWithError instead of escaping the Load event.
                this.InitForm();
                this.fillButtonEnable();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 初始化按钮
        /// </summary>
        private void fillButtonEnable()
        {
            // Without a BillStatus key the designer defaults stay, and the designer already starts
            // btnCalculate and btnReCalculate hidden.
            if (!m_PageParm.ContainsKey("BillStatus"))
                return;

            // Each status is compared with the enum name as text; for these four, save, both
            // calculate buttons and their separator are hidden.
            if (m_PageParm["BillStatus"].Equals(BillStatus.Completed.ToString())
                || m_PageParm["BillStatus"].Equals(BillStatus.InStock.ToString())
                || m_PageParm["BillStatus"].Equals(BillStatus.OutStock.ToString())
                || m_PageParm["BillStatus"].Equals(BillStatus.Planned.ToString()))
            {
                this.btnCalculate.Visible = false;
                this.btnReCalculate.Visible = false;
                this.btnSave.Visible = false;
                this.toolStripSeparator1.Visible = false;
            }
        }

        private void InitForm()
        {
            // Stops when the header id key is missing or empty; the navigation handlers also rerun
            // this method after rewriting m_PageParm.
            if (!m_PageParm.ContainsKey("BOMDoorHeaderID") || !(m_PageParm["BOMDoorHeaderID"] != ""))
                return;

            long lngBOMDoorHeaderID = 0;
            // A value that does not parse leaves the filter id at 0.
            long.TryParse(m_PageParm["BOMDoorHeaderID"], out lngBOMDoorHeaderID);
            DataView dvDoor = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49800, "BOMDoorHeaderID=" + lngBOMDoorHeaderID);
            if (dvDoor.Count > 0)
            {
                DataRowView drvDoor = dvDoor[0];
                this.txtItemNCodeName.Value4DB = drvDoor["ItemNCodeName"];
                this.cbIsAutoCalculate.Checked = Convert.ToBoolean(drvDoor["ApproveAutoCalculate"]);
                this.m_NCodeItemID = Convert.ToInt64(drvDoor["ItemNCodeID"]);
            }

            // A new formula tab is built for the current door header and BOM header on every call;
            // Convert.ToInt64 throws if BOMHeaderID is not numeric.
            m_TSTabFormula4Bill = new TSTabFormula4Bill(Convert.ToInt64(m_PageParm["BOMDoorHeaderID"]), Convert.ToInt64(m_PageParm["BOMHeaderID"]), true, FormulaPageMode.FormulaMode, m_PageParm);
            m_TSTabFormula4Bill.Dock = System.Windows.Forms.DockStyle.Fill;
            if (!this.pnlFormula.Controls.Contains(m_TSTabFormula4Bill))
                this.pnlFormula.Controls.Add(m_TSTabFormula4Bill);

            // The approval flag must load before IsApproved is set, and AddBillParmArea must
            // create m_pnlRef before it is brought to the front.
            this.LoadNCodeApproved();
            m_TSTabFormula4Bill.IsApproved = m_intSLApproved != 0;
            this.AddBillParmArea();
            this.m_pnlRef.BringToFront();

            // PerformClick runs btnEditMode_Click, which swaps the mode buttons and shows the
            // parameter area.
            if (m_TSTabFormula4Bill.M_FormulaPageMode == FormulaPageMode.FormulaMode)
                this.btnEditMode.PerformClick();

            m_TSTabFormula4Bill.PerformAllQuery();

            m_ucSLDrawItemDisplay = new SLDrawItemDisplay();
            // DBNull ids become 0; a factory series id above 0 puts the drawing control into
            // door-produce mode.
            this.m_lngFactorySeriesID = dvDoor[0]["FactorySeriesID"] == DBNull.Value ? 0 : Convert.ToInt64(dvDoor[0]["FactorySeriesID"]);
            long lngStructHeaderID = dvDoor[0]["BOMDoorStructHeaderID"] == DBNull.Value ? 0 : Convert.ToInt64(dvDoor[0]["BOMDoorStructHeaderID"]);
            this.m_ucSLDrawItemDisplay.IsDoorProduce = this.m_lngFactorySeriesID > 0;
            this.m_ucSLDrawItemDisplay.BOMDoorStructHeaderID = lngStructHeaderID;
        }

        /// <summary>
        /// 加载明细审批状态
        /// </summary>
        private void LoadNCodeApproved()
        {
            DataView dtvNCodeApproved = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30300, "NCodeItemID = " + m_NCodeItemID);
            if (dtvNCodeApproved.Count == 1)
                m_intSLApproved = Convert.ToInt32(dtvNCodeApproved[0]["NCodeApproved"]);
        }

        /// <summary>
        /// 添加明细参数页
        /// </summary>
        private void AddBillParmArea()
        {
            // The first call creates and wires the panel; later calls, after navigation, reuse it
            // and reload its editors from the rewritten parameters.
            if (this.m_TSPnlParm == null)
            {
                this.m_TSPnlParm = new TSBillParmPanelEx(m_PageParm);
                this.m_TSPnlParm.TSPanelParmHeightChanged += new TSBillParmPanelEx.TSPanelParmHeightChangedEventHandler(m_TSPnlParm_TSPanelParmHeightChanged);
                this.m_TSPnlParm.TSSLDoorStructHeaderParamValueChanged += new TSSLDoorStructHeaderParamValueHandler(m_TSPnlParm_TSSLDoorStructHeaderParamValueChanged);

                if (this.m_blnReadOly)
                {
                    this.m_TSPnlParm.ReadOnly = this.m_blnReadOly;
                    m_PageParm[TSConstant.CONST_FrameOrSystem] = TSConstant.CONST_Frame;
                }

                this.m_TSPnlParm.Dock = System.Windows.Forms.DockStyle.Fill;
                this.m_pnlRef = new Panel();
                this.m_pnlRef.Dock = System.Windows.Forms.DockStyle.Fill;
                this.m_pnlRef.Controls.Add(this.m_TSPnlParm);
                this.pnlParm.Controls.Add(this.m_pnlRef);
                this.m_TSPnlParm.BeginInitEditor();
                this.m_TSPnlParm.SetParamEditorValue();
            }
            else
            {
                this.m_TSPnlParm.mPageParam = m_PageParm;
                this.m_TSPnlParm.BeginInitEditor();
                this.m_TSPnlParm.SetParamEditorValue();
                // Leaves 20 pixels below the panel, e.g. a panel of 150 gives a host height of
                // 170.
                this.m_pnlRef.Height = this.m_TSPnlParm.Height + 20;
            }
        }

        #region 参数修改按钮事件

        private void m_TSPnlParm_TSSLDoorStructHeaderParamValueChanged(object sender, TSSLDoorStructHeaderParamValueArgs e)
        {
            try
            {
                if (m_ucSLDrawItemDisplay != null)
                {
                    // For a drawing without a factory series, a missing W1 is derived as half of W
                    // by integer division, e.g. W = 1205 gives W1 = 602, and an empty W gives 0.
                    if (this.m_lngFactorySeriesID == 0 && !e.DictParmValue.ContainsKey("W1") && e.DictParmValue.ContainsKey("W"))
                    {
                        int lngW = (e.DictParmValue["W"] == "" ? 0 : Convert.ToInt32(e.DictParmValue["W"]));
                        e.DictParmValue.Add("W1", (lngW / 2).ToString());
                    }

                    this.m_ucSLDrawItemDisplay.ReDrawImage(e.CurrentParamCode, e.FrameColor, e.GlassStyle, e.DictParmValue);
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 设置帮助按钮
        /// </summary>
        private void SetHelpButton()
        {
            // The help button comes from VideoHelper for the number 120002 and is appended after
            // the designer's toolbar items.
            ZalveZa.Controls.ERPToolStripDropDownButton helpBtn = (ZalveZa.Controls.ERPToolStripDropDownButton)ZalveZa.PageCommon.HelperCenter.VideoHelper.GetHelperButton(120002);

            toolStrip1.Items.Add(helpBtn);
        }

        private void m_TSPnlParm_TSPanelParmHeightChanged(object sender, TSPanelParmHeightArgs e)
        {
            try
            {
                // Both branches set the host and pnlParm to the reported height plus 10, e.g. 200
                // becomes 210; when the heights already match, nothing changes.
                if (m_pnlRef.Height < e.TSPanelParmHeight + 10)
                {
                    this.m_pnlRef.Height = e.TSPanelParmHeight + 10;
                    this.pnlParm.Height = e.TSPanelParmHeight + 10;
                    return;
                }

                if (m_pnlRef.Height > (e.TSPanelParmHeight + 10))
                {
                    this.m_pnlRef.Height = e.TSPanelParmHeight + 10;
                    this.pnlParm.Height = e.TSPanelParmHeight + 10;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
