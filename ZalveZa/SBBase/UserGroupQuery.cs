// Page 211 (user groups), which the user pages (UserManage) hold beside the users' page UserQuery: a query page
// of UserGroupQuery_Presentation over the UserGroupQuery_Result grid, built as UserQuery is. Its button adapter
// UserGroupQuery_Button rests on 072's AdapterButtonToolStripPerm, not built yet: until it is, the page keeps
// the framework's tool strip.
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
