/*
 * Pairs a BOMDoorHeaderID with an ItemNCodeID as values set once in the constructor and only read
 * afterwards.
 */
namespace ZalveZa.BD.Args
{
    public class TSCMProductArgs
    {
        /// <summary>
        /// Both parameters are long, so passing them in swapped order still compiles.
        /// </summary>
        public TSCMProductArgs(long lBOMDoorHeaderID, long lItemNCodeID)
        {
            this.lBOMDoorHeaderID = lBOMDoorHeaderID;
            this.lItemNCodeID = lItemNCodeID;
        }


        private long lBOMDoorHeaderID;
        public long BOMDoorHeaderID { get { return lBOMDoorHeaderID; } }

        private long lItemNCodeID;
        public long ItemNCodeID { get { return lItemNCodeID; } }


    }
}
