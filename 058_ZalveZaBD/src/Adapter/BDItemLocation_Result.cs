/*
 * Item location grid adapter that saves a row as soon as one of its cells changes, and blocks
 * edits while bolAllowEdit is false. The value-changed handler unhooks itself, calls RowHandle and
 * hooks itself back, so the cells RowHandle writes do not start another save. RowHandle builds a
 * one-row table from the row's ID, code and description and runs a procedure through
 * ClientExcuteSQL. It picks the update procedure when the row has an ID and the insert procedure
 * otherwise. On success it copies the returned ID and SN code into a new row; on failure it shows
 * the message on the row.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ZalveZa.Adapter;
using ZalveZa.Helper;

using ZENROVIO.Common;
using ZalveZa.BD.Adapter;

namespace ZalveZa.BD.Adapter
{
    ///<summary>
    ///类说明：库位资料维护结果类。
    ///</summary>
    public partial class BDItemLocation_Result : AdapterResultGrid
    {
        public BDItemLocation_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// 验证可编辑行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Cancels every cell edit while bolAllowEdit is false.
            e.Cancel = !bolAllowEdit;
        }

        /// <summary>
        /// 获取库位码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Unhooked first because RowHandle writes ItemLocationID and LocationSNCode back into
            // the row, which would otherwise raise this event again and save the row a second
            // time.
            this.grdMain.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellValueChanged);
            try
            {
                RowHandle(e.RowIndex);
            }
            catch (Exception ex)
            {
                // Errors are reported here instead of leaving the grid's event handler.
                WinFunction.DealWithError(ex);
            }
            finally
            {
                // Runs in finally so the handler is hooked back even when RowHandle throws.
                this.grdMain.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellValueChanged);
            }
        }

        /// <summary>
        /// 与保存相关操作
        /// </summary>
        /// <param name="iRow"></param>
        private void RowHandle(int iRow)
        {
            DataGridViewRow drv;
            long lngItemLocationID;

            string strCode;

            DataTable dtSNIn;

            DataRow drNew;

            int iSpID;
            DataView dvOut = null;
            DataSet dsOut = null;
            string strErrMessage = null;

            // A negative row index does nothing.
            if (iRow >= 0)
            {
                drv = this.grdMain.Rows[iRow];

                ////获取库位码
                if (drv.Cells["ItemLocationID"].Value != DBNull.Value)
                {
                    lngItemLocationID = Convert.ToInt64(drv.Cells["ItemLocationID"].Value);
                }
                else
                {
                    // An empty ID counts as 0, meaning a row not yet saved. This selects the
                    // insert procedure and later lets the returned ID be written back.
                    lngItemLocationID = 0;
                }
                // Trailing whitespace is trimmed, so a blank or whitespace-only code skips the
                // save.
                strCode = drv.Cells["ItemLocationNCodeName"].Value.ToString().TrimEnd(new char[0]);
                if (strCode == "")
                {
                    return;
                }

                dtSNIn = new DataTable();
                dtSNIn.Columns.Add("ItemLocationID", typeof(System.Int64));
                // This column is never filled below, so it reaches the procedure as DBNull.
                dtSNIn.Columns.Add("LocationSNCode", typeof(String));
                dtSNIn.Columns.Add("ItemLocationNCodeName", typeof(String));
                dtSNIn.Columns.Add("Description", typeof(String));


                drNew = dtSNIn.NewRow();
                drNew["ItemLocationID"] = lngItemLocationID;
                drNew["ItemLocationNCodeName"] = strCode;
                drNew["Description"] = drv.Cells["Description"].Value.ToString();
                dtSNIn.Rows.Add(drNew);
                dtSNIn.AcceptChanges();

                if (dtSNIn.Rows.Count > 0)
                {
                    // Example: an ID of 57 selects 1021601 (update), and an ID of 0 selects
                    // 1021600 (insert).
                    if (lngItemLocationID > 0)
                    {
                        iSpID = 1021601;
                    }
                    else
                    {
                        iSpID = 1021600;
                    }
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(iSpID, dtSNIn, ref dvOut, ref dsOut, ref strErrMessage);
                    // Any message other than "" is shown on the row and ends processing, so the
                    // cells are left as they were.
                    if (strErrMessage != "")
                    {
                        drv.ErrorText = strErrMessage;
                        return;
                    }
                    if (dsOut != null)
                    {
                        if (dsOut.Tables.Count > 0)
                        {
                            if (dsOut.Tables[0].Rows.Count > 0)
                            {
                                // Only new rows get the ID and SN code, read from the "@"-prefixed
                                // columns of the first result row. After that, later edits of the
                                // same row take the update path.
                                if (lngItemLocationID == 0)
                                {
                                    drv.Cells["ItemLocationID"].Value = dsOut.Tables[0].Rows[0]["@ItemLocationID"];
                                    drv.Cells["LocationSNCode"].Value = dsOut.Tables[0].Rows[0]["@LocationSNCode"];
                                }
                                // Clears an earlier error once a result row comes back.
                                drv.ErrorText = "";
                            }
                        }
                    }
                }
            }
        }
    }
}
