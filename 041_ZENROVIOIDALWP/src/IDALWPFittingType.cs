namespace ZENROVIO.IDALWP
{
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// 五金配件类型Common数据操作层接口
    /// </summary>
    public interface IDALWPFittingType
    {
        /// <summary>
        /// 五金配件类型Insert
        /// </summary>
        /// <param name="FittingTypeID">输出</param>
        /// <param name="FittingTypeName">五金件类型名称</param>
        /// <param name="FittingLockDirection">锁定锁扇开向</param>
        /// <param name="FittingTypeImage">五金件类型图形</param>
        void WPFittingType_Insert(DALExecuteArgs args, ref t_BigID FittingTypeID, t_nDesc FittingTypeName, t_Status FittingLockDirection, t_Image FittingTypeImage);
        /// <summary>
        /// 五金配件类型Update
        /// </summary>
        /// <param name="FittingTypeID">五金件类型ID</param>
        /// <param name="FittingTypeName">五金件类型名称</param>
        /// <param name="FittingLockDirection">锁定锁扇开向</param>
        /// <param name="FittingTypeImage">五金件类型图形</param>
        void WPFittingType_Update(DALExecuteArgs args, t_BigID FittingTypeID, t_nDesc FittingTypeName, t_Status FittingLockDirection, t_Image FittingTypeImage);
        /// <summary>
        /// 五金配件类型Delete
        /// </summary>
        /// <param name="FittingTypeID">五金件类型ID</param>
        void WPFittingType_Delete(DALExecuteArgs args, t_BigID FittingTypeID);
    }
}
