/*
 * After a cell edit ends in the result grid, this writes the page's "CustomerNCodeID" parameter
 * into the edited row's "CustomerNCodeID" cell, so that rows entered here carry that customer key.
 * Any error is shown to the user as a message and not rethrown.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using System.Data;
using ZalveZa.UIControl;

namespace ZalveZa.BD.Adapter
{
    public class CustomerItem_Result : AdapterResultGrid
    {
        public CustomerItem_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string strCustomerNCodeID = "";

                // Without the parameter the grid is left untouched.
                if (this.PageParms.ContainsKey("CustomerNCodeID"))
                {
                    strCustomerNCodeID = this.PageParms["CustomerNCodeID"].ToString();

                    // A negative RowIndex refers to no data row, so nothing is written for it.
                    if (e.RowIndex >= 0)
                    {
                        this.grdMain.GetLastNotEmptyRowIndex();
                        ((DataView)this.grdMain.DataSource).ToTable();
                        this.grdMain.Rows[e.RowIndex].Cells["CustomerNCodeID"].Value = strCustomerNCodeID;
                    }

                }
            }
            catch (Exception ex)
            {

                // Any exception, such as a missing column or a data source that is not a DataView,
                // is shown with its full text and then swallowed.
                WinFunction.ShowNormalMessage( ex.ToString());
            }
           
        }
    }
}
