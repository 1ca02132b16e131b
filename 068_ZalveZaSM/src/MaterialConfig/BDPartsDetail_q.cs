///////////////////////////////////////////////////////////////////////////////
///产品信息_原材料配件_界面
///////////////////////////////////////////////////////////////////////////////
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.Presentation;
using System.Data;
using ZalveZa.UIBase;
using ZalveZa.WP;
using ZalveZa.UIBase_Perm;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using ZalveZa.Jalnelia.Public.Docking.Helpers;
using ZalveZa.Jalnelia.Public.Docking.Enums;

namespace ZalveZa.SM.MaterialConfig
{
    public partial class BDPartsDetail_q : UIQueryPerm
    {
        /// <summary>
        /// Set in OnGetAdapterResult, which binds it to grdMain and tvList; TransferItemSeries
        /// reads the selected rows through it, so that method needs a result to have been created
        /// first.
        /// </summary>
        private Adapter.BDPartsDetail_Result mBDPartsDetail_Result;
        /// <summary>
        /// Set in OnGetPresentationQuery; TransferItemSeries calls PerformQuery on it to reload the
        /// grid after a move dialog closes.
        /// </summary>
        internal Presentation.BDPartsDetail_Query mBDPartsDetail_Query;

        private string mT_TableCtrlName;
        private string mSys_MenuID;
        private string menuID;
        private string lnc_ActionTitle;
        /// <summary>
        /// Collects each selected row's NCode followed by a comma for the log text, so rows A and B
        /// give "A,B,".
        /// </summary>
        private string mTransfer_NCode_Buf = "";

        /// <summary>
        /// Created with the page but only placed in a form outside prompt mode; m_SelectionChanged
        /// feeds it the item id of the current grid row.
        /// </summary>
        private ItemImageConfig m_ItemImageConfig = new ItemImageConfig();

        public BDPartsDetail_q()
        {
            InitializeComponent();
            // The layout depends on PageParms, so it is chosen in the Load handler rather than
            // here.
            this.Load += new EventHandler(BDPartsCheck_Q_Load);
        }

        private void BDPartsCheck_Q_Load(object sender, EventArgs e)
        {
            InitTreeView();
            // In prompt mode ("_PromptMode" is "1") the grid replaces the dock container in the
            // right panel and the docked forms and image panel are never built.
            if (PageParms.ContainsKey("_PromptMode") && PageParms["_PromptMode"] == "1")
            {
                pnlButton.Visible = true;
                splitContainer1.Panel2.Controls.Remove(dockContainer);
                splitContainer1.Panel2.Controls.Add(grdMain);
            }
            else
            {
                pnlButton.Visible = false;
                InitTableForm();
                // InitTableForm must run first, because it creates m_frmGrid and m_frmDoorConfig.
                m_frmGrid.Controls.Add(grdMain);
                m_frmDoorConfig.Controls.Add(m_ItemImageConfig);
                m_ItemImageConfig.Dock = DockStyle.Fill;
            }
            // The handler is attached in both modes, so it checks prompt mode again itself.
            grdMain.CurrentCellChanged += new EventHandler(m_SelectionChanged);
        }

        private void InitTreeView()
        {
            tvList.TreeType = 4;
            tvList.RootName = "配件及辅料分类";
            tvList.SelectedItemTitle = "所属分类：";
            tvList.TVNCodeClassID = 2067;
            // The filter string becomes "NCodeClassID=2067" with the class id set just above.
            DataView mDataView = tvList.GetNCodeTVDataByView(1006601, "NCodeClassID=" + tvList.TVNCodeClassID);
            tvList.TreeViewDataSource = mDataView;
            // The rebuild runs after the data source is assigned so the tree shows the filtered
            // nodes.
            tvList.ReBuldTreeView();
        }

