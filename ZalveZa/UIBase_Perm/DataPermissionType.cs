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
    }
}
