/*
 * Passes a selected lattice style level id and a string of its child level ids, both as public,
 * writable fields.
 */
namespace ZalveZa.WP.IArgs
{
    public class TSSelectedLatticeStyleLevelArgs
    {
        public long LatticeStyleLevelID;
        public string ChildLatticeStyleLevelIDs;
        public TSSelectedLatticeStyleLevelArgs(long lLatticeStyleLevelID, string strChildLatticeStyleLevelIDs)
        {
            LatticeStyleLevelID = lLatticeStyleLevelID;
            ChildLatticeStyleLevelIDs = strChildLatticeStyleLevelIDs;
        }
    }
}
