// The serial-number formula panel of a BOM door (DoorGlassMainForm): its query and result adapter, fields lost
// with the panel's other piece, declared from their use.
namespace ZalveZa.BD.Controls
{
    partial class TSSNFormula
    {
        private ZalveZa.BD.Presentation.TSSNFormula_Query snFormulaQuery;
        private ZalveZa.BD.Adapter.TSSNFormula_Result resultPage;
    }
}
