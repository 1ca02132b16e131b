/*
 * Reports a selected fitting package project by ID, name and DataRow through public fields.
 */
using System.Data;

namespace ZalveZa.WP.IArgs
{
    public class TSSelectedFittingPackageProjectArgs
    {
        public long FittingPackageProjectID = 0;
        /// <summary>
        /// The constructor does not set this field, so it stays 0 unless a caller assigns it after
        /// construction.
        /// </summary>
        public long FittingPutModeID = 0;
        public string FittingPackageProjectName = "";
        public DataRow DRSelected = null;

        public TSSelectedFittingPackageProjectArgs(long lngFittingPackageProjectID, string strFittingPackageProjectName, DataRow drSelected)
        {
            this.FittingPackageProjectID = lngFittingPackageProjectID;
            this.FittingPackageProjectName = strFittingPackageProjectName;
            this.DRSelected = drSelected;
        }
    }
}
