// DepartmentPermission's (067, the department data-rights control) fields lost with a piece of the class:
// the rights query it opens (DepartmentPermission_Query, business object 10218) and its result adapter.
using ZalveZa.SBBase.Adapter;
using ZalveZa.SBBase.Presentation;

namespace ZalveZa.SBBase.DepartmentDataPermission
{
    partial class DepartmentPermission
    {
        private DepartmentPermission_Query query;
        private DepartmentPermission_Result queryResult;
    }
}
