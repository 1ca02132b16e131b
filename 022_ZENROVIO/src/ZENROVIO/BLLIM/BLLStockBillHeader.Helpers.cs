// Lost pieces of BLLStockBillHeader: the object keys its constructor creates its DAL/BLL objects by
// (TSSPType, CreateInstanceBySPType: the DAL factories and, for BLL objects, the SP codes their parts
// register them for), the step objects its insert, approve and unapprove run in a transaction
// (InsertContext, ApproveContext, StockBillInvoker: their steps as BLLStockBillHeader.9.cs writes them
// out), and the call helpers its pieces call, each passing to the IDAL/IBLL member of that name.
using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLBD;
using ZENROVIO.IDALIM;

namespace ZENROVIO.BLLIM
{
    internal enum TSSPType
    {
        IDALIMStockBillHeader,
        IDALIMStockBillDetail,
        IDALIMFDFiscalPeriod,
        IBLLBDBill,
        IBLLBDBillCodingRule,
        IBLLBDBillCoding,
        IDALPTOuterOrdeInStockDetail,
        IDALPTOuterOrdeOutStockDetailType,
        IDALPTOuterOrderHeaderType,
        IBLLSBConfigType,
    }

    /// <summary>The conversions the IM pieces call under this name.</summary>
    internal static class ToolFun
    {
        internal static int GetInt(object value) { return Convert.ToInt32(value); }
    }

    internal static class StockBillDetailDALCalls
    {
        /// <summary>What Update writes back with the header: the bill's BillVersionDone as stored (0 when none), so an
        /// edit leaves it as it was; and the count of the bill's lines (its one caller reads only BillVersionDone; no
        /// file shows which lines count as replenishment).</summary>
        internal static void GetCountByStockBillNo(this IDALStockBillDetail dal, DALExecuteArgs args, t_BigID StockBillNo, out int BillVersionDone, out int ReplenishDetailCount)
        {
            DataTable header = DALFactoryIM.DataOpeartion.CreateIMStockBillHeader().GetStockBillHeader(args, StockBillNo);
            BillVersionDone = header.Rows.Count > 0 && header.Rows[0]["BillVersionDone"] != DBNull.Value ? Convert.ToInt32(header.Rows[0]["BillVersionDone"]) : 0;
            ReplenishDetailCount = dal.GetStockBillDetailByHeader(args, StockBillNo).Rows.Count;
        }
    }

    public partial class BLLStockBillHeader
    {
        private static object CreateInstanceBySPType(TSSPType type)
        {
            switch (type)
            {
                case TSSPType.IDALIMStockBillHeader: return DALFactoryIM.DataOpeartion.CreateIMStockBillHeader();
                case TSSPType.IDALIMStockBillDetail: return DALFactoryIM.DataOpeartion.CreateStockBillDetail();
                case TSSPType.IDALIMFDFiscalPeriod: return DALFactoryIM.DataOpeartion.CreateFDFiscalPeriod();
                case TSSPType.IDALPTOuterOrdeInStockDetail: return DALFactoryPT.DataOpeartion.CreatePTOuterOrdeInStockDetail();
                case TSSPType.IDALPTOuterOrdeOutStockDetailType: return DALFactoryPT.DataOpeartion.CreatePTOuterOrdeOutStockDetail();
                case TSSPType.IDALPTOuterOrderHeaderType: return DALFactoryPT.DataOpeartion.CreatePTOuterOrderHeader();
                case TSSPType.IBLLBDBill: return BLLHelper.RaiseGetBLLObjectEvent(1009900);
                case TSSPType.IBLLBDBillCoding: return BLLHelper.RaiseGetBLLObjectEvent(39401);
                case TSSPType.IBLLBDBillCodingRule: return BLLHelper.RaiseGetBLLObjectEvent(39402);
                case TSSPType.IBLLSBConfigType: return BLLHelper.RaiseGetBLLObjectEvent(1009800);
            }
            return null;
        }

        private static int ToInt(object value) { return Convert.ToInt32(value); }
        private static short ToInt16(object value) { return Convert.ToInt16(value); }
        private static long ToLong(object value) { return Convert.ToInt64(value); }
        private static DateTime ToDateTime(object value) { return Convert.ToDateTime(value); }
        private static byte ShortToByte(short value) { return Convert.ToByte(value); }
        private static byte IntToByte(int value) { return Convert.ToByte(value); }

