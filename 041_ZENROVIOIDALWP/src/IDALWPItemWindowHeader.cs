namespace ZENROVIO.IDALWP
{
    using System.Data;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// 系统窗型设计Common数据操作层接口
    /// </summary>
    public interface IDALWPItemWindowHeader
    {
        /// <summary>
        /// 系统窗型设计Insert
        /// </summary>
        /// <param name="ItemWindowHeaderID">输出</param>
        /// <param name="ItemNCodeID">系统ID</param>
        /// <param name="ItemWindowHeaderName">关联窗型名称</param>
        /// <param name="ItemWindowSerialize">窗型序列化内容</param>
        /// <param name="FixedCount">固定扇个数</param>
        /// <param name="ActivityCount">活动扇个数</param>
        /// <param name="ItemWindowMoreInfo">扩展信息</param>
        /// <param name="Description">说明</param>
        /// <param name="ItemWindowImage">窗型图片</param>
        /// <param name="IsDefault">是否为系统默认窗型</param>
        /// <param name="GlassFanCount">玻璃扇个数</param>
        /// <param name="ScreenFanCount">纱扇个数</param>
        void WPItemWindowHeader_Insert(DALExecuteArgs args, ref t_BigID ItemWindowHeaderID, t_BigID ItemNCodeID, t_nDesc ItemWindowHeaderName, t_Image ItemWindowSerialize, t_Status FixedCount, t_Status ActivityCount, t_nDesc ItemWindowMoreInfo, t_nDesc Description, t_Image ItemWindowImage, t_Bool IsDefault, t_Status GlassFanCount, t_Status ScreenFanCount);
        /// <summary>
        /// 系统窗型设计Update
        /// </summary>
        /// <param name="ItemWindowHeaderID">系统窗型ID</param>
        /// <param name="ItemNCodeID">系统ID</param>
        /// <param name="ItemWindowHeaderName">关联窗型名称</param>
        /// <param name="ItemWindowSerialize">窗型序列化内容</param>
        /// <param name="FixedCount">固定扇个数</param>
        /// <param name="ActivityCount">活动扇个数</param>
        /// <param name="ItemWindowMoreInfo">扩展信息</param>
        /// <param name="Description">说明</param>
        /// <param name="ItemWindowImage">窗型图片</param>
        /// <param name="GlassFanCount">玻璃扇个数</param>
        /// <param name="ScreenFanCount">纱扇个数</param>
        void WPItemWindowHeader_Update(DALExecuteArgs args, t_BigID ItemWindowHeaderID, t_BigID ItemNCodeID, t_nDesc ItemWindowHeaderName, t_Image ItemWindowSerialize, t_Status FixedCount, t_Status ActivityCount, t_nDesc ItemWindowMoreInfo, t_nDesc Description, t_Image ItemWindowImage, t_Status GlassFanCount, t_Status ScreenFanCount);
        /// <summary>
        /// 系统窗型设计Delete
        /// </summary>
        /// <param name="ItemWindowHeaderID">系统窗型ID</param>
        void WPItemWindowHeader_Delete(DALExecuteArgs args, t_BigID ItemWindowHeaderID);

        /// <summary>
        /// Changes only the name, the default flag and the number, and leaves the image and
        /// serialized content as they are.
        /// </summary>
        void WPItemWindowHeader_UpdateNameAndIsDefault(DALExecuteArgs args, t_BigID ItemWindowHeaderID, t_nDesc ItemWindowHeaderName, t_Bool IsDefault, t_ID ItemWindowHeaderNum);

        /// <summary>
        /// Pass the current header ID so the check can leave out that record when it looks for
        /// another default under the same ItemNCodeID.
        /// </summary>
        void WPItemWindowHeader_ExistDefault(DALExecuteArgs args, t_BigID ItemWindowHeaderID, t_BigID ItemNCodeID, ref t_Bool Exists);
        /// <summary>
        /// RefWindowHeaderIDStr is one delimited string of source window IDs, and they are imported
        /// into the ItemNCodeID system.
        /// </summary>
        void WPItemWindowHeader_ImportFromWindowHeader(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigDesc RefWindowHeaderIDStr);
        /// <summary>
        /// Returns the header as a DataTable, with no rows when the ID does not match.
        /// </summary>
        DataTable WPItemWindowHeader_Get(DALExecuteArgs args, t_BigID ItemWindowHeaderID);
    }
}
