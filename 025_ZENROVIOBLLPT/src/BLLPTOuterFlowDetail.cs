/* =============================================
 * 描述: 加工费 - 外发明细表-BLL层
   ============================================= */

using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.DataOpt;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.ControlDAL;
using CYSAREX.DWPUB.DBProvider;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLPT
{
    /// <summary>
    /// PTOuterFlowDetail 的摘要说明
    /// </summary>
    public class BLLPTOuterFlowDetail : BLLObjectBase
    {
        /// <summary>
        /// Data-access object that all three public methods forward to. It is created once in the
        /// constructor and never replaced, so each call on this instance uses the same object.
        /// </summary>
        public IDALPT.IDALPTOuterFlowDetail mPTOuterFlowDetail;

        //构造函数
        public BLLPTOuterFlowDetail()
        {
            // The factory result is cast to the interface, so construction throws
            // InvalidCastException if the factory returns an object that does not implement
            // IDALPTOuterFlowDetail.
            this.mPTOuterFlowDetail = (IDALPT.IDALPTOuterFlowDetail)DALFactoryPT.DataOpeartion.CreatePTOuterFlowDetail();
        }

        /// <summary>
        /// 返回存储过程名
        /// </summary>
        /// <param name="iSPType">输入名</param>
        /// <returns>存储过程名</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Any iSPType not matched by a case falls to default and returns this empty string
            // rather than throwing.
            string sName = "";
            switch (iSPType)
            {
                // Insert and delete are keyed by the generic SPType.AddNew and SPType.Delete
                // members. Update is keyed by the dedicated SPType.PTOuterFlowDetail_Update
                // member, so a caller passing a generic update value gets the empty name.
                case (int)SPType.AddNew:
                    {
                        sName = "PTOuterFlowDetail_Insert";
                        break;
                    }
                case (int)SPType.PTOuterFlowDetail_Update:
                    {
                        sName = "PTOuterFlowDetail_Update";
                        break;
                    }
                case (int)SPType.Delete:
                    {
                        sName = "PTOuterFlowDetail_Delete";
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return sName;
        }


        #region PTOuterFlowDetail_Insert
        public void PTOuterFlowDetail_Insert(
            DALExecuteArgs args,
            t_BigID OuterFlowHeaderNo,
            t_BigID ItemNCodeID,
            t_ID UOMID,
            t_ID SndUOMID,
            t_Float SndUOMRate,
            t_Qty ItemAttrib1,
            t_Qty ItemAttrib2,
            t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4,
            t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6,
            t_Bool IsLockRate,
            t_nDesc Description,
            t_ID DetailIndex,
            t_Qty PurchaseQty,
            t_Qty SndPurchaseQty,
            t_Qty SplitColorQty,
            t_Qty SndSplitColorQty)
        {
            // Only IsLockRate and Description are run through IsNullToZero and IsNullToEmpty
            // before reaching the DAL. The other parameters get no such call here.
            IsLockRate.IsNullToZero();
            Description.IsNullToEmpty();
            // The 18 values after args are passed positionally in the same order as this method's
            // parameters. Adding or reordering a column means changing this call, the DAL
            // signature and the update path together.
            this.mPTOuterFlowDetail.PTOuterFlowDetail_Insert(
                args,
                OuterFlowHeaderNo,
                ItemNCodeID,
                UOMID,
                SndUOMID,
                SndUOMRate,
                ItemAttrib1,
                ItemAttrib2,
                ItemAttrib3,
                ItemAttrib4,
                ItemAttrib5,
                ItemAttrib6,
                IsLockRate,
                Description,
                DetailIndex,
                PurchaseQty,
                SndPurchaseQty,
                SplitColorQty,
                SndSplitColorQty);


        }
        #endregion

        #region PTOuterFlowDetail_Update
        /// <summary>
        /// Same field list as the insert, preceded by OuterFlowDetailID, which names the detail row
        /// to change. That makes 19 values after args.
        /// </summary>
        public void PTOuterFlowDetail_Update(
            DALExecuteArgs args,
            t_BigID OuterFlowDetailID,
            t_BigID OuterFlowHeaderNo,
            t_BigID ItemNCodeID,
            t_ID UOMID,
            t_ID SndUOMID,
            t_Float SndUOMRate,
            t_Qty ItemAttrib1,
            t_Qty ItemAttrib2,
            t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4,
            t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6,
            t_Bool IsLockRate,
            t_nDesc Description,
            t_ID DetailIndex,
            t_Qty PurchaseQty,
            t_Qty SndPurchaseQty,
            t_Qty SplitColorQty,
            t_Qty SndSplitColorQty)
        {
            // This matches the insert's handling of IsLockRate and Description. Changing it on one
            // path only would let an inserted row and an updated row store different values for
            // the same null input.
            IsLockRate.IsNullToZero();
            Description.IsNullToEmpty();
            this.mPTOuterFlowDetail.PTOuterFlowDetail_Update(
                args,
            OuterFlowDetailID,
            OuterFlowHeaderNo,
            ItemNCodeID,
            UOMID,
            SndUOMID,
            SndUOMRate,
            ItemAttrib1,
            ItemAttrib2,
            ItemAttrib3,
            ItemAttrib4,
            ItemAttrib5,
            ItemAttrib6,
            IsLockRate,
            Description,
            DetailIndex,
            PurchaseQty,
            SndPurchaseQty,
            SplitColorQty,
            SndSplitColorQty);


        }
        #endregion

        #region PTOuterFlowDetail_Delete
        /// <summary>
        /// Only the row id is needed, and no values are normalized before the call.
        /// </summary>
        public void PTOuterFlowDetail_Delete(DALExecuteArgs args, t_BigID OuterFlowDetailID)
        {
            {
                // The extra brace pair around this call only opens a nested block and does not
                // change behaviour.
                this.mPTOuterFlowDetail.PTOuterFlowDetail_Delete(
                    args, 
                    OuterFlowDetailID);
            }


        }
        #endregion

    }
}
