/*
 * Builds and drives a panel for editing a bill's parameters. The constructor reads the page
 * parameters and app settings, works out the bill status and whether edit mode is allowed, then
 * wires the link labels and item panel and starts in common mode. The three batch links save
 * pending parameter edits first, then open TSBatchEditParm modally in one of three modes. Clicking
 * an item on pnlMove opens an item dialog for the DataRow in its Tag; on change it rebuilds that
 * parameter's editor in the shared _dic_Param_Editor map and refreshes the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceModel;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.AppShop;
using ZalveZa.UIBase_Perm.Utilities;
using ZalveZa.UIControl;
using ZalveZa.BD;
using ZalveZa.UIBase;
using ZalveZa.WP;
using ZalveZa.ReportExt;
using ZalveZa.BD.ReferTables.Panel;

using ZalveZa.CM.Controls;
using ZalveZa.UIControl.TSGridControl;
using ZalveZa.CM.ModifyBill;
using System.Linq;
using ZalveZa.DoorDesign;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIBase.BillTree;
using ZalveZa.BLSteel;

namespace ZalveZa.CM.ParmModule
{
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private List<Control> curControls;
        private Dictionary<int, DataTable> dicPosTypeRelationGameCode;
        private Dictionary<string, string> dicPropPosRelationOdd;
        /// <summary>
        /// Editors keyed by string, created empty in the constructor.
        /// </summary>
        private Dictionary<string, ITSEditor> dictEditedEditors;
        private Dictionary<string, ITSEditor> dictNewEditors;
        private List<string> flux;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel lkBatchEditParmFormula;
        private System.Windows.Forms.LinkLabel lkBatchEditParmPosition;
        private System.Windows.Forms.LinkLabel lkBatchResetBillParm;
        private System.Windows.Forms.LinkLabel lkCancelEdit;
        private System.Windows.Forms.LinkLabel lkChangeToCommon;
        private System.Windows.Forms.LinkLabel lkChangeToEdit;
        private System.Windows.Forms.LinkLabel lkSaveEdit;
        private System.Windows.Forms.LinkLabel lklParmValueLimit;
        private System.Windows.Forms.Panel pnlBom;
        private System.Windows.Forms.Panel pnlBottom;
        private ZalveZa.UIControl.TSAutoPanel pnlMove;
        private System.Windows.Forms.Timer timeFormulaLinkLabel;
        private ZalveZa.CM.Controls.TSAutoParam tsAutoParam;
        #region 属性
        /// <summary>
        /// Returns the live _dic_Param_Editor instance rather than a copy, so callers see and
        /// affect later replacements such as the one made in pnlMove_ItemClick.
        /// </summary>
        public Dictionary<string, ITSEditor> DictEditors
        {
            get { return _dic_Param_Editor; }
        }
        #endregion

        #region 构造函数
        public TSBillParmPanelEx(StringDict PageParam)
        {
            // The bill type id is fixed here before any page parameter is read.
            billTypeId = 40;

            // These collections are created before InitializeComponent so that they exist once
            // controls and handlers are in place.
            flux = new List<string>();

            mdicNCodeClassAndNCode = new Dictionary<int, DataView>();

            modifyBillIDs = "";

            dicPosTypeRelationGameCode = new Dictionary<int, DataTable>();

            dicPropPosRelationOdd = new Dictionary<string, string>();

            InitializeComponent();

            InitializeLostComponent();

            // Both values come from app settings and are passed by ref, so a field keeps its prior
            // value if the call leaves it unchanged.
            AppConfig.Settings.GetConfigValue("SMWoodParmCalculate", ref SMWoodParmCalculate);

            AppConfig.Settings.GetConfigValue("SysAccountType", ref accountType);

            modifyBillType = ModifyStatus.None;

            this.mPageParam = PageParam;

            this.curControls = new List<Control>();

            this.dictEditedEditors = new Dictionary<string, ITSEditor>();

            this.dictNewEditors = new Dictionary<string, ITSEditor>();

            this._Mode = EditorMode.Common;

            // Status defaults to CommonBill and is replaced only when the page parameters carry a
            // BillStatus key.
            billStatus = BillStatus.CommonBill.ToString();

            if (this.mPageParam.ContainsKey("BillStatus"))
            {
                billStatus = mPageParam["BillStatus"];
            }

            // Completed, InStock, OutStock and Planned bills all get the BillTypeIsSM flag written
            // into mPageParam, which the batch dialogs later receive.
            if (billStatus == BillStatus.Completed.ToString() || billStatus == BillStatus.InStock.ToString() || billStatus == BillStatus.OutStock.ToString() || billStatus == BillStatus.Planned.ToString())
            {
                this.mPageParam[GLView.BillTypeIsSM] = GLView.BillTypeIsSMValue;
            }

            if (this.mPageParam.ContainsKey("BillModifyStatus"))
            {
                modifyBillType = GetModifyBillType(mPageParam["BillModifyStatus"]);
            }

            // Any modify status other than None blocks switching to edit mode.
            if (!modifyBillType.Equals(ModifyStatus.None))
            {
                CanChangeToEditMode = false;
            }

            // Handlers are attached only after InitializeComponent has created the controls;
            // reordering these lines would dereference null fields.
            lkChangeToCommon.Click += new EventHandler(lkChangeToCommon_Click);
            lkChangeToEdit.Click += new EventHandler(lkChangeToEdit_Click);
            lkCancelEdit.LinkClicked += new LinkLabelLinkClickedEventHandler(lkCancelEdit_LinkClicked);
            lkSaveEdit.LinkClicked += new LinkLabelLinkClickedEventHandler(lkSaveEdit_LinkClicked);
            lkBatchEditParmFormula.Click += new EventHandler(lkBatchEditParmFormula_LinkClicked);
            lkBatchEditParmPosition.Click += new EventHandler(lkBatchEditParmPosition_LinkClicked);
            lkBatchResetBillParm.Click += new EventHandler(lkBatchResetBillParm_LinkClicked);
            tsAutoParam.AddExistsParamClick += new TSAutoParam.AddExistsParamEventHandler(tsAutoParam_AddExistsParam);
            tsAutoParam.ReturnNewParamHeader += new TSAutoParam.ReturnNewParamHeaderEventHandler(tsAutoParam_ReturnNewParamHeader);
            pnlMove.ItemClick += new TSDesignControlEventHandler(pnlMove_ItemClick);
            pnlMove.ItemDoubleClick += new TSDesignControlEventHandler(pnlMove_ItemDoubleClick);
            lklParmValueLimit.Click += new EventHandler(lklParmValueLimit_LinkClicked);

            // The panel opens in common mode, so only the link that switches to edit mode is
            // shown; lkChangeToEdit and lkChangeToCommon sit at the same position.
            lkChangeToCommon.Visible = false;
            lkChangeToEdit.Visible = true;
            lkSaveEdit.Visible = false;
            lkCancelEdit.Visible = false;
            lkBatchEditParmFormula.Visible = false;
            lkBatchEditParmPosition.Visible = false;
            lkBatchResetBillParm.Visible = false;

            // A height of zero collapses the BOM panel.
            pnlBom.Height = 0;
        }

        #endregion

        /// <summary>
        /// A double click is forwarded to the ItemClick event with the same arguments, and only
        /// when something has subscribed.
        /// </summary>
        void pnlMove_ItemDoubleClick(object e, TSDesignControlEventArgs o)
        {
            if (ItemClick != null)
            {
                ItemClick(e, o);
            }
        }

        /// <summary>
        /// Pending edits are saved before the dialog opens, and the cancel link is shown so the
        /// user can back out afterwards.
        /// </summary>
        void lkBatchEditParmPosition_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                PubFunc.UpdateTimeStamp("D10016_btnEditParm");
                this.SaveParmEdit();
                lkCancelEdit.Visible = true;

                TSBatchEditParm frmBatchEditParmFormula = new TSBatchEditParm(mPageParam, TSBatchEditParm.BatchEditType.EditPosition);
                frmBatchEditParmFormula.ShowDialog();
            }
            catch (Exception pe)
            {
                this.ShowErrorMessage(pe);
            }
        }

        /// <summary>
        /// Same sequence as the position batch edit, but the dialog opens in formula mode.
        /// </summary>
        void lkBatchEditParmFormula_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                PubFunc.UpdateTimeStamp("D10016_btnEditParm");
                this.SaveParmEdit();
                lkCancelEdit.Visible = true;

                TSBatchEditParm frmBatchEditParmFormula = new TSBatchEditParm(mPageParam, TSBatchEditParm.BatchEditType.EditParmFormula);
                frmBatchEditParmFormula.ShowDialog();
            }
            catch (Exception pe)
            {
                this.ShowErrorMessage(pe);
            }
        }

        /// <summary>
        /// Same sequence again, with the dialog in ResetBillParm mode.
        /// </summary>
        void lkBatchResetBillParm_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                PubFunc.UpdateTimeStamp("D10016_btnEditParm");
                this.SaveParmEdit();
                lkCancelEdit.Visible = true;

                TSBatchEditParm frmBatchEditParmFormula = new TSBatchEditParm(mPageParam, TSBatchEditParm.BatchEditType.ResetBillParm);
                frmBatchEditParmFormula.ShowDialog();
            }
            catch (Exception pe)
            {
                this.ShowErrorMessage(pe);
            }
        }

        void pnlMove_ItemClick(object sender, TSDesignControlEventArgs e)
        {
            try
            {
                // The clicked control's Tag must hold a DataRow; any other Tag leaves dataRow
                // null, and the resulting exception is shown by the catch below.
                DataRow dataRow = e.Control.Tag as DataRow;

                long BOMDoorParmID = Convert.ToInt64(dataRow["BOMDoorParmID"]);
                long BOMDoorHeaderID;
                string ParmCode;

                // A row without a BOMDoorHeaderID column stops here with a message to save first,
                // before any dialog opens.
                if (!dataRow.Table.Columns.Contains("BOMDoorHeaderID"))
                {
                    ZalveZa.WP.Bus.MessageBoxEx.Show("请先保存修改后再设置新参数内容");
                    return;
                }

                // A DBNull header id becomes 0, so a row with no header still opens the dialog.
                if (dataRow["BOMDoorHeaderID"] != System.DBNull.Value)
                {
                    BOMDoorHeaderID = Convert.ToInt64(dataRow["BOMDoorHeaderID"]);
                }
                else
                {
                    BOMDoorHeaderID = 0;
                }
                ParmCode = dataRow["BOMParmCode"].ToString().TrimEnd();

                // The trimmed code is stored as a global value before the dialog opens, so it is
                // set while the dialog runs.
                PubFunc.SetGlobalValue("ParmCode", ParmCode);

                CMItemParam_d frmItemParam = new CMItemParam_d(BOMDoorParmID, BOMDoorHeaderID);
                frmItemParam.ShowDialog();

                // If the dialog reports no change, the editors and the list are left untouched.
                if (!frmItemParam.IsChangeParm)
                {
                    return;
                }

                if (frmItemParam.DRParam != null)
                {
                    ITSEditorNew paramEditor = (ITSEditorNew)CreateEditor((DataRow)frmItemParam.DRParam);

                    // An editor replaces an entry only when its ParamName is already a key; a new
                    // name is not added here. EditedTime is stamped only for edited editors.
                    if (paramEditor != null && _dic_Param_Editor.ContainsKey(paramEditor.ParamName))
                    {
                        if (paramEditor.IsEdited)
                        {
                            paramEditor.EditedTime = DateTime.Now;
                        }

                        _dic_Param_Editor[paramEditor.ParamName] = (ITSEditor)paramEditor;
                    }
                }

                // The list refreshes after every reported change, even when DRParam was null and
                // no editor was replaced.
                RefreshParmList();
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Creates and lays out every control, and must run before any handler is wired. Layout is
        /// suspended while the controls are added, then resumed. tsAutoParam and the mode-switch
        /// links are placed directly on the panel rather than inside groupBox1.
        /// </summary>
        private void InitializeComponent()
        {
            this.timeFormulaLinkLabel = new System.Windows.Forms.Timer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlBom = new System.Windows.Forms.Panel();
            this.tsAutoParam = new ZalveZa.CM.Controls.TSAutoParam();
            this.pnlMove = new ZalveZa.UIControl.TSAutoPanel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lkCancelEdit = new System.Windows.Forms.LinkLabel();
            this.lkBatchEditParmFormula = new System.Windows.Forms.LinkLabel();
            this.lkBatchEditParmPosition = new System.Windows.Forms.LinkLabel();
            this.lkBatchResetBillParm = new System.Windows.Forms.LinkLabel();
            this.lkChangeToEdit = new System.Windows.Forms.LinkLabel();
            this.lkChangeToCommon = new System.Windows.Forms.LinkLabel();
            this.lkSaveEdit = new System.Windows.Forms.LinkLabel();
            this.lklParmValueLimit = new System.Windows.Forms.LinkLabel();
            this.groupBox1.SuspendLayout();
            this.pnlBom.SuspendLayout();
            this.pnlMove.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pnlBom);
            this.groupBox1.Controls.Add(this.pnlMove);
            this.groupBox1.Controls.Add(this.lkCancelEdit);
            this.groupBox1.Controls.Add(this.lkBatchEditParmFormula);
            this.groupBox1.Controls.Add(this.lkBatchEditParmPosition);
            this.groupBox1.Controls.Add(this.lkBatchResetBillParm);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(752, 365);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "单据参数修改";
            // 
            // pnlBom
            // 
            this.pnlBom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBom.Location = new System.Drawing.Point(3, 326);
            this.pnlBom.Name = "pnlBom";
            this.pnlBom.Size = new System.Drawing.Size(746, 36);
            this.pnlBom.TabIndex = 4;
            this.Controls.Add(this.tsAutoParam);
            // 
            // tsAutoParam
            // 
            this.tsAutoParam.Location = new System.Drawing.Point(170, -2);
            this.tsAutoParam.Name = "tsAutoParam";
            this.tsAutoParam.Size = new System.Drawing.Size(187, 19);
            this.tsAutoParam.TabIndex = 0;
            // 
            // pnlMove
            // 
            this.pnlMove.IsMoveParent = false;
            this.pnlMove.Controls.Add(this.pnlBottom);
            this.pnlMove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMove.Location = new System.Drawing.Point(3, 17);
            this.pnlMove.Name = "pnlMove";
            this.pnlMove.Size = new System.Drawing.Size(746, 309);
            this.pnlMove.TabIndex = 2;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 308);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(746, 1);
            this.pnlBottom.TabIndex = 1;
            // 
            // lkCancelEdit
            // 
            this.lkCancelEdit.AutoSize = true;
            this.lkCancelEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkCancelEdit.Location = new System.Drawing.Point(110, 0);
            this.lkCancelEdit.Name = "lkCancelEdit";
            this.lkCancelEdit.Size = new System.Drawing.Size(53, 12);
            this.lkCancelEdit.TabIndex = 3;
            this.lkCancelEdit.TabStop = true;
            this.lkCancelEdit.Text = "";
            // 
            // lkChangeToEdit
            // 
            this.lkChangeToEdit.AutoSize = true;
            this.lkChangeToEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkChangeToEdit.Location = new System.Drawing.Point(50, 0);
            this.lkChangeToEdit.Name = "lkChangeToEdit";
            this.lkChangeToEdit.Size = new System.Drawing.Size(89, 12);
            this.lkChangeToEdit.TabIndex = 0;
            this.lkChangeToEdit.TabStop = true;
            this.lkChangeToEdit.Text = "非常规明细";
            // 
            // lkBatchEditParmFormula
            // 
            this.lkBatchEditParmFormula.AutoSize = true;
            this.lkBatchEditParmFormula.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkBatchEditParmFormula.Location = new System.Drawing.Point(580, 0);
            this.lkBatchEditParmFormula.Name = "lkBatchEditParmFormula";
            this.lkBatchEditParmFormula.Size = new System.Drawing.Size(53, 12);
            this.lkBatchEditParmFormula.TabIndex = 0;
            this.lkBatchEditParmFormula.TabStop = true;
            this.lkBatchEditParmFormula.Text = "批量编辑参数公式";
            // 
            // lkBatchEditParmPosition
            // 
            this.lkBatchEditParmPosition.AutoSize = true;
            this.lkBatchEditParmPosition.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkBatchEditParmPosition.Location = new System.Drawing.Point(500, 0);
            this.lkBatchEditParmPosition.Name = "lkBatchEditParmPosition";
            this.lkBatchEditParmPosition.Size = new System.Drawing.Size(53, 12);
            this.lkBatchEditParmPosition.TabIndex = 0;
            this.lkBatchEditParmPosition.TabStop = true;
            this.lkBatchEditParmPosition.Text = "批量编辑参数位置";
            // 
            // lkBatchResetBillParm
            // 
            this.lkBatchResetBillParm.AutoSize = true;
            this.lkBatchResetBillParm.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkBatchResetBillParm.Location = new System.Drawing.Point(660, 0);
            this.lkBatchResetBillParm.Name = "lkBatchResetBillParm";
            this.lkBatchResetBillParm.Size = new System.Drawing.Size(53, 12);
            this.lkBatchResetBillParm.TabIndex = 0;
            this.lkBatchResetBillParm.TabStop = true;
            this.lkBatchResetBillParm.Text = "参数解锁";
            // 
            // lkChangeToCommon
            // 
            this.lkChangeToCommon.AutoSize = true;
            this.lkChangeToCommon.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkChangeToCommon.Location = new System.Drawing.Point(50, 0);
            this.lkChangeToCommon.Name = "lkChangeToCommon";
            this.lkChangeToCommon.Size = new System.Drawing.Size(100, 12);
            this.lkChangeToCommon.TabIndex = 1;
            this.lkChangeToCommon.TabStop = true;
            this.lkChangeToCommon.Text = "转换常规";
            // 
            // lkSaveEdit
            // 
            this.lkSaveEdit.AutoSize = true;
            this.lkSaveEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkSaveEdit.Location = new System.Drawing.Point(150, 0);
            this.lkSaveEdit.Name = "lkSaveEdit";
            this.lkSaveEdit.Size = new System.Drawing.Size(53, 12);
            this.lkSaveEdit.TabIndex = 2;
            this.lkSaveEdit.TabStop = true;
            this.lkSaveEdit.Text = "保存修改";
            // 
            // lklParmValueLimit
            // 
            this.lklParmValueLimit.AutoSize = true;
            this.lklParmValueLimit.Location = new System.Drawing.Point(550, 0);
            this.lklParmValueLimit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lklParmValueLimit.Name = "lklParmValueLimit";
            this.lklParmValueLimit.Size = new System.Drawing.Size(100, 23);
            this.lklParmValueLimit.TabIndex = 0;
            this.lklParmValueLimit.TabStop = true;
            this.lklParmValueLimit.Text = "参数值域设定";
            // 
            // TSBillParmPanelEx
            // 
            this.Controls.Add(this.lkChangeToCommon);
            this.Controls.Add(this.lkChangeToEdit);
            this.Controls.Add(this.lkSaveEdit);
            this.Controls.Add(this.groupBox1);
            this.Size = new System.Drawing.Size(752, 365);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlBom.ResumeLayout(false);
            this.pnlMove.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
