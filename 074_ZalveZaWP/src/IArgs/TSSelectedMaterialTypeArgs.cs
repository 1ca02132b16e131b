/*
 * Reports a selected material type by ID, name and DataRow through public fields. The constructor
 * fills them without checks, and any receiver may overwrite them.
 */
using System.Data;

namespace ZalveZa.WP.IArgs
{
    public class TSSelectedMaterialTypeArgs
    {
        public long MaterialTypeID = 0;
        public string MaterialTypeName = "";
        public DataRow DRSelected = null;

        public TSSelectedMaterialTypeArgs(long lMaterialTypeID, string strMaterialTypeName, DataRow drSelected)
        {
            this.MaterialTypeID = lMaterialTypeID;
            this.MaterialTypeName = strMaterialTypeName;
            this.DRSelected = drSelected;
        }
    }
}
