/*
 * Bundles a factory series material ID and a material type ID, both fixed at construction, with a
 * DataRow that the constructor sets and any holder may later replace. System.Data is imported for
 * that row type.
 */
using System.Data;

namespace ZalveZa.WP.IArgs
{
    public class TSMaterialTypeNeedProduceSelectChangedArgs
    {
        long mlngFactorySeriesMaterialID = 0;
        long mlngMaterialTypeID = 0;
        DataRow mdrData = null;

        /// <summary>
        /// 工厂系列材料ID
        /// </summary>
        public long FactorySeriesMaterialID
        {
            get { return mlngFactorySeriesMaterialID; }
        }

        /// <summary>
        /// 材料类型ID
        /// </summary>
        public long MaterialTypeID
        {
            get { return mlngMaterialTypeID; }
        }


        public DataRow DRData
        {
            get { return mdrData; }
            // Only the row is writable, so a receiver can swap it while the two IDs stay as
            // constructed. A null row is stored as given.
            set { mdrData = value; }
        }

        public TSMaterialTypeNeedProduceSelectChangedArgs(long lFactorySeriesMaterialID, long lMaterialTypeID, DataRow drData)
        {
            mlngFactorySeriesMaterialID = lFactorySeriesMaterialID;
            mlngMaterialTypeID = lMaterialTypeID;
            mdrData = drData;
        }
    } 
}
