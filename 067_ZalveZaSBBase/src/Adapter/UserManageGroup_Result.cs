/*
 * Runs a name search over a grid of user groups and reports the chosen group to listeners.
 * Pressing Enter in the grid reads the search text, and FindObjectByName looks in the UserGroup
 * column for a case-insensitive substring match. The search starts below the selected row and
 * wraps back to the top. The first match is selected and raised through UIGetSelectedObject with
 * its name and UserGroupID. Clicking a cell clears the selection on the current cell's row, and
 * errors in both handlers go to WinFunction.DealWithError.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.Adapter;
using ZalveZa.SBBase.Presentation;

namespace ZalveZa.SBBase.Adapter
{
    public partial class UserManageGroup_Result : AdapterResultGrid
    {
        /// <summary>
        /// Raised only from OnGetSelectedObject, at most once per search.
        /// </summary>
        public event UIGetSelectedObjectEventHandler UIGetSelectedObject;
        private void grdMain_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks give a column or row index of -1, so they are ignored.
                if (e.ColumnIndex < 0)
                    return;

                if (e.RowIndex < 0)
                    return;

                if (grdMain != null)
                {
                    Point ppoint = grdMain.CurrentCellAddress;
                    if (ppoint.Y >= 0)
                    {
                        DataGridViewRow dr = grdMain.Rows[grdMain.CurrentCellAddress.Y];
                        dr.Selected = false;
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void grdMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            string err;
            try
            {
                // Only Enter starts a search; the text is lowercased so it can be compared with
                // the lowercased cell values in FindObjectByName.
                if (e.KeyChar == (char)Convert.ToInt32(Keys.Enter))
                {
                    err = this.InputText.Text.TrimEnd().ToLower();
                    // Text that is empty after trailing spaces are trimmed starts no search.
                    if (err != "")
                    {
                        this.FindObjectByName(err);
                    }
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        private void FindObjectByName(string ObjectName)
        {
            int i;
            int start;
            bool found;
            // The search resumes just below the first selected row; with no selection, start is 0,
            // so row 0 is checked last.
            if (grdMain.SelectedRows.Count > 0)
            {
                start = grdMain.SelectedRows[0].Index;
                // i is stepped back after each deselection, so index 0 is read again while any row
                // is still selected.
                for (i = 0; i < grdMain.SelectedRows.Count; i++)
                {
                    grdMain.SelectedRows[i].Selected = false;
                    i--;
                }
            }
            else
            {
                start = 0;
            }
            found = false;
            //look down
            for (i = start + 1; i < this.grdMain.Rows.Count; i++)
            {
                // Cell values are trimmed at the end and lowercased before the substring test, so
                // "adm" matches "Administrators  ".
                if (this.grdMain.Rows[i].Cells["UserGroup"].Value.ToString().TrimEnd().ToLower().Contains(ObjectName))
                {
                    this.grdMain.Rows[i].Selected = true;
                    found = true;
                    UIGetSelectedObjectEventArgs e = new UIGetSelectedObjectEventArgs();
                    e.SelectedObject = "UserGroup";
                    e.SelectedObjectName = grdMain.Rows[i].Cells["UserGroup"].Value.ToString().TrimEnd();
                    // The event carries the name with its case kept and the group ID converted to
                    // int.
                    e.SelectedObjectID = Convert.ToInt32(grdMain.Rows[i].Cells["UserGroupID"].Value);
                    OnGetSelectedObject(e);
                    return;
                }
            }
            if (!found)
            {
                //look up
                for (i = 0; i < start + 1 && i < this.grdMain.Rows.Count; i++)
                {
                    if (this.grdMain.Rows[i].Cells["UserGroup"].Value.ToString().TrimEnd().ToLower().Contains(ObjectName))
                    {
                        // A match found after wrapping is selected and reported like a downward match.
                        this.grdMain.Rows[i].Selected = true;
                        found = true;
                        UIGetSelectedObjectEventArgs e = new UIGetSelectedObjectEventArgs();
                        e.SelectedObject = "UserGroup";
                        e.SelectedObjectName = grdMain.Rows[i].Cells["UserGroup"].Value.ToString().TrimEnd();
                        e.SelectedObjectID = Convert.ToInt32(grdMain.Rows[i].Cells["UserGroupID"].Value);
                        OnGetSelectedObject(e);
                        return;
                    }
                }
            }
        }

        private void OnGetSelectedObject(UIGetSelectedObjectEventArgs e)
        {
            // With no subscribers, the matching row is still selected but nothing is reported.
            if (UIGetSelectedObject != null)
                UIGetSelectedObject(this, e);
        }
    }
}
