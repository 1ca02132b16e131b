using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IBLLMM
{
    /// <summary>The bill-of-materials calculation (BLLMMBOMHeaderCal) as other parts call it.</summary>
    public interface IBLLMMBOMHeaderCal
    {
        /// <summary>Works out the label count of a route from its formula and the product's parameter values.</summary>
        void CalRouteSNQty(DALExecuteArgs args, t_Table DTParmValue, t_Formula SNQtyFormula, t_nDesc ProductName, out t_Qty SNQty);
    }
}
