/*
 * Shows a dialog with a tree of series and doors and writes the checked door header IDs, with the
 * originating header ID, through a stored-procedure call. The constructor reads page parameters
 * into fields, fills the tree through BuildTreeViewCommonHelper and only then wires the event
 * handlers. The m_IsFromWP flag picks which of two data sources builds the tree. Checking a node
 * pushes its state down to every descendant. Saving walks the tree from its first root to build a
 * comma-separated ID list, sends it as a one-row DataTable and closes the page when no error
 * message comes back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalveZa.BD.Controls
{
    public class TSFactorySeriesAndBOMSelect : UIPageBase
    {
         /// <summary>
         /// Compared in btnSave_Click, where only this default value leads to a save. The "SPType"
         /// parameter can override it.
         /// </summary>
         int m_SPType = 1001216;
         /// <summary>
         /// Stays 0 when the "BOMDoorHeaderID" parameter is missing or empty.
         /// </summary>
         long m_OriginalBOMDoorHeaderID;
         bool m_IsFromWP = false;
         string m_PageTitle = "批量应用到其他公式";

         private IContainer components = null;
         private ERPToolStrip erpToolStrip1;
         private ToolStripButton btnClose;
         private ToolStripButton btnSave;
         private Panel pnlMain;
         private TreeView WPTreeView;

       public TSFactorySeriesAndBOMSelect(StringDict pageParms) 
            :base()
        {
            InitializeComponent();
            if (pageParms.ContainsKey("BOMDoorHeaderID"))
            {
                if (pageParms["BOMDoorHeaderID"] != "")
                {
                    // Convert.ToInt64 throws on non-numeric text. The constructor has no try
                    // block, so that error escapes to the caller.
                    m_OriginalBOMDoorHeaderID = Convert.ToInt64(pageParms["BOMDoorHeaderID"]);
                }
            }
            if (pageParms.ContainsKey("IsFromWP"))
            {
                if (pageParms["IsFromWP"] == "1")
                {
                    m_IsFromWP = true;
                }
            }
            if (pageParms.ContainsKey("TreeCheckBox"))
            {
                if (pageParms["TreeCheckBox"] != "")
                {
                    WPTreeView.CheckBoxes = pageParms["TreeCheckBox"] == "1";
                }
            }
            if (pageParms.ContainsKey("PageTitle"))
            {
                if (pageParms["PageTitle"] != "")
                {
                    m_PageTitle = pageParms["PageTitle"];
                }
            }
            if (pageParms.ContainsKey("SPType"))
            {
                if (pageParms["SPType"] != "")
                {
                    // int.Parse throws on non-numeric text, just like the header ID parse above.
                    m_SPType = int.Parse(pageParms["SPType"]);
                }
            }

            WPTreeView.CheckBoxes = true;
            // The tree is built before AfterCheck is wired, so any Checked values set during
            // building do not cascade.
            LoadTreeView();

            btnClose.Click += new EventHandler(btnClose_Click);
            btnSave.Click += new EventHandler(btnSave_Click);
            WPTreeView.AfterCheck += new TreeViewEventHandler(WPTreeView_AfterCheck);

            this.DialogSizeAuto = true;
            this.PageTitle = m_PageTitle;
        }


         public override void PreShowPage()
         {
             base.PreShowPage();
             // Signals that the page is ready only after the base class has finished its own
             // preparation.
             UIReadyEventArgs e = new UIReadyEventArgs();
             this.OnPageReady(e);

         }

         /// <summary>
         /// Setting Checked on a child raises AfterCheck again for that child, so the handler runs
         /// once more for each node in the subtree. The final state is the same either way.
         /// </summary>
         private void WPTreeView_AfterCheck(object sender, TreeViewEventArgs e)
         {
             try
             {
                 bool nodechecked = e.Node.Checked;
                 CheckAllParentNode(e.Node, nodechecked);
             }
             catch (Exception ex)
             {
                 // Display the error message
                 WinFunction.DealWithError(ex);
             }
         }

        /// <summary>
        /// Despite its name, this walks downward: it recursively sets every descendant to pChecked
        /// and leaves the node itself and its parents untouched.
        /// </summary>
        private void CheckAllParentNode(TreeNode pTreeNode, bool pChecked)
        {
            foreach (TreeNode childTreeNode in pTreeNode.Nodes)
            {
                childTreeNode.Checked = pChecked;
                CheckAllParentNode(childTreeNode, pChecked);
            }
        }


         private void btnSave_Click(object sender, EventArgs e)
         {
             try
             {
                 // Any other type value makes the save button do nothing.
                 switch (m_SPType)
                 {
                     case 1001216://保存到别的毛坯门
                         {
                             Save_BOM_LinkEntityDoor();
                             break;
                         }
                     default:
                         {
                             break;
                         }
                 }
             }
             catch (Exception ex)
             {
                 // Display the error message
                 WinFunction.DealWithError(ex);
             }
         }

         private void btnClose_Click(object sender, EventArgs e)
         {
             try
             {
                 this.Close();
             }
             catch (Exception ex)
             {
                 // Display the error message
                 WinFunction.DealWithError(ex);
             }
         }
         /// <summary>
         /// Visits only the children of pTreeNode, not the node itself. If a child's Tag is not a
         /// DataRow, the loop continues and skips that child's whole subtree. For example, checked
         /// children with IDs 12 and then 34 produce "12,34".
         /// </summary>
         private void GetSelectedDoorHeaderID(TreeNode pTreeNode, ref string m_DoorHeaderIDs)
         {
             foreach (TreeNode childTreeNode in pTreeNode.Nodes)
             {
                 DataRow dr = childTreeNode.Tag as DataRow;

                 if (dr == null)
                 {
                     continue;
                 }

                 if (dr.Table.Columns.Contains("BOMDoorHeaderID"))
                 {
                     if (childTreeNode.Checked == true)
                     {
                         string doorID = dr["BOMDoorHeaderID"].ToString().Trim();

                         // A comma goes only between entries, so the first ID gets no leading
                         // separator.
                         if (m_DoorHeaderIDs != "")
                         {
                             m_DoorHeaderIDs = m_DoorHeaderIDs + ",";
                         }

                         m_DoorHeaderIDs = m_DoorHeaderIDs + doorID;
                     }
                 }


                 // The search descends even under unchecked nodes, so a checked node below an
                 // unchecked parent is still collected.
                 if (childTreeNode.Nodes.Count > 0)
                 {
                     GetSelectedDoorHeaderID(childTreeNode, ref m_DoorHeaderIDs);
                 }
             }
         }

         private void LoadTreeView()
         {
             if (m_IsFromWP)
             {
                 // WP mode builds the tree from three views; the other branch uses the BOM door
                 // tree views.
                 DataView dvDoorStructSeries = BuildTreeViewCommonHelper.WPDoorStructSeries_GetAll();
                 DataView dvFactorySeriesLevel = BuildTreeViewCommonHelper.WPFactorySeriesLevel_GetAll();
                 DataView dvFactorySeries = BuildTreeViewCommonHelper.WPFactorySeries_GetAll();
                 BuildTreeViewCommonHelper.BuildWPTreeView(WPTreeView, dvDoorStructSeries, dvFactorySeriesLevel, dvFactorySeries);
             }
             else
             {
                 DataView dvSeries = null;
                 DataView dvSeriesLevel = null;
                 DataView dvBOMDoor = null;
                 BuildTreeViewCommonHelper.getBOMDoorTree(out dvSeries, out dvSeriesLevel, out dvBOMDoor);
                 BuildTreeViewCommonHelper.BuildBOMTreeView(WPTreeView, dvSeries, dvSeriesLevel, dvBOMDoor);
             }
         }

         private void Save_BOM_LinkEntityDoor() 
        {
            // Only WPTreeView.Nodes[0] is searched. If the tree is empty, the index throws, and
            // btnSave_Click catches and reports it.
            string m_SelectedDoorHeaderIDs = "";
            //Step 1
            //获得已选中的产品毛坯ID列表
            GetSelectedDoorHeaderID(WPTreeView.Nodes[0], ref m_SelectedDoorHeaderIDs);

            //Step 2
            DataTable dt = new DataTable();
            // The procedure's input is a single row holding the original ID and the
            // comma-separated list. The list is empty when nothing is checked.
            dt.Columns.Add("OriginalBOMDoorHeaderID", typeof(long));
            dt.Columns.Add("BOMDoorHeaderIDs", typeof(string));

            DataRow dr = dt.NewRow();

            dr["OriginalBOMDoorHeaderID"] = m_OriginalBOMDoorHeaderID;
            dr["BOMDoorHeaderIDs"] = m_SelectedDoorHeaderIDs;

            dt.Rows.Add(dr);

            dt.AcceptChanges();

            DataView objParamters_Result = null;
            DataSet dsResult = null;
            string msg = null;

            // A non-empty msg from the call is treated as failure. The other results are not read.
            ClientExcuteSQL.ExecuteSP(1001216, dt, ref objParamters_Result, ref dsResult, ref msg);

            // On failure the dialog stays open so the selection can be changed and saved again.
            if (!string.IsNullOrEmpty(msg))
            {
                WinFunction.ShowErrorMessage(msg);
                return;
            }

            WinFunction.ShowNormalMessage("应用成功");
            this.Close();
        }  

        /// <summary>
        /// Disposes the designer container only for explicit disposal, then lets the base class
        /// clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree control's Name is "tvMain", while the code refers to it as WPTreeView. Both
        /// buttons have empty text and take their icons from the resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TSFactorySeriesAndBOMSelect));
            this.erpToolStrip1 = new ERPToolStrip();
            this.btnClose = new ToolStripButton();
            this.btnSave = new ToolStripButton();
            this.pnlMain = new Panel();
            this.WPTreeView = new TreeView();
            this.erpToolStrip1.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // erpToolStrip1
            // 
            this.erpToolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnClose,
            this.btnSave});
            this.erpToolStrip1.Location = new Point(0, 0);
            this.erpToolStrip1.Name = "erpToolStrip1";
            this.erpToolStrip1.Size = new Size(371, 35);
            this.erpToolStrip1.TabIndex = 3;
            this.erpToolStrip1.Text = "erpToolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = (Image)resources.GetObject("btnClose.Image");
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // btnSave
            // 
            this.btnSave.Image = (Image)resources.GetObject("btnSave.Image");
            this.btnSave.ImageAlign = ContentAlignment.TopCenter;
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(33, 32);
            this.btnSave.Text = "";
            this.btnSave.TextAlign = ContentAlignment.BottomCenter;
            this.btnSave.TextImageRelation = TextImageRelation.Overlay;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.WPTreeView);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 35);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(371, 561);
            this.pnlMain.TabIndex = 4;
            // 
            // tvMain
            // 
            this.WPTreeView.Dock = DockStyle.Fill;
            this.WPTreeView.Location = new Point(0, 0);
            this.WPTreeView.Name = "tvMain";
            this.WPTreeView.Size = new Size(371, 561);
            this.WPTreeView.TabIndex = 0;
            // 
            // TSFactorySeriesAndBOMSelect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.erpToolStrip1);
            this.Name = "TSFactorySeriesAndBOMSelect";
            this.Size = new Size(371, 596);
            this.erpToolStrip1.ResumeLayout(false);
            this.erpToolStrip1.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
