/*
 * Backs the employee-permission result grid for one user. Each data load records that user's ID
 * from the query presentation and keeps a separate copy of the loaded rows. Picking an employee in
 * a cell prompt sends a one-row grant request to the service, after checking that copy for an
 * existing grant. Deleting a row sends a one-row request for another service operation and keeps
 * the grid row in place. Both requests use the user ID captured at load time, so a grid that has
 * not loaded data yet sends nothing.
 */
using System;
  using System.Data;
  using System.Windows.Forms;
  using ZalveZa.Presentation;
  using ZalveZa.BaseType;
  using ZalveZa.Adapter;
  using ZalveZa.SBBase.CustomerDataPermission;
  using CYSAREX.DWPUB.Contants;
  using ZalveZa.UIControl;
  using ZalveZa.Helper;

  namespace ZalveZa.SBBase.Adapter
  {
          public partial class EmployeePermission_Result : AdapterResultGrid
          {
              /// <summary>
              /// Runs on every data load, so the user ID and the cached copy always match the most
              /// recent result.
              /// </summary>
              protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<DataColumn> lstAggregateAddColumns)
              {
                  // The presentation cast is done once and reused on later loads.
                  if (presentationEmployeePermission == null)
                  {
                      presentationEmployeePermission = Presentation as ZalveZa.SBBase.Presentation.EmployeePermission_Query;
                  }
                  currentUserID = presentationEmployeePermission.UserID;
                  base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
                  // ToTable copies the rows into a new table, so the RowFilter set later in
                  // grdMain_CellPromptReturn narrows only this copy and not the grid's own view.
                  dvEmployeeCached = new DataView(dvResult.ToTable());
              }

              protected override void OnGridColumnBuilt()
              {
                  base.OnGridColumnBuilt();
              }

              /// <summary>
              /// Deleting a row with an employee ID sends a request and cancels the grid's local
              /// removal. Rows whose EmployeeNCodeID is DBNull are deleted from the grid as usual.
              /// </summary>
              private void grdMain_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
              {
                  try
                  {
                      if (e.Row.Cells["EmployeeNCodeID"].Value != DBNull.Value)
                      {
                          // With no user ID the service call is skipped, but the removal is still
                          // cancelled below.
                          if (!string.IsNullOrEmpty(currentUserID))
                          {
                              long lEmployeeCode;
                              DataTable dtAddEmployeePermission;
                              DataRow drEmployeePermission;
                              DataView dvInvokeResult;
                              DataSet dsInvokeResult;
                              // Builds the same one-row UserID, HasAllEmployeeRight,
                              // EmployeeNCodeID table as grdMain_CellPromptReturn, with
                              // HasAllEmployeeRight always false.
                              lEmployeeCode = Convert.ToInt64(e.Row.Cells["EmployeeNCodeID"].Value);
                              dtAddEmployeePermission = new DataTable();
                              dtAddEmployeePermission.Columns.Add("UserID", typeof(long));
                              dtAddEmployeePermission.Columns.Add("HasAllEmployeeRight", typeof(bool));
                              dtAddEmployeePermission.Columns.Add("EmployeeNCodeID", typeof(long));
                              drEmployeePermission = dtAddEmployeePermission.NewRow();
                              drEmployeePermission["UserID"] = Convert.ToInt64(currentUserID);
                              drEmployeePermission["HasAllEmployeeRight"] = false;
                              drEmployeePermission["EmployeeNCodeID"] = lEmployeeCode;
                              dtAddEmployeePermission.Rows.Add(drEmployeePermission);
                              // Marks the new row Unchanged, so the table is sent without a
                              // pending Added state.
                              dtAddEmployeePermission.AcceptChanges();
                              // Sends operation 1028701; the returned view and data set are not
                              // read here.
                              ServiceProxy.Current.QueryInvoke(1028701, dtAddEmployeePermission, out dvInvokeResult, out dsInvokeResult);
                              employeePermission.UserID = Convert.ToInt64(currentUserID);
                          }
                          // Set whether or not the request was sent, so the row stays on screen
                          // either way.
                          e.Cancel = true;
                      }
                  }
                  catch (System.Exception exc)
                  {
                      // A failed conversion or service call also keeps the row and reports the
                      // error.
                      e.Cancel = true;
                      ZalveZa.Helper.WinFunction.DealWithError(exc);
                  }
              }

              private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
              {
                  try
                  {
                      // Header cells have a row or column index of -1 and are skipped, so only
                      // data cells reach the column change.
                      if (e.ColumnIndex > -1)
                      {
                          if (e.RowIndex > -1)
                          {
                              (grdMain.Columns["EmployeeNCodeID"] as TSDataGridViewTextBoxColumn).PopupManageButtonVisible = false;
                          }
                      }
                  }
                  catch (System.Exception exc)
                  {
                      ZalveZa.Helper.WinFunction.DealWithError(exc);
                  }
              }

              /// <summary>
              /// After an employee is picked in a cell prompt, grants that employee to the current
              /// user unless the cached rows already show the pair.
              /// </summary>
              private void grdMain_CellPromptReturn(object sender, CellPromptReturnArgs e)
              {
                  try
                  {
                      long lEmployeeCode;
                      DataTable dtAddEmployeePermission;
                      DataRow drEmployeePermission;
                      DataView dvInvokeResult;
                      DataSet dsInvokeResult;
                      if (e.RowIndex >= 0)
                      {
                          if (e.ColumnIndex >= 0)
                          {
                              // Nothing is sent before a data load has set the user ID.
                              if (string.IsNullOrEmpty(currentUserID))
                              {
                                  return;
                              }
                              if (grdMain["EmployeeNCodeID", e.RowIndex].Value != DBNull.Value)
                              {
                                  lEmployeeCode = Convert.ToInt64(grdMain["EmployeeNCodeID", e.RowIndex].Value);
                              }
                              else
                              {
                                  // A DBNull cell becomes 0, which the next check treats as no
                                  // selection.
                                  lEmployeeCode = 0;
                              }
                              if (lEmployeeCode != 0)
                              {
                                  // For example, user ID 12 and employee 345 give the filter
                                  // "UserID = 12 and EmployeeNCodeID = 345". The filter stays on
                                  // the cached view after this call.
                                  dvEmployeeCached.RowFilter = "UserID = " + currentUserID + " and EmployeeNCodeID = " + lEmployeeCode;
                                  // The cache holds the rows from the last load, so an employee
                                  // granted after that load is not found here. Only exactly one
                                  // matching row counts as already granted.
                                  if (dvEmployeeCached.Count == 1)
                                  {
                                      // Shows a message with the employee's name saying the grant
                                      // already exists and the selection cannot repeat.
                                      ZalveZa.Helper.WinFunction.ShowNormalMessage("职员‘" + dvEmployeeCached[0]["EmployeeNCodeName"].ToString() + "’已授权，不能重复选择！");
                                      employeePermission.UserID = Convert.ToInt64(currentUserID);
                                      return;
                                  }
                                  dtAddEmployeePermission = new DataTable();
                                  dtAddEmployeePermission.Columns.Add("UserID", typeof(long));
                                  dtAddEmployeePermission.Columns.Add("HasAllEmployeeRight", typeof(bool));
                                  dtAddEmployeePermission.Columns.Add("EmployeeNCodeID", typeof(long));
                                  drEmployeePermission = dtAddEmployeePermission.NewRow();
                                  drEmployeePermission["UserID"] = Convert.ToInt64(currentUserID);
                                  drEmployeePermission["HasAllEmployeeRight"] = false;
                                  drEmployeePermission["EmployeeNCodeID"] = lEmployeeCode;
                                  dtAddEmployeePermission.Rows.Add(drEmployeePermission);
                                  dtAddEmployeePermission.AcceptChanges();
                                  // Sends operation 1028700 with the one-row table; the outputs
                                  // are not read.
                                  ServiceProxy.Current.QueryInvoke(1028700, dtAddEmployeePermission, out dvInvokeResult, out dsInvokeResult);
                                  employeePermission.UserID = Convert.ToInt64(currentUserID);
                              }
                          }
                      }
                  }
                  catch (System.Exception exc)
                  {
                      ZalveZa.Helper.WinFunction.DealWithError(exc);
                  }
              }
          }
  }
