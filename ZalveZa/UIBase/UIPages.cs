// Constructors of the generic pages that the page factory (UIBase/Factory/Text.Win.UIBase_d.cs) builds from the
// page parameters and no piece declares, and the two page types it names that no file holds.
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Presentation;

namespace ZalveZa.UIBase
{
    public partial class BillMultiApprove_b
    {
        public BillMultiApprove_b(StringDict pageParms)
            : base(pageParms)
        {
            this.stringDict = pageParms;
            InitializeComponent();
        }
    }

    public partial class BillMultiApprove_Edit
    {
        /// <summary>
        /// The bill whose approval steps are shown comes in the page parameters SetDataApproveParms and
        /// ShowBillMultiApproveStep pass: BillPKey, BillPKeyValue and BillHeaderTableName.
        /// </summary>
        public BillMultiApprove_Edit(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
            if (pageParms.ContainsKey("BillPKey"))
                this.pkColumnName = pageParms["BillPKey"];
            if (pageParms.ContainsKey("BillPKeyValue"))
                this.pkValue = pageParms["BillPKeyValue"];
            if (pageParms.ContainsKey("BillHeaderTableName"))
                this.tableName = pageParms["BillHeaderTableName"];
        }
    }

    public partial class CriteriaFieldMultiValue_d
    {
        /// <summary>The caller sets the page's properties after creating it; the parameters carry nothing it reads.</summary>
        public CriteriaFieldMultiValue_d(StringDict pageParms)
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Page type 112, opened with the business object of the bill (OpenBizObjPage passes _BizObjID): the generic
    /// query page over that object.
    /// </summary>
    public class UIGenTarget : UIQuery
    {
        public UIGenTarget(StringDict pageParms)
            : base(pageParms)
        {
        }
    }

    /// <summary>Page type 113: the generic single-record page over the business object of its parameters.</summary>
    public class UITest : UIDefine
    {
        public UITest(StringDict pageParms)
            : base(pageParms)
        {
        }
    }
}
