// Pages 223 (PermissionControlField) and 224 (PermissionField): the pieces lost with their designer parts.
// PreparePage(this) is the obfuscator runtime's start-up call (not part of the project: it does nothing here);
// the fields are typed from their use.
using ZalveZa.BaseType;

namespace ZalveZa.SBBase
{
    public partial class PermissionControlField
    {
        private ZalveZa.SBBase.Presentation.PermissionControlField_Query _presentation;
        private ZalveZa.SBBase.Presentation.PermissionField_Query _fieldPresentation;

        private static void PreparePage(PermissionControlField target) { }
    }

    public partial class PermissionField
    {
        public PermissionField(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SBBase.Presentation
{
    public partial class PermissionControlField_Query
    {
        /// <summary>The operation groups' tree of the result, kept after each query.</summary>
        private System.Windows.Forms.TreeView tvData;
    }

    public partial class PermissionField_Query
    {
        private string m_strFieldName = "";
        private string m_strParentOperationGroupCode = "";
        private string m_strOperationGroupCode = "";
        private int m_intUserGroupID;
        private int m_intUserID;
        private string m_strPageTitle = "";
        private string m_strFieldCaption = "";
        private string m_strFieldNames = "";
        private string m_strOperationGroupCodes = "";
    }
}

namespace ZalveZa.SBBase.Adapter
{
    public partial class PermissionControlField_Result
    {
        private ZalveZa.SBBase.Presentation.PermissionControlField_Query mPage;
    }

    public partial class PermissionField_Result
    {
        private System.Collections.Generic.Dictionary<long, System.Data.DataRowView> dicFind;
        private string strFieldName = "";
        private string strParentOperationGroupCode = "";
        private string strOperationGroupCode = "";
    }
}
