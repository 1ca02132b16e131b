// The business objects the SB rights pages open their child pages with: PermissionControl_Query (221) opens the
// fields under control (222) with PermissionControlField, the object UserManage_Query opens the rights control fields
// page (223) with, 35; PermissionControlField_Query (223) opens a field's rights (224), which queries by its own SP,
// with PermissionControl: 36, after 223's 35 as the data rights page (225, 38) opens its child (226) with 39.
namespace ZalveZa.BaseType
{
    public static class BizObjTypes
    {
        public const int PermissionControl = 36;
        public const int PermissionControlField = 35;
    }
}
