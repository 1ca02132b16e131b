/*
 * Blocks cell editing on rows whose code is approved in a permission-aware item attribute result
 * grid. The begin-edit handler checks the class and approval columns of the row, and the
 * value-changed handler has no body.
 */
using System;
using System.Windows.Forms;

using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.Adapter;

namespace ZalveZa.SM.Adapter
{
    public class TSParmRefNCodeValueList_Result : ItemAttribQueryPage_PermResult
    {
        public TSParmRefNCodeValueList_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                //已审核的编码不可以编辑
                if (this.grdMain["NCodeClassID", e.RowIndex].Value.ToString() != string.Empty)
                {
                    // Rows with an empty or zero NCodeClassID skip the approval check, so Cancel
                    // keeps its incoming value.
                    if ( Convert.ToInt32(this.grdMain["NCodeClassID", e.RowIndex].Value) != 0)
                    {
                        // TrimEnd with an empty char array trims trailing whitespace, so "2 "
                        // still counts as "2" and cancels the edit. Any other value explicitly
                        // allows editing.
                        if (this.grdMain.Rows[e.RowIndex].Cells["NCodeApproved"].Value.ToString().TrimEnd(new char[] { }) == "2")
                        {
                            e.Cancel = true;
                        }
                        else
                            e.Cancel = false;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
