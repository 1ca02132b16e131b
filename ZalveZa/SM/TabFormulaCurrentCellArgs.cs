// The door structure whose formula row became current on the formula tab (068 TSTabFormula raises it,
// TSTabFormula4Bill selects the matching result rows). Written from its callers.
using System;

namespace ZalveZa.SM.Controls
{
    public class TabFormulaCurrentCellArgs : EventArgs
    {
        public TabFormulaCurrentCellArgs(long bomDoorStructNCodeID)
        {
            BOMDoorStructNCodeID = bomDoorStructNCodeID;
        }

        public long BOMDoorStructNCodeID { get; private set; }
    }
}
