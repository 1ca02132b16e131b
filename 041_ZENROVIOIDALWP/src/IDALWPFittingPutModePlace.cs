namespace ZENROVIO.IDALWP
{
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// 五金配件样式用到的产品个数位置Common数据操作层接口
    /// </summary>
    public interface IDALWPFittingPutModePlace
    {
        /// <summary>
        /// 五金配件样式用到的产品个数位置Insert
        /// </summary>
        /// <param name="FittingPutModePlaceID">输出</param>
        /// <param name="FittingPutModeID">五金样式ID</param>
        /// <param name="PlaceNumber">位置ID</param>
        /// <param name="PlaceCode">位置ID</param>
        /// <param name="PlaceLockDirection">锁扇方向</param>
        /// <param name="PlaceDirection">开启方向</param>
        void WPFittingPutModePlace_Insert(DALExecuteArgs args, ref t_BigID FittingPutModePlaceID, t_BigID FittingPutModeID, t_ID PlaceNumber, t_nDesc PlaceCode, t_Status PlaceLockDirection, t_Status PlaceDirection);
        /// <summary>
        /// 五金配件样式用到的产品个数位置Update
        /// </summary>
        /// <param name="FittingPutModePlaceID">位置记录ID</param>
        /// <param name="FittingPutModeID">五金样式ID</param>
        /// <param name="PlaceNumber">位置ID</param>
        /// <param name="PlaceCode">位置ID</param>
        /// <param name="PlaceLockDirection">锁扇方向</param>
        /// <param name="PlaceDirection">开启方向</param>
        void WPFittingPutModePlace_Update(DALExecuteArgs args, t_BigID FittingPutModePlaceID, t_BigID FittingPutModeID, t_ID PlaceNumber, t_nDesc PlaceCode, t_Status PlaceLockDirection, t_Status PlaceDirection);
        /// <summary>
        /// 五金配件样式用到的产品个数位置
        /// </summary>
        /// <param name="FittingPutModePlaceID">位置记录ID</param>
        void WPFittingPutModePlace_Delete(DALExecuteArgs args, t_BigID FittingPutModePlaceID);
    }
}
