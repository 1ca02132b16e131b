/*
 * Adapts a user-group result grid so that rows can be picked and reported outward. A double-click
 * on a data cell, or a type-ahead search through RefreshInterface, selects a row and raises
 * UIGetSelectedObject. The event carries the kind "UserGroup", the trimmed group name and the
 * integer ID, read from the grid's UserGroup and UserGroupID columns. Every completed data binding
 * clears the grid's selection through ShowIcon, so a freshly bound grid starts with no row
 * selected. ValidateSelectedUserGroup lets a caller refuse an action unless exactly one row is
 * selected.
 */
using System;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.SBBase.Presentation;
using System.Windows.Forms;

namespace ZalveZa.SBBase.Adapter
{
    public class UserGroupQuery_Result : AdapterResultGrid
    {
        #region
        /// <summary>
        /// Raised only through Refresh_Click. With no subscriber, a pick changes nothing but the
        /// grid's own selection.
        /// </summary>
        public event UIGetSelectedObjectEventHandler UIGetSelectedObject;

        public UserGroupQuery_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            dataGrid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(UserGroupQuery_Result_L_DataBindingComplete);
            dataGrid.CellDoubleClick += new DataGridViewCellEventHandler(UserGroupQuery_Result_L_CellDoubleClick);
            // CellEnter (a refresh of the query) is not joined here: on page 211 the query is this grid's own, and
            // re-querying it while the binding enters its first cell rebinds the grid inside its own cell change.
        }

        /// <summary>Scrolls the grid to its current row (the presentation's RefreshDataGridViewRow).</summary>
        internal void DisplayCurrentRow()
        {
            // With no current row, for example in an empty grid, nothing is scrolled.
            if (this.grdMain.CurrentRow != null)
                this.grdMain.FirstDisplayedScrollingRowIndex = this.grdMain.CurrentRow.Index;
        }
        
        private void UserGroupQuery_Result_L_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            ShowIcon();
        }
        private void UserGroupQuery_Result_L_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex or ColumnIndex of -1 means a header was double-clicked. Headers carry no
            // group, so no event is raised.
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
                return;

            UIGetSelectedObjectEventArgs oUIGetSelectedObjectEventArgs = new UIGetSelectedObjectEventArgs();
            oUIGetSelectedObjectEventArgs.SelectedObject = "UserGroup";

            oUIGetSelectedObjectEventArgs.SelectedObjectName = this.grdMain.Rows[e.RowIndex].Cells["UserGroup"].Value.ToString().TrimEnd();
            
            oUIGetSelectedObjectEventArgs.SelectedObjectID = Convert.ToInt32(this.grdMain.Rows[e.RowIndex].Cells["UserGroupID"].Value);

            this.Refresh_Click(oUIGetSelectedObjectEventArgs);
        }
        private void UserGroupQuery_Result_L_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if(e.RowIndex >=0)
                    if(e.ColumnIndex >=0)
                        this.Presentation.PerformQuery4Refresh();
            }
            catch(Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        #endregion

        #region Validate...
        /// <summary>  
        /// 删除确认机制
        /// </summary>
        public void ValidateSelectedUserGroup()
        {
            // Passes only when exactly one row is selected. Zero or several selected rows throw,
            // and the caller receives the exception message.
            if (this.grdMain.SelectedRows.Count == 0 || this.grdMain.SelectedRows.Count > 1)
            {
                throw new Exception("请选择一个用户或者用户组进行删除操作。");
            }
        }
        #endregion
        #region Refresh Interface
        /// <summary>
        /// 刷新界面, 需要特别处理的时候
        /// 目的： 实现用户可以在组里面上下切换
        /// </summary>
        private void Refresh_Click(UIGetSelectedObjectEventArgs e)
        {
            // The null check lets a pick go through without failing when no handler has
            // subscribed.
            if (this.UIGetSelectedObject != null)
                this.UIGetSelectedObject(this, e);
        }       
        
        /// <summary>
        /// 根据传进的Text 和当前选中行，控制列表显示。
        /// </summary>
        internal void RefreshInterface(string currentText)
        {   
            int currentIndex;

            // The first entry of SelectedRows is taken as the start point. With nothing selected,
            // the search starts after row 0.
            if (0 < this.grdMain.SelectedRows.Count)
            {
                currentIndex = this.grdMain.SelectedRows[0].Index;

                //取消所有选定的行
                for (int index = 0; index < this.grdMain.SelectedRows.Count; index++)
                {
                    // The index is stepped back so it stays at 0. Each pass deselects the first
                    // entry, the collection shrinks, and the loop ends when it is empty, so 3
                    // selected rows take 3 passes.
                    this.grdMain.SelectedRows[index].Selected = false;
                    index--;
                }
            }
            else
            {
                currentIndex = 0;
            }

            bool isSelected = false;

            //从当前行的下一行往下找
            for (int index = currentIndex + 1; index < this.grdMain.Rows.Count; index++)
            {
                // Names are trimmed and lowered before StartsWith, so a currentText holding
                // upper-case letters matches no row.
                if (this.grdMain.Rows[index].Cells["UserGroup"].Value.ToString().TrimEnd().ToLower().StartsWith(currentText))
                {
                    this.grdMain.Rows[index].Selected = true;
                    isSelected = true;

                    UIGetSelectedObjectEventArgs args = new UIGetSelectedObjectEventArgs();
                    args.SelectedObject = "UserGroup";
                    args.SelectedObjectName = this.grdMain.Rows[index].Cells["UserGroup"].Value.ToString().TrimEnd();
                    args.SelectedObjectID = Convert.ToInt32(this.grdMain.Rows[index].Cells["UserGroupID"].Value);
                    this.Refresh_Click(args);
                    break;
                }
            }

            // Wraps to the top and goes down to the start row itself. With 5 rows, row 2 selected
            // and text "ad", rows 3 and 4 are tried, then 0, 1 and 2. With no selection, row 0 is
            // tried last.
            if (!isSelected)
            {
                //从最上面找到当前行
                for (int i = 0; i < currentIndex + 1 && i < this.grdMain.Rows.Count; i++)
                {
                    if (this.grdMain.Rows[i].Cells["UserGroup"].Value.ToString().TrimEnd().ToLower().StartsWith(currentText))
                    {
                        this.grdMain.Rows[i].Selected = true;
                        isSelected = true;

                        UIGetSelectedObjectEventArgs args = new UIGetSelectedObjectEventArgs();
                        args.SelectedObject = "UserGroup";
                        args.SelectedObjectName = this.grdMain.Rows[i].Cells["UserGroup"].Value.ToString().TrimEnd();
                        args.SelectedObjectID = Convert.ToInt32(this.grdMain.Rows[i].Cells["UserGroupID"].Value);

                        this.Refresh_Click(args);
                        break;
                    }
                }
            }
        }

        internal void ShowIcon()
        {
            for (int i = 0; i < this.grdMain.SelectedRows.Count; i++)
            {
                // Uses the same step-back as RefreshInterface: i stays 0 and the first selected
                // row is cleared until none are left.
                this.grdMain.SelectedRows[i].Selected = false;
                i--;
            }
        }
        #endregion
    }
}
