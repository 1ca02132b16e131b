/*
 * Validates and passes on writes of detail rows for a collect-in header to a data-access object
 * created in the constructor. OnGetSPTypeMethod maps three numeric type codes to the names of this
 * class's insert, update and delete methods. Insert and update first normalize four optional
 * arguments. They then throw if a same-header detail lookup returns rows, and read a supplier id
 * from the header. A second lookup that returns rows also makes them throw, and only after both
 * checks do they call the data-access write. Delete calls the data-access delete directly, with no
 * checks.
 */
using System;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.IDALPT;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryPT;

namespace ZENROVIO.BLLPT
{
    /// <summary>
    /// 外发来料汇总单明细表 的摘要说明。
    /// </summary>
    public class BLLPTOuterCollectInDetail : BLLObjectBase
    {
        /// <summary>
        /// Assigned once in the constructor, and used by every insert, update and delete method
        /// below.
        /// </summary>
        public IDALPTOuterCollectInDetail mPTOuterCollectInDetail;
        public BLLPTOuterCollectInDetail()
        {
            mPTOuterCollectInDetail = (IDALPTOuterCollectInDetail)DataOpeartion.CreatePTOuterCollectInDetail();
        }

        /// <summary>
        /// Any code other than the three listed falls to default and returns an empty string, for
        /// example 2006103 gives "".
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sMethod = "";

            switch (iSPType)
            {
                case 2006100:
                    sMethod = "PTOuterCollectInDetail_Insert";
                    break;
                case 2006101:
                    sMethod = "PTOuterCollectInDetail_Update";
                    break;
                case 2006102:
                    sMethod = "PTOuterCollectInDetail_Delete";
                    break;
                default:
                    break;
            }

            return sMethod;
        }

        /// <summary>
        /// In Out0 
        /// </summary>
        /// <param name="args"></param>
        public void PTOuterCollectInDetail_Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID OuterCollectInDetailID, t_BigID OuterCollectInHeaderNo, t_BigID ItemNCodeID, t_ID UOMID, t_Qty PureQty, t_ID SndUOMID, t_Float SndUOMRate, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty SndPureQty, t_Bool IsLockRate, t_nDesc Description, t_Amount MachiningAmount, t_Price MachiningPrice, t_ID DetailIndex)
        {
            // Gives the out parameter a value up front. If either check below throws, Insert is
            // never reached to set it.
            OuterCollectInDetailID = default(t_BigID);
            IsLockRate.IsNullToZero();
            Description.IsNullToEmpty();
            MachiningAmount.IsNullToZero();
            MachiningPrice.IsNullToZero();

            // Stays at its default value when the header lookup returns no rows, and the supplier
            // check below then runs with that default.
            t_BigID o = new t_BigID();
            // The lookup is keyed on header, item and all six attribute values. Any returned row
            // rejects the insert, so the same item with different attribute values is allowed.
            if (mPTOuterCollectInDetail.GetDetail_Insert(args, SessionID, OuterCollectInHeaderNo, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6).Rows.Count > 0)
            {
                throw new Exception("该汇总单中已经存在相同物料！");
            }

            // Only the first row's SupplierNCodeID is read. Extra rows are ignored.
            DataTable dt = mPTOuterCollectInDetail.GetSupplierNCodeID(args, SessionID, OuterCollectInHeaderNo);
            if (dt.Rows.Count > 0)
            {
                o.SetValueWithObject(dt.Rows[0]["SupplierNCodeID"]);
            }

            // The using block disposes dt1 after the check, but dt above is not disposed. Any row
            // here rejects the insert.
            using (DataTable dt1 = mPTOuterCollectInDetail.GetPTOuterCollectIn(args, SessionID, OuterCollectInHeaderNo, o, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6))
            {
                if (dt1.Rows.Count > 0)
                {
                    throw new Exception("该供应商其他未审核的汇总单已存在此物料！");
                }
            }

            // Runs only when both lookups returned zero rows, and fills OuterCollectInDetailID
            // through its out parameter.
            mPTOuterCollectInDetail.Insert(args, SessionID, out OuterCollectInDetailID, OuterCollectInHeaderNo, ItemNCodeID, UOMID, PureQty, SndUOMID, SndUOMRate, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, SndPureQty, IsLockRate, Description, MachiningAmount, MachiningPrice, DetailIndex);
        }
        /// <summary>
        /// In Out0
        /// </summary>
        /// <param name="args"></param>
        public void PTOuterCollectInDetail_Update(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInDetailID, t_BigID OuterCollectInHeaderNo, t_BigID ItemNCodeID, t_ID UOMID, t_Qty PureQty, t_ID SndUOMID, t_Float SndUOMRate, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty SndPureQty, t_Bool IsLockRate, t_nDesc Description, t_Amount MachiningAmount, t_Price MachiningPrice, t_ID DetailIndex)
        {
            // Normalizes the same four optional arguments as insert, before the checks and the
            // write.
            IsLockRate.IsNullToZero();
            Description.IsNullToEmpty();
            MachiningAmount.IsNullToZero();
            MachiningPrice.IsNullToZero();

            t_BigID o = new t_BigID();
            // Same check as insert, but this lookup also receives the detail's own ID along with
            // header, item and attributes.
            if (mPTOuterCollectInDetail.GetDetail_Update(args, SessionID, OuterCollectInHeaderNo, OuterCollectInDetailID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6).Rows.Count > 0)
            {
                throw new Exception("该汇总单中已经存在相同物料！");
            }

            // Same supplier lookup as insert. Only the first row is used, and o keeps its default
            // if no rows come back.
            DataTable dt = mPTOuterCollectInDetail.GetSupplierNCodeID(args, SessionID, OuterCollectInHeaderNo);
            if (dt.Rows.Count > 0)
            {
                o.SetValueWithObject(dt.Rows[0]["SupplierNCodeID"]);
            }

            using (DataTable dt1 = mPTOuterCollectInDetail.GetPTOuterCollectIn(args, SessionID, OuterCollectInHeaderNo, o, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6))
            {
                if (dt1.Rows.Count > 0)
                {
                    throw new Exception("该供应商其他未审核的汇总单已存在此物料！");
                }
            }

            // Reached only when both checks pass. The row is identified by OuterCollectInDetailID,
            // and every field is passed on.
            mPTOuterCollectInDetail.Update(args, SessionID, OuterCollectInDetailID, OuterCollectInHeaderNo, ItemNCodeID, UOMID, PureQty, SndUOMID, SndUOMRate, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, SndPureQty, IsLockRate, Description, MachiningAmount, MachiningPrice, DetailIndex);
        }

        /// <summary>
        /// In Out0
        /// </summary>
        /// <param name="args"></param>
        public void PTOuterCollectInDetail_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInDetailID, t_BigID OuterCollectInHeaderNo)
        {
            // Deletes by detail ID alone, without the duplicate or supplier checks that insert and
            // update apply.
            mPTOuterCollectInDetail.Delete(args, SessionID, OuterCollectInDetailID);
        }
    }
}
