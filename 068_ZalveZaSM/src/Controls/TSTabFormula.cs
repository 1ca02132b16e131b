/*
 * Sets up a tabbed panel of result grids, images and formula editors for one BOM part, choosing
 * which tabs stay and which code strings are stored from the constructor flags, the page
 * parameters, two permission checks and one configuration setting. The constructor fills fields,
 * removes tabs, then assigns the mode and header ID properties and calls InitFoumula and
 * SwitchPageMode before it attaches any event handlers. In the formula editor, the condition rows
 * of dgvExp and the default text in txtSimpleFoumula are joined into one case/when expression.
 * That expression is written into the current row of dgvFormula when dgvExp loses focus and again
 * on every edit of the default text.
 */
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.BLSteel;
using ZalveZa.Controls;
using ZalveZa.SM.SteelImage;
using System;
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.SM.Controls
{
    public partial class TSTabFormula : UserControl
    {
        /// <summary>
        /// 产品信息配图
        /// </summary>
        private BOMSteelImageList m_ProductSteelImageList;
        /// <summary>
        /// 工程图
        /// </summary>
        private BLSteelImageResult m_EngineeringDrawing;

        /// <summary>
        /// 板件编号
        /// </summary>
        private long m_lSteelPlateID;
        /// <summary>
        /// BOM分类ID
        /// </summary>
        private long m_lSteelTypeID;

        /// <summary>
        /// 面板页面状态
        /// </summary>
        private FormulaPageMode FPageMode;

        private bool m_bInit = false;
        /// <summary>
        /// 子页面状态关键词
        /// </summary>
        private string m_skey;
        /// <summary>
        /// 是否为查看材料单
        /// </summary>
        private bool m_bIsViewMeterial = false;
        /// <summary>
        /// 构造参数
        /// </summary>
        private StringDict m_PageParm;
        private bool m_bShowUnitPage = false;
        private bool m_bOpenLightPage = false;
        private bool m_bGreenPage = false;
        private bool m_bSizePage = false;
        private bool m_bErrorPage = false;
        private bool m_bResultPage = false;
        private bool m_bSNPage = false;
        private bool m_bImagePage = false;
        private bool m_bInnerResultPage = false;

        /// <summary>
        /// 成品尺寸编号
        /// </summary>
        private string m_strBoardSizeCode = "";
        /// <summary>
        /// 成品数量编号
        /// </summary>
        private string m_strBoardAmountCode = "";
        /// <summary>
        /// 配板标签编号
        /// </summary>
        private string m_strBoardLabelCode = "";
        private string m_strSonKey = "";
        private string m_strBoardTypeCode = "";
        private string m_sDoorlock = "";


        /// <summary>
        /// 当前页页签改变事件处理
        /// </summary>
        public event EventHandler CalculateResultSelectedIndexChanged;
        /// <summary>
        /// TabFormulaCurrentCell发生改变事件处理
        /// </summary>
        public event TabFormulaCurrentCellHandler TabFormulaCurrentCellChanged;
        private bool m_bIsProgramUse;
        private DataTable m_dtCal = new DataTable();
        /// <summary>
        /// Gate for dgvExp_Leave: while false, leaving the condition grid rebuilds nothing, though
        /// editing the default text still does.
        /// </summary>
        private bool m_bHaveSln;
        private bool m_bHaveMachine;
        private bool m_bHaveCombin;

        private System.ComponentModel.IContainer components;
        private TabControl tcCalculateResult;
        private TabPage tbpUnit;
        private TSDataGridViewExt dgvUnit;
        private TabPage tbpCut;
        private TSDataGridViewExt dgvcutl;
        private TabPage tbpSize;
        private TSDataGridViewExt dgvSizeResult;
        private TabPage tbpSN;
        private TSDataGridViewExt dgvsn;
        private TabPage tbpWarning;
        private TSDataGridViewExt dgvwarning;
        private TabPage tbpInnerResult;
        private TSDataGridViewExt dgvInnerResult;
        private TabPage tbpDrawing;
        private TabPage tbpSNFormula;
        private TSSNFormula snfFormula;
        private TabPage tbpFormula;
        private TabPage tbpMaterial;
        private TSDataGridViewExt dgvMaterial;
        private TabPage tbpPart;
        private TSDataGridViewExt dgvPart;
        private TabPage tbpDoor;
        private TSDataGridViewExt dgvDoor;
        private TabPage tbpGreen;
        private TSDataGridViewExt dgvGreen;
        private TabPage tbpOpen;
        private TSDataGridViewExt dgvOpen;
        private TabPage tbpUtilityData;
        private TSDataGridViewExt dgvUtilityData;
        private Panel pnlSNFormula;
        private GroupBox grpSNFormula;
        private GroupBox grpSNDetail;
        private TabPage tbp_UnitSetting;
        private TabPage tbpImage;
        private TSSNFormula snfDetail;
        private TSDataGridViewExt dgvFormula;
        private Panel pnlExp;
        private GroupBox grpFormula;
        private GroupBox grpExp;
        private Button btn_IsUseLast;
        private Button btnApply;
        private GroupBox grpCondition;
        private GroupBox grpElse;
        private Label lblElse;
        private TextBox txtSimpleFoumula;
        private TSDataGridViewExt dgvExp;
        private TextBox txtResultFormula;
        private GroupBox grpResult;

        /// <summary>
        /// 创建TabFormula控件实例
        /// </summary>
        /// <param name="lBOMDoorHeaderID">BOM表（门板件）ID</param>
        /// <param name="lBOMHeaderID">BOM表ID（也就是部件ID）</param>
        /// <param name="IsViewMeterial">是否为查看材料单</param>
        /// <param name="eFormulaPageMode">公式表达式页面的状态</param>
        /// <param name="pageParm">PageSetting参数</param>
        public TSTabFormula(long lBOMDoorHeaderID, long lBOMHeaderID, Boolean IsViewMeterial, FormulaPageMode eFormulaPageMode, StringDict pageParm,int frmType)
        {
            // Stored before InitializeComponent runs, so the flag is already set while the
            // designer controls are created.
            m_bIsViewMeterial = IsViewMeterial;
            InitializeComponent();
            // May be null here; it is replaced with a new dictionary further down, so later code
            // can read m_PageParm without a null check.
            m_PageParm = pageParm;
            #region 初始化不同页面状态
            if (pageParm != null)
            {
                // The key must exist and hold non-empty text; Convert.ToInt64 throws on text that
                // is not a whole number, so a value such as "12a" stops the constructor.
                if ((pageParm.ContainsKey("BOMDoorHeaderID")) && !string.IsNullOrEmpty(pageParm["BOMDoorHeaderID"]))
                {
                    m_lSteelPlateID = Convert.ToInt64(pageParm["BOMDoorHeaderID"]);
                }
                // Only the key's presence matters; its value is never read, so even an empty value
                // turns program use on.
                if (pageParm.ContainsKey("IsProgramUse"))
                {
                    m_bIsProgramUse = true;
                }
            }

            if (pageParm != null)
            {
                // Four statuses (Completed, InStock, Planned, OutStock) all lead to "_Completed",
                // and any other text leads to "_Edit"; for example "Draft" gives "_Edit".
                if (pageParm.ContainsKey("BillStatus"))
                {
                    var str = pageParm["BillStatus"];
                    if ((BillStatus.Completed.ToString() == str))
                    {
                        m_skey = "_Completed";
                    }
                    else if ((BillStatus.InStock.ToString() == str))
                    {
                        m_skey = "_Completed";
                    }
                    else if ((BillStatus.Planned.ToString() == str))
                    {
                        m_skey = "_Completed";
                    }
                    else if ((BillStatus.OutStock.ToString() == str))
                    {
                        m_skey = "_Completed";
                    }
                    else
                    {
                        m_skey = "_Edit";
                    }
                }
            }
            else
            {
                m_skey = "_Edit";
            }
            // Catches the case where parameters were passed but hold no BillStatus key, which
            // leaves m_skey unset by the branches above.
            if (m_skey == null)
            {
                m_skey = "_Edit";
            }

            // Only when the caller passed no parameters does the dictionary get the single
            // "_ModuleLog" entry; a caller's own dictionary is kept as given, without that entry
            // added.
            if (m_PageParm == null)
            {
                m_PageParm = new StringDict();
                m_PageParm.Add("_ModuleLog", "产品信息");
            }
            #endregion

            // Viewing a material list uses the result-image control and wires its ImageChanged
            // event, while the other branch uses the image list control with no event. Each branch
            // writes its own set of code strings, and the material-list branch alone sets
            // m_strSonKey.
            if ((IsViewMeterial))
            {
                if (ApplicationPermission.App_PictureDefine && ApplicationPermission.HasPermission("M126.M"))
                {
                    m_EngineeringDrawing = new BLSteelImageResult();
                    m_EngineeringDrawing.BOMDoorHeaderID = 0L;
                    m_EngineeringDrawing.Dock = DockStyle.Fill;
                    m_EngineeringDrawing.ImageChanged += m_EngineeringDrawing_ImageChanged;
                    tbpDrawing.Controls.Add(m_EngineeringDrawing);
                }
                else
                {
                    // Without the picture feature and the permission, the drawing tab is taken out
                    // instead of being left empty.
                    tcCalculateResult.Controls.Remove(tbpDrawing);
                }
                m_strBoardSizeCode = "10027";
                m_strBoardAmountCode = "10028";
                m_strBoardLabelCode = "10029";
                m_strSonKey = "10030";
                m_strBoardTypeCode = "10112";
                // Only tbpSNFormula is removed in this branch, and only tbpSN in the other, so
                // exactly one of those two tabs is taken out at this point.
                tcCalculateResult.Controls.Remove(tbpSNFormula);
            }
            else
            {
                if (ApplicationPermission.App_PictureDefine && ApplicationPermission.HasPermission("M126.M"))
                {
                    m_ProductSteelImageList = new BOMSteelImageList();
                    m_ProductSteelImageList.BOMDoorHeaderID = 0L;
                    m_ProductSteelImageList.Dock = DockStyle.Fill;
                    tbpDrawing.Controls.Add(m_ProductSteelImageList);
                }
                else
                {
                    tcCalculateResult.Controls.Remove(tbpDrawing);
                }
                m_strBoardSizeCode = "10022";
                m_strBoardAmountCode = "10023";
                m_strBoardLabelCode = "10024";
                m_strBoardTypeCode = "10111";
                tcCalculateResult.Controls.Remove(tbpSN);
            }

            // Program use overrides only the size, amount and label codes chosen above; the board
            // type code and m_strSonKey keep the values from the branch that ran.
            if (m_bIsProgramUse)
            {
                m_strBoardSizeCode = "10072";
                m_strBoardAmountCode = "10073";
                m_strBoardLabelCode = "10074";
            }

            // These three assignments come before InitFoumula and SwitchPageMode, and all handler
            // wiring below comes after both calls, so none of those handlers runs for changes made
            // during setup.
            this.M_FormulaPageMode = eFormulaPageMode;
            this.BOMHeaderID = lBOMHeaderID;
            this.BOMDoorHeaderID = lBOMDoorHeaderID;
            InitFoumula();
            SwitchPageMode();

            tcCalculateResult.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
            dgvUnit.CurrentCellChanged += dgvUnit_CurrentCellChanged;
            dgvcutl.CurrentCellChanged += dgvcutl_CurrentCellChanged;
            dgvSizeResult.CurrentCellChanged += dgvSizeResult_CurrentCellChanged;

            dgvUnit.DataBindingComplete += dgvUnit_DataBindingComplete;
            dgvcutl.DataBindingComplete += dgvcutl_DataBindingComplete;
            dgvSizeResult.DataBindingComplete += dgvSizeResult_DataBindingComplete;
            dgvsn.DataBindingComplete += dgvsn_DataBindingComplete;
            dgvwarning.DataBindingComplete += dgvwarning_DataBindingComplete;
            dgvInnerResult.DataBindingComplete += dgvInnerResult_DataBindingComplete;

            dgvExp.CellValueChanged += dgvExp_CellValueChanged;
            dgvFormula.SelectionChanged += dgvFormula_SelectionChanged;
            dgvExp.Leave += dgvExp_Leave;
            this.txtSimpleFoumula.TextChanged += txtSimpleFoumula_TextChanged;
            btn_IsUseLast.Click += btn_IsUseLast_Click;

            // Form type 1 strips five more tabs, including the drawing tab even when the
            // permission check above kept it.
            if (frmType == 1)
            {
                tcCalculateResult.TabPages.Remove(tbpCut);
                tcCalculateResult.TabPages.Remove(tbpSize);
                tcCalculateResult.TabPages.Remove(tbpInnerResult);
                tcCalculateResult.TabPages.Remove(tbpSN);
                tcCalculateResult.TabPages.Remove(tbpDrawing);
            }

            // The flag starts false and is passed by ref, so the Formula tab stays only if the
            // setting lookup sets it to true.
            bool bShowNewFormula = false;
            ZalveZa.AppConfig.Settings.GetConfigValue("MMShowNewFormula", ref bShowNewFormula);
            if (!bShowNewFormula)
            {
                tcCalculateResult.TabPages.Remove(tbpFormula);
            }
        }

        /// <summary>
        /// 由条件行生成公式
        /// </summary>
        private void dgvExp_Leave(object sender, EventArgs e)
        {
            // Nothing is rebuilt when no formula row is current, since CurrentCellAddress.Y is -1
            // then and could not index the target cells.
            if (!m_bHaveSln) return;
            if (dgvFormula.CurrentCellAddress.Y < 0) return;
            string s = "";
            // Rows whose condition or value text is empty are skipped, so a half-filled row adds
            // no when clause.
            foreach (DataGridViewRow dr in dgvExp.Rows)
            {
                if (string.IsNullOrEmpty(dr.Cells["ConditionFormula"].Value.ToString()))
                    continue;
                if (string.IsNullOrEmpty(dr.Cells["ValueFormula"].Value.ToString()))
                    continue;
                s = s + " when " + dr.Cells["ConditionFormula"].Value.ToString() + " then " + dr.Cells["ValueFormula"].Value.ToString() + "\n";
            }
            // The default text goes into the else clause only when it holds more than whitespace.
            if (!string.IsNullOrEmpty(txtSimpleFoumula.Text.Trim()))
            {
                s = s + "\n else " + txtSimpleFoumula.Text;
            }
            // Example: one row with condition a>1 and value 2, plus default 3, gives "case \n
            // when a>1 then 2\n\n else 3 \n end". With no usable rows and a blank default, s stays
            // empty and both target cells are cleared.
            if (!string.IsNullOrEmpty(s))
            {
                s = "case \n " + s + " \n end";
            }
            txtResultFormula.Text = s;
            // The built expression goes to ParmFormula, while FinalFormula gets the raw default
            // text, which is untrimmed and written even when it is only whitespace.
            dgvFormula["ParmFormula", dgvFormula.CurrentCellAddress.Y].Value = s;
            dgvFormula["FinalFormula", dgvFormula.CurrentCellAddress.Y].Value = txtSimpleFoumula.Text;
        }

        /// <summary>
        /// 默认公式改变时重新生成公式
        /// </summary>
        private void txtSimpleFoumula_TextChanged(object sender, EventArgs e)
        {
            // Runs on each keystroke and does not check m_bHaveSln, so the current formula row is
            // rewritten even when leaving the condition grid would not rewrite it.
            if (dgvFormula.CurrentCellAddress.Y < 0) return;
            string s = "";
            // Builds the same when/then list as on leaving the condition grid, so edits to the
            // default text and edits to the condition rows give the same expression.
            foreach (DataGridViewRow dr in dgvExp.Rows)
            {
                if (string.IsNullOrEmpty(dr.Cells["ConditionFormula"].Value.ToString()))
                    continue;
                if (string.IsNullOrEmpty(dr.Cells["ValueFormula"].Value.ToString()))
                    continue;
                s = s + " when " + dr.Cells["ConditionFormula"].Value.ToString() + " then " + dr.Cells["ValueFormula"].Value.ToString() + "\n";
            }
            if (!string.IsNullOrEmpty(txtSimpleFoumula.Text.Trim()))
            {
                s = s + "\n else " + txtSimpleFoumula.Text;
            }
            if (!string.IsNullOrEmpty(s))
            {
                s = "case \n " + s + " \n end";
            }
            // Writing ParmFormula and FinalFormula here keeps the current row in step with the
            // text box while the user types, so the row never holds a stale expression.
            txtResultFormula.Text = s;
            dgvFormula["ParmFormula", dgvFormula.CurrentCellAddress.Y].Value = s;
            dgvFormula["FinalFormula", dgvFormula.CurrentCellAddress.Y].Value = txtSimpleFoumula.Text;
        }

        private void btn_IsUseLast_Click(object sender, EventArgs e)
        {
            MultiSubmitDetail();
        }
    }
}
