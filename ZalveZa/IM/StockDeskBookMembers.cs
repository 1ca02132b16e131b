// The stock book's (page 38006) pieces lost with its classes: the criteria's navigation names and the values the
// page and its query read (held by the criteria's own fields), the result's item tree (the page's tree and
// specification label, given to its constructor), and the navigator dialog the page's item, attribute and batch
// links open over the criteria's tables.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.IM.Adapter
{
    public partial class StockDeskBook_Criteria
    {
        /// <summary>The page's navigation, as SelectItem's NavigateType.</summary>
        internal enum NavigationKind
        {
            FirstItem = NavigateType.ItemFirst,
            PreviousItem = NavigateType.ItemPrev,
            NextItem = NavigateType.ItemNext,
            LastItem = NavigateType.ItemLast,
            Item = NavigateType.ItemSelect,
            FirstBatch = NavigateType.BatchFirst,
            PreviousBatch = NavigateType.BatchPrev,
            NextBatch = NavigateType.BatchNext,
            LastBatch = NavigateType.BatchLast,
            Batch = NavigateType.BatchSelect,
            FirstAttribute = NavigateType.AttribFirst,
            PreviousAttribute = NavigateType.AttribPrev,
            NextAttribute = NavigateType.AttribNext,
            LastAttribute = NavigateType.AttribLast,
            Attribute = NavigateType.AttribSelect
        }

        internal enum QueryModes
        {
            Normal
        }

        /// <summary>Set to Normal by the query before each query; nothing in the files reads it.</summary>
        internal QueryModes QueryMode;

        /// <summary>Shown then cleared by the page in place of AttributeText; nothing in the files sets it.</summary>
        internal string AttributeTempText = "";

        /// <summary>The second-unit columns' visibility: the criteria's DisplaySndQty box (that the in/out collection
        /// sets when it opens an item's book); shown when the object has no such box.</summary>
        internal bool IsShowSecondUnit
        {
            get
            {
                ZalveZa.UIControl.ITSEditor display = GetEditor("DisplaySndQty");
                return display == null || display.Checked;
            }
        }

        internal void Change(NavigationKind kind, int position)
        {
            SelectItem((NavigateType)kind, position);
        }

        internal bool IsShowAttribute { get { return m_DivideAttribute; } }
        internal bool IsShowBatch { get { return m_DivideBatch; } }
        internal bool ShowItemAttrib { get { return m_DisplayItemAttrib; } }
        internal bool ShowItemBatch { get { return m_DivideBatch; } }

        internal DataTable GetItemTable() { return m_ItemTable; }
        internal DataTable GetAttributeTable() { return m_AttribTable; }
        internal DataTable GetBatchTable() { return m_BatchTable; }

        internal int CurrentItemPosition { get { return m_ItemRow; } }
        internal int CurrentAttributePosition { get { return m_AttribRow; } }
        internal int CurrentBatchPosition { get { return m_BatchRow; } }

        internal string ItemText { get { return m_CurrentItemCode; } }
        internal string AttributeText { get { return m_CurrentAttrib; } }
        internal string BatchText { get { return m_CurrentBatch; } }

        internal string BeginFiscalYear { get { return m_FiscalYearFrom; } }
        internal string BeginFiscalPeriod { get { return m_FiscalPeriodFrom; } }
        internal string EndFiscalYear { get { return m_FiscalYearTo; } }
        internal string EndFiscalPeriod { get { return m_FiscalPeriodTo; } }
    }

    public partial class StockDeskBook_Result
    {
        private TreeView treeView;
        private Label lblItemModel;
        private StockDeskBook_Criteria dbcri;
        private TreeNode currentTopNode;
        private TreeNode currentNodeTree;
        private Color currentTopNodeColor = SystemColors.HotTrack;
        private Color currentNodeColor = SystemColors.ControlLight;
        private Color MC_clrClassFontColor = SystemColors.WindowText;
        private bool bTreeRefreshing;
        private string strSelectedItemRange = "";
        private DataView currentTreeNodeDataSet;
        private List<long> RowList = new List<long>();

        /// <summary>The page's grid, its item tree (selecting a node queries that item, expanding loads its
        /// children) and its specification label.</summary>
        public StockDeskBook_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, TreeView tree, Label itemModel)
            : this(dataGrid)
        {
            treeView = tree;
            lblItemModel = itemModel;
            treeView.AfterSelect += TreeView_AfterSelect;
            treeView.BeforeExpand += TreeView_BeforeExpand;
        }
    }
}

namespace ZalveZa.IM
{
    /// <summary>Lists a table's rows (their Name) and returns the position of the one chosen (-1 when none).</summary>
    internal class frmNavigator : Form
    {
        private readonly ListBox list = new ListBox();

        internal int SelectedPosition = -1;

        internal frmNavigator(DataTable table)
        {
            list.Dock = DockStyle.Fill;
            if (table != null)
                foreach (DataRow row in table.Rows)
                    list.Items.Add(row["Name"].ToString().TrimEnd());
            list.DoubleClick += delegate
            {
                SelectedPosition = list.SelectedIndex;
                DialogResult = DialogResult.OK;
            };
            Controls.Add(list);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
