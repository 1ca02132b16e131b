/*
 * Carries a factory series structure ID and a BOM door structure type for a selection change. Both
 * are fixed in the constructor and read through get-only properties, so receivers cannot alter
 * them.
 */
namespace ZalveZa.WP.IArgs
{
    public class TSMaterialStructItemSelectChangedArgs
    {
        /// <summary>
        /// Both fields start at 0, but the only constructor overwrites them, so 0 shows up only
        /// when a caller passes it.
        /// </summary>
        long mlngFactorySeriesStructID = 0;
        long mlngBOMDoorStructType = 0;

        /// <summary>
        /// 工厂系列结构ID
        /// </summary>
        public long FactorySeriesStructID
        {
            get { return mlngFactorySeriesStructID; }
        }

        /// <summary>
        /// 材料结构类型
        /// </summary>
        public long BOMDoorStructType
        {
            get { return mlngBOMDoorStructType; }
        }

        public TSMaterialStructItemSelectChangedArgs(long lFactorySeriesStructID, long lBOMDoorStructType)
        {
            mlngFactorySeriesStructID = lFactorySeriesStructID;
            mlngBOMDoorStructType = lBOMDoorStructType;
        }
    } 
}