        private static object GetStockBillHeader2(IDALStockBillHeader header, DALExecuteArgs args, t_BigID StockBillNo)
        { return header.GetStockBillHeader(args, StockBillNo); }

        private static object GetDefaultWarehouseFew2(IDALStockBillHeader header, DALExecuteArgs args, t_Status StockStatus)
        { return header.GetDefaultWarehouse(args, StockStatus); }

        private static object CheckBillCoding2(IDALStockBillHeader header, DALExecuteArgs args, t_ID BDBillClassID, t_BigID StockBillNo, t_nDesc StockBillName)
        { return header.CheckBillCoding(args, BDBillClassID, StockBillNo, StockBillName); }

        private static object GetStockBillDetailQtyZero2(IDALStockBillHeader header, DALExecuteArgs args, t_BigID StockBillNo)
        { return header.GetStockBillDetailQtyZero(args, StockBillNo); }

        private static object GetDetailBy4Purcharse2(IDALStockBillHeader header, DALExecuteArgs args, t_BigID StockBillNo)
        { return header.GetDetailBy4Purcharse(args, StockBillNo); }

        private static object GetSmInvoiceHeaderInfo(IDALStockBillHeader header, DALExecuteArgs args, t_BigID StockBillNo)
        { return header.GetSmInvoiceHeaderInfo(args, StockBillNo); }

        private static object GetRpOtherReceiveHeaderByStockBillNo(IDALStockBillHeader header, DALExecuteArgs args, t_BigID StockBillNo)
        { return header.GetRpOtherReceiveHeaderByStockBillNo(args, StockBillNo); }

        private static void ApprovePrice2(IDALStockBillHeader header, DALExecuteArgs args, t_BigID StockBillNo)
        { header.ApprovePrice(args, StockBillNo); }

        private static object GetStockBillDetailByHeader2(IDALStockBillDetail detail, DALExecuteArgs args, t_BigID StockBillNo)
        { return detail.GetStockBillDetailByHeader(args, StockBillNo); }

        private static object GetBillClass(IBLLBDBillCoding coding, DALExecuteArgs args, t_ID BDBillClassID)
        { return coding.GetBDBillClass(args, BDBillClassID); }

        private static void BillApproveVerify(IBLLBDBill bill, DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled, t_DTSmall BillDate)
        { bill.Bill_ApproveVerify(args, SessionID, LoginName, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled, BillDate); }

        private static void BillUnApproveVerify(IBLLBDBill bill, DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled, t_DTSmall BillDate, t_Desc HeaderPKeyValue)
        { bill.Bill_UnApproveVerify(args, SessionID, LoginName, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled, BillDate, HeaderPKeyValue); }

        /// <summary>The outer orders of a bill get status 0 (nothing in stock), 2 (all in stock) or 1.</summary>
        private void UpdateOuterOrderStatus(DALExecuteArgs e, t_BigID BillId)
        {
            using (DataTable dtBill = mIMStockBillHeader.GetPTOuterOrderHeader_OrderInStockStatus(e, BillId))
            {
                foreach (DataRow dr in dtBill.Rows)
                {
                    t_Status status = new t_Status();
                    decimal inStockQty = dr["SndInStockQty"] != DBNull.Value ? Convert.ToDecimal(dr["SndInStockQty"]) : decimal.Zero;
                    decimal orderQty = dr["SndOrderQty"] != DBNull.Value ? Convert.ToDecimal(dr["SndOrderQty"]) : decimal.Zero;
                    if (inStockQty == decimal.Zero) status.SetValueWithObject(0);
                    else if (orderQty == inStockQty) status.SetValueWithObject(2);
                    else status.SetValueWithObject(1);
                    outerOrderHeader.PTOuterOrderHeader_UpdateStatus(e, new t_BigID(dr["OuterOrderHeaderNo"]), status);
                }
            }
        }

