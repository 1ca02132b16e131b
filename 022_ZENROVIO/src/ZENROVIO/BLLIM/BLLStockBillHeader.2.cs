/*
 * Inserts one stock bill header. The caller's arguments are copied into an InsertContext and a few
 * text and status fields are normalized. The bill date must pass the current-fiscal-period check,
 * and a default warehouse is looked up when none is given. A bill number is generated through the
 * bill coding rule when the bill has none, and any non-empty number already in use is rejected.
 * The context's insert then runs inside a transaction, and the new id and number are returned
 * through the out parameters.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLIM;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.IDALIM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLPT;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DWPUB.Tools;
using ZENROVIO.Install.Common;
using CYSAREX.RMT.BLLPurchase;
using CYSAREX.RMT.BLLPRInsideSales;
using ZENROVIO.DALFactoryCF;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLPCM;
using ZENROVIO.DALFactoryPCM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DBWork;

namespace ZENROVIO.BLLIM
{
    /// <summary>
    /// 库存单主档BLL实现类
    /// </summary>
    public partial class BLLStockBillHeader : ZENROVIO.BLLCommon.BLLObjectBase, ZENROVIO.IBLLIM.IBLLStockBillHeader
    {
        /// <summary>
        /// StockBillNo and StockBillName are outputs only: they hold defaults until the
        /// transactional insert returns and are then filled from the context.
        /// </summary>
        public void IMStockBillHeader_Insert(DALExecuteArgs args, out t_BigID StockBillNo, out t_nDesc StockBillName, t_BigID WarehouseNCodeID, t_ID BDBillClassID, t_Status IsRedBill, t_BigID DepartmentNCodeID, t_BigID SupplierNCodeID, t_BigID CustomerNCodeID, t_nDesc Description, t_BigID EmployeeNCodeID, t_nUser StockOutMan, t_BigID StockOutManNCodeID, t_nUser StockInMan, t_BigID StockInManNCodeID, t_nUser MarkUser, t_BigID MarkUserNCodeID, t_DTSmall BillDate, t_Status PurchaseMode, t_Status SalesMode, t_nDesc ContractNumber, t_BigID PurchaseTypeNCodeID, t_nDesc DispatchAddress, t_nDesc OrderCustomerAddress, t_Status StockBillType, t_nDesc DeliveryNo, t_BigID SupplyTypeID, t_Qty ShareQty, t_Status OffersType)
        {
            // The context carries every value to InvokeInsert, which runs later inside
            // ExecInTrans; Owner links it back to this instance.
            InsertContext context = new InsertContext();
            context.Owner = this;
            // Context property names do not follow the parameters. WarehouseNCodeID goes into
            // OrderId, EmployeeNCodeID into WarehouseId, IsRedBill into ActiveStatus and
            // StockBillType into ReviewStatus. The row built below maps each back to its column
            // name, so a change on one side needs the same change on the other.
            context.OrderId = WarehouseNCodeID;
            context.TypeId = BDBillClassID;
            context.SourceId = DepartmentNCodeID;
            context.TargetId = SupplierNCodeID;
            context.ContractId = CustomerNCodeID;
            context.Remark = Description;
            context.WarehouseId = EmployeeNCodeID;
            context.CreatorUser = StockOutMan;
            context.ItemId = StockOutManNCodeID;
            context.CheckerUser = StockInMan;
            context.LocationId = StockInManNCodeID;
            context.ApproverUser = MarkUser;
            context.ProductId = MarkUserNCodeID;
            context.Status = PurchaseMode;
            context.AuditStatus = SalesMode;
            context.Note = ContractNumber;
            context.SupplierId = PurchaseTypeNCodeID;
            context.Description = DispatchAddress;
            context.Summary = OrderCustomerAddress;
            context.ReviewStatus = StockBillType;
            context.Comment = DeliveryNo;
            context.ReferenceId = SupplyTypeID;
            context.ActiveStatus = IsRedBill;
            context.BillDate = BillDate;
            context.Quantity = ShareQty;
            context.ProcessStatus = OffersType;

            // C# requires out parameters to be assigned on every path, so both start at their
            // defaults here.
            StockBillNo = default(t_BigID);
            StockBillName = default(t_nDesc);
            // Reference is seeded from this emptied name, and the empty-Reference check further
            // down decides whether a number is generated.
            StockBillName.IsNullToEmpty();
            context.Reference = StockBillName;
            // BillId is passed to the coding and duplicate checks as the current bill's id, and
            // StockBillNo is read back from it after the transaction.
            context.BillId = default(t_BigID);

            // Only these text and status fields are normalized; the id fields stay nullable and
            // are left out of the row below when they have no value.
            context.ReviewStatus.IsNullToZero();
            context.CreatorUser.IsNullToEmpty();
            context.CheckerUser.IsNullToEmpty();
            context.ApproverUser.IsNullToEmpty();
            context.ActiveStatus.IsNullToZero();
            context.Note.IsNullToEmpty();
            context.Description.IsNullToEmpty();
            context.Summary.IsNullToEmpty();
            context.Remark.IsNullToEmpty();

            // This runs before any lookup or number generation, so a bill dated outside the
            // editable fiscal period fails without consuming a number.
            OnlyCurrentFiscalStockBillCanEdit(args, context.BillDate);

            //未指定仓库时取默认仓库
            if (!context.OrderId.Value.HasValue)
            {
                // The lookup is filtered by the StockBillType value held in ReviewStatus, and only
                // the first row's NCodeItemID is used. With no rows, OrderId stays empty and the
                // bill is built without a warehouse.
                using (DataTable warehouseTable = (DataTable)GetDefaultWarehouseFew2(mIMStockBillHeader, args, context.ReviewStatus))
                {
                    if (warehouseTable.Rows.Count > 0)
                    {
                        context.OrderId.Value = Convert.ToInt64(warehouseTable.Rows[0]["NCodeItemID"]);
                    }
                }
            }

            //
            //生成单号 BookCode
            //
            DataTable billClassTable = (DataTable)GetBillClass(mBDBillCoding, args, context.TypeId);
            // The bill class table is wrapped for the coding calls, and FDesc names the
            // StockBillNo field that receives the number.
            t_Table table = new t_Table(billClassTable);
            t_Desc FDesc = new t_Desc("StockBillNo");

            // A number is generated only when the bill has none yet.
            if (context.Reference.Value.ToString() == "")
            {
                // A one-row table mirroring the header fields is handed to the coding rule so the
                // number rule can draw on bill values such as warehouse or date.
                DataTable dt = new DataTable();
                dt.Columns.Add("WarehouseNCodeID", typeof(long));
                dt.Columns.Add("BDBillClassID", typeof(int));
                dt.Columns.Add("IsRedBill", typeof(short));
                dt.Columns.Add("DepartmentNCodeID", typeof(long));
                dt.Columns.Add("SupplierNCodeID", typeof(long));
                dt.Columns.Add("CustomerNCodeID", typeof(long));
                dt.Columns.Add("Description", typeof(string));
                dt.Columns.Add("EmployeeNCodeID", typeof(long));
                dt.Columns.Add("StockOutMan", typeof(string));
                dt.Columns.Add("StockOutManNCodeID", typeof(long));
                dt.Columns.Add("StockInMan", typeof(string));
                dt.Columns.Add("StockInManNCodeID", typeof(long));
                dt.Columns.Add("MarkUser", typeof(string));
                dt.Columns.Add("MarkUserNCodeID", typeof(long));
                dt.Columns.Add("BillDate", typeof(DateTime));
                dt.Columns.Add("PurchaseMode", typeof(short));
                dt.Columns.Add("SalesMode", typeof(short));
                dt.Columns.Add("ContractNumber", typeof(string));
                dt.Columns.Add("PurchaseTypeNCodeID", typeof(long));
                dt.Columns.Add("DispatchAddress", typeof(string));
                dt.Columns.Add("OrderCustomerAddress", typeof(string));
                dt.Columns.Add("StockBillType", typeof(short));
                dt.Columns.Add("DeliveryNo", typeof(string));
                dt.Columns.Add("SupplyTypeID", typeof(long));

                // The row is added before it is filled; any column not set below stays DBNull.
                DataRow dr = dt.NewRow();
                dt.Rows.Add(dr);
                if (context.OrderId.Value.HasValue)
                {
                    dr["WarehouseNCodeID"] = context.OrderId.Value;
                }
                if (context.TypeId.Value.HasValue)
                {
                    dr["BDBillClassID"] = context.TypeId.Value;
                }
                if (context.ActiveStatus.Value.HasValue)
                {
                    dr["IsRedBill"] = context.ActiveStatus.Value;
                }
                if (context.SourceId.Value.HasValue)
                {
                    dr["DepartmentNCodeID"] = context.SourceId.Value;
                }
                if (context.TargetId.Value.HasValue)
                {
                    dr["SupplierNCodeID"] = context.TargetId.Value;
                }
                if (context.ContractId.Value.HasValue)
                {
                    dr["CustomerNCodeID"] = context.ContractId.Value;
                }
                if (context.Remark.Value != null)
                {
                    dr["Description"] = context.Remark.Value;
                }
                if (context.WarehouseId.Value.HasValue)
                {
                    dr["EmployeeNCodeID"] = context.WarehouseId.Value;
                }
                if (context.CreatorUser.Value != null)
                {
                    dr["StockOutMan"] = context.CreatorUser.Value;
                }
                if (context.ItemId.Value.HasValue)
                {
                    dr["StockOutManNCodeID"] = context.ItemId.Value;
                }
                if (context.CheckerUser.Value != null)
                {
                    dr["StockInMan"] = context.CheckerUser.Value;
                }
                if (context.LocationId.Value.HasValue)
                {
                    dr["StockInManNCodeID"] = context.LocationId.Value;
                }
                if (context.ApproverUser.Value != null)
                {
                    dr["MarkUser"] = context.ApproverUser.Value;
                }
                if (context.ProductId.Value.HasValue)
                {
                    dr["MarkUserNCodeID"] = context.ProductId.Value;
                }
                if (context.BillDate.Value.HasValue)
                {
                    dr["BillDate"] = context.BillDate.Value;
                }
                if (context.Status.Value.HasValue)
                {
                    dr["PurchaseMode"] = context.Status.Value;
                }
                if (context.AuditStatus.Value.HasValue)
                {
                    dr["SalesMode"] = context.AuditStatus.Value;
                }
                if (context.Note.Value != null)
                {
                    dr["ContractNumber"] = context.Note.Value;
                }
                if (context.SupplierId.Value.HasValue)
                {
                    dr["PurchaseTypeNCodeID"] = context.SupplierId.Value;
                }
                if (context.Description.Value != null)
                {
                    dr["DispatchAddress"] = context.Description.Value;
                }
                if (context.Summary.Value != null)
                {
                    dr["OrderCustomerAddress"] = context.Summary.Value;
                }
                if (context.ReviewStatus.Value.HasValue)
                {
                    dr["StockBillType"] = context.ReviewStatus.Value;
                }
                if (context.Comment.Value != null)
                {
                    dr["DeliveryNo"] = context.Comment.Value;
                }
                if (context.ReferenceId.Value.HasValue)
                {
                    dr["SupplyTypeID"] = context.ReferenceId.Value;
                }
                // AcceptChanges marks the row as unchanged, so it is read as plain data rather
                // than as a pending insert.
                dt.AcceptChanges();

                t_Table rowTable = new t_Table(dt);
                t_ID billCodingId = default(t_ID);
                t_Bool IsBillBook = default(t_Bool);
                // The nullable bill class id is wrapped as a t_BigID for the rule call.
                long? billClassID = context.TypeId.Value;
                // CreateBillCoding_New writes the generated number into context.Reference through
                // the ref parameter.
                this.mBDBillCodingRule.CreateBillCoding_New(args, new t_BigID(billClassID), context.BillId, table, rowTable, FDesc, ref context.Reference, new t_Bool((byte)0), out IsBillBook);
                // When the coding rule yields nothing, Verify_New is tried as a second source for
                // the number, keyed by bill class and bill date.
                if (context.Reference.Value.ToString() == "")
                {
                    mBDBillCoding.Verify_New(args, context.TypeId, context.BillDate, table, ref context.Reference, out billCodingId);
                }
            }

            // The duplicate check covers any non-empty number, whether generated above or already
            // present in Reference.
            if (context.Reference.Value.ToString() != "")
            {
                // Any returned row means another bill already uses this number under the given
                // bill class and bill id.
                if (((DataTable)CheckBillCoding2(mIMStockBillHeader, args, context.TypeId, context.BillId, context.Reference)).Rows.Count > 0)
                {
                    // The message reads "stock bill number already exists, operation failed"; the
                    // insert is not attempted.
                    throw new Exception("库存单编号已存在，操作失败。");
                }
            }

            // InvokeInsert performs the actual write inside the transaction opened by ExecInTrans
            // with the same args.
            DBHelper.ExecInTransDelegate exec1 = new DBHelper.ExecInTransDelegate(context.InvokeInsert);
            ExecInTrans(args, exec1);
            // These copies run only after ExecInTrans returns; if the insert throws, the exception
            // propagates and the outputs are never filled.
            StockBillName.Value = context.Reference.Value;
            StockBillNo.Value = context.BillId.Value;
        }
    }
}
