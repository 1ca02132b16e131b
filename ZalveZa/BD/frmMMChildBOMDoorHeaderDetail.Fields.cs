// Fields of the child-door BOM detail form lost with a piece of the class: the detail query Config_Load creates over
// the detail grid and the result adapter its UIOpenResult hands over (both told the header when it is saved).
namespace ZalveZa.BD.SLDoorGlass
{
    partial class frmMMChildBOMDoorHeaderDetail
    {
        private ZalveZa.BD.Presentation.MMChildBOMDoorHeaderDetail_Query pqFormula;
        private ZalveZa.BD.Adapter.MMChildBOMDoorHeaderDetail_Result Result;
    }
}
