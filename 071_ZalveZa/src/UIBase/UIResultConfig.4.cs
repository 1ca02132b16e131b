/*
 * Saves the result grid's sort expression, frozen-column count, two "use default" flags and
 * per-column layout as defaults in one multi-table submit, and lets the user clear those defaults
 * again. The save builds an "IN" header table plus a column table from the rows of bpb, submits
 * both with WSSynCaller.MultiSubmit, then gathers per-row errors from the returned table of the
 * same name and throws them as one exception. Boz.OrderBy is updated only after a save that raises
 * no error. The grid handlers keep bqa in step with the current row and, on Return, move the
 * current row to the position typed into bqa, renumbering ShowSeq on the rows in between.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Presentation;

namespace ZalveZa.UIBase
{
    public partial class UIResultConfig : UserControl
    {
        /// <summary>
        /// 保存查询排序及表格系统信息。
        /// </summary>
        public void SaveResultConfigAsDefault()
        {
            int bizObjId;
            DataSet dsInput;
            DataTable dt;
            DataTable dtColumnInfo;
            string sortExpr;
            DataView dvOut = null;
            DataSet dsOut = null;
            int intReturn;
            enDataProxyError enuDataBase;
            string strMessage;
            int rowIndex;

            //错误列（仅用于报错时）
            string errorMessages;

            bizObjId = boz.BizObjID;

            //保存排序及表格系统默认值
            dt = new DataTable("IN");
            dt.Columns.Add("SessionID", typeof(long));
            dt.Columns.Add("LoginName", typeof(string));
            dt.Columns.Add("BizObjID", typeof(int));
            dt.Columns.Add("OrderBy", typeof(string));
            dt.Columns.Add("FrozenColCount", typeof(int));
            dt.Columns.Add("ListUseDefault", typeof(byte));
            dt.Columns.Add("OrderUseDefault", typeof(byte));
            dt.Columns.Add("MenuType", typeof(int));
            dt.Columns.Add("DevMenuFlag", typeof(int));

            sortExpr = GetOrderByString();
            DataRow row = dt.NewRow();
            row["BizObjID"] = bizObjId;
            row["OrderBy"] = sortExpr;
            row["FrozenColCount"] = Convert.ToInt32(bpo.Value);
            // Checkbox states go to the server as byte 1 or 0.
            row["ListUseDefault"] = Convert.ToByte(bpr.Checked);
            row["OrderUseDefault"] = Convert.ToByte(bpg.Checked);
            dt.Rows.Add(row);
            WinFunction.SetLoginInfo(dt);

            //将各列信息保存到传进去的DataTable中
            dtColumnInfo = new DataTable(WinFunction.GetMultiInputTableName(bizObjId, 18514, 0, "", WinFunction.enMultiInputType.Insert));
            dtColumnInfo.Columns.Add("BizObjID", typeof(int));
            dtColumnInfo.Columns.Add("MappingName", typeof(string));
            dtColumnInfo.Columns.Add("Visible", typeof(byte));
            dtColumnInfo.Columns.Add("PrintDisplay", typeof(byte));
            dtColumnInfo.Columns.Add("ColumnNeedSum", typeof(byte));
            dtColumnInfo.Columns.Add("Width_rpt", typeof(float));
            dtColumnInfo.Columns.Add("ShowSeq", typeof(int));
            dtColumnInfo.Columns.Add("Alignment", typeof(byte));
            dtColumnInfo.Columns.Add("MenuType", typeof(int));
            dtColumnInfo.Columns.Add("DevMenuFlag", typeof(int));

            EndGridEdit();

            int columnCount = bpb.Rows.Count;
            for (int i = 0; i < columnCount; i++)
            {
                DataRow rowInfo = bpb.Rows[i];
                // Fields of a Deleted DataRow cannot be read (ADO.NET throws
                // DeletedRowInaccessibleException), so such rows are skipped before any access.
                if (rowInfo.RowState == DataRowState.Deleted)
                    continue;

                string mappingName = "";
                // A failed read is swallowed and leaves "", so that row is skipped by the check
                // below; a DBNull value also gives "" through ToString.
                try
                {
                    mappingName = rowInfo["MappingName"].ToString().Trim();
                }
                catch
                {
                }
                if (mappingName == "")
                    continue;

                // Only columns that are visible or printed are saved; with both false the column
                // is left out of the defaults.
                if (!Convert.ToBoolean(rowInfo["Visible"]) && !Convert.ToBoolean(rowInfo["PrintDisplay"]))
                    continue;

                DataRow rowNew = dtColumnInfo.NewRow();

                rowNew["BizObjID"] = bizObjId;
                rowNew["MappingName"] = mappingName;
                rowNew["Visible"] = rowInfo["Visible"];
                rowNew["PrintDisplay"] = rowInfo["PrintDisplay"];
                rowNew["ColumnNeedSum"] = rowInfo["ColumnNeedSum"];
                rowNew["Width_rpt"] = rowInfo["Width_rpt"];
                rowNew["ShowSeq"] = rowInfo["ShowSeq"];
                rowNew["Alignment"] = rowInfo["Alignment"];
                dtColumnInfo.Rows.Add(rowNew);
            }

            // The header table is added first, then the column table.
            dsInput = new DataSet();
            dsInput.Tables.Add(dt);
            dsInput.Tables.Add(dtColumnInfo);

            intReturn = 0;
            enuDataBase = enDataProxyError.None;
            strMessage = "";
            rowIndex = 0;

            // Results come back only through the ref arguments initialised just above;
            // ParseDBReturn then handles the overall result before per-row errors are looked at.
            WSSynCaller.MultiSubmit(
                0, 0, "", "", true, 18519,
                dsInput, 0L, "", ref dvOut, ref dsOut, ref intReturn, ref enuDataBase, ref strMessage,
                ref rowIndex);
            WinFunction.ParseDBReturn(intReturn, enuDataBase, strMessage, rowIndex);

            // Each returned row carries _Error* columns; rows with both codes zero are skipped.
            // The rest are joined with Environment.NewLine, so two failed columns give "descA", a
            // newline, then "descB" in a single exception.
            if (dsOut.Tables.Contains(dtColumnInfo.TableName))
            {
                errorMessages = "";
                DataTable dtError = dsOut.Tables[dtColumnInfo.TableName];
                int errorCount = dtError.Rows.Count;
                for (int i = 0; i < errorCount; i++)
                {
                    DataRow rowError = dtError.Rows[i];
                    enuDataBase = (enDataProxyError)Convert.ToInt32(rowError["_ErrorDataProxy"]);
                    intReturn = Convert.ToInt32(rowError["_ErrorDataBase"]);
                    strMessage = rowError["_ErrorDescription"].ToString().Trim();
                    rowIndex = Convert.ToInt32(rowError["_ErrorRowIndex"]);

                    if (intReturn == 0 && enuDataBase == enDataProxyError.None)
                        continue;

                    string description = "";
                    int errBizObjId;
                    WinFunction.ParseDBReturn(intReturn, enuDataBase, strMessage, rowIndex, ref description, out errBizObjId);
                    errorMessages = errorMessages + (errorMessages == "" ? "" : Environment.NewLine) + description;
                }
                if (errorMessages != "")
                {
                    throw new Exception(errorMessages);
                }
            }

            // Reached only when no per-row error was thrown, so a failed save leaves boz.OrderBy
            // unchanged.
            boz.OrderBy = sortExpr;
        }

        /// <summary>
        /// After a Yes answer, sends an "IN" row holding only BizObjID plus the login info under
        /// call 18518, then reloads boz.ResultControl and confirms; if any step throws, the
        /// remaining steps are skipped and the exception goes to WinFunction.DealWithError.
        /// </summary>
        private void btnClearDefault_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("确实要清空排序及表格系统默认值吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    int intLogin = 0;

                    enDataProxyError enuDataBase = enDataProxyError.None;
                    string strMessage = "";
                    int rowIndex = 0;
                    DataView dtView = null;
                    DataSet ds = null;
                    DataTable dataTableIn = new DataTable("IN");

                    dataTableIn.Columns.Add("SessionID", typeof(long));
                    dataTableIn.Columns.Add("LoginName", typeof(string));
                    dataTableIn.Columns.Add("BizObjID", typeof(int));
                    dataTableIn.Columns.Add("MenuID", typeof(int));
                    dataTableIn.Columns.Add("DevMenuFlag", typeof(int));

                    DataRow row = dataTableIn.NewRow();
                    row["BizObjID"] = boz.BizObjID;
                    dataTableIn.Rows.Add(row);
                    WinFunction.SetLoginInfo(dataTableIn);

                    WSSynCaller.Execute(18518, dataTableIn, "", ref dtView, ref ds, ref intLogin, ref enuDataBase, ref strMessage, ref rowIndex);
                    WinFunction.ParseDBReturn(intLogin, enuDataBase, strMessage, rowIndex);

                    boz.ResultControl.ReloadConfig();
                    WinFunction.ShowNormalMessage("排序及表格系统默认值已清空成功。");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Paired with nudShowSeq_Enter: bqc.Show is called with bqa on enter and bqc.Hide on
        /// leave.
        /// </summary>
        private void nudShowSeq_Leave(object sender, EventArgs e)
        {
            try
            {
                bqc.Hide(bqa);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void nudShowSeq_Enter(object sender, EventArgs e)
        {
            try
            {
                bqc.Show("", bqa);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// With no current row bqa becomes 0; otherwise it takes the row's zero-based Index.
        /// </summary>
        private void grdList_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (grdList.CurrentRow == null)
                    bqa.Value = decimal.Zero;
                else
                    bqa.Value = grdList.CurrentRow.Index;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void nudShowSeq_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // bqa's value is read as one-based and its fraction dropped: 4.7 becomes 4,
                    // giving targetIndex 3.
                    int targetIndex = Convert.ToInt32(decimal.Truncate(bqa.Value)) - 1;
                    Point cellAddress = grdList.CurrentCellAddress;
                    int currentIndex = cellAddress.Y;

                    // Nothing happens when the target is the current row or falls outside 0 to
                    // Rows.Count - 1.
                    if (currentIndex == targetIndex)
                        return;
                    if (targetIndex >= grdList.Rows.Count)
                        return;
                    if (targetIndex < 0)
                        return;

                    // Rows between the two positions shift by one to close the gap. Example:
                    // current 1, target 3 sets rows 2 and 3 to ShowSeq 1 and 2; current 3, target
                    // 1 sets rows 1 and 2 to 2 and 3.
                    if (currentIndex < targetIndex)
                    {
                        for (int i = currentIndex + 1; i <= targetIndex; i++)
                        {
                            (grdList.Rows[i].DataBoundItem as DataRowView)["ShowSeq"] = i - 1;
                        }
                    }
                    else
                    {
                        for (int i = targetIndex; i < currentIndex; i++)
                        {
                            (grdList.Rows[i].DataBoundItem as DataRowView)["ShowSeq"] = i + 1;
                        }
                    }

                    // The moved row takes ShowSeq equal to its new zero-based index.
                    DataRowView rowView = grdList.Rows[currentIndex].DataBoundItem as DataRowView;
                    rowView["ShowSeq"] = targetIndex;

                    // Changing ShowSeq alone does not move the row, so its values are copied to a
                    // fresh row, the old one removed and the copy inserted at targetIndex; because
                    // removal comes first, targetIndex counts positions in the table without the
                    // moved row.
                    DataTable table = rowView.Row.Table;
                    DataRow newRow = table.NewRow();
                    newRow.ItemArray = rowView.Row.ItemArray;
                    table.Rows.Remove(rowView.Row);
                    table.Rows.InsertAt(newRow, targetIndex);

                    // Selects the moved row's FieldCaption cell so the current row follows it to
                    // its new place.
                    grdList.CurrentCell = grdList.Rows[targetIndex].Cells["FieldCaption"];
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

		#region 基类自动代码

		/// <summary>
		/// When disposing, bpd is disposed if set, then the base UserControl releases its own
		/// resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (null != this.bpd))
			{
				this.bpd.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
    }
}
