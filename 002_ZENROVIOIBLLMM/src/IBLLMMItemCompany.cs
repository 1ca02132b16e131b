using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IBLLMM
{
    /// <summary>
    /// Contract for item supplier and customer records, each keyed by an item ID plus six
    /// attributes: three quantities for thickness, height and width, and three text values. Insert
    /// hands back the new record number through an out parameter, while Update takes the existing
    /// number as input. Both carry two sets of stock limits, low, high and safety, one in the
    /// primary unit and one in the second unit, together with the conversion rate between the two
    /// units and a flag that locks that rate. The lookup method takes an extra second unit ID that
    /// Insert and Update never receive, so a record is matched on the item, its six attributes and
    /// the second unit. Per its own summary, the lookup returns an ID when no matching record
    /// exists, and that ID is passed back through the out parameter for the caller to use.
    /// </summary>
    public interface IBLLMMItemCompany
    {

        /// <summary>
        /// 添加新的料品往来信息
        /// </summary>
        /// <param name="ItemCompanyID">往来信息号</param>
        /// <param name="ItemNCodeID">料品ID</param> 
        /// <param name="ItemAttrib1">属性1：厚度</param>
        /// <param name="ItemAttrib2">属性2：高度</param>
        /// <param name="ItemAttrib3">属性3：宽度</param>
        /// <param name="ItemAttrib4">属性4：YY</param>
        /// <param name="ItemAttrib5">属性5：ZZ</param>
        /// <param name="ItemAttrib6">属性6：XX</param>
        /// <param name="LowStorage">库存下限</param>
        /// <param name="HightStorage">库存上限</param>
        /// <param name="SaftyStorage">安全库存</param>
        /// <param name="SndUOMRate">换算率</param>
        /// <param name="IsLockRate">是否锁定换算率</param>
        /// <param name="SndLowStorage">2级库存下限</param>
        /// <param name="SndHightStorage">2级库存上限</param>
        /// <param name="SndSaftyStorage">2级安全库存</param>
        /// <param name="ColorChargeAmount">套色加工费</param>
        /// <param name="SafetyFactor">安全系数（天）</param>
        /// <param name="CargoPosition">企业仓位</param>
        /// <param name="PurchasePrice">采购价</param>
        void Insert(DALExecuteArgs args, out t_BigID ItemCompanyID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty LowStorage, t_Qty HightStorage, t_Qty SaftyStorage, t_Float SndUOMRate, t_Bool IsLockRate, t_Qty SndLowStorage, t_Qty SndHightStorage, t_Qty SndSaftyStorage,
            t_Amount ColorChargeAmount, t_Qty SafetyFactor, t_Desc CargoPosition, t_Price PurchasePrice);

        /// <summary>
        /// 修改新的料品往来信息
        /// </summary>
        /// <param name="ItemCompanyID">往来信息号</param>
        /// <param name="ItemNCodeID">料品ID</param> 
        /// <param name="ItemAttrib1">属性1：厚度</param>
        /// <param name="ItemAttrib2">属性2：高度</param>
        /// <param name="ItemAttrib3">属性3：宽度</param>
        /// <param name="ItemAttrib4">属性4：YY</param>
        /// <param name="ItemAttrib5">属性5：ZZ</param>
        /// <param name="ItemAttrib6">属性6：XX</param>
        /// <param name="LowStorage">库存下限</param>
        /// <param name="HightStorage">库存上限</param>
        /// <param name="SaftyStorage">安全库存</param>
        /// <param name="SndUOMRate">换算率</param>
        /// <param name="IsLockRate">是否锁定换算率</param>
        /// <param name="SndLowStorage">2级库存下限</param>
        /// <param name="SndHightStorage">2级库存上限</param>
        /// <param name="SndSaftyStorage">2级安全库存</param>
        /// <param name="ColorChargeAmount">套色加工费</param>
        /// <param name="SafetyFactor">安全系数（天）</param>
        /// <param name="CargoPosition">企业仓位</param>
        /// <param name="PurchasePrice">采购价</param>
        void Update(DALExecuteArgs args, t_BigID ItemCompanyID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty LowStorage, t_Qty HightStorage, t_Qty SaftyStorage, t_Float SndUOMRate, t_Bool IsLockRate, t_Qty SndLowStorage, t_Qty SndHightStorage, t_Qty SndSaftyStorage,
            t_Amount ColorChargeAmount, t_Qty SafetyFactor, t_Desc CargoPosition, t_Price PurchasePrice);

        /// <summary>
        /// 判断是否含有料品往来信息
        /// 没有返回ID
        /// </summary>
        /// <param name="ItemNCodeID">料品ID</param>
        /// <param name="ItemAttrib1">属性1：厚度</param>
        /// <param name="ItemAttrib2">属性2：高度</param>
        /// <param name="ItemAttrib3">属性3：宽度</param>
        /// <param name="ItemAttrib4">属性4：YY</param>
        /// <param name="ItemAttrib5">属性5：ZZ</param>
        /// <param name="ItemAttrib6">属性6：XX</param>
        /// <param name="ItemCompanyID">往来信息号</param>
        void GetMMItemCompanyID(DALExecuteArgs args, out t_BigID ItemCompanyID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_ID SndUOMID);
    }
}
