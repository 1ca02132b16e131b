/*
 * Handles barcode records for invoice lines in the business layer. The constructor gets a
 * data-access object from the factory and keeps it in a public field, and each method here calls
 * through that field. OnGetSPTypeMethod maps numeric operation codes to the names of methods in
 * this class. Insert first checks the chosen barcodes for merged ones, then has the InvoiceSN
 * business object generate a new serial code, and then stores the record with that code. Delete
 * passes its arguments straight to the data layer.
 */
using System;

using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;

using CYSAREX.DWPUB.BLL;

using ZENROVIO.DALFactorySM;
using ZENROVIO.IDALSM;
using ZENROVIO.IBLLSN;

using System.Data.Common;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    ///业务逻辑(条码管理与生成)
    /// </summary>
    public class BLLSMInvoiceHeader4CLable : BLLObjectBase
    {
        /// <summary>
        /// 业务操作接口 ( 条码管理与生成 )
        /// </summary>
        public IDALSMInvoiceHeader4CLable IDALSMInvoiceHeader4CLable = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLSMInvoiceHeader4CLable()
        {
            // The factory returns an untyped object, so the cast below fails at construction time
            // if it is not an IDALSMInvoiceHeader4CLable.
            object obj = DataOpeartion.CreateSMInvoiceHeader4CLable();

            IDALSMInvoiceHeader4CLable = (IDALSMInvoiceHeader4CLable)obj;
        }

        //取得数据操作方法
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strReturn = null;

            switch (iSPType)
            {
                // For example, code 1107502 yields "Delete". Any code not listed yields an empty
                // string instead of null.
                case 1107500: strReturn = "Insert"; break;
                case 1107501: strReturn = "update"; break;
                case 1107502: strReturn = "Delete"; break;
                default: strReturn = ""; break;
            }
            return strReturn;
        }

        /// <summary>
        /// 条码管理与生成的添加
        /// </summary>
        /// <param name="args">the DAL layer excute args</param>
        /// <param name="SessionID">SessionID</param>
        /// <param name="LoginName">LoginName</param>
        /// <param name="LockerID">LockerID</param>
        /// <param name="ItemNCodeID">单体ID.</param>
        /// <param name="SNName">SNName</param>
        /// <param name="StrSNCode">StrSNCode</param>
        /// <param name="InvoiceDetailID">InvoiceDetailID</param>
        public void Insert(DALExecuteArgs args,
                             t_BigID SessionID,
                             t_nUser LoginName,
                             t_BigID LockerID,
                             t_BigID ItemNCodeID,
                             t_nDesc SNName,
                             t_nText StrSNCode,
                             t_BigID InvoiceDetailID)
        {
#region sn sn2
            //判断选择的条码是否存在已合并的条码
            if (IDALSMInvoiceHeader4CLable.VerifySNCreate(args, StrSNCode))
            {
                // Throwing here ends Insert before a serial code is generated or a row is written.
                throw new Exception("请确保所选择的条码不存在已合并的条码！");
            }

            t_nDesc HaveCreatedSNCode = null;

            // The InvoiceSN business object is found by its numeric profile id through a BLLHelper
            // event, and the result is cast to the interface.
            IBLLInvoiceSN IBLLInvoiceSN = (IBLLInvoiceSN)BLLHelper.RaiseGetBLLObjectEvent((int)BLLINameProfile.InvoiceSN);

            // The generated code comes back through the out parameter and is passed to the data
            // layer ahead of ItemNCodeID. The same args are used for the check, the generation and
            // the insert.
            IBLLInvoiceSN.CreateSNCode2(args, out HaveCreatedSNCode);


#endregion
            IDALSMInvoiceHeader4CLable.Insert(args,
                             SessionID,
                             LoginName,
                             LockerID,
                             HaveCreatedSNCode,
                             ItemNCodeID,
                             SNName,
                             StrSNCode,
                             InvoiceDetailID);
        }

        /// <summary>
        /// 条码管理与生成的删除
        /// </summary>
        /// <param name="args">the DAL layer excute args</param>
        /// <param name="SNID">SNID</param>
        /// <param name="SNCode">SNCode</param>
        public void Delete(DALExecuteArgs args, t_BigID SNID, t_nDesc SNCode)
        {
            IDALSMInvoiceHeader4CLable.Delete(args, SNID, SNCode);
        }
    
    }
}
