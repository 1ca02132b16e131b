// Kind of data permission a query page applies.
namespace ZalveZa.UIBase_Perm
{
    public enum DataPermissionType
    {
        CustomerQuery,
        RelBillQuery,
        公共客户
    }
}
