// The server procedure codes that CM's files name (BDParmDetailForbidValidate), in the namespace they import;
// the number is the one the server's BLLMMBOMDoorParm maps to the method the call means.
namespace ZENROVIO.BaseObject.BaseContants
{
    internal static class SPName
    {
        /// <summary>BLLMMBOMDoorParm "Forbidden": forbids the door parameters of the table's BOMDoorParmID rows.</summary>
        public const int Sp_BOMDoorParm_Forbid_Save = 34909;
    }
}
