// Page 211 (user groups), which the user pages (UserManage) hold beside the users' page UserQuery: a query page
// of UserGroupQuery_Presentation over the UserGroupQuery_Result grid with the UserGroupQuery_Button tool strip,
// built as UserQuery is.
using System;
using ZalveZa.BaseType;
using ZalveZa.SBBase.Adapter;
using ZalveZa.SBBase.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.SBBase
{
    public class UserGroupQuery : UIQuery
    {
        public UserGroupQuery(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(UserGroupQuery_Button); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(UserGroupQuery_Result); }
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(UserGroupQuery_Presentation); }
        }
    }
}
