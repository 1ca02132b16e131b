/*
 * Carries one fitting type ID, copied from the constructor argument into a public writable field.
 */
namespace ZalveZa.WP.IArgs
{
    public class TSSelectedFittingTypeArgs
    {
        public long FittingTypeID = 0;

        public TSSelectedFittingTypeArgs(long lFitingTypeID)
        {
            this.FittingTypeID = lFitingTypeID;
        }
    }
}
