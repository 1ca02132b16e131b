// The constructors of the SB toolbar adapters that no piece declares: the query pages create their toolbar
// adapter through Activator.CreateInstance with the page's command toolbar (UIQuery.OnGetAdapterButton).
namespace ZalveZa.SBBase.Adapter
{
    public partial class UserQuery_Button
    {
        public UserQuery_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }

    public partial class UserGroupQuery_Button
    {
        public UserGroupQuery_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }
}
