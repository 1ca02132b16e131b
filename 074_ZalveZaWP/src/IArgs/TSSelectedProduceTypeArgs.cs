/*
 * Hands handlers one selected produce type id.
 */
namespace ZalveZa.WP.IArgs
{
    public class TSSelectedProduceTypeArgs
    {
        public long ProduceTypeID;
        public TSSelectedProduceTypeArgs(long ProduceTypeID)
        {
            // The "this." qualifier is needed because the parameter shares the field's name.
            this.ProduceTypeID = ProduceTypeID;
        }
    }
}
