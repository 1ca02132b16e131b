// Page 238 (the rights query of a user or group, which user management opens as a dialog with the chosen
// SelectedObject/SelectedObjectName/SelectedObjectID), lost with its file: a query page of PermissionQuery_Query
// over the PermissionQuery_Result grid with the PermissionQuery_Button tool strip (authorize, select all, clear
// all), built as 067's other query pages are (UserGroupQuery).
using System;
using ZalveZa.BaseType;
using ZalveZa.SBBase.Adapter;
using ZalveZa.SBBase.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.SBBase
{
    public class PermissionQuery_q : UIQuery
    {
        public PermissionQuery_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(PermissionQuery_Button); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(PermissionQuery_Result); }
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(PermissionQuery_Query); }
        }
    }
}
