// Page 220 (PermissionList, the rights list filtered by user, group and operation group): the pieces lost with
// its designer part: its (StringDict) constructor as the factory calls it, and its query presentation's fields,
// typed from their use (the filter dialog's values).
using ZalveZa.BaseType;

namespace ZalveZa.SBBase
{
    public partial class PermissionList
    {
        public PermissionList(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SBBase.Presentation
{
    public partial class PermissionList_Query
    {
        private frmPermissionListFilter m_frmFilter;
        private byte m_bytBrowseMode;
        private string m_strUserID;
        private string m_strUserGroupID;
        private string m_strOperationGroupCode;
        private string m_strUserIDCollection;
        private string m_strUserGroupIDCollection;
        private string m_strOperationGroupCodeCollection;
        private string m_strPageTitle = "";
    }
}
