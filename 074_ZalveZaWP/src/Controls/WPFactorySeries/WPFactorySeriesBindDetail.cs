/*
 * A Windows Forms user control that declares as fields two split containers, two tab controls, a
 * set of TSDataGridViewExt grids with labels and buttons, two NewFormulaModuleMain instances and
 * two TSMovePanel instances. Construction runs InitializeComponent once, and Dispose later
 * releases the components container. Outside code reaches the control through LoadBindDetail,
 * which takes lngFactorySeriesID and lngDoorStructSeriesID, through Save, through the Editable
 * property and through the public mlngBOMDoorHeaderID field. The other members are private
 * handlers whose signatures match DataGridView cell and row events, button clicks and cell prompt
 * events from the ZalveZa controls library.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.WP.Controls.NewFormulaModule;

namespace ZalveZa.WP.Controls.WPFactorySeries
{
    public class WPFactorySeriesBindDetail : UserControl
    {
        #region 变量声明
        /// <summary>
        /// String-keyed lookup of TSDataGridViewExt grids, so code holding a key can reach a grid
        /// without naming its field.
        /// </summary>
        private Dictionary<string, ZalveZa.Controls.TSDataGridViewExt> m_Tree;
        private TSMovePanel m_MoveTipBarFixCost;
        private TSMovePanel m_MoveTipBarMaterielList;
        /// <summary>
        /// The BOM list and the schedule list each have their own NewFormulaModuleMain reference
        /// rather than sharing one instance.
        /// </summary>
        private NewFormulaModuleMain _bomListFormulaModuleMain;
        private NewFormulaModuleMain _scheduleListFormulaModuleMain;
        private bool isCustomized;

        /// <summary>
        /// Any caller can read and write this field, unlike the two series IDs below, which stay
        /// private and start at -1 until assigned.
        /// </summary>
        public long mlngBOMDoorHeaderID;
        long mlngFactorySeriesID = -1;
        long mlngDoorStructSeriesID = -1;

        /// <summary>
        /// Holds designer-created components for disposal; it may be null, which Dispose checks
        /// before using it.
        /// </summary>
        private IContainer components;
        private SplitContainer splitContainerMain;
        private GroupBox gbFixCost;
        private SplitContainer splitContainerFixCost;
        private ZalveZa.Controls.TSDataGridViewExt tsdgvFixCostList;
        private Label lblFixCostTitle;
        private GroupBox gbFixBOM;
        private SplitContainer splitContainerFixBOM;
        private ZalveZa.Controls.TSDataGridViewExt tsdgvBOMList;
        private Label lblFixBOMTitle;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabControl tabControl2;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private ZalveZa.Controls.TSDataGridViewExt tsdgvList1;
        private ZalveZa.Controls.TSDataGridViewExt tsdgvList2;
        private ZalveZa.Controls.TSDataGridViewExt tsdgvList3;
        private ZalveZa.Controls.TSDataGridViewExt tsdgvList4;
        private ZalveZa.Controls.TSDataGridViewExt tsdgvList5;
        private ZalveZa.Controls.TSDataGridViewExt tsdgvList6;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private TabPage tabPageSchedule;
        private ZalveZa.Controls.TSDataGridViewExt tsdgvScheduleList;
        private TabPage tabPage7;
        private ZalveZa.Controls.TSDataGridViewExt tsdgvList7;
        private Button button5;
        private Button button6;
        #endregion 变量声明
        /// <summary>
        /// InitializeComponent runs once per instance, before any caller can reach LoadBindDetail,
        /// Save or Editable.
        /// </summary>
        public WPFactorySeriesBindDetail()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Reads as true on every call; a value assigned through the setter is not stored, so later
        /// reads still give true.
        /// </summary>
        public bool Editable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        private void tbtnEditFixCost_Click(object sender, EventArgs e)
        {
        }

        private void tbtnSaveFixCost_Click(object sender, EventArgs e)
        {
        }

        private void tbtnCancelEditFixCost_Click(object sender, EventArgs e)
        {
        }

        private void tbtnDeleteFixCost_Click(object sender, EventArgs e)
        {
        }

        private void tsdgvFixCostList_CellValueChanged(object sender, 
            DataGridViewCellEventArgs e)
        {
        }

        private void tsdgvFixCostList_CellDoubleClick(object sender, 
            DataGridViewCellEventArgs e)
        {
        }
        
        private void CellPromptBizObj_SelectionApply(object sender, 
            UIOpenResultEventArgs e)
        {
        }

        private void CellPromptBizObj_InitDialogComplete(object sender, 
            UIOpenResultEventArgs e)
        {
        }
        
        private void CellPromptBizObj_Create(object sender, 
            UIOpenResultEventArgs e)
        {
        }

        private void CellPromptBizObjColumn_ParmsNeed(object sender, 
            ZalveZa.Controls.CellPromptParmsNeedArgs e)
        {
        }

        private void CellPromptBizObjColumn_BizObjCreated(object sender, 
            ZalveZa.Controls.CellPromptBizObjCreatedArgs e)
        {
        }

        public void LoadBindDetail(long lngFactorySeriesID, 
            long lngDoorStructSeriesID)
        {
        }

        public void Save()
        {
        }

        private void tbtnEditFixBOM_Click(object sender, EventArgs e)
        {
        }

        private void tbtnCancelEditFixBOM_Click(object sender, EventArgs e)
        {
        }

        private void tbtnSaveFixBOM_Click(object sender, EventArgs e)
        {
        }

        private void tbtnDeleteFixBOM_Click(object sender, EventArgs e)
        {
        }

        private void tsdgvBOMList_RowsAdded(object sender, 
            DataGridViewRowsAddedEventArgs e)
        {
        }

        private void tsdgvScheduleList_RowsAdded(object sender, 
            DataGridViewRowsAddedEventArgs e)
        {
        }

        /// <summary>
        /// Standard dispose pattern: the components container is released only when disposing is
        /// true, and base.Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // With disposing false, as on a finalizer path, managed objects are left alone; the
            // null check covers an instance whose container was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs last so the base UserControl releases its handle and child controls after this
            // class has released its own components.
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion
    }
}
