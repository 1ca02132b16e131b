/*
 * Carries one BOMDoorStructNCodeID as a public field, so handlers may read or overwrite it.
 */
namespace ZalveZa.CM.Args
{
    public class TabFormulaCurrentCellArgs
    {
        public TabFormulaCurrentCellArgs(long lBOMDoorStructNCodeID)
        {
            this.BOMDoorStructNCodeID = lBOMDoorStructNCodeID;
        }

        public long BOMDoorStructNCodeID;
    }
}
