using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IBLLMM
{
    /// <summary>The door bill-of-materials calculation (BLLMMBOMDoorCal) as other classes call it.</summary>
    public interface IBLLMMBOMDoorCal
    {
        void GenComputeFormula(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMDoorHeaderID);
    }

    /// <summary>The value limits of a door's parameters (BLLMMBOMDoorParmValueLimit) as other classes call them.</summary>
    public interface IBLLMMBOMDoorParmValueLimit
    {
        void Insert(DALExecuteArgs args, out t_BigID BOMDoorParmValueLimitID, t_BigID BOMDoorHeaderID, t_BigID BOMDoorParmID, t_Table DTNCodeItemID, t_ID NCodeClassID);
    }

    /// <summary>The door header and its parameters (BLLMMBOMDoorHeaderAndPram); no other class calls its members.</summary>
    public interface IBLLMMBOMDoorHeaderAndPram
    {
    }
}
