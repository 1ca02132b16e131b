// PermissionField_Query's constructor, lost with its designer piece: the form the framework creates it in; the field
// rights page (223) opens the page with the field, its groups, the user or group and the title in its parameters, under
// the names RefreshQuery takes them (on later fields it refreshes the open page with RefreshQuery itself).
namespace ZalveZa.SBBase.Presentation
{
    partial class PermissionField_Query
    {
        public PermissionField_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
            if (pageParms != null && pageParms.ContainsKey("FieldName"))
                RefreshQuery(pageParms["FieldName"], pageParms["FieldCaption"], pageParms["ParentOperationGroupCode"], pageParms["ParentOperationGroup"],
                    pageParms["OperationGroupCode"], pageParms["OperationGroup"], System.Convert.ToInt32(pageParms["UserGroupID"]),
                    System.Convert.ToInt32(pageParms["UserID"]), pageParms["FieldNames"], pageParms["OperationGroupCodes"], pageParms["PageTitle"]);
        }
    }
}
