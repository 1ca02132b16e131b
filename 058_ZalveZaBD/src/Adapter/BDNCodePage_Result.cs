/*
 * Supports a code-item result grid page and works against the shared grid, menu item, delete
 * right, current definition and main view of its class. iniDefaultRow builds a one-row table,
 * sends it to a stored procedure and reads back the new item ID. OnReadMultiInput runs after the
 * base reader has filled the multi-input dataset and rewrites that data before saving. It stamps
 * the class ID, turns zero region IDs into DB nulls, and moves insert rows that already carry an
 * item ID into the update table. Two grid handlers toggle a delete entry in the right-click menu
 * and fill per-column lookup prompt parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.Controls;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;


namespace ZalveZa.BD.Adapter
{
    public partial class BDNCodePage_Result : ItemAttribQueryPage_PermResult
    {
        /// <summary>
        /// Creates a code record named p_NCodeName through a stored procedure and returns its ID in
        /// newID, or 0 when the procedure returns no table or no row.
        /// </summary>
        private void iniDefaultRow(string p_NCodeName, out long newID)
        {
            // An out parameter must be set on every path, so newID starts at 0 and stays 0 unless
            // the result holds a row.
            newID = 0;
            // The full column set is declared even though only four values are filled, so the
            // procedure receives every column and the unset ones arrive as DBNull.
            DataTable l_ClassInfoDT = new DataTable();
            l_ClassInfoDT.Columns.Add("NCodeItemID", typeof(long));
            l_ClassInfoDT.Columns.Add("NCodeClassID", typeof(int));
            l_ClassInfoDT.Columns.Add("NCode", typeof(string));
            l_ClassInfoDT.Columns.Add("NCodeName", typeof(string));
            l_ClassInfoDT.Columns.Add("Description", typeof(string));
            l_ClassInfoDT.Columns.Add("EmployeeNo", typeof(string));
            l_ClassInfoDT.Columns.Add("Sex", typeof(long));
            l_ClassInfoDT.Columns.Add("JoinCompanyTime", typeof(DateTime));
            l_ClassInfoDT.Columns.Add("LeaveCompanyTime", typeof(DateTime));
            l_ClassInfoDT.Columns.Add("DepartmentNCodeID", typeof(long));
            l_ClassInfoDT.Columns.Add("IdCard", typeof(string));
            l_ClassInfoDT.Columns.Add("Address", typeof(string));
            l_ClassInfoDT.Columns.Add("Diploma", typeof(DateTime));
            l_ClassInfoDT.Columns.Add("BirthDate", typeof(DateTime));
            l_ClassInfoDT.Columns.Add("EBeginDate", typeof(DateTime));
            l_ClassInfoDT.Columns.Add("EEndDate", typeof(DateTime));
            l_ClassInfoDT.Columns.Add("GBeginDate", typeof(DateTime));
            l_ClassInfoDT.Columns.Add("GEndDate", typeof(DateTime));
            l_ClassInfoDT.Columns.Add("MBeginDate", typeof(DateTime));
            l_ClassInfoDT.Columns.Add("MEndDate", typeof(DateTime));
            l_ClassInfoDT.Columns.Add("PhoneNumber", typeof(string));
            l_ClassInfoDT.Columns.Add("NCodeIsLeaf", typeof(bool));
            l_ClassInfoDT.Columns.Add("MobilePhoneNo", typeof(string));
            l_ClassInfoDT.Columns.Add("TaskAmount", typeof(decimal));
            DataRow l_NewRow;
            // Only the name, an empty description, class ID 9 and Sex 0 are set, and every other
            // field of the single row stays DBNull.
            l_NewRow = l_ClassInfoDT.NewRow();
            l_NewRow["NCodeName"] = p_NCodeName;
            l_NewRow["Description"] = "";
            l_NewRow["NCodeClassID"] = 9;
            l_NewRow["Sex"] = 0;
            l_ClassInfoDT.Rows.Add(l_NewRow);
            // AcceptChanges turns the new row's state from Added to Unchanged before the table is
            // passed on.
            l_ClassInfoDT.AcceptChanges();

            DataSet l_ReturnDS = null;
            DataView l_DefaultView = null;
            // Procedure number 1001100 gets the one-row table, and the view and result dataset
            // come back through the ref arguments.
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001100, l_ClassInfoDT, ref l_DefaultView, ref l_ReturnDS);
            if (l_ReturnDS.Tables.Count > 0 && l_ReturnDS.Tables[0].Rows.Count > 0)
            {
                // The ID is taken from the "@NCodeItemID" column of the first returned row and
                // converted to long.
                newID = ClsHandleDataType.ConvertToInt64(l_ReturnDS.Tables[0].Rows[0]["@NCodeItemID"]);
            }
        }

        /// <summary>
        /// 表格鼠标单击：右键弹出菜单
        /// </summary>
        /// <param name="p_Sender"></param>
        /// <param name="p_Arg"></param>
        private void grdMain_CellMouseClick(object p_Sender, DataGridViewCellMouseEventArgs p_Arg)
        { 
            // Any exception is shown in a message box instead of leaving the event handler.
            try
            {
                // Only right clicks change the menu, and other buttons leave it as it is.
                if (p_Arg.Button == MouseButtons.Right)
                {
                    // The delete entry is offered only when mDelRight is non-zero and the grid is
                    // editable. Otherwise it is taken out, and the Contains checks keep it from
                    // being added twice or removed when absent.
                    if (mDelRight != 0 && !grdMain.ReadOnly)
                    {
                        if (!grdMain.ContextMenuStrip.Items.Contains(mitemDelNCode))
                        {
                            grdMain.ContextMenuStrip.Items.Add(mitemDelNCode);
                        }
                        // The entry's Tag is cleared on each allowed right click, so no value from
                        // an earlier click stays attached.
                        mitemDelNCode.Tag = null;
                    }
                    else if (grdMain.ContextMenuStrip.Items.Contains(mitemDelNCode))
                    {
                        grdMain.ContextMenuStrip.Items.Remove(mitemDelNCode);
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }

        }

        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // The base reader runs first, and every change below applies to the tables it left in
            // args.DSMultiInput.
            base.OnReadMultiInput(args);
            string l_InsertTableName = (string)args.InsertTableName;
            string l_UpdateTableName = (string)args.UpdateTableName;
            // When the current definition has a class ID, it overwrites NCodeClassID on every
            // insert row and update row. Without that key, the rows keep their own values.
            if (this.CurrentDefine.ContainsKey("NCodeClassID"))
            {
                if (args.DSMultiInput.Tables.Contains(l_InsertTableName))
                {
                    foreach (DataRow l_Row in args.DSMultiInput.Tables[l_InsertTableName].Rows)
                    {
                        l_Row["NCodeClassID"] = this.CurrentDefine["NCodeClassID"];
                    }
                }
                if (args.DSMultiInput.Tables.Contains(l_UpdateTableName))
                {
                    foreach (DataRow l_Row in args.DSMultiInput.Tables[l_UpdateTableName].Rows)
                    {
                        l_Row["NCodeClassID"] = this.CurrentDefine["NCodeClassID"];
                    }
                }
            }

            // In every table, a ProvinceID, DistrictID or CityID that converts to 0 becomes
            // DBNull. For example, 0 becomes DBNull, 15 stays 15, and DBNull is left alone.
            foreach (DataTable l_EachTable in args.DSMultiInput.Tables)
            {
                if (l_EachTable.Columns.Contains("ProvinceID"))
                {
                    foreach (DataRow l_EachRow in l_EachTable.Rows)
                    {
                        if (l_EachRow["ProvinceID"] != System.DBNull.Value)
                        {
                            if (ClsHandleDataType.ConvertToInt64(l_EachRow["ProvinceID"]) == 0)
                            {
                                l_EachRow["ProvinceID"] = System.DBNull.Value;
                            }
                        }
                    }
                }
                if (l_EachTable.Columns.Contains("DistrictID"))
                {
                    foreach (DataRow l_EachRow in l_EachTable.Rows)
                    {
                        if (l_EachRow["DistrictID"] != System.DBNull.Value)
                        {
                            if (ClsHandleDataType.ConvertToInt64(l_EachRow["DistrictID"]) == 0)
                            {
                                l_EachRow["DistrictID"] = System.DBNull.Value;
                            }
                        }
                    }
                }
                if (l_EachTable.Columns.Contains("CityID"))
                {
                    foreach (DataRow l_EachRow in l_EachTable.Rows)
                    {
                        if (l_EachRow["CityID"] != System.DBNull.Value)
                        {
                            if (ClsHandleDataType.ConvertToInt64(l_EachRow["CityID"]) == 0)
                            {
                                l_EachRow["CityID"] = System.DBNull.Value;
                            }
                        }
                    }
                }
            }

            // Insert rows that already carry a positive item ID are moved to the update table.
            if (args.DSMultiInput.Tables.Contains(l_InsertTableName))
            {
                DataTable l_InsertDT = args.DSMultiInput.Tables[l_InsertTableName];
                DataTable l_TempMainDT;
                // When no update table exists, an empty copy of the main view's table schema is
                // made under the update name and added to the dataset to receive the moved rows.
                if (args.DSMultiInput.Tables.Contains(l_UpdateTableName))
                {
                    l_TempMainDT = args.DSMultiInput.Tables[l_UpdateTableName];
                }
                else
                {
                    l_TempMainDT = this.MainDataView.Table.Clone();
                    l_TempMainDT.TableName = l_UpdateTableName;
                    args.DSMultiInput.Tables.Add(l_TempMainDT);
                }
                int l_RowCount = l_InsertDT.Rows.Count;
                // The loop bound is cached in l_RowCount, so it is lowered by hand whenever a row
                // is removed.
                for (int l_Index = 0; l_Index < l_RowCount; l_Index++)
                {
                    DataRow l_NewRow = l_InsertDT.Rows[l_Index];
                    long l_ItemID = 0;
                    // A DBNull item ID counts as 0, so such rows stay in the insert table, as do
                    // rows whose ID is zero or negative.
                    if (l_NewRow["NCodeItemID"] != System.DBNull.Value)
                    {
                        l_ItemID = ClsHandleDataType.ConvertToInt64(l_NewRow["NCodeItemID"]);
                    }
                    if (l_ItemID > 0)
                    {
                        // ImportRow copies the row's values and state into the update table before
                        // the row is removed from the insert table.
                        l_TempMainDT.ImportRow(l_NewRow);
                        l_InsertDT.Rows.Remove(l_NewRow);
                        // After a removal the next row slides into the current slot, so the index
                        // and count step back. With rows A(0), B(12), C(0), B is moved at index 1,
                        // the index returns to 1 after the loop's increment, and C is still
                        // checked.
                        l_RowCount--;
                        l_Index--;
                    }
                }
            }
        }

        /// <summary>
        /// 设置单元格读取提示参数
        /// </summary>
        /// <param name="p_Sender"></param>
        private void grdPromptParmsNeed(object p_Sender, CellPromptParmsNeedArgs p_Arg)
        {
            // Errors are reported in a message box rather than raised from the prompt event.
            try
            {
                // Header cells have index -1 and are skipped, so only real data cells get prompt
                // parameters.
                if (p_Arg.RowIndex >= 0 && p_Arg.ColumnIndex >= 0)
                {
                    // The branches below match on the grid column's Name. A column that matches
                    // none of them leaves the prompt dictionary untouched.
                    String l_CellColumnName = (string)(this.grdMain.Columns[p_Arg.ColumnIndex]).Name;
                    // Each branch writes both NCodeClassID and TreeType as strings, overwriting an
                    // existing key or adding a missing one, so the dictionary ends with exactly
                    // the values for that column.
                    if (l_CellColumnName == "Description")
                    {
                        if (p_Arg.CellAssistPromptParms.ContainsKey("NCodeClassID"))
                        {
                            p_Arg.CellAssistPromptParms["NCodeClassID"] = "1019";
                        }
                        else
                        {
                            p_Arg.CellAssistPromptParms.Add("NCodeClassID", "1019");
                        }
                        if (p_Arg.CellAssistPromptParms.ContainsKey("TreeType"))
                        {
                            p_Arg.CellAssistPromptParms["TreeType"] = "5";
                        }
                        else
                        {
                            p_Arg.CellAssistPromptParms.Add("TreeType", "5");
                        }
                    }
                    // The customer and bill-maker employee columns share one lookup, with class
                    // "9" and TreeType "0".
                    if (l_CellColumnName == "CustomerEmpNCodeName" || l_CellColumnName == "MakeBillEmpNCodeName")
                    {
                        if (p_Arg.CellAssistPromptParms.ContainsKey("NCodeClassID"))
                        {
                            p_Arg.CellAssistPromptParms["NCodeClassID"] = "9";
                        }
                        else
                        {
                            p_Arg.CellAssistPromptParms.Add("NCodeClassID", "9");
                        }
                        if (p_Arg.CellAssistPromptParms.ContainsKey("TreeType"))
                        {
                            p_Arg.CellAssistPromptParms["TreeType"] = "0";
                        }
                        else
                        {
                            p_Arg.CellAssistPromptParms.Add("TreeType", "0");
                        }
                    }
                    // The brand, ground and freight-route columns below all use TreeType "5" and
                    // differ only in class ID.
                    if (l_CellColumnName == "CustomSellBrand")
                    {
                        if (p_Arg.CellAssistPromptParms.ContainsKey("NCodeClassID"))
                        {
                            p_Arg.CellAssistPromptParms["NCodeClassID"] = "1001";
                        }
                        else
                        {
                            p_Arg.CellAssistPromptParms.Add("NCodeClassID", "1001");
                        }
                        if (p_Arg.CellAssistPromptParms.ContainsKey("TreeType"))
                        {
                            p_Arg.CellAssistPromptParms["TreeType"] = "5";
                        }
                        else
                        {
                            p_Arg.CellAssistPromptParms.Add("TreeType", "5");
                        }
                    }
                    if (l_CellColumnName == "GroundNCodeName")
                    {
                        if (p_Arg.CellAssistPromptParms.ContainsKey("NCodeClassID"))
                        {
                            p_Arg.CellAssistPromptParms["NCodeClassID"] = "2066";
                        }
                        else
                        {
                            p_Arg.CellAssistPromptParms.Add("NCodeClassID", "2066");
                        }
                        if (p_Arg.CellAssistPromptParms.ContainsKey("TreeType"))
                        {
                            p_Arg.CellAssistPromptParms["TreeType"] = "5";
                        }
                        else
                        {
                            p_Arg.CellAssistPromptParms.Add("TreeType", "5");
                        }

                    }
                    if (l_CellColumnName == "FreightRouteNCodeName")
                    {
                        if (p_Arg.CellAssistPromptParms.ContainsKey("NCodeClassID"))
                        {
                            p_Arg.CellAssistPromptParms["NCodeClassID"] = "2065";
                        }
                        else
                        {
                            p_Arg.CellAssistPromptParms.Add("NCodeClassID", "2065");
                        }
                        if (p_Arg.CellAssistPromptParms.ContainsKey("TreeType"))
                        {
                            p_Arg.CellAssistPromptParms["TreeType"] = "5";
                        }
                        else
                        {
                            p_Arg.CellAssistPromptParms.Add("TreeType", "5");
                        }

                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
