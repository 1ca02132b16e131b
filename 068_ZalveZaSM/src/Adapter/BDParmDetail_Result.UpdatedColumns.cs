// The field of SM's BDParmDetail_Result that its grid handlers fill and no piece declares, typed from its use.
using System.Collections.Generic;

namespace ZalveZa.SM.Adapter
{
    public partial class BDParmDetail_Result
    {
        // The parameters whose formula or use type were edited (CellValueChanged adds their BOMDoorParmID;
        // ValidateMultiInput asks to regenerate formulas while any stand, and clears them on Yes).
        private List<long> updateColumnList = new List<long>();
    }
}
