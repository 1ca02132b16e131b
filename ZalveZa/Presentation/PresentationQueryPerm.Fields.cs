using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;

namespace ZalveZa.Presentation
{
    // The constructor UIQuery's Activator call needs (page parameters, page controls) and the fields
    // PresentationQueryPerm.cs uses and no file declares, typed from their use there.
    public partial class PresentationQueryPerm
    {
        public PresentationQueryPerm(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
            // The data-permission handler in PresentationQueryPerm.cs, which nothing else subscribes.
            this.UINeedDataPermission += presentationQueryFrom_UINeedDataPermission;
        }

        private bool isDataPermissionGranted;
        private int permissionLevel;
        private string filterCriteria;

        private string m_departmentCodeList;

        /// <summary>
        /// The login user's department list as GetOrgAdmins returns it ("All", "Null", "" or a comma
        /// list), read from the server on the first query that narrows by department.
        /// </summary>
        private string departmentCodeList
        {
            get
            {
                if (m_departmentCodeList == null)
                    m_departmentCodeList = GetOrgAdmins(Settings.LoginUserID.ToString());
                return m_departmentCodeList;
            }
        }

        private List<long> invoiceNos;
        private List<long> invoiceDetailIds;
        private List<int> printTypes;
        private List<long> distinctInvoiceNos;
        private int printItemCount;
        private long reportTemplateId;
        private string printBy;
    }
}
