namespace ZENROVIO.IDALWP
{
    using System.Data;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// 五金配件内容与单元放置样式关系Common数据操作层接口
    /// </summary>
    public interface IDALWPFittingUnitProgramPutMode
    {
        /// <summary>
        /// 五金配件内容与单元放置样式关系Insert
        /// </summary>
        /// <param name="FittingUnitProgramPutModeID">输出</param>
        /// <param name="UnitProgramID">五金配件内容ID</param>
        /// <param name="FittingPutModeID">五金配件放置样式ID</param>
        /// <param name="IsContainsShaShan">是否包含沙伞</param>
        void WPFittingUnitProgramPutMode_Insert(DALExecuteArgs args, ref t_BigID FittingUnitProgramPutModeID, t_BigID UnitProgramID, t_BigID FittingPutModeID, t_Bool IsContainsShaShan);
        /// <summary>
        /// 五金配件内容与单元放置样式关系Update
        /// </summary>
        /// <param name="FittingUnitProgramPutModeID">关系ID</param>
        /// <param name="FittingPutModeID">五金配件放置样式ID</param>
        /// <param name="IsContainsShaShan">是否包含沙伞</param>
        void WPFittingUnitProgramPutMode_Update(DALExecuteArgs args, t_BigID FittingUnitProgramPutModeID, t_BigID FittingPutModeID, t_Bool IsContainsShaShan);
        /// <summary>
        /// 五金配件内容与单元放置样式关系Delete
        /// </summary>
        /// <param name="UnitProgramID">五金配件内容ID</param>
        void WPFittingUnitProgramPutMode_Delete(DALExecuteArgs args, t_BigID UnitProgramID);
        /// <summary>
        /// 五金配件内容与单元放置样式关系
        /// </summary>
        /// <param name="UnitProgramID">五金配件内容ID</param>
        DataTable Exists(DALExecuteArgs args, t_BigID UnitProgramID, t_BigID FittingPutModeID);
    }
}
