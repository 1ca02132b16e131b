/*
 * Business-layer wrapper for put-material detail rows. The constructor gets a data-access object
 * from the factory, and Insert, Update and Delete each pass their arguments unchanged to the
 * same-named method on it. OnGetSPTypeMethod maps the three detail SPType values to the method
 * names "Insert", "Update" and "Delete" for the base class. Each row belongs to a header through
 * PutMeterialHeaderNo, the number produced by BLLPTPutMeterialHeader.Insert.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALPT;

namespace ZENROVIO.BLLPT
{
    public class BLLPTPutMeterialDetail : BLLObjectBase
    {
        #region 数据层对象
        /// <summary>
        /// Set by the constructor; it is public, so callers can also reach the data-access object
        /// directly.
        /// </summary>
        public IDALPTPutMeterialDetail mPTPutMeterialDetail = null;
        #endregion

        #region 构造函数
        public BLLPTPutMeterialDetail()
        {
            CreateObject(this);
            // The factory result is cast to the interface; if the object does not implement it, an
            // InvalidCastException is thrown here.
            mPTPutMeterialDetail = (IDALPTPutMeterialDetail)DataOpeartion.CreatePTPutMeterialDetail();
        }
        #endregion

        #region 取得存储过程的类型
        /// <summary>
        /// 取得存储过程的类型
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Any SPType value other than the three detail operations yields an empty string.
            switch (iSPType)
            {
                case (int)SPType.PTPutMeterialDetail_Insert:
                    return "Insert";
                case (int)SPType.PTPutMeterialDetail_Update:
                    return "Update";
                case (int)SPType.PTPutMeterialDetail_Delete:
                    return "Delete";
                default:
                    return "";
            }
        }
        #endregion

        #region 增加
        /// <summary>
        /// Arguments are passed on by position. Many neighbouring parameters share a type (three
        /// t_Qty attributes, several t_nDesc fields), so a swapped order still compiles. The new
        /// key comes back from the data layer in PutMeterialDetailID.
        /// </summary>
        public void Insert(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, out t_BigID PutMeterialDetailID, t_BigID PutMeterialHeaderNo, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_nDesc ItemBatch, t_nDesc CuttingProgram, t_Qty MeterialLeftLength, t_Qty PutMeterialQty, t_Qty SndPutMeterialQty, t_ID UOMID, t_ID SndUOMID, t_BigID WarehouseNCodeID, t_BigID LocationNCodeID, t_Bool IsLockRate, t_nDesc Description, t_nUser ChangedBy, t_DTSmall ChangedTime, t_Float SndUOMRate, t_DTSmall BillDate, t_BigID StockBillUOMID, t_Bool IsLessStock, t_nDesc DetailDescription, t_Status MeterialType)
        {
            mPTPutMeterialDetail.Insert(args, SessionID, LoginName, out PutMeterialDetailID, PutMeterialHeaderNo, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, ItemBatch, CuttingProgram, MeterialLeftLength, PutMeterialQty, SndPutMeterialQty, UOMID, SndUOMID, WarehouseNCodeID, LocationNCodeID, IsLockRate, Description, ChangedBy, ChangedTime, SndUOMRate, BillDate, StockBillUOMID, IsLessStock, DetailDescription, MeterialType);
        }
        #endregion

        #region 修改
        /// <summary>
        /// Unlike Insert, this takes a LockerID and the detail key, and passes neither
        /// PutMeterialHeaderNo nor BillDate, so those are not sent on update.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID PutMeterialDetailID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_nDesc ItemBatch, t_nDesc CuttingProgram, t_Qty MeterialLeftLength, t_Qty PutMeterialQty, t_Qty SndPutMeterialQty, t_ID UOMID, t_ID SndUOMID, t_BigID WarehouseNCodeID, t_BigID LocationNCodeID, t_Bool IsLockRate, t_nDesc Description, t_nUser ChangedBy, t_DTSmall ChangedTime, t_Float SndUOMRate, t_BigID StockBillUOMID, t_Bool IsLessStock, t_nDesc DetailDescription, t_Status MeterialType)
        {
            mPTPutMeterialDetail.Update(args, SessionID, LoginName, LockerID, PutMeterialDetailID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, ItemBatch, CuttingProgram, MeterialLeftLength, PutMeterialQty, SndPutMeterialQty, UOMID, SndUOMID, WarehouseNCodeID, LocationNCodeID, IsLockRate, Description, ChangedBy, ChangedTime, SndUOMRate, StockBillUOMID, IsLessStock, DetailDescription, MeterialType);
        }
        #endregion

        #region 删除
        /// <summary>
        /// Removes one detail row by its key, passing a LockerID just as Update does.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID PutMeterialDetailID)
        {
            mPTPutMeterialDetail.Delete(args, SessionID, LoginName, LockerID, PutMeterialDetailID);
        }
        #endregion
    }
}
