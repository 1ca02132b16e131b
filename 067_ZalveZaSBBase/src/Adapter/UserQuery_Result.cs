/*
 * Wraps a paged user grid. The constructor hooks the grid's binding, double-click and cell-enter
 * events, and the selection is cleared after every bind. A double-click or a prefix search raises
 * UIGetSelectedObject with a user's login name and ID, and entering a cell asks the presentation
 * to refresh. SetUserGroupUsers flags Z_Select on bound rows whose login name appears in a second
 * view. The bound data must carry LoginNameCurr, UserID and Z_Select columns.
 */
using System;
using System.Collections.Generic;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using System.Windows.Forms;
using ZalveZa.SBBase.Presentation;
using System.Data;

namespace ZalveZa.SBBase.Adapter
{
    public class UserQuery_Result : AdapterResultGrid
    {
        /// <summary>
        /// Raised only through OnClickGetSelectedUser, always with object type "User", the trimmed
        /// login name and the integer UserID.
        /// </summary>
        public event UIGetSelectedObjectEventHandler UIGetSelectedObject;

        public UserQuery_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            // Each new binding clears the selection, so no row looks chosen until the user acts.
            dataGrid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(grdMain_DataBindingComplete);
            dataGrid.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick);
            dataGrid.CellEnter += new DataGridViewCellEventHandler(grdMain_CellEnter);
        }

        /// <summary>Empties the grid before the presentation's next query.</summary>
        internal void ClearAll()
        {
            this.grdMain.DataSource = null;
        }

        private void grdMain_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            CurrentPageChangeSelection();
        }

        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            UIGetSelectedObjectEventArgs oUIGetSelectedObjectEventArgs = null;

            // Header cells report index -1 and carry no user, so clicks on them raise nothing.
            if (e.RowIndex == -1)
                return;
            if (e.ColumnIndex == -1)
                return;

            oUIGetSelectedObjectEventArgs = new UIGetSelectedObjectEventArgs();
            oUIGetSelectedObjectEventArgs.SelectedObject = "User";
            // Trailing spaces are trimmed, so subscribers get the same name form that
            // SetUserGroupUsers and PerformAdd compare against.
            oUIGetSelectedObjectEventArgs.SelectedObjectName = grdMain.Rows[e.RowIndex].Cells["LoginNameCurr"].Value.ToString().TrimEnd();
            oUIGetSelectedObjectEventArgs.SelectedObjectID = Convert.ToInt32(grdMain.Rows[e.RowIndex].Cells["UserID"].Value);
            OnClickGetSelectedUser(oUIGetSelectedObjectEventArgs);
        }

        private void grdMain_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 )
                {
                    if (e.ColumnIndex >= 0)
                    {
                        // Every entry into a data cell reruns the refresh query. A failure is
                        // handed to DealWithError instead of escaping the grid event.
                        this.Presentation.PerformQuery4Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        public void ValidateSelectedUser()
        {
            // Exactly one selected row is required. Zero or several rows raise an exception whose
            // message is shown as the error text.
            if (this.grdMain.SelectedRows.Count == 0 || this.grdMain.SelectedRows.Count > 1)
                throw new Exception("请选择一个用户或者用户组进行删除操作。");
        }

        private void OnClickGetSelectedUser(UIGetSelectedObjectEventArgs e)
        {
            // With no subscribers the event is skipped rather than invoked on null.
            if (UIGetSelectedObject != null)
                UIGetSelectedObject(this, e);
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // The base class binds the page first; the grid is then locked against edits and
            // redrawn.
            this.grdMain.ReadOnly = true;
            this.grdMain.Refresh();
        }

        public void SetUserGroupUsers(DataView dvUserGroupUsers)
        {
            DataView dvUsers = null;
            int i = 0;
            string strLoginName = null;
            int k;
            // The cast assumes the grid is bound to a DataView. Each row is reset to 0 first, so
            // rows from an earlier group lose their flag. For example, with users "ann" and "bob"
            // and a group holding only "bob", the flags become 0 and 1.
            dvUsers = (DataView)this.grdMain.DataSource;
            for (i = 0; i < dvUsers.Count; i++)
            {
                dvUsers[i]["Z_Select"] = 0;
                strLoginName = dvUsers[i]["LoginNameCurr"].ToString().TrimEnd();

                for (k = 0; k < dvUserGroupUsers.Count; k++)
                {
                        // Both sides are trimmed, but the match is case-sensitive, unlike the
                        // search in PerformAdd.
                        if (dvUserGroupUsers[k]["LoginNameCurr"].ToString().TrimEnd() == strLoginName)
                        {
                            dvUsers[i]["Z_Select"] = 1;                          
                            break;
                        }
                }
            }
            this.grdMain.Refresh();
        }

        internal void PerformAdd(string strLoginName)
        {
            int i, iRowIndex;
            UIGetSelectedObjectEventArgs oUIGetSelectedObjectEventArgs = null;

            // The search starts from the first selected row. Clearing always removes index 0
            // because each deselection shrinks the SelectedRows collection.
            if (this.grdMain.SelectedRows.Count > 0)
            {
                iRowIndex = this.grdMain.SelectedRows[0].Index;
                while (this.grdMain.SelectedRows.Count > 0)
                    this.grdMain.SelectedRows[0].Selected = false;
            }
            else
            {
                // With nothing selected the start is row 0, so the first pass begins at row 1 and
                // row 0 is reached only in the wrap-around pass.
                iRowIndex = 0;
            }

            // This is a case-insensitive prefix match that starts just after the current row. For
            // rows "adm", "bob" and "admin" with row 0 selected, typing "ad" selects row 2. Typing
            // "ad" again wraps back to row 0.
            for (i = iRowIndex + 1; i < this.grdMain.Rows.Count; i++)
            {
                if (this.grdMain.Rows[i].Cells["LoginNameCurr"].Value.ToString().TrimEnd().ToLower().StartsWith(strLoginName.ToLower()))
                {
                    this.grdMain.Rows[i].Selected = true;
                    oUIGetSelectedObjectEventArgs = new UIGetSelectedObjectEventArgs();
                    oUIGetSelectedObjectEventArgs.SelectedObject = "User";
                    oUIGetSelectedObjectEventArgs.SelectedObjectName = this.grdMain.Rows[i].Cells["LoginNameCurr"].Value.ToString().TrimEnd();
                    oUIGetSelectedObjectEventArgs.SelectedObjectID = Convert.ToInt32(this.grdMain.Rows[i].Cells["UserID"].Value);
                    OnClickGetSelectedUser(oUIGetSelectedObjectEventArgs);
                    return;
                }
            }

            // The wrap-around pass covers row 0 up to and including the starting row. With row 2
            // selected, this checks rows 0, 1 and 2. A match here is selected and raises the
            // same selection event.
            for (i = 0; i < iRowIndex + 1 && i < this.grdMain.Rows.Count; i++)
            {
                if (this.grdMain.Rows[i].Cells["LoginNameCurr"].Value.ToString().TrimEnd().ToLower().StartsWith(strLoginName.ToLower()))
                {
                    this.grdMain.Rows[i].Selected = true;
                    oUIGetSelectedObjectEventArgs = new UIGetSelectedObjectEventArgs();
                    oUIGetSelectedObjectEventArgs.SelectedObject = "User";
                    oUIGetSelectedObjectEventArgs.SelectedObjectName = this.grdMain.Rows[i].Cells["LoginNameCurr"].Value.ToString().TrimEnd();
                    oUIGetSelectedObjectEventArgs.SelectedObjectID = Convert.ToInt32(this.grdMain.Rows[i].Cells["UserID"].Value);
                    OnClickGetSelectedUser(oUIGetSelectedObjectEventArgs);
                    return;
                }
            }
        }

        internal void CurrentPageChangeSelection()
        {
            // Selections are removed one at a time from the front until the collection is empty.
            while (this.grdMain.SelectedRows.Count > 0)
                this.grdMain.SelectedRows[0].Selected = false;
        }
    }
}
