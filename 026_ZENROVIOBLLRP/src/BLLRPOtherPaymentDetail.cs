/*
 * Provides business-logic access to other-payment detail records by forwarding insert, update and
 * delete calls to a data-access object built by a factory. The constructor creates that object
 * once. Each public operation passes its arguments to it unchanged, with no checks or extra steps.
 * The override maps three numeric stored-procedure codes to operation names.
 */
using ZENROVIO.IBLLStruct;
using ZENROVIO.BLLCommon;
using ZENROVIO.BLLSBBase;
using ZENROVIO.IDALRP;
using ZENROVIO.DALFactoryRP;

using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.BLLRP
{
    public class BLLRPOtherPaymentDetail : BLLObjectBase
    { 
        #region Property or Field Define

        /// <summary>
        /// Set only in the constructor and used by every public operation. If the factory's result
        /// is not an IDALRPOtherPaymentDetail, the cast throws and construction fails.
        /// </summary>
        IDALRPOtherPaymentDetail dalOtherPaymentDetail;
        #endregion

        
        #region Override BSBaseActionDetail Default

        
        /// <summary>
        /// BLLRPOtherPaymentDetail构造函数
        /// </summary>
        public BLLRPOtherPaymentDetail()         
            :base()
        {
            #region Init Var
           
            this.dalOtherPaymentDetail = (IDALRPOtherPaymentDetail)DataOpeartion.CreateRPOtherPaymentDetail();
            #endregion
        }
  
        /// <summary>
        /// 获取相应的存储过程类型
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string spName = "";
            // Maps a stored-procedure code to an operation name, e.g. 1109801 returns "Update".
            // Any code other than the three listed returns an empty string.
            switch (iSPType)
            {             
                case 1109800:
                    spName = "Insert";
                    break;
                case 1109801:
                    spName = "Update";
                    break;
                case 1109802:
                    spName = "Delete";
                    break;
                default:
                    spName = "";
                    break;
            }
            return spName;
        }
        #endregion

        /// <summary>
        /// OtherPaymentDetailID is an out parameter, so the caller receives whatever identifier the
        /// data layer assigns to the new row.
        /// </summary>
        public void Insert(DALProfile.DALExecuteArgs args, out t_BigID OtherPaymentDetailID, t_BigID OtherPaymentNo, t_BigID NCodeItemID, t_nDesc UOM, t_Qty OtherPaymentQty, t_Price OtherPaymentPrice, t_Amount OtherPaymentAmount, t_nDesc Description, t_nDesc OtherPaymentName)
        {
            this.dalOtherPaymentDetail.Insert(args, out OtherPaymentDetailID, OtherPaymentNo, NCodeItemID, UOM, OtherPaymentQty, OtherPaymentPrice, OtherPaymentAmount, Description, OtherPaymentName);
        }

        public void Update(DALProfile.DALExecuteArgs args, t_BigID OtherPaymentDetailID, t_BigID OtherPaymentNo, t_BigID NCodeItemID, t_nDesc UOM, t_Qty OtherPaymentQty, t_Price OtherPaymentPrice, t_Amount OtherPaymentAmount, t_nDesc Description, t_nDesc OtherPaymentName)
        {
            this.dalOtherPaymentDetail.Update(args, OtherPaymentDetailID, OtherPaymentNo, NCodeItemID, UOM, OtherPaymentQty, OtherPaymentPrice, OtherPaymentAmount, Description, OtherPaymentName);
        }

        /// <summary>
        /// Only the detail ID is needed to pick the row to delete.
        /// </summary>
        public void Delete(DALProfile.DALExecuteArgs args, t_BigID OtherPaymentDetailID)
        {
            this.dalOtherPaymentDetail.Delete(args, OtherPaymentDetailID);
        }
    }
}
