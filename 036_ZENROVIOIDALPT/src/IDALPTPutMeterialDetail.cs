using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    /// <summary>The data access of PTPutMeterialDetail, as the BLL calls it (written from DALPTPutMeterialDetail and its callers).</summary>
    public interface IDALPTPutMeterialDetail
    {
        void Insert(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID,CYSAREX.DWPUB.BLL.t_nUser LoginName,out CYSAREX.DWPUB.BLL.t_BigID PutMeterialDetailID,CYSAREX.DWPUB.BLL.t_BigID PutMeterialHeaderNo,CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6,CYSAREX.DWPUB.BLL.t_nDesc ItemBatch,CYSAREX.DWPUB.BLL.t_nDesc CuttingProgram,CYSAREX.DWPUB.BLL.t_Qty MeterialLeftLength,CYSAREX.DWPUB.BLL.t_Qty PutMeterialQty,CYSAREX.DWPUB.BLL.t_Qty SndPutMeterialQty,CYSAREX.DWPUB.BLL.t_ID UOMID,CYSAREX.DWPUB.BLL.t_ID SndUOMID,CYSAREX.DWPUB.BLL.t_BigID WarehouseNCodeID,CYSAREX.DWPUB.BLL.t_BigID LocationNCodeID,CYSAREX.DWPUB.BLL.t_Bool IsLockRate,CYSAREX.DWPUB.BLL.t_nDesc Description,CYSAREX.DWPUB.BLL.t_nUser ChangedBy,CYSAREX.DWPUB.BLL.t_DTSmall ChangedTime,CYSAREX.DWPUB.BLL.t_Float SndUOMRate,CYSAREX.DWPUB.BLL.t_DTSmall BillDate,CYSAREX.DWPUB.BLL.t_BigID StockBillUOMID,CYSAREX.DWPUB.BLL.t_Bool IsLessStock,CYSAREX.DWPUB.BLL.t_nDesc DetailDescription,CYSAREX.DWPUB.BLL.t_Status MeterialType);
        void Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID,CYSAREX.DWPUB.BLL.t_nUser LoginName,CYSAREX.DWPUB.BLL.t_BigID LockerID,CYSAREX.DWPUB.BLL.t_BigID PutMeterialDetailID,CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6,CYSAREX.DWPUB.BLL.t_nDesc ItemBatch,CYSAREX.DWPUB.BLL.t_nDesc CuttingProgram,CYSAREX.DWPUB.BLL.t_Qty MeterialLeftLength,CYSAREX.DWPUB.BLL.t_Qty PutMeterialQty,CYSAREX.DWPUB.BLL.t_Qty SndPutMeterialQty,CYSAREX.DWPUB.BLL.t_ID UOMID,CYSAREX.DWPUB.BLL.t_ID SndUOMID,CYSAREX.DWPUB.BLL.t_BigID WarehouseNCodeID,CYSAREX.DWPUB.BLL.t_BigID LocationNCodeID,CYSAREX.DWPUB.BLL.t_Bool IsLockRate,CYSAREX.DWPUB.BLL.t_nDesc Description,CYSAREX.DWPUB.BLL.t_nUser ChangedBy,CYSAREX.DWPUB.BLL.t_DTSmall ChangedTime,CYSAREX.DWPUB.BLL.t_Float SndUOMRate,CYSAREX.DWPUB.BLL.t_BigID StockBillUOMID,CYSAREX.DWPUB.BLL.t_Bool IsLessStock,CYSAREX.DWPUB.BLL.t_nDesc DetailDescription,CYSAREX.DWPUB.BLL.t_Status MeterialType);
        void Delete(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID,CYSAREX.DWPUB.BLL.t_nUser LoginName,CYSAREX.DWPUB.BLL.t_BigID LockerID,CYSAREX.DWPUB.BLL.t_BigID PutMeterialDetailID);
    }
}
