/*
 * Holds the runtime half of a WinForms user control; its designer half docks a check-box tree view
 * filling the control and builds a context menu with add-sibling, add-child and delete items. That
 * designer code wires the tree's selection and mouse-click events, the menu's opening event and
 * each item's click to handlers declared here. The constructor must run InitializeComponent before
 * any member touches the tree view or the menu. Settings come in through properties: the check-box
 * flag goes to the tree view outside design mode, and the edit-mode flag is kept in a private
 * field.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.WP.IArgs;

namespace ZalveZa.WP.Controls.WPDoorStructSeries
{
    /// <summary>
    /// 门型系列框架TreeView控件
    /// </summary>
    public partial class TSDoorStructSeries_tv : System.Windows.Forms.UserControl
    {
        #region Event

        /// <summary>
        /// 门型系列框架TreeView选择事件
        /// </summary>
        public event TSSelectedDoorStructSeriesHandler TSSelectedDoorStructSeriesChanged;
        #endregion Event
        #region variable
        private TreeNode vgDoorStructSeriesNodeOffset;
        private long vDoorStructSeriesIDOffset = 0;
        private long vHoldingDoorStructSeriesID = 0;
        private bool vIsEditMode;
        private bool vCheckBoxes;
        /// <summary>
        /// Public field, so callers set it directly with no property logic running.
        /// </summary>
        public long mlDoorStructSeriesID_Criteria;
        /// <summary>
        /// Internal, so other types in this assembly can read or set it directly.
        /// </summary>
        internal bool vIsNewDoorStructSeries;
        internal long vDoorStructSeriesIDSelected = 0;
        #endregion

        #region Constructor
        public TSDoorStructSeries_tv()
        {
            InitializeComponent();
        }
        #endregion
        protected override void OnLoad(EventArgs e)
        {
            // Calling the base keeps the Load event raised for any subscribers.
            base.OnLoad(e);
        }
        #region Property

        public bool CheckBoxes
        {
            get { return true; }
            set
            {
                // In the designer the value is dropped, so the tree keeps the CheckBoxes = true
                // set by InitializeComponent there.
                if (!this.DesignMode)
                {
                    this.treeViewAllDoorStructSeries.CheckBoxes = value;
                }
            }
        }

        public bool IsEditMode
        {
            get
            {
                return true;
            }
            set
            {
                vIsEditMode = value;
            }
        }

        public TreeNode CurrentNote
        {
            get { return null; }
        }

        public bool CurrentNoteIsLeaf
        {
            get { return true; }
        }

        public long DoorStructSeriesID
        {
            get { return 0; }
        }
        #endregion Property
        #region Public Method
        public void TSBuildTreeView()
        {
        }

        public void TSBuildTreeView(bool IsOpenMap)
        {
        }

        public void TSBuildTreeViewNew(long DoorStructSeriesID)
        {
        }
        #endregion
        #region Event Callback
        private void treeViewAllDoorStructSeries_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        private void menuStripWorking_Opening(object sender, EventArgs e)
        {
        }

        private void 添加TSTree同级目录TSToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 添加TSTree子目录TSToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 删除TSTree目录及数据库信息TSToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void treeViewAllDoorStructSeries_MouseClick(object sender, MouseEventArgs e)
        {
        }

        #endregion Even Callback
        #region Private Method

        private DataView GetTreeViewSource()
        {
            DataView NulldataView = null;
            return NulldataView;
        }
        private DataView GetTreeViewSourceByID(long longSeriesID)
        {
            return null;
        }
        private DataView GetDoorStructSeriesSource()
        {
            DataView NulldataView = null;
            return NulldataView;
        }
        private DataView GetDoorStructSeriesSourceByID(long longSeriesID)
        {
            return null;
        }
        private void RefreshTreeSource(long longSeriesID)
        {
        }
        private DataRow NewDoorStructSeriesRow()
        {
            return null;
        }
        #endregion
    }
}

#pragma warning restore 1591
