/*
 * Drives the price-adjustment project list page. LoadProject reads the search conditions and runs
 * a presentation query. The query is stored in this.query: it is created on the first call and
 * reused afterwards. The result fills a project list from table 0 and a bill list from table 1.
 * Toolbar menu items are routed either to a modal dialog or to named ActionManager actions.
 * GetPage builds the client or item child form for an action key, and ExcuteAction reacts to the
 * DataMode of an editor form passed as sender. Two buttons collapse or expand the search condition
 * panels.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.IUI;
using ZalveZa.IAdapter;

using ZalveZa.Styles;

using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

using ZalveZa.Presentation;
using ZalveZa.SM.Presentation;
using ZalveZa.SM.Adapter;


using ZalveZa.SLDBAction;

namespace ZalveZa.SM.AdjustPriceProject
{
    public partial class AdjustPriceProjectManager : UIPageBase
    {
        #region 初始化操作
        ///公共初始化Designer中组件
        protected override void InitDesignerComponent()
        {
            // Builds the designer-declared controls, including the export button added to the
            // search toolbar with its image from the page's resources.
            this.InitializeComponent();
        }

        ///公共初始化UI显示
        protected override void InitPageModel()
        {
            // Hides the details pane and also disables the option to show it, so users cannot
            // bring it back on this page.
            this.pageSetting.IsShowDetails = false;
            this.pageSetting.IsEnableShowDetails = false;
        }

        /// <summary>
        /// Sets the wait cursor, queries with the current search conditions, then refills both
        /// lists from the query's result set.
        /// </summary>
        private void LoadProject()
        {
            Cursor.Current = Cursors.WaitCursor;
            DataTable dtCondition = this.condition.GetCondtionData();

            try
            {
                // On the first call the query is only created through the factory; the condition
                // table read above is passed to PerformQuery only on later calls.
                if (this.query == null)
                {
                    this.query = (PresentationQuery)AdjustPriceProjectFactory.CreateExtendPresentationQuery(this, new Adapter.MM351_Project_Where_Result());
                }
                else
                {
                    this.query.PerformQuery(dtCondition);
                }
            }
            finally
            {
                // Restored in finally so a failing query does not leave the wait cursor showing;
                // the fills below run after the cursor is already reset.
                Cursor.Current = Cursors.Default;
            }

            // Table 0 of the result feeds the project list and table 1 the bill list; both tables
            // must exist or the indexing throws.
            this.FillDataPro(query.IResult.ReturnDataSet.Tables[0]);
            this.FillDataBill(query.IResult.ReturnDataSet.Tables[1]);
        }
        #endregion

        #region 页面事件
        ///页面初始化，此函数在构造函数的尾部调用，是界面对象的主要入口。        
        protected override void InitPage()
        {
        }
        #endregion

        #region 工具条事件
        /// <summary>
        /// The sender must be a ToolStripMenuItem or the cast throws; dispatch is by the item's
        /// Name, and names not listed below are ignored.
        /// </summary>
        private void toolBarEventHandler(object sender, EventArgs e)
        {
            ToolStripMenuItem tsm = (ToolStripMenuItem)sender;
            switch (tsm.Name)
            {
                case "tstpFactorSettings":
                    //打开外墙/内门因子设置
                    MM301_ExternalWallForm frmExternalWall = new MM301_ExternalWallForm();
                    frmExternalWall.PageTitle = "外墙/内门因子设置";
                    // The dialog is modal, so the list is reloaded only after it closes.
                    ZalveZa.BaseType.RequestPage.ShowDialogPage(frmExternalWall);
                    LoadProject();
                    break;

                case "tstpGridColumnSettings":
                    //打开Grid列设置
                    this.ActionManager.Do("ShowChoiceColumn");
                    break;

                case "tstpPriceParmMaintenance":
                    //打开调价参数维护
                    this.ActionManager.Do("WallPriceParmMaintenance");
                    break;

                case "tstpBusinessFormulaMaintenance":
                    //打开业务公式维护
                    this.ActionManager.Do("WallBusinessFormulaMaintenance");
                    break;

                // These cases match menu items whose Name is the Chinese caption text itself; each
                // one maps to an ordering action key.
                case "按客户规则":
                    this.ActionManager.Do("ByClientOrder");
                    break;

                case "按合同编号":
                    this.ActionManager.Do("ByCodeOrder");
                    break;

                case "按升降序":
                    this.ActionManager.Do("ByAscDescOrder");
                    break;

                case "按项目子项":
                    this.ActionManager.Do("ByAscDescItemOrder");
                    break;
            }
        }
        #endregion

        #region 项目编辑页面事件处理方法Start
        /// <summary>
        /// 页面调用工厂方法
        /// </summary>
        /// <param name="actionKey"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public override IPageApp GetPage(string actionKey, object param)
        {
            // The result is the first non-null of these three forms in declaration order; action
            // keys not handled below leave all three null, so null is returned.
            frmAdjustProjectEditor frmProjectEditor = null;
            frmEngineeringClient frmClient = null;
            frmManagerItemsAndCombos frmItems = null;

            // obj starts as an unnamed Button, so when param is tree event args the tbtEditClient
            // test below is false and the node-text branch is taken.
            Button obj = new Button();
            TreeViewEventArgs args = null;

            switch (actionKey)
            {
                case "ChangeClient":
                    #region frmClient
                    if (param is Button)
                    {
                        obj = (Button)param;
                    }
                    else
                    {
                        args = ((TreeViewEventArgs)param);
                    }

                    string strClient;
                    string strFullNameMin;
                    if (obj.Name == "tbtEditClient")
                    {
                        strClient = ((frmAdjustProjectEditor)this.CurPage).txtClient.Text;
                        strFullNameMin = ((frmAdjustProjectEditor)this.CurPage).txtFullName.Text;
                    }
                    else
                    {
                        strClient = args.Node.Text;
                        strFullNameMin = args.Node.Text;
                    }
                    // A trimmed client text of 全部 creates no form, so GetPage returns null for
                    // that selection.
                    if (strClient.Trim() != "全部")
                    {
                        frmClient = new frmEngineeringClient();
                        frmClient.PageTitle = "调价工程客户资料维护";
                    }
                    #endregion
                    break;

                case "EditItem":
                    #region frmEditItem
                    // strParentID comes from the editor's code box when the button is tbtEditItem,
                    // or from the node text for nodes below the root; root nodes leave it empty.
                    // The item form is created in every EditItem case.
                    string strParentID = "";
                    if (param is Button)
                    {
                        obj = (Button)param;
                        if (obj.Name == "tbtEditItem")
                        {                            
                            strParentID = ((frmAdjustProjectEditor)this.CurPage).txtEditCode.Text.Trim();
                        }
                    }
                    else
                    {
                        args = ((TreeViewEventArgs)param);
                        
                        if (args.Node.Level > 0)
                        {
                            strParentID = args.Node.Text.Trim();
                        }
                    }

                    
                         frmItems = new frmManagerItemsAndCombos();
                        frmItems.PageTitle = "项目子项/套餐维护";

                        #endregion
                    break;
            }

            if (frmProjectEditor != null)
            {
                return frmProjectEditor;
            }
            else if (frmClient != null)
            {
                return frmClient;
            }
            else if (frmItems != null)
            {
                return frmItems;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 将各种动作组合到一起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ExcuteAction(object sender, EventArgs e)
        {
            // The sender must be the editor form or the cast throws; only DataMode CLOSE acts,
            // closing this page, and the other modes do nothing here.
            frmAdjustProjectEditor frmAdjust = (frmAdjustProjectEditor)sender;
            switch (frmAdjust.DataMode)
            {
                case "CLOSE":
                    this.Close();
                    break;
                case "PARENT_PROJECT":

                    break;

                case "SUBMIT":
                    break;

                default:
                    break;
            }           
        }


        #endregion

        #region 界面事件
        private void treeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {

        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The context menu opens at the click point, in the coordinates of the tree
                // control that raised the event.
                this.tsmTreeView.Show((Control)sender, new System.Drawing.Point(e.X, e.Y));
            }

        }
        #endregion

        #region 折叠搜索面板
        private void btnPanelToggle_Click(object sender, EventArgs e)
        {
            // The panel's visibility doubles as the toggle state: hiding it shows a right arrow on
            // the button, and showing it shows a left arrow.
            switch (this.condition1.Visible)
            {
                case true:
                    this.btnToggle.Image = Sheet.Images.ArrowRight;
                    this.condition1.Visible = false;
                    break;
                default:
                    this.btnToggle.Image = Sheet.Images.ArrowLeft;
                    this.condition1.Visible = true;
                    break;
            }
        }


        private void ceSearch_Load(object sender, EventArgs e)
        {
            
        }

        private void btnPanelToggle2_Click(object sender, EventArgs e)
        {
            // This is the same toggle as above, applied to the second condition panel and its own
            // button.
            switch (this.condition2.Visible)
            {
                case true:
                    this.btnToggle2.Image = Sheet.Images.ArrowRight;
                    this.condition2.Visible = false;
                    break;
                default:
                    this.btnToggle2.Image = Sheet.Images.ArrowLeft;
                    this.condition2.Visible = true;
                    break;
            }
        }
        #endregion
    }
}
