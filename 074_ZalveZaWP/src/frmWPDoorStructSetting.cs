/*
 * A document page that, on load, fills its tree with the structure units of the document item
 * currently selected in the door designer's searcher. A left-button press on the tree node
 * labelled "门操作" opens a modal production list dialog for that same item. The door-location menu
 * item passes its click on to the general-structure handler. A DataView over the designer's CAD
 * part structure table can also be built.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.ControlUI.ShowForm;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.DoorDesign;

namespace ZalveZa.WP
{
    public partial class frmWPDoorStructSetting : UIPageBase
    {
        /// <summary>
        /// Page parameters go to the base page first, then InitializeComponent creates the
        /// designer-defined controls, including the tree used in OnLoad.
        /// </summary>
        public frmWPDoorStructSetting(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
        public override void PreShowPage()
        {
        }

        private void tsmtslDocProduct_save_Click(object sender, EventArgs e)
        {
        }

        private void tsmtslDocProduct_cancal_Click(object sender, EventArgs e)
        {
        }

        #region 加载位置点列表
        /// <summary>
        /// The tree is filled before base.OnLoad runs, so whatever the base load step does sees an
        /// already populated tree.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this.TSBuildTreeView();

            base.OnLoad(e);
        }

        /// <summary>
        /// 填充已重构的结构单元树树状列表
        /// </summary>
        public void TSBuildTreeView()
        {
            // The tree is keyed by the GUID of the searcher's current document item, so that item
            // must be set before the page loads.
            string ownerGUID = TSDoorDesigner.Instance.DoorSearcher.CurrentDocItem.GUID;
            this.tsmtvDoor.TSBuildTreeView(ownerGUID, true);
        }

        /// <summary>
        /// 填充门结构大数据表
        /// </summary>
        /// <returns></returns>
        private DataView BuildTSCADPartStructDataView()
        {
            // With an empty filter, an empty sort and CurrentRows, the view shows every current
            // row in table order, including added and modified rows but not deleted ones.
            DataView dv = new DataView(TSDoorDesigner.Instance.DoorData.TechCADPartsStructInfo.Table, "", "", DataViewRowState.CurrentRows);
            return dv;
        }

        #endregion

        #region  点击树状列表各个构件节点实现相应功能

        private void tsmtvDoor_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button is handled, and the node is chosen by its displayed text.
            if (e.Button == MouseButtons.Left)
            {
                string nodeName = this.tsmtvDoor.TSSelectedNode.Text;
                switch (nodeName)
                {
                    case"门操作":
                        frmDocProductionListInfor fdp = new frmDocProductionListInfor(null,null, TSDoorDesigner.Instance.DoorSearcher.CurrentDocItem);
                        fdp.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                        fdp.ShowDialog();
                        // A form shown with ShowDialog is not disposed when it closes, so it is
                        // disposed here once the modal loop returns.
                        fdp.Dispose();
                        break;
                }
            }
        }

        

        private void tsmtvDoor_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void tsmtslCADTree_DoorLocation_Click(object sender, EventArgs e)
        {
            // The door-location menu item reuses the general-structure handler with the same
            // sender and arguments.
            this.tscmnGeneralStruct_Click(sender, e);
            
        }

        private void tscmnGeneralStruct_Click(object sender, EventArgs e)
        {
            
        }

        private void tscmnAluminiumAlloyStruct_Click(object sender, EventArgs e)
        {
            
        }
       
        #endregion

        #region 构件信息弹出框的鼠标选择功能
        private void tsmtDoorRect_MouseDown(object sender, EventArgs e)
        {
           

        }
        private void tsmtDoorRect_MouseEnter(object sender, EventArgs e)
        {
            
        }
        private void tsmtDoorRect_MouseLeave(object sender, EventArgs e)
        {
        }



#endregion

        #region 构件信息弹出框的按钮点击事件


        private void tbtnCut_Click(object sender, EventArgs e)
        {
        }
        private void tbtnModify_Click(object sender, EventArgs e)
        {
        }
        private void tbtnCopy_Click(object sender, EventArgs e)
        {
        }
        private void tbtnPartInfor_Click(object sender, EventArgs e)
        {
        }
        private void tbtnRectTes_Click(object sender, EventArgs e)
        {
        }
        private void tbtnSure_Click(object sender, EventArgs e)
        {

        }
        #endregion

    }
}
