/*
 * Reports a selected factory series by ID, name and DataRow through public fields. The name starts
 * empty, but the constructor replaces it with whatever is passed, null included.
 */
using System.Data;

namespace ZalveZa.WP.IArgs
{
    public class TSSelectedFactorySeriesArgs
    {
        public long FactorySeriesID = 0;
        public string FactorySeriesName = "";
        public DataRow DRSelected = null;

        public TSSelectedFactorySeriesArgs(long lFactorySeriesID, string strFactorySeriesName,DataRow drSelected)
        {
            this.FactorySeriesID = lFactorySeriesID;
            this.FactorySeriesName = strFactorySeriesName;
            this.DRSelected = drSelected;
        }
    }
}
