/*
 * Opens a dialog to edit an operation when a data cell in its grid row is double-clicked, then
 * re-runs the page query. The row's group code, group name, description and three Forbidden flags
 * are read from fixed grid columns. A flag is true only when its cell text is "1". The dialog gets
 * every value as a string, with the flags as "True" or "False". A menu ID is taken from the group
 * code when the code contains 'M'.
 */
using System;
  using ZalveZa.Adapter;
  using ZalveZa.BaseType;

  namespace ZalveZa.SBBase.Adapter
  {
          public partial class OperationHeader_Result : AdapterResultGrid
          {
              private void grdMain_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
              {
                  string Item_MenuID;
                  string Item_OperationGroupCode;
                  string Item_OperationGroup;
                  string Item_Description;
                  bool Item_Forbidden2MT;
                  bool Item_Forbidden2SOLRELIA;
                  bool Item_Forbidden2RENVATOR;
                  frmAddOperation frm;
                  try
                  {
                      // Header row and header column clicks have index -1 and are ignored.
                      if (e.RowIndex >= 0)
                      {
                          if (e.ColumnIndex >= 0)
                          {
                              Item_OperationGroupCode = grdMain["ParentOperationGroupCode", e.RowIndex].Value.ToString();
                              // Stays empty when the group code has no 'M', and the dialog then
                              // gets an empty MenuID.
                              Item_MenuID = string.Empty;
                              Item_OperationGroup = grdMain["ParentOperationGroup", e.RowIndex].Value.ToString();
                              Item_Description = grdMain["Description", e.RowIndex].Value.ToString();
                              // Any text other than "1", including an empty cell, gives false.
                              if (grdMain["Forbidden2MT", e.RowIndex].Value.ToString() == "1")
                              {
                                  Item_Forbidden2MT = true;
                              }
                              else
                              {
                                  Item_Forbidden2MT = false;
                              }
                              if (grdMain["Forbidden2RENVATOR", e.RowIndex].Value.ToString() == "1")
                              {
                                  Item_Forbidden2RENVATOR = true;
                              }
                              else
                              {
                                  Item_Forbidden2RENVATOR = false;
                              }
                              if (grdMain["Forbidden2SOLRELIA", e.RowIndex].Value.ToString() == "1")
                              {
                                  Item_Forbidden2SOLRELIA = true;
                              }
                              else
                              {
                                  Item_Forbidden2SOLRELIA = false;
                              }
                              if (Item_OperationGroupCode.Contains("M"))
                              {
                                  // Takes only the text between the first 'M' and the next one:
                                  // "M12" gives "12" and "G3M12M4" also gives "12".
                                  Item_MenuID = Item_OperationGroupCode.Split(new char[] { 'M' })[1].ToString();
                              }
                              frm = new frmAddOperation(new StringDict { { "MenuID", Item_MenuID }, { "OperationGroup", Item_OperationGroup }, { "Description", Item_Description }, { "Forbidden2MT", Item_Forbidden2MT.ToString() }, { "Forbidden2RENVATOR", Item_Forbidden2RENVATOR.ToString() }, { "Forbidden2SOLRELIA", Item_Forbidden2SOLRELIA.ToString() } });
                              // The query refresh on the next line runs after this dialog call, so
                              // the grid reloads only after the dialog has been shown.
                              ZalveZa.BaseType.RequestPage.ShowDialogPage(frm);
                              ((ZalveZa.Presentation.PresentationQuery)Presentation).PerformQuery4Refresh();
                          }
                      }
                  }
                  catch (System.Exception exc)
                  {
                      // Errors from reading cells, splitting the code or opening the dialog are
                      // reported here, and the refresh is skipped.
                      ZalveZa.Helper.WinFunction.DealWithError(exc);
                  }
              }
          }
  }
