// PT pieces lost with parts of their classes: the obfuscator runtime's start-up calls the constructors make
// first (PrepareForm, InitializePage: not part of the project, they do nothing here) and the route editor field
// the production task work process criteria keep, typed from its use.
namespace ZalveZa.PT
{
    public partial class frmPTOuterOrderColorConfigProjectName
    {
        private static void PrepareForm(frmPTOuterOrderColorConfigProjectName target) { }
    }

    public partial class frmOuterOrderCreateStockBill
    {
        private static void PrepareForm(frmOuterOrderCreateStockBill target) { }
    }

    public partial class PTInvoiceMeterialCollect
    {
        private static void InitializePage(PTInvoiceMeterialCollect target) { }
    }
}

namespace ZalveZa.PT.Adapter
{
    public partial class PTProductionTaskWorkProcess_Criteria
    {
        private ZalveZa.Controls.TSEditor routeNCodeEditor;
    }
}
