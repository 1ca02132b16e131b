// The business objects the SB rights pages open one another's pages with (PermissionControl_Query and
// PermissionControlField_Query), numbered as UserManage_Query opens the same pages: the rights control page
// (221) with business object 33, the rights control fields page (223) with 35.
namespace ZalveZa.BaseType
{
    public static class BizObjTypes
    {
        public const int PermissionControl = 33;
        public const int PermissionControlField = 35;
    }
}