        /// <summary>The purchase lines' quantities confirmed into the warehouse.</summary>
        private void UpdatePurchaseInQty(DALExecuteArgs e, DataTable OrderTable)
        {
            if (OrderTable == null) return;
            foreach (DataRow dr in OrderTable.Rows)
                mIMStockBillHeader.UpdatePurchaseInQty(e, new t_BigID(dr["PurchaseOrderDetailID"]), new t_Qty(dr["PureQty"]), new t_Qty(dr["SndPureQty"]));
        }

        /// <summary>The header insert of IMStockBillHeader_Insert, run in its transaction.</summary>
        private sealed class InsertContext
        {
            public BLLStockBillHeader Owner;
            public t_BigID BillId;
            public t_BigID OrderId;
            public t_ID TypeId;
            public t_BigID SourceId;
            public t_BigID TargetId;
            public t_BigID ContractId;
            public t_nDesc Remark;
            public t_BigID WarehouseId;
            public t_nUser CreatorUser;
            public t_BigID ItemId;
            public t_nUser CheckerUser;
            public t_BigID LocationId;
            public t_nUser ApproverUser;
            public t_BigID ProductId;
            public t_Status Status;
            public t_Status AuditStatus;
            public t_nDesc Note;
            public t_BigID SupplierId;
            public t_nDesc Description;
            public t_nDesc Summary;
            public t_Status ReviewStatus;
            public t_nDesc Comment;
            public t_BigID ReferenceId;
            public t_Status ActiveStatus;
            public t_DTSmall BillDate;
            public t_nDesc Reference;
            public t_Qty Quantity;
            public t_Status ProcessStatus;

            internal void InvokeInsert(DALExecuteArgs e)
            {
                Owner.mIMStockBillHeader.IMStockBillHeader_Insert(e, ref BillId, OrderId, TypeId, SourceId, TargetId, ContractId, Remark, WarehouseId, CreatorUser, ItemId, CheckerUser, LocationId, ApproverUser, ProductId, Status, AuditStatus, Note, SupplierId, Description, Summary, ReviewStatus, Comment, ReferenceId, ActiveStatus, BillDate, Reference, Quantity, ProcessStatus);
            }
        }

        /// <summary>The posting of IMStockBillHeader_Approve: the header approved, the bill taking effect, and for
        /// bill class 108 the outer orders' status and the purchase lines' warehouse quantities.</summary>
        private sealed class ApproveContext
        {
            public BLLStockBillHeader Owner;
            public t_BigID BillId;
            public t_ID StatusValue;
            public t_Status StatusField;
            public DataTable OrderTable;

            internal void RunApprove(DALExecuteArgs e)
            {
                Owner.mIMStockBillHeader.IMStockBillHeader_Approve(e, BillId);
                Owner.TakeEffect(e, BillId, new t_ID(1), new t_Bool(1));
                if (StatusValue.Value == 108)
                {
                    Owner.UpdateOuterOrderStatus(e, BillId);
                    Owner.UpdatePurchaseInQty(e, OrderTable);
                }
            }
        }

        /// <summary>The reversal of IMStockBillHeader_UnApprove, the same steps with the effect taken back (-1).</summary>
        private sealed class StockBillInvoker
        {
            public BLLStockBillHeader Owner;
            public t_BigID BillId;
            public t_ID StatusValue;
            public DataTable OrderTable;

            internal void RunUnApprove(DALExecuteArgs e)
            {
                Owner.mIMStockBillHeader.IMStockBillHeader_UnApprove(e, BillId);
                Owner.TakeEffect(e, BillId, new t_ID(-1), new t_Bool(1));
                if (StatusValue.Value == 108)
                {
                    Owner.UpdateOuterOrderStatus(e, BillId);
                    Owner.UpdatePurchaseInQty(e, OrderTable);
                }
            }
        }
    }
}

namespace ZENROVIO.BLLIM
{
    /// <summary>
    /// The ERP data source BLLStockBillHeader submits its price, outer-order and scanner stock bills to by
    /// command name, with the command's values as an object's properties. The commands are in no file (no
    /// DAL, procedure or stored SQL names them): every submit refuses, and its transaction rolls back.
    /// </summary>
    internal static class CallERPDataSource
    {
        internal static void Submit(string command, object values, ZENROVIO.DALProfile.DALExecuteArgs args)
        {
            throw new System.NotSupportedException("The ERP data source command " + command + " is in no file.");
        }
    }
}
