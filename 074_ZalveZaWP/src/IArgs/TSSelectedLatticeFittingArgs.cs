/*
 * Passes a chosen lattice fitting series id and name, plus the selected DataRow, as public fields
 * that handlers can read or overwrite.
 */
using System.Data;

namespace ZalveZa.WP.IArgs
{
    public class TSSelectedLatticeFittingArgs
    {
        public long LatticeFittingSeriesID;
        public string LatticeFittingSeriesName;
        public DataRow DRSelected;
        public TSSelectedLatticeFittingArgs(long lLatticeFittingSeriesID, string strLatticeFittingSeriesName, DataRow drSelected)
        {
            LatticeFittingSeriesID = lLatticeFittingSeriesID;
            LatticeFittingSeriesName = strLatticeFittingSeriesName;
            DRSelected = drSelected;
        }
    }
}
