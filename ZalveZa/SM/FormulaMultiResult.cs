// The formula relation collector's result control and the interface FormulaMulti_Result.SetAdapterControl takes it by,
// declared from that method's use. The framework's result adapters take their grid in their constructor and have no
// SetAdapterControl hook, so the method is no override here (nothing in the files calls it or creates the control):
// frmFormulaMultiEdit (page 30043) gives FormulaMulti_Result its formula grid directly.
namespace ZalveZa.SM.Adapter
{
    public interface IAdapterControl
    {
    }

    public class FormulaMultiResult : System.Windows.Forms.UserControl, IAdapterControl
    {
        /// <summary>The control's result grid, whose cell events SetAdapterControl hooks.</summary>
        internal ZalveZa.Controls.TSDataGridViewExt grdMain;
    }
}
