// PermissionData_Query's constructor, lost with its designer piece: the form the framework creates it in; the data
// rights page (225) opens the page with the field, its groups, the user or group and the title in its parameters, under
// the names RefreshQuery takes them (on later fields it refreshes the open page with RefreshQuery itself).
namespace ZalveZa.SBBase.Presentation
{
    partial class PermissionData_Query
    {
        public PermissionData_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
            if (pageParms != null && pageParms.ContainsKey("FieldName"))
                RefreshQuery(System.Convert.ToInt64(pageParms["PermissionControlDataID"]), System.Convert.ToInt32(pageParms["FieldLevel"]),
                    pageParms["FieldName"], pageParms["FieldCaption"], pageParms["ParentOperationGroupCode"], pageParms["ParentOperationGroup"],
                    pageParms["OperationGroupCode"], pageParms["OperationGroup"], System.Convert.ToInt32(pageParms["UserGroupID"]),
                    System.Convert.ToInt32(pageParms["UserID"]), pageParms["AuthorizeObject"], pageParms["FieldNames"],
                    pageParms["OperationGroupCodes"], pageParms["PageTitle"]);
        }
    }
}
