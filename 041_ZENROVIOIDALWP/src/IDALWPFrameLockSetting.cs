namespace ZENROVIO.IDALWP
{
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// 框扇扣锁设置Common数据操作层接口
    /// </summary>
    public interface IDALWPFrameLockSetting
    {
        /// <summary>
        /// 框扇扣锁设置Insert
        /// </summary>
        void WPFrameLockSetting_Insert(DALExecuteArgs args, out t_BigID FrameLockSettingID, t_nDesc FrameLockSettingName, t_Qty LockReallyWidth, t_Qty LockReallyHeight, t_Qty LockCoreX, t_Qty LockCoreY, t_Image FrameLockImg, t_Image FrameLockThumbImg);
        /// <summary>
        /// 框扇扣锁设置Update
        /// </summary>
        void WPFrameLockSetting_Update(DALExecuteArgs args, t_BigID FrameLockSettingID, t_nDesc FrameLockSettingName, t_Qty LockReallyWidth, t_Qty LockReallyHeight, t_Qty LockCoreX, t_Qty LockCoreY, t_Image FrameLockImg, t_Image FrameLockThumbImg);
        /// <summary>
        /// 框扇扣锁设置Delete
        /// </summary>
        /// <param name="FrameLockSettingID">框扇扣锁设置ID</param>
        void WPFrameLockSetting_Delete(DALExecuteArgs args, t_BigID FrameLockSettingID);
    }
}
