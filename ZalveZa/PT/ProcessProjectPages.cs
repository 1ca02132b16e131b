// The process-project pages' pieces lost with their designer halves: their designer container, the production
// filter panel Add_Filter creates (it places itself beside the grid) and the (StringDict) constructor.
using ZalveZa.BaseType;
using ZalveZa.PageCommon.Controls;

namespace ZalveZa.PT.ProductPlan
{
    public partial class PTProductProcessProjectNew
    {
        private System.ComponentModel.IContainer components;
        private CtlProductionTaskFilter filterControl;

        public PTProductProcessProjectNew() : this((StringDict)null) { }

        public PTProductProcessProjectNew(StringDict pageParms) : base(pageParms)
        {
            InitializeComponent();
            Add_Filter();
        }
    }

    public partial class PTProductionTaskProcessProject
    {
        private System.ComponentModel.IContainer components;
        private CtlProductionTaskFilter filterControl;

        public PTProductionTaskProcessProject() : this((StringDict)null) { }

        public PTProductionTaskProcessProject(StringDict pageParms) : base(pageParms)
        {
            InitializeComponent();
            Add_Filter();
        }
    }
}