        #region 属性
        protected override Type PresentationQueryType
        {
            get { return typeof(Presentation.BDPartsDetail_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(Adapter.BDPartsDetail_Result); }
        }

        protected override ZalveZa.IAdapter.IAdapterResult OnGetAdapterResult(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            // The result wraps the grid and tree, and the field keeps it for TransferItemSeries.
            mBDPartsDetail_Result = new Adapter.BDPartsDetail_Result(grdMain, tvList);
            return mBDPartsDetail_Result;
        }

        protected override PresentationQuery OnGetPresentationQuery()
        {
            // The "as" cast yields null if the base query is not a BDPartsDetail_Query.
            mBDPartsDetail_Query = base.OnGetPresentationQuery() as Presentation.BDPartsDetail_Query;
            return mBDPartsDetail_Query;
        }
        #endregion

        #region 界面高级查询
        public void TransferItemSeries()
        {
            // Cleared on each call so log text from an earlier move is not carried over.
            mTransfer_NCode_Buf = "";
            List<DataRow> mListRow = mBDPartsDetail_Result.ReadSelectedLine();
            int nColWidth = 2067;

            string mW_NCode_Buf = "";
            string m_NCodeItemID = "";
            // Ids are joined with a comma only between items, so ids 5 and 9 give "5,9", while
            // NCodes always get a trailing comma.
            foreach (DataRow mDataRow in mListRow)
            {
                if (nColWidth == 3)
                {
                    m_NCodeItemID = mDataRow["ItemNCodeID"].ToString().TrimEnd();
                }
                else
                {
                    m_NCodeItemID = mDataRow["NCodeItemID"].ToString().TrimEnd();
                }

                if (mW_NCode_Buf != "")
                {
                    mW_NCode_Buf += ",";
                }
                mW_NCode_Buf += m_NCodeItemID;
                mTransfer_NCode_Buf += mDataRow["NCode"].ToString() + ",";
            }

            // No selected rows leaves the id list empty, so an error is shown and nothing is
            // logged or opened.
            if (mW_NCode_Buf == "")
            {
                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }

            mT_TableCtrlName = "原材料";
            mSys_MenuID = "操作";
            menuID = "系统管理_基础资料_原材料_移动（配件）";
            lnc_ActionTitle = String.Format("对产品信息原材料配件界面中选中【配件编码】为{0}数据行进行移动", mTransfer_NCode_Buf);

            // The move is logged before the dialog opens, so it is recorded even if the dialog is
            // cancelled.
            CommonHelper.SysLog(mT_TableCtrlName, mSys_MenuID, menuID, lnc_ActionTitle);

            // The dialog gets the comma-joined id list and the value 2067.
            BDTransferMeterial mForm = new BDTransferMeterial(mW_NCode_Buf, nColWidth);
            RequestPage.ShowDialogPage(mForm);
            // The query reruns after the dialog closes so moved rows leave or change in the grid.
            mBDPartsDetail_Query.PerformQuery();
        }
        #endregion


        #region 图片设置
        private void m_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // In prompt mode the image panel is never added, so updating it is skipped.
                if (PageParms.ContainsKey("_PromptMode") && PageParms["_PromptMode"] == "1")
                {
                    return;
                }

                if (grdMain.SelectedCells.Count > 0)
                {
                    // Only the first selected cell is used, so with several cells selected the
                    // image panel follows the first one's row.
                    int RowIndex = grdMain.SelectedCells[0].RowIndex;
                    int ColIndex = grdMain.SelectedCells[0].ColumnIndex;

                    // A negative index, such as a header cell, clears the image panel by setting
                    // the id to 0.
                    if (RowIndex >= 0 && ColIndex >= 0)
                    {
                        // A DBNull id also maps to 0, so Convert.ToInt64 only sees values that are
                        // present.
                        if (grdMain["NCodeItemID", RowIndex].Value != DBNull.Value)
                        {
                            // A value that cannot be converted throws and is passed to
                            // WinFunction.DealWithError below instead of escaping the event.
                            m_ItemImageConfig.NCodeItemID = Convert.ToInt64(grdMain["NCodeItemID", RowIndex].Value);
                        }
                        else
                        {
                            m_ItemImageConfig.NCodeItemID = 0;
                        }
                    }
                    else
                    {
                        m_ItemImageConfig.NCodeItemID = 0;
                    }
                }
                else
                {
                    m_ItemImageConfig.NCodeItemID = 0;
                }
            }
            catch (Exception ec)
            {
                WinFunction.DealWithError(ec);
            }
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
        }
        #endregion

