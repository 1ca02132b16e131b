namespace ZENROVIO.IDALWP
{
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// 五金配件放置样式图位置Common数据操作层接口
    /// </summary>
    public interface IDALWPFittingPutModePicturePlace
    {
        /// <summary>
        /// 五金配件放置样式图位置Insert
        /// </summary>
        /// <param name="FittingPutModePicturePlaceID">输出</param>
        /// <param name="FittingPutModeID">样式ID</param>
        /// <param name="FittingPutModePictureID">样式图ID</param>
        /// <param name="FittingPutModePlaceID">位置ID</param>
        void WPFittingPutModePicturePlace_Insert(DALExecuteArgs args, ref t_BigID FittingPutModePicturePlaceID, t_BigID FittingPutModeID, t_BigID FittingPutModePictureID, t_BigID FittingPutModePlaceID, t_ID PicturePlaceX, t_ID PicturePlaceY);
        /// <summary>
        /// 五金配件放置样式图位置Save
        /// </summary>
        /// <param name="FittingPutModePicturePlaceID">输出</param>
        /// <param name="FittingPutModeID">样式ID</param>
        /// <param name="FittingPutModePictureID">样式图ID</param>
        /// <param name="FittingPutModePlaceID">位置ID</param>
        void WPFittingPutModePicturePlace_Save(DALExecuteArgs args, ref t_BigID FittingPutModePicturePlaceID, t_BigID FittingPutModeID, t_BigID FittingPutModePictureID, t_BigID FittingPutModePlaceID, t_ID PicturePlaceX, t_ID PicturePlaceY);
        /// <summary>
        /// 五金配件放置样式图位置Delete
        /// </summary>
        /// <param name="FittingPutModePictureID">样式图id</param>
        /// <param name="FittingPutModePicturePlaceIDStr">1,2,3</param>
        void WPFittingPutModePicturePlace_Delete(DALExecuteArgs args, t_BigID FittingPutModePictureID, string FittingPutModePicturePlaceIDStr);
    }
}
