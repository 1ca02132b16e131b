using System.Data;

namespace ZalveZa.WP.IArgs
{
    /// <summary>
    /// Reports a selected door waist program level as its ID, a leaf flag and its DataRow. All
    /// three are public fields that the constructor fills and any receiver may overwrite.
    /// </summary>
    public class TSSelectedDoorWaistProgramLevelArgs
    {
        public long DoorWaistProgramLevelID = 0;
        public bool LevelIsLeaf = false;
        public DataRow DRSelected = null;

        public TSSelectedDoorWaistProgramLevelArgs(long lDoorWaistProgramLevelID,bool bLevelIsLeaf,DataRow drSelected)
        {
            this.DoorWaistProgramLevelID = lDoorWaistProgramLevelID;
            this.LevelIsLeaf = bLevelIsLeaf;
            this.DRSelected = drSelected;
        }
    }
}
