/*
 * Business logic for per-item storage settings, keyed by an item code and six attribute values.
 * The insert and update paths normalise the stock quantities, check the attributes against the
 * item's base record, reject a second row with the same key, and check the low, safety and high
 * stock levels before calling the data-access object. The three collaborators are created once in
 * the constructor and shared by every method. OnGetSPTypeMethod maps numeric operation codes to
 * the names of this class's public methods.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using ZENROVIO.IBLLMM;
using ZENROVIO.IDALMM;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryMM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLMM
{
    public class BLLMMItemCompany : BLLObjectBase, IBLLMMItemCompany
    {
        /// <summary>
        /// Data-access object for the item-company rows; every insert, update, delete and key
        /// lookup here goes through it.
        /// </summary>
        public IDALMMItemCompany mMMItemCompany = null;
        /// <summary>
        /// Business object for item base records, obtained through BLLHelper's event rather than
        /// created directly; it supplies VerifyItemAttrib.
        /// </summary>
        public IBLLMMItemBase mIBLLMMItemBase = null;
        /// <summary>
        /// Data-access object for item base rows; Insert and Update read SndUOMID and
        /// ItemIsLockRate from it.
        /// </summary>
        public IDALMMItemBase mMMItemBase = null;

        //==================================
        //构造函数
        //==================================
        public BLLMMItemCompany()
        {
            mMMItemCompany = (IDALMMItemCompany)DataOpeartion.CreateMMItemCompany();

            mIBLLMMItemBase = (IBLLMMItemBase)BLLHelper.RaiseGetBLLObjectEvent(1001900);
            mMMItemBase = (IDALMMItemBase)DataOpeartion.CreateDALMMItemBase();
        }
        //==========================
        //有些特殊的存储过程，重新指向
        //==========================
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Unmapped codes fall through to an empty string. The four mapped names match Insert,
            // Update, Delete and MMItemCompany_Insert in this class.
            string sRet;
            //插入操作
            if (iSPType == 1016003)
            {
                sRet = "MMItemCompany_Insert";
            }
            //插入操作
            else if (iSPType == 1016000)
            {
                sRet = "Insert";
            }
            //更新操作
            else if (iSPType == 1016001)
            {
                sRet = "Update";
            }
            //删除操作
            else if (iSPType == 1016002)
            {
                sRet = "Delete";
            }
            else
            {
                sRet = "";
            }
            return sRet;
        }

        public void Insert(DALExecuteArgs args,out t_BigID ItemCompanyID,t_BigID ItemNCodeID
            ,t_Qty ItemAttrib1,t_Qty ItemAttrib2,t_Qty ItemAttrib3
            ,t_nDesc ItemAttrib4,t_nDesc ItemAttrib5,t_nDesc ItemAttrib6
            ,t_Qty LowStorage,t_Qty HightStorage,t_Qty SaftyStorage
            ,t_Float SndUOMRate,t_Bool IsLockRate,t_Qty SndLowStorage
            ,t_Qty SndHightStorage,t_Qty SndSaftyStorage,t_Amount ColorChargeAmount,t_Qty SafetyFactor
            ,t_Desc CargoPosition,t_Price PurchasePrice)
        {
            decimal? dLow;
            decimal? dHigth;

            // The seven quantity and amount fields are normalised before any comparison or
            // database call.
            LowStorage.IsNullToZero();
            HightStorage.IsNullToZero();
            SaftyStorage.IsNullToZero();
            SndLowStorage.IsNullToZero();
            SndHightStorage.IsNullToZero();
            SndSaftyStorage.IsNullToZero();
            ColorChargeAmount.IsNullToZero();

            // Only the first base row is used. If no row comes back, IsLockRate keeps the caller's
            // value and the attributes go unverified.
            DataTable dtT = mMMItemBase.GetItemBase(args, ItemNCodeID);
            try
            {
                if (dtT.Rows.Count > 0)
                {
                    DataRow drT = dtT.Rows[0];
                    // Convert.ToInt32 throws if SndUOMID is DBNull, so the item's base row needs a
                    // second unit set for this path to succeed.
                    t_ID SndUOMID = new t_ID(Convert.ToInt32(drT["SndUOMID"]));
                    // The caller's IsLockRate is overwritten by the item's own flag, and a null
                    // flag becomes 0.
                    IsLockRate.Value = drT["ItemIsLockRate"] == DBNull.Value ? (byte)0 : Convert.ToByte(drT["ItemIsLockRate"]);
                    // ItemAttrib1 to 3 are passed by ref and may be changed here. The duplicate
                    // lookup below therefore runs on the verified values.
                    mIBLLMMItemBase.VerifyItemAttrib(args, ItemNCodeID, ref ItemAttrib1, ref ItemAttrib2, ref ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, SndUOMID);
                }
            }
            finally
            {
                // Disposal sits in finally so the table is released even if verification throws.
                if (dtT != null)
                {
                    dtT.Dispose();
                }
            }
            // Any existing row with the same item and six attributes blocks the insert.
            if (mMMItemCompany.GetMMItemCompany(args, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6).Rows.Count > 0)
            {
                throw new Exception("已存在相同物料设置！");
            }

            dHigth = LowStorage.Value;
            dLow = SaftyStorage.Value;
            // Despite the variable names, this compares LowStorage with SaftyStorage. For example,
            // low 30 and safety 20 throws, while low 10 and safety 20 passes.
            if (dHigth > dLow)
            {
                throw new Exception("安全库存必须大于等于最低存量，请纠正。");
            }
            dLow = SaftyStorage.Value;
            dHigth = HightStorage.Value;

            // High stock is raised to the safety level rather than rejected. With safety 20 and
            // high 15, HightStorage becomes 20 before saving.
            if (dLow > dHigth)
            {
                HightStorage.Value = SaftyStorage.Value;
            }

            // ItemCompanyID is assigned only by the data-access insert.
            mMMItemCompany.Insert(args,out ItemCompanyID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, LowStorage, HightStorage, SaftyStorage, SndUOMRate, IsLockRate, SndLowStorage, SndHightStorage, SndSaftyStorage, ColorChargeAmount, SafetyFactor, CargoPosition, PurchasePrice);
        }
        /// <summary>
        /// A lighter insert that skips the item base lookup and attribute verification. It is gated
        /// on bGetMMItemCompany instead of a row count.
        /// </summary>
        public void MMItemCompany_Insert(DALExecuteArgs args, out t_BigID ItemCompanyID, t_BigID ItemNCodeID
            , t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3
            , t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6
            , t_Qty LowStorage, t_Qty HightStorage, t_Qty SaftyStorage
            , t_Float SndUOMRate, t_Bool IsLockRate, t_Qty SndLowStorage
            , t_Qty SndHightStorage, t_Qty SndSaftyStorage, t_Amount ColorChargeAmount, t_Qty SafetyFactor
            , t_Desc CargoPosition, t_Price PurchasePrice/*新增含税采购价*/)
        { 
            decimal? dLow;
            decimal? dHigth;

            LowStorage.IsNullToZero();
            HightStorage.IsNullToZero();
            SaftyStorage.IsNullToZero();
            SndLowStorage.IsNullToZero();
            SndHightStorage.IsNullToZero();
            SndSaftyStorage.IsNullToZero();
            ColorChargeAmount.IsNullToZero();

            // When bGetMMItemCompany returns false, nothing is inserted and the caller receives a
            // null ID instead of an exception.
            if (!mMMItemCompany.bGetMMItemCompany(args, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6))
            {
                ItemCompanyID = null;
                return;
            }

            dHigth = LowStorage.Value;
            dLow = SaftyStorage.Value;
            // This is the same low-versus-safety check as Insert. The message asks for safety to
            // be at least the low level.
            if (dHigth > dLow)
            {
                throw new Exception("安全库存必须大于等于最低存量，请纠正。");
            }
            dLow = SaftyStorage.Value;
            dHigth = HightStorage.Value;

            // High stock is lifted to the safety value when it is lower, as in Insert.
            if (dLow > dHigth)
            {
                HightStorage.Value = SaftyStorage.Value;
            }
            mMMItemCompany.Insert(args, out ItemCompanyID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, LowStorage, HightStorage, SaftyStorage, SndUOMRate, IsLockRate, SndLowStorage, SndHightStorage, SndSaftyStorage, ColorChargeAmount, SafetyFactor, CargoPosition, PurchasePrice);
        }

        /// <summary>
        /// Update follows the same steps as Insert, except that the duplicate check ignores the row
        /// being edited.
        /// </summary>
        public void Update(DALExecuteArgs args,t_BigID ItemCompanyID,t_BigID ItemNCodeID,t_Qty ItemAttrib1,t_Qty ItemAttrib2,t_Qty ItemAttrib3,t_nDesc ItemAttrib4,t_nDesc ItemAttrib5,t_nDesc ItemAttrib6,t_Qty LowStorage,t_Qty HightStorage,t_Qty SaftyStorage,t_Float SndUOMRate,t_Bool IsLockRate,t_Qty SndLowStorage,t_Qty SndHightStorage,t_Qty SndSaftyStorage,t_Amount ColorChargeAmount,t_Qty SafetyFactor,t_Desc CargoPosition,t_Price PurchasePrice)
        {
            #region  判断出

            decimal? dLow;
            decimal? dHigth;

            LowStorage.IsNullToZero();
            HightStorage.IsNullToZero();
            SaftyStorage.IsNullToZero();
            SndLowStorage.IsNullToZero();
            SndHightStorage.IsNullToZero();
            SndSaftyStorage.IsNullToZero();
            ColorChargeAmount.IsNullToZero();

            DataTable dtT = mMMItemBase.GetItemBase(args, ItemNCodeID);
            try
            {
                if (dtT.Rows.Count > 0)
                {
                    DataRow drT = dtT.Rows[0];
                    t_ID SndUOMID = new t_ID(Convert.ToInt32(drT["SndUOMID"]));
                    // As in Insert, the stored lock-rate flag replaces the one passed in whenever
                    // the base row exists.
                    IsLockRate.Value = drT["ItemIsLockRate"] == DBNull.Value ? (byte)0 : Convert.ToByte(drT["ItemIsLockRate"]);
                    mIBLLMMItemBase.VerifyItemAttrib(args, ItemNCodeID, ref ItemAttrib1, ref ItemAttrib2, ref ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, SndUOMID);
                }
            }
            finally
            {

                if (dtT != null)
                {
                    dtT.Dispose();
                }
            }

            DataTable dtCompany = mMMItemCompany.GetMMItemCompany(args, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6);
            // Only the first matching row is examined for a conflict.
            if (dtCompany.Rows.Count > 0)
            {
                long iID = Convert.ToInt64(dtCompany.Rows[0]["ItemCompanyID"]);
                // A match is allowed only if it is the row being updated. Editing row 5 when the
                // lookup returns row 5 passes, but a lookup that returns row 7 throws.
                if (iID != ItemCompanyID.Value)
                {
                    throw new Exception("已存在相同物料设置！");
                }
            }

            dHigth = LowStorage.Value;
            dLow = SaftyStorage.Value;
            // A low level above the safety level is rejected before anything is written.
            if (dHigth > dLow)
            {
                throw new Exception("安全库存必须大于等于最低存量，请纠正。");
            }
            dLow = SaftyStorage.Value;
            dHigth = HightStorage.Value;

            // Update can also change HightStorage, so the saved high level may differ from the
            // value the caller sent.
            if (dLow > dHigth)
            {
                HightStorage.Value = SaftyStorage.Value;
            }
            #endregion
            // The possibly adjusted attributes and HightStorage are what get written.
            mMMItemCompany.Update(args, ItemCompanyID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, LowStorage, HightStorage, SaftyStorage, SndUOMRate, IsLockRate, SndLowStorage, SndHightStorage, SndSaftyStorage, ColorChargeAmount, SafetyFactor, CargoPosition, PurchasePrice);
        }
        /// <summary>
        /// Delete goes straight to the data layer, with no existence or dependency check here.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID ItemCompanyID)
        {
            mMMItemCompany.Delete(args, ItemCompanyID);
        }

        /// <summary>
        /// Looks up the ID for an item and attribute combination. Unlike Insert and Update, the
        /// caller supplies SndUOMID instead of it being read from the base record.
        /// </summary>
        public void GetMMItemCompanyID(DALExecuteArgs args, out t_BigID ItemCompanyID
            , t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3
            , t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_ID SndUOMID)
        {
            ItemCompanyID = null;

            // Attributes are verified first so the lookup uses the same adjusted values that
            // Insert and Update would have stored.
            mIBLLMMItemBase.VerifyItemAttrib(args, ItemNCodeID, ref ItemAttrib1, ref ItemAttrib2, ref ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, SndUOMID);

            DataTable dtT = mMMItemCompany.GetMMItemCompany(args, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6);
            // When no row matches, the out ID stays null.
            if (dtT.Rows.Count > 0)
            {
                ItemCompanyID.SetValueWithObject(dtT.Rows[0]["ItemCompanyID"]);
            }
        }

    }
}
