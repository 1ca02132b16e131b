/*
 * Lets the user change many factory series at once: a checkable tree lists the series, and toolbar
 * buttons act on the checked ones. The constructor builds the tree and wires the buttons. The
 * approve, unapprove, delete and forbid buttons share ChangeState, which maps the clicked button's
 * Name to an action ID, packs the selected IDs into a one-column table and passes both to
 * PageCommon.ExecuteProgress.Execute. The unforbid button opens a separate dialog page instead.
 * After either path runs its action, the tree is rebuilt so it shows the new state.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ZalveZa.BaseType;


namespace ZalveZa.BD.WPFactorySeries
{
    public partial class BatchControlFactorySeries_tv : ZalveZa.UIBase.UIPageBase
    {
        public BatchControlFactorySeries_tv()
        {
            InitializeComponent();
            this.PageTitle = "批量修改工厂系列";
            this.DialogSizeAuto = true;
            // These replace the images the designer loaded from resources; btnClose keeps its
            // resource image, and the delete, forbid and unforbid buttons use keys ending in New.
            this.btnApprove.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnApprove");
            this.btnUnApprove.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnUnApprove");
            this.btnDelete.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnDeleteNew");
            this.btnForbid.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnForbidNew");
            this.btnUnForbid.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnUnForbidNew");
            this.btnClose.Click += new System.EventHandler(this.Close);
            this.btnApprove.Click += new System.EventHandler(this.ChangeState);
            this.btnUnApprove.Click += new System.EventHandler(this.ChangeState);
            this.btnDelete.Click += new System.EventHandler(this.ChangeState);
            this.btnForbid.Click += new System.EventHandler(this.ChangeState);
            // btnUnForbid is the only state button not routed through ChangeState.
            this.btnUnForbid.Click += new System.EventHandler(this.btnUnForbidNew_Click);

            // Unless ClientSoftFlag equals enum value 1, forbid and unforbid are hidden;
            // btnUnForbidNew_Click repeats this check, so its click does nothing on other clients.
            if (ZalveZa.AppConfig.Settings.ClientSoftFlag != (ZalveZa.AppConfig.Settings.enClientSoftFlag)1)
            {
                this.btnForbid.Visible = false;
                this.btnUnForbid.Visible = false;
            }

            // Builds the tree at construction; the same call refreshes it after each action.
            this.tsFactorySeries_tv.TSBuildTreeView();
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // Readiness is raised right after base preparation, since the tree was already built
            // in the constructor.
            this.OnPageReady(new UIReadyEventArgs());
        }

        /// <summary>
        /// 批量审核、反审核、删除、冻结
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeState(object sender, EventArgs e)
        {
            try
            {               
                // Dispatch relies on the Name strings set in the designer, so renaming a button
                // there turns its click into a no-op.
                string btnName = (sender as ToolStripButton).Name;

                DataSet ds = null;
                DataView dv = null;

                int actionID = 0;

                DataTable dt = new DataTable();
                dt.Columns.Add("FactorySeriesID", typeof(long));

                // Each selected ID becomes one row; for example, selections 5 and 9 give a two-row
                // table. An empty selection still yields a table with zero rows.
                foreach (long id in this.tsFactorySeries_tv.LstSelectFactorySeries)
                {// 组合指定ID成为数据集
                    DataRow row = dt.NewRow();
                    row["FactorySeriesID"] = id;
                    dt.Rows.Add(row);
                }
                // AcceptChanges marks the added rows Unchanged rather than Added.
                dt.AcceptChanges();

                if (btnName == "btnApprove")
                {
                    actionID = 1231220;
                }
                else if (btnName == "btnUnApprove")
                {
                    actionID = 1231221;
                }
                else if (btnName == "btnDelete")
                {
                    actionID = 1001816;
                }
                else if (btnName == "btnForbid")
                {
                    actionID = 1231236;
                }
                else
                {
                    // Any other name leaves 0, so nothing executes and the tree is not rebuilt.
                    actionID = 0;
                }

                if (actionID != 0)
                {
                    // The column name tells Execute which column holds the IDs; if Execute throws,
                    // control jumps to the catch and the tree is not rebuilt.
                    PageCommon.ExecuteProgress.Execute(actionID, dt, "FactorySeriesID", "", out ds, out dv);

                    this.tsFactorySeries_tv.TSBuildTreeView();
                }
            }
            catch (Exception exc)
            {
                // Errors from building the table, from Execute or from the rebuild go to
                // DealWithError instead of leaving the click handler.
                ZalveZa.Helper.WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// close
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close(object sender, EventArgs e)
        {
            try
            {
                // Calls the parameterless Close overload, not this two-argument handler.
                this.Close();
            }
            catch (Exception exc)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// 解冻
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnForbidNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (ZalveZa.AppConfig.Settings.ClientSoftFlag == (ZalveZa.AppConfig.Settings.enClientSoftFlag)1)
                {
                    string[] urlParms = new string[3];
                    urlParms[0] = 47042.ToString();
                    urlParms[1] = "_BizObjID";
                    urlParms[2] = "12429";
                    // The tree is rebuilt after ShowDialogPage returns, so changes made in that
                    // page appear here.
                    ZalveZa.BaseType.RequestPage.ShowDialogPage(ZalveZa.BaseType.RequestPage.GetPageByURLParams(urlParms));
                    this.tsFactorySeries_tv.TSBuildTreeView();
                }
            }
            catch (Exception exc)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exc);
            }
        }
    }
}