        #region DockContainer
        protected Form m_frmGrid;

        /// <summary> 配置 </summary>
        protected Form m_frmDoorConfig;

        private void m_Dock_Closed(object sender, ZalveZa.Jalnelia.Public.Docking.IEventArgs.FormEventArgs e)
        {
            e.Form.Close();
        }

        //窗体关闭发生，取消窗体的关闭
        private void m_Dock_FormClosing(object sender, ZalveZa.Jalnelia.Public.Docking.IEventArgs.DockableFormClosingEventArgs e)
        {
            DockableFormInfo m_DockableFormInfo = dockContainer.GetFormInfo(e.Form);
            // Cancelling every close request keeps a docked form from being closed while it is
            // attached.
            e.Cancel = true;
        }
        #endregion

        #region 图片设置 - Initialize
        private void InitTableForm()
        {
            // The grid form has no control box and the config form is titled "图片设置"; both are
            // hosted inside dockContainer.
            m_frmGrid = new Form();
            m_frmGrid.ControlBox = false;
            m_frmDoorConfig = new Form();
            m_frmDoorConfig.Text = "图片设置";
            // TopLevel false lets a Form be added as a child control, since WinForms rejects
            // top-level forms as children.
            m_frmGrid.TopLevel = false;
            // Each Guid registers its form with the dock container; the grid form may dock
            // anywhere, while the image form is restricted to the right.
            DockableFormInfo m_DockableFormInfo_Grid = dockContainer.Add(m_frmGrid,
            zAllowedDock.All, new System.Guid("096b52a7-5f4b-44ee-ab77-9830ec717002"));
            DockableFormInfo m_DockableFormInfo_Client_BAU_BARPARM = dockContainer.Add(m_frmDoorConfig,
            zAllowedDock.Right, new System.Guid("3d8466c1-e406-4e47-b744-6915afe6e003"));
            // The image form docks on the right in AutoFloat mode and the grid form fills the
            // remaining area inside.
            dockContainer.DockForm(m_DockableFormInfo_Client_BAU_BARPARM, DockStyle.Right, zDockMode.AutoFloat);
            dockContainer.DockForm(m_DockableFormInfo_Grid, DockStyle.Fill, zDockMode.Inner);
        }
        #endregion

        #region ////////////DockContainer 停靠


        private static Form GetForm(Guid id)
        {
            if (id == new Guid("a6402b80-2ebd-4fd3-8930-024a6201d001"))
                return GetForm(200, 100, 150, 450, Color.LemonChiffon, "Form1");
            if (id == new Guid("096b52a7-5f4b-44ee-ab77-9830ec717002"))
                return GetForm(700, 100, 150, 450, Color.LightBlue, "入库记录");
            if (id == new Guid("3d8466c1-e406-4e47-b744-6915afe6e003"))
                return GetForm(700, 100, 150, 450, Color.LightBlue, "采购在途");
            if (id == new Guid("0a3f4468-080b-404e-b012-997b93ed2005"))
                return GetForm(700, 100, 200, 150, Color.LightBlue, "Form 5 - [close disabled]");
            if (id == new Guid("1da6e328-d158-47de-a4ea-14172c287006"))
                return GetForm(700, 100, 200, 150, Color.LightBlue, "出库记录");
            if (id == new Guid("fe4d6143-1934-4df3-9fca-be8ddfe19008"))
                return GetForm(700, 100, 300, 450, Color.LightGreen, "Form 7");

            throw new InvalidOperationException();
        }

        private static Form GetForm(int l, int t, int w, int h, Color backColor, object text)
        {
            Form Form = new Form();
            // The Rectangle arguments are left, top, width and height, so (700, 100, 150, 450)
            // places a 150 by 450 form at x 700, y 100.
            Form.Bounds = new System.Drawing.Rectangle(l, t, w, h);
            Form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Form.Text = (string)text;
            // Not top-level, so the form can sit inside the dock container like the forms built in
            // InitTableForm.
            Form.TopLevel = false;

            return Form;
        }

        #endregion
    }
}
