/*
 * Builds a batch number for one row of the stock bill detail grid from a list of batch rules that
 * WSSynCaller returns, and can then tell the service to move the item's batch counter forward.
 * CreateItemBatch reads the bill class and the header field object from the parent presentation.
 * It adds one text segment per rule, appends the row's BatchMaxID and writes the result into the
 * row's ItemBatch cell. When IsRefresh is true it then calls RE_ItemRefresh with the item ID and
 * that maximum. mField is cached across calls, while mBatchRuleView is reloaded on every call.
 */
using System;
using System.Data;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Data;
using CYSAREX.Data.Contants;

namespace ZalveZa.IM.Adapter
{
    public partial class StockBillDetail_Result : ItemWithBatch_Result
    {
        /// <summary>
        /// Sends a one-row "IN" table to command 30803 with BatchMaxID set to MaxBatchID + 1, so a
        /// maximum of 7 sends 8. The returned view and data set are not read; only the code, error
        /// and message go to ParseDBReturn.
        /// </summary>
        private void RE_ItemRefresh(long ItemID, long MaxBatchID)
        {
            DataTable Indt = null;
            DataRow TempDR = null;
            int Code = 0;

            enDataProxyError lError = enDataProxyError.None;
            string Message = "";
            int ExceptionType = 0;

            DataView OutView = null;
            DataSet tDataSet = null;

            Indt = new DataTable("IN");
            Indt.Columns.Add("NCodeItemID", typeof(long));
            Indt.Columns.Add("BatchMaxID", typeof(long));

            TempDR = Indt.NewRow();
            TempDR["NCodeItemID"] = ItemID;
            TempDR["BatchMaxID"] = MaxBatchID + 1;
            Indt.Rows.Add(TempDR);
            Indt.AcceptChanges();

            Code = 0;
            lError = enDataProxyError.None;
            Message = "";
            ExceptionType = 0;

            WSSynCaller.Execute(30803, Indt, "", ref OutView, ref tDataSet, ref Code, ref lError, ref Message, ref ExceptionType);
            ZalveZa.Helper.WinFunction.ParseDBReturn(Code, lError, Message);
        }

        /// <summary>
        /// RowIndex must point at the grid row that matches row, because the result is written
        /// through grdMain and not into the DataRow.
        /// </summary>
        private void CreateItemBatch(DataRow row, int RowIndex, bool IsRefresh)
        {
            string AfterStr = "";
            string MaxBatch = "";
            int type = 0;
            int ErrorCode = 0;
            enDataProxyError error = enDataProxyError.None;
            string mMessage = "";

            type = ((ZalveZa.Presentation.PresentationEdit)((ZalveZa.Presentation.PresentationQuery)this.Presentation).ParentPresentation).BDBillClassID;
            // Only bill classes 101, 102, 103, 107, 109 and 110 get a batch; any other class
            // returns at once and leaves the ItemBatch cell as it was.
            switch (type)
            {
                case 101:
                case 102:
                case 103:
                case 107:
                case 109:
                case 110:
                    break;
                default:
                    return;
            }

            AfterStr = "";
            // The header field object is fetched only once; if the parent's AdapterField is not a
            // StockBillDetail_Field, the "as" cast gives null and the method returns below.
            if (mField == null)
            {
                mField = ((ZalveZa.Presentation.PresentationEdit)((ZalveZa.Presentation.PresentationQuery)this.Presentation).ParentPresentation).AdapterField as StockBillDetail_Field;
            }
            if (row == null)
            {
                return;
            }
            if (mField == null)
            {
                return;
            }

            MaxBatch = row["BatchMaxID"].ToString();

            // An item with BatchManage of "0" has its batch cell cleared instead of filled.
            if (row["BatchManage"].ToString() == "0")
            {
                grdMain.Rows[RowIndex].Cells["ItemBatch"].Value = "";
                return;
            }

            ErrorCode = 0;
            error = enDataProxyError.None;
            mMessage = "";
            mBatchRuleView = WSSynCaller.GetOnePage(false, 219900, "", ref ErrorCode, ref error, ref mMessage);
            ZalveZa.Helper.WinFunction.ParseDBReturn(ErrorCode, error, mMessage);

            foreach (DataRowView item in mBatchRuleView)
            {
                // Convert.ToInt32 throws if BatchField holds text that is not a number.
                int BatchField = Convert.ToInt32(item["BatchField"].ToString().TrimEnd());
                string Fx = item["BatchFormat"].ToString().TrimEnd();
                int LengthBatch = 0;
                // A null BatchLength is passed to formatDate as 0.
                if (item["BatchLength"] != DBNull.Value)
                {
                    LengthBatch = Convert.ToInt32(item["BatchLength"]);
                }
                string Fx1 = item["FillInSymbol"].ToString().TrimEnd();
                string Fx2 = item["ReplaceSymbol"].ToString().TrimEnd();

                string Kind = "";
                string Att = null;

                switch (BatchField)
                {
                    case 0:
                        Kind = "ncode"; Att = mField.BillTypeNCode; break;
                    case 1:
                        Kind = "name"; Att = mField.BillTypeName; break;
                    case 2:
                        Kind = "ncode"; Att = mField.SupplierNCode; break;
                    case 3:
                        Kind = "name"; Att = mField.SupplierNCodeName; break;
                    case 4:
                        Kind = "ncode"; Att = mField.CustomerNCode; break;
                    case 5:
                        Kind = "name"; Att = mField.CustomerNCodeName; break;
                    case 6:
                        Kind = "date"; Att = mField.BillDate; break;
                    case 7:
                        Kind = "ncode"; Att = row["NCode"].ToString().TrimEnd(); break;
                    case 8:
                        Kind = "name"; Att = row["NCodeName"].ToString().TrimEnd(); break;
                    case 9:
                        Kind = "ncode"; Att = mField.WarehouseNCode; break;
                    case 10:
                        Kind = "name"; Att = mField.WarehouseNCodeName; break;
                    case 11:
                        Kind = "ncode"; Att = mField.DepartmentNCode; break;
                    case 12:
                        Kind = "name"; Att = mField.DepartmentNCodeName; break;
                    case 13:
                        Kind = "name"; Att = mField.EmployeeName; break;
                    case 14:
                        Kind = "name"; Att = mField.ProjectName; break;
                    case 15:
                        // Code 15 takes no attribute value and adds the rule's format text itself
                        // as a fixed segment.
                        AfterStr += Fx.TrimStart().TrimEnd().Trim();
                        continue;
                    // Unknown field codes add nothing.
                    default:
                        continue;
                }

                // A non-empty value is formatted by formatDate; an empty value is replaced by
                // ReplaceSymbol, or adds nothing if that is empty too.
                if (Att != "")
                {
                    AfterStr += formatDate(Kind, Att, Fx, LengthBatch, Fx1, Fx2, false);
                }
                else if (Fx2 != "")
                {
                    AfterStr += Fx2;
                }
            }

            // For segments "AB" and "X1" and a MaxBatch of "5", the cell becomes "ABX15".
            grdMain.Rows[RowIndex].Cells["ItemBatch"].Value = AfterStr.Trim() + MaxBatch.Trim();

            if (IsRefresh)
            {
                // Convert.ToInt64 throws if BatchMaxID was DBNull, because ToString then gives an
                // empty string.
                RE_ItemRefresh(Convert.ToInt64(row["NCodeItemID"].ToString()), Convert.ToInt64(MaxBatch.Trim()));
            }
        }
    }
}
