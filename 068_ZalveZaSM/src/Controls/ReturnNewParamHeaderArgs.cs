/*
 * Carries the BOMDoorParmID that TSAutoParam reports after its new-parameter dialog returns a
 * nonzero ID.
 */
namespace ZalveZa.SM.Controls
{
    public class ReturnNewParamHeaderArgs
    {
        public delegate void ReturnNewParamHeaderEventHandler(object sender, ReturnNewParamHeaderArgs e);

        public ReturnNewParamHeaderArgs(long lBOMDoorParmID)
        {
            BOMDoorParmID = lBOMDoorParmID;
        }

        public long BOMDoorParmID { get; private set; }
    }
}
