using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALAM;

namespace ZENROVIO.BLLAM
{
    // The ledger queries BLLRPCurrent calls through one helper each; each is the IDALRPCurrent query of
    // that name, its arguments passed on in order.
    public partial class BLLRPCurrent
    {
        private static DataTable FetchStockBillHeader(IDALRPCurrent dal, DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_nDesc SupplierNCode, t_nDesc SupplierNCodeTo, t_nDesc SupplierNCodeName, t_nDesc SupplierRegionNCode, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_BigID SupplierNCodeID)
        {
            return dal.GetStockBillHeader(args, BillDate, BillDateTo, SupplierNCode, SupplierNCodeTo, SupplierNCodeName, SupplierRegionNCode, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, ApproveTime, ApproveTimeTo, StatisticsDateBy, SupplierNCodeID);
        }

        private static DataTable FetchPaymentHeader(IDALRPCurrent dal, DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_nDesc SupplierNCode, t_nDesc SupplierNCodeTo, t_nDesc SupplierNCodeName, t_nDesc SupplierRegionNCode, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_BigID SupplierNCodeID)
        {
            return dal.GetPaymentHeader(args, BillDate, BillDateTo, SupplierNCode, SupplierNCodeTo, SupplierNCodeName, SupplierRegionNCode, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, ApproveTime, ApproveTimeTo, StatisticsDateBy, SupplierNCodeID);
        }

        private static DataTable FetchPaymentAdvanceHeader(IDALRPCurrent dal, DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_nDesc SupplierNCode, t_nDesc SupplierNCodeTo, t_nDesc SupplierNCodeName, t_nDesc SupplierRegionNCode, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_BigID SupplierNCodeID)
        {
            return dal.GetPaymentAdvanceHeader(args, BillDate, BillDateTo, SupplierNCode, SupplierNCodeTo, SupplierNCodeName, SupplierRegionNCode, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, ApproveTime, ApproveTimeTo, StatisticsDateBy, SupplierNCodeID);
        }

        private static DataTable FetchSupplierAccountInit(IDALRPCurrent dal, DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_nDesc SupplierNCode, t_nDesc SupplierNCodeTo, t_nDesc SupplierNCodeName, t_nDesc SupplierRegionNCode, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_BigID SupplierNCodeID)
        {
            return dal.GetAccountForSupplierGetBalInit(args, BillDate, BillDateTo, SupplierNCode, SupplierNCodeTo, SupplierNCodeName, SupplierRegionNCode, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, ApproveTime, ApproveTimeTo, StatisticsDateBy, SupplierNCodeID);
        }

        private static DataTable FetchInvoiceHeaderSalesMode1(IDALRPCurrent dal, DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1, t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo, t_BigID CustomerNCodeID, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_Status DisplayReceiveStatus, t_nDesc CustomerRegionNCode, t_nDesc CustomerNCodeName, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_DTSmall AllowProduceTime, t_DTSmall AllowProduceTimeTo)
        {
            return dal.GetInvoiceHeaderSalesMode1(args, BillDate, BillDateTo, ApproveStatus0, ApproveStatus1, ApproveStatus2, CustomerNCode, CustomerNCodeTo, CustomerNCodeID, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, DisplayReceiveStatus, CustomerRegionNCode, CustomerNCodeName, ApproveTime, ApproveTimeTo, StatisticsDateBy, AllowProduceTime, AllowProduceTimeTo);
        }

        private static DataTable FetchReceiveDetail(IDALRPCurrent dal, DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1, t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo, t_BigID CustomerNCodeID, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_nDesc CustomerNCodeName, t_nDesc CustomerRegionNCode, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_DTSmall AllowProduceTime, t_DTSmall AllowProduceTimeTo)
        {
            return dal.GetReceiveDetail(args, BillDate, BillDateTo, ApproveStatus0, ApproveStatus1, ApproveStatus2, CustomerNCode, CustomerNCodeTo, CustomerNCodeID, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, CustomerNCodeName, CustomerRegionNCode, ApproveTime, ApproveTimeTo, StatisticsDateBy, AllowProduceTime, AllowProduceTimeTo);
        }

        private static DataTable FetchReceiveHeaderType9(IDALRPCurrent dal, DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1, t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo, t_BigID CustomerNCodeID, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_nDesc CustomerNCodeName, t_nDesc CustomerRegionNCode, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_DTSmall AllowProduceTime, t_DTSmall AllowProduceTimeTo)
        {
            return dal.GetReceiveHeaderReceiveType9(args, BillDate, BillDateTo, ApproveStatus0, ApproveStatus1, ApproveStatus2, CustomerNCode, CustomerNCodeTo, CustomerNCodeID, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, CustomerNCodeName, CustomerRegionNCode, ApproveTime, ApproveTimeTo, StatisticsDateBy, AllowProduceTime, AllowProduceTimeTo);
        }
    }
}
