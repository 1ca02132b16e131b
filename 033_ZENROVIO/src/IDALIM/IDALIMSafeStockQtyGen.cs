using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALIM
{
    /// <summary>
    /// Data access for safety stock. It reads issued and received quantities over a date range and
    /// then stores the minimum reserve for each material with its six attributes.
    /// </summary>
    public interface IDALIMSafeStockQtyGen
    {
        #region 公共方法

        /// <summary>返回结构</summary>
        /// <param name="args">服务器端交互参数</param>
        DataTable GetReturnSumStruct(DALExecuteArgs args);

        /// <summary>物料晚于某一指定日期的合计值</summary>
        /// <param name="args">服务器端交互参数</param>
        /// <param name="DateFrom">开始日期</param>
        /// <param name="DateTo">结束日期</param>
        /// <param name="ItemPropertyNCodeID01">单据(出库,入库)描述ID</param>
        /// <param name="StuffStyle">领料类型</param> 
        DataTable GetBillItemSumQty(DALExecuteArgs args, t_DT DateFrom, t_DT DateTo, t_BigID ItemPropertyNCodeID01, t_Status StuffStyle);

        /// <summary>物料在时间区间内的数量总和结果列表</summary>
        /// <remarks>按出库按月合计多少=> 日期 物料编码ID 属性1-6 数量</remarks>
        /// <param name="args">服务器端交互参数</param>
        /// <param name="DateFrom">开始日期</param>
        /// <param name="DateTo">结束日期</param>
        /// <param name="ItemNCodeID">物料编码ID</param>
        /// <param name="ItemAttrib1">属性1</param>
        /// <param name="ItemAttrib2">属性2</param>
        /// <param name="ItemAttrib3">属性3</param>
        /// <param name="ItemAttrib4">属性4</param>
        /// <param name="ItemAttrib5">属性5</param>
        /// <param name="ItemAttrib6">属性6</param>
        DataTable GetBillItemQtyByDate(DALExecuteArgs args, t_DT DateFrom, t_DT DateTo, t_BigID ItemNCodeID,
            t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6);

        /// <summary>更新记录</summary>
        /// <param name="args">服务器端交互参数</param>
        /// <param name="ItemNCodeID">材料编码ID</param>
        /// <param name="ItemAttrib1">属性1</param>
        /// <param name="ItemAttrib2">属性2</param>
        /// <param name="ItemAttrib3">属性3</param>
        /// <param name="ItemAttrib4">属性4</param>
        /// <param name="ItemAttrib5">属性5</param>
        /// <param name="ItemAttrib6">属性6</param>
        /// <param name="IsLockRate">换算率是否锁定</param>
        /// <param name="SndUOMRate">辅助计量单位进位</param>
        /// <param name="SaftyStorage">最低储备主单位</param>
        /// <param name="SndSaftyStorage">最低储备辅助位</param>
        /// <param name="ItemType">0-材料1,非库存单位</param>
        void Update(DALExecuteArgs args, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Bool IsLockRate, t_Float SndUOMRate,
            t_Qty SaftyStorage, t_Qty SndSaftyStorage, t_Status ItemType);
        #endregion
    }
}
