/*
 * Declares the contract for verifying an item's unit conversion rate; every unit, rate and
 * quantity argument is passed by ref, so an implementation can hand corrected values back to the
 * caller.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLMM
{
    public interface IBLLMMUOM
    {
        /// <summary>
        /// 验证换算率
        /// </summary>
        /// <param name="ItemNCodeID">料品ID</param>
        /// <param name="UOMID">单位ID</param>
        /// <param name="SndUOMID">2级单位ID</param>
        /// <param name="ConvertRate">换算率</param>
        void Verify(DALExecuteArgs args, t_BigID ItemNCodeID, ref t_ID UOMID, ref t_ID SndUOMID, ref t_Float ConvertRate,
            ref t_Qty PrimaryQty, ref t_Qty SecondQty, ref t_Qty PrimaryQty_two, ref t_Qty SecondQty_two);
    }
}
