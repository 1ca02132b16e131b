// Pages 225 (PermissionControlData, data rights by field) and 226 (PermissionData, its child page): the pieces
// lost with their designer parts. The fields are typed from their use; InitializeMembers(this) is the
// obfuscator runtime's start-up call (not part of the project: it does nothing here).
using ZalveZa.BaseType;

namespace ZalveZa.SBBase
{
    public partial class PermissionControlData
    {
        private ZalveZa.SBBase.Presentation.PermissionControlData_Query _Presentation;
        private ZalveZa.SBBase.Presentation.PermissionData_Query _ChildPresentation;
    }

    public partial class PermissionData
    {
        public PermissionData(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            this.customQuery.chkRightByParent = this.chkRightByParent;
            this.customQuery.chkHasAllDataPermission = this.chkHasAllDataPermission;
        }

        /// <summary>The page's own query presentation, as the check boxes' handlers use it.</summary>
        private ZalveZa.SBBase.Presentation.PermissionData_Query customQuery
        {
            get { return this.QueryPresentation as ZalveZa.SBBase.Presentation.PermissionData_Query; }
        }
    }
}

namespace ZalveZa.SBBase.Presentation
{
    public partial class PermissionData_Query
    {
        private string m_strFieldName = "";
        private string m_strFieldCaption = "";
        private string m_strParentOperationGroupCode = "";
        private string m_strParentOperationGroup = "";
        private string m_strOperationGroupCode = "";
        private string m_strOperationGroup = "";
        private string m_strFieldNames = "";
        private string m_strOperationGroupCodes = "";
        private string m_strPageTitle = "";
        private string m_strUserGroup = "";
        private string m_strLoginName = "";
        private string m_strAuthorizeObject = "";
        private int m_intUserGroupID;
        private int m_intUserID;
        private int m_intFieldLevel;
        private long m_lngPermissionControlDataID;
        private bool m_booRightByParent;
        private bool m_booHasAllDataPermission;
        private bool m_booIsQueryPage;
        private System.Windows.Forms.CheckBox m_chkRightByParent;
        private System.Windows.Forms.CheckBox m_chkHasAllDataPermission;
        private ZalveZa.SBBase.Adapter.PermissionData_Result m_adrData;

        /// <summary>Set off by the result while it sets the check boxes itself, back on after.</summary>
        internal bool Base_TimerKeyPress = true;

        /// <summary>
        /// Whether a check box change is the user's own (the page passes it on as the change's controlEnable, which
        /// reloads the rights): not while the result sets the boxes itself (Base_TimerKeyPress off).
        /// </summary>
        internal bool CanEditPermission()
        {
            return Base_TimerKeyPress;
        }
    }
}

namespace ZalveZa.SBBase.Adapter
{
    public partial class PermissionControlData_Result
    {
        private static void InitializeMembers(PermissionControlData_Result target) { }
    }
}
