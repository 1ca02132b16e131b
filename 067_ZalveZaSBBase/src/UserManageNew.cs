/*
 * Runs the user management screen, which has a main user grid and a group grid on a tab control.
 * The overridden Type properties tell the UIQueryPerm base which query, result and button types to
 * use. OnGetAdapterResult and the query's UIOpenResult handler each build a result adapter that
 * gets the grids it fills, and the main adapter also gets the group query. On load the group
 * grid's current row is deselected, and the group panel's height follows its parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.IAdapter;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.AppConfig;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SBBase
{
    public partial class UserManageNew : UIQueryPerm
    {
        private void UserManageNew_Load(object sender, EventArgs e)
        {
            if (grdGroup != null)
            {
                Point s = grdGroup.CurrentCellAddress;
                // CurrentCellAddress.Y is -1 when the grid has no current cell, and indexing Rows
                // with -1 would throw, hence the check.
                if (s.Y >= 0)
                {
                    // The row is deselected so that the group grid opens with no highlighted
                    // selection.
                    System.Windows.Forms.DataGridViewRow q = grdGroup.Rows[grdGroup.CurrentCellAddress.Y];
                    q.Selected = false;
                }
            }
        }
        private void query_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            // The group adapter gets the group grid, the query and the main grid, and it becomes
            // the result adapter for that query's results.
            ZalveZa.SBBase.Adapter.UserManageGroup_Result i = new ZalveZa.SBBase.Adapter.UserManageGroup_Result(grdGroup, query, this.grdMain);
            e.ResultAdapter = i;
        }
        private void panGroupParent_SizeChanged(object sender, System.EventArgs e)
        {
            Control s = panGroup.Parent;
            Control q = panGroup;
            // The panel takes 40% of its parent's height; for example, a 500-pixel parent gives
            // 200, and 333 gives 133.2, which Convert.ToInt32 rounds to 133.
            int a = Convert.ToInt32(s.Height * (float)0.4);
            q.Height = a;
        }
        protected override System.Type PresentationQueryType
        {
            get
            {
                System.Type i = typeof(ZalveZa.SBBase.Presentation.UserManageNew_Query);
                return i;
            }
        }
        protected override System.Type AdapterResultType
        {
            get
            {
                System.Type i = typeof(ZalveZa.SBBase.Adapter.UserManageNew_Result);
                return i;
            }
        }
        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            ZalveZa.SBBase.Adapter.UserManageNew_Result i = new ZalveZa.SBBase.Adapter.UserManageNew_Result(this.grdMain, this.tableGrp, this.tabControl, this.grdGroup);
            // The main adapter gets the same query instance used for the group results.
            i.GroupQuery = this.query;
            return (IAdapterResult)i;
        }
        protected override System.Type AdapterButtonType
        {
            get
            {
                System.Type i = typeof(ZalveZa.SBBase.Adapter.UserManageNew_Button);
                return i;
            }
        }
        protected override void Dispose(bool disposing)
        {
            // The designer components container is released only on an explicit dispose and only
            // if it was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
