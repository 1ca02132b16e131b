// Page-parameter keys and values the order lists hand SMBOMDoorDetailCustomer (the door detail's formula page) when they
// open it read-only: the print list (30005) its project-level mode, the PMC list (30045) its module status. Their
// files are lost; written from those callers.
namespace ZalveZa.AppConfig
{
    public static class SLConstants
    {
        public const string CurrentProjectParentLevelsID = "CurrentProjectParentLevelsID";
        public const string CurrentProjectParentLevelsItemID = "CurrentProjectParentLevelsItemID";
    }
}

namespace ZalveZa.RefPermission
{
    public static class PermModuleParm
    {
        public const string ModuleStatus = "ModuleStatus";
        public const string MSDefault = "MSDefault";
    }
}
