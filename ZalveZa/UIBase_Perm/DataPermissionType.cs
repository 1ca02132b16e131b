// Kind of data permission a query page applies.
namespace ZalveZa.UIBase_Perm
{
    public enum DataPermissionType
    {
        CustomerQuery,
        RelBillQuery,
        // Members the BD (058) pages set.
        DataView,
        CustomerNCodeID,
        PagePara,
        Query,
        BD_NCode,
        CDPT_HospitalClassCodeManager,
        公共客户,
        Customer,
        CustomerData,
        User,
        AbilityControl,
        BigBill,
        Binded,
        ByEmployee,
        CR2BackPrice,
        CustomerArchive,
        CustomerDataList,
        CustomerForQuery,
        CustomerNameByInvoice,
        CustomerOrder,
        CustomerType,
        DP_202,
        Default,
        EditDataPermission,
        GetByOPCustomer,
        IS_StatisticsInvoiceHeader,
        Maintain,
        QU,
        Read,
        Source_DBPermit,
        TPLoc_SearchLightQuery,
        V_BD4Customer,
        View,
        ViewPermission,
        客户基础资料,
        阅读表权限,
        // Member AM (056) reads its customers' rights by (the monthly customer sales query).
        BizOwnCO
    }
}
