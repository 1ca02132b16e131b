/*
 * Guards the insert, update and delete of receipt source-detail rows behind a status check on the
 * owning receipt header. Each public operation loads the header by ReceiveNO through the receipt
 * DAL and rejects a missing header. It copies the header's status columns into typed values and
 * hands them to Bill_VerifyUpdateStatus, and only when that returns normally does it call the
 * matching source-detail DAL method. The DAL reports through the ref Return code, and a non-zero
 * code is rethrown as TSDbException. The static helpers take and return object and cast inside, so
 * a wrong type fails there with InvalidCastException.
 */
using System;
using System.Data;

using ZENROVIO.DALProfile;          //加载数据库综合控制部分
using ZENROVIO.IDALSM;
using ZENROVIO.IBLLSN;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLBD;              //加载相关的实体BLL层接口 
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLPT;

using ZENROVIO.BLLCommon;            //加载通用函式库
using ZENROVIO.DALFactorySM;        //加载相关的实体工厂 
using ZENROVIO.DALFactoryIM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALFactoryPM;
using ZENROVIO.DALFactoryPT;
using CYSAREX.DWPUB.BLL;              //加载实体类

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 收款单(金额)--来源明细
    /// </summary>
    public partial class BLLSMReceiveAmountDetailSourceDetail : BLLObjectBase
    {
        #region 成员变量
            //数据库访问对象
            private IDALSMReceiveAmountDetailSourceDetail dalDetailSourceDetail;

            //收款单(金额)
            private IDALSMReceiveAmount dalReceiveAmount;

            //单据对象(用于进行单据分发的 Begin And Confirm)
            private IBLLBDBill bllBDBill;
        #endregion

        /// <summary>
        /// 业务部分初始化(构造函数)
        /// </summary>
        public BLLSMReceiveAmountDetailSourceDetail()
        {
            abm(this);

            // The factory result is cast to the interface, so an object of another type makes the
            // constructor throw here rather than failing on a later call.
            this.dalDetailSourceDetail = (IDALSMReceiveAmountDetailSourceDetail)CreateDetailSourceDetailDal();

            // This DAL is only read from, through GetReceiveHeader, to fetch the header whose
            // status gates every write.
            this.dalReceiveAmount = (IDALSMReceiveAmount)CreateReceiveAmountDal();
    
            //单据对象(用于进行单据分发的 Begin And Confirm)
            this.bllBDBill = (IBLLBDBill)GetBllObject(1009900);
    
        }

        /// <summary>
        /// 设置事务类型
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strMethod;
            // Maps a transaction type code to a method name: 1026600 gives "Insert", 1026601 gives
            // "Update" and 1026602 gives "Delete".
            switch(iSPType)
            {
    
                case 1026600:
                        strMethod = "Insert";
                        break;
            case 1026601:
                    strMethod = "Update";
                    break;
                case 1026602:
                    strMethod = "Delete";
                    break;
                // Any other code, such as 1026603, yields an empty string instead of an exception,
                // so callers must treat "" as meaning there is no matching method.
                default:
                    strMethod = "";
                    break;
            }
            return strMethod;
        }


        /// <summary>
        /// 新增收款单(金额)--来源明细
        /// </summary>
        public void Insert(DALExecuteArgs args, 
                            t_BigID      SessionID,              //SessionID
                            t_nUser      LoginName,              //用户登陆ID
    
                            ref  t_BigID      ReceiveDetailSourceDetailID,    //收款单(金额)--来源明细ID
                            t_Status     ReceiveDetailType,    //收款单--明细类型(一般指，发货商品、发货其他)
                            t_BigID      InvoiceNo,    //单据编号
                            t_BigID      InvoiceDetailID,    //单据明细ID
                            t_BigID      ReceiveNO,    //收款单号
                            t_Amount     RealReceiveAmount,    //实收金额
                            t_Amount     OriginalRealReceiveAmount,    //原始实收金额
                            t_BigID      OtherReceiveNo,    //其他收款单单号
                            t_BigID      OtherReceiveDetailID,    //其他收款单明细ID
                          ref  t_ID     Return)        
        {
            //<单据验证部分 Begin>
            DataTable odtBase = null;
            try
            {
                // Both ref outputs are reset before the header check, so if the check throws, the
                // caller sees Return 0 and a zero ID rather than values left from an earlier call.
                Return = new t_ID(0);
                ReceiveDetailSourceDetailID = new t_BigID(0L);
        
                //获取 表头/收款单 单据结构
                odtBase = (DataTable)GetReceiveHeader(this.dalReceiveAmount, args, SessionID, LoginName, ReceiveNO);
                // A null table and an empty one are treated alike: either means no receipt exists
                // for this ReceiveNO, and the insert stops before the detail DAL is touched.
                if (odtBase == null || GetRowCount(GetRows(odtBase)) == 0)
                {
                    throw new Exception("单据已不存在！");       //单据不存在无法进行修改
                }
                //单据状态结构
                t_Status ApproveStatus = new t_Status();
                // Each status holder keeps its default unless the matching column below is not
                // DBNull, so a NULL column reaches the verification as that default.
                t_Bool BillVersionDone = new t_Bool();
                t_Bool IsCompleted = new t_Bool();
                t_Bool IsCanceled  = new t_Bool();
                t_ID nBDBillClassID = new t_ID();
                
                // Only the first row is read, and any further rows returned for the same ReceiveNO
                // are ignored; the count check above guarantees that index 0 exists.
                DataRow drBase = (DataRow)GetRowAt(GetRows(odtBase), 0);

                if (drBase["ApproveStatus"] != System.DBNull.Value)
                    ApproveStatus.SetValueWithObject(drBase["ApproveStatus"]);
                if (drBase["BillVersionDone"] != System.DBNull.Value)
                    BillVersionDone.SetValueWithObject(drBase["BillVersionDone"]);
                if (drBase["BDBillClassID"] != System.DBNull.Value)
                    nBDBillClassID.SetValueWithObject(drBase["BDBillClassID"]);
                if (drBase["IsCompleted"] != System.DBNull.Value)
                    IsCompleted.SetValueWithObject(drBase["IsCompleted"]);
                if (drBase["IsCanceled"] != System.DBNull.Value)
                    IsCanceled.SetValueWithObject(drBase["IsCanceled"]);
                //审核转入单据,完成单据版本,后续单据关闭的不可以改变单据状态
                VerifyUpdateStatus(this.bllBDBill, args, SessionID, LoginName,BillVersionDone, ApproveStatus, IsCompleted,IsCanceled);
            //<单据验证部分 End>
            }
            finally
            {
                // The header table is disposed whether validation passed or threw; it is released
                // before the DAL write because nothing after this block reads it.
                if (odtBase != null)
                    DisposeObject(odtBase);
            }
            

            int? iRet = Return.Value;

            // This is reached only if VerifyUpdateStatus returned without throwing. Through its
            // ref parameters, the DAL fills ReceiveDetailSourceDetailID with the new row's ID and
            // sets Return to its status code.
            dalDetailSourceDetail.Insert(args,SessionID,LoginName,ref ReceiveDetailSourceDetailID,ReceiveDetailType,InvoiceNo,InvoiceDetailID,ReceiveNO,RealReceiveAmount,OriginalRealReceiveAmount,OtherReceiveNo,OtherReceiveDetailID,ref Return);
    

            iRet = Return.Value;
            // A null status or 0 counts as success. Any other value, for example 5, is raised as
            // TSDbException(5), so callers get an exception instead of having to inspect Return.
            if (iRet.HasValue && iRet.Value != 0)
            {
                throw new TSDbException(iRet.Value);
            }
            
        }

        /// <summary>
        /// 更新收款单(金额)--来源明细
        /// </summary>
        public void Update(DALExecuteArgs args, 
                            t_BigID      SessionID,              //SessionID
                            t_nUser      LoginName,              //用户登陆ID
                            t_BigID      LockerID,              //操作员序列号
    
                            t_BigID      ReceiveDetailSourceDetailID,    //收款单(金额)--来源明细ID
                            t_Status     ReceiveDetailType,    //收款单--明细类型(一般指，发货商品、发货其他)
                            t_BigID      InvoiceNo,    //单据编号
                            t_BigID      InvoiceDetailID,    //单据明细ID
                            t_BigID      ReceiveNO,    //收款单号
                            t_Amount     RealReceiveAmount,    //实收金额
                            t_Amount     OriginalRealReceiveAmount,    //原始实收金额
                            t_BigID      OtherReceiveNo,    //其他收款单单号
                            t_BigID      OtherReceiveDetailID,    //其他收款单明细ID
                          ref  t_ID     Return)        
        {
            //<单据验证部分 Begin>
            DataTable odtBase = null;
            try
            {
                // Update resets only Return, because ReceiveDetailSourceDetailID is an input here,
                // not ref, and names the row to change.
                Return = new t_ID(0);
        
                //获取 表头/收款单 单据结构
                odtBase = (DataTable)GetReceiveHeader(this.dalReceiveAmount, args, SessionID, LoginName, ReceiveNO);
                // The header checked is the one named by the ReceiveNO argument; the detail row's
                // stored receipt number is not read in this method.
                if (odtBase == null || GetRowCount(GetRows(odtBase)) == 0)
                {
                    throw new Exception("单据已不存在！");       //单据不存在无法进行修改
                }
                //单据状态结构
                t_Status ApproveStatus = new t_Status();
                t_Bool BillVersionDone = new t_Bool();
                t_Bool IsCompleted = new t_Bool();
                t_Bool IsCanceled  = new t_Bool();
                t_ID nBDBillClassID = new t_ID();
                
                DataRow drBase = (DataRow)GetRowAt(GetRows(odtBase), 0);

                if (drBase["ApproveStatus"] != System.DBNull.Value)
                    ApproveStatus.SetValueWithObject(drBase["ApproveStatus"]);
                if (drBase["BillVersionDone"] != System.DBNull.Value)
                    BillVersionDone.SetValueWithObject(drBase["BillVersionDone"]);
                if (drBase["BDBillClassID"] != System.DBNull.Value)
                    nBDBillClassID.SetValueWithObject(drBase["BDBillClassID"]);
                if (drBase["IsCompleted"] != System.DBNull.Value)
                    IsCompleted.SetValueWithObject(drBase["IsCompleted"]);
                if (drBase["IsCanceled"] != System.DBNull.Value)
                    IsCanceled.SetValueWithObject(drBase["IsCanceled"]);
                //审核转入单据,完成单据版本,后续单据关闭的不可以改变单据状态
                VerifyUpdateStatus(this.bllBDBill, args, SessionID, LoginName,BillVersionDone, ApproveStatus, IsCompleted,IsCanceled);
                
            //<单据验证部分 End>
            }
            finally
            {
                // As in Insert, the header table is disposed on both the success and the exception
                // path before the DAL call.
                if (odtBase != null)
                    DisposeObject(odtBase);
            }
            
            int? iRet = Return.Value;

            // LockerID is passed straight to the DAL; this layer makes no other use of it.
            dalDetailSourceDetail.Update(args,SessionID,LoginName,LockerID,ReceiveDetailSourceDetailID,ReceiveDetailType,InvoiceNo,InvoiceDetailID,ReceiveNO,RealReceiveAmount,OriginalRealReceiveAmount,OtherReceiveNo,OtherReceiveDetailID,ref Return);
    
            iRet = Return.Value;
            // This follows the same rule as Insert: a non-null, non-zero DAL code becomes a
            // TSDbException, and 0 or null returns normally.
            if (iRet.HasValue && iRet.Value != 0)
            {
                throw new TSDbException(iRet.Value);
            }
            
        }

        /// <summary>
        /// 删除收款单(金额)--来源明细
        /// </summary>
        public void Delete(DALExecuteArgs args, 
                            t_BigID      SessionID,              //SessionID
                            t_nUser      LoginName,              //用户登陆ID
                            t_BigID      LockerID,              //操作员序列号
    
                            t_BigID      ReceiveDetailSourceDetailID,    //收款单(金额)--来源明细ID
                            t_BigID      ReceiveNO,    //收款单号
                          ref  t_ID     Return)        
        {
            //<单据验证部分 Begin>
            DataTable odtBase = null;
            try
            {
    
                // Delete needs only the row ID and ReceiveNO, but the receipt status is still
                // verified first. A detail therefore cannot be removed from a receipt that
                // Bill_VerifyUpdateStatus rejects.
                Return = new t_ID(0);
        
                //获取 表头/收款单 单据结构
                odtBase = (DataTable)GetReceiveHeader(this.dalReceiveAmount, args, SessionID, LoginName, ReceiveNO);
                // A missing header stops the delete with the same message that Insert and Update
                // use.
                if (odtBase == null || GetRowCount(GetRows(odtBase)) == 0)
                {
                    throw new Exception("单据已不存在！");       //单据不存在无法进行修改
                }
                //单据状态结构
                t_Status ApproveStatus = new t_Status();
                t_Bool BillVersionDone = new t_Bool();
                t_Bool IsCompleted = new t_Bool();
                t_Bool IsCanceled  = new t_Bool();
                t_ID nBDBillClassID = new t_ID();
                
                DataRow drBase = (DataRow)GetRowAt(GetRows(odtBase), 0);

                if (drBase["ApproveStatus"] != System.DBNull.Value)
                    ApproveStatus.SetValueWithObject(drBase["ApproveStatus"]);
                if (drBase["BillVersionDone"] != System.DBNull.Value)
                    BillVersionDone.SetValueWithObject(drBase["BillVersionDone"]);
                if (drBase["BDBillClassID"] != System.DBNull.Value)
                    nBDBillClassID.SetValueWithObject(drBase["BDBillClassID"]);
                if (drBase["IsCompleted"] != System.DBNull.Value)
                    IsCompleted.SetValueWithObject(drBase["IsCompleted"]);
                if (drBase["IsCanceled"] != System.DBNull.Value)
                    IsCanceled.SetValueWithObject(drBase["IsCanceled"]);
                //审核转入单据,完成单据版本,后续单据关闭的不可以改变单据状态
                VerifyUpdateStatus(this.bllBDBill, args, SessionID, LoginName,BillVersionDone, ApproveStatus, IsCompleted,IsCanceled);
                
            //<单据验证部分 End>
            }
            finally
            {
                if (odtBase != null)
                    DisposeObject(odtBase);
            }
            

            int? iRet = Return.Value;

            // Return carries the DAL's delete status back for the check below.
            dalDetailSourceDetail.Delete(args,SessionID,LoginName,LockerID,ReceiveDetailSourceDetailID,ReceiveNO,ref Return);
    
            iRet = Return.Value;
            if (iRet.HasValue && iRet.Value != 0)
            {
                throw new TSDbException(iRet.Value);
            }
            
        }

        internal static object CreateDetailSourceDetailDal()
        {
            // The constructor calls this once per instance and keeps the result, so every later
            // operation on that instance reuses the same DAL object.
            return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMReceiveAmountDetailSourceDetail();
        }

        internal static object CreateReceiveAmountDal()
        {
            return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMReceiveAmount();
        }

        internal static object GetBllObject(int bllId)
        {
            // Resolves a BLL object by numeric ID through BLLHelper.RaiseGetBLLObjectEvent. If
            // that returns null, the constructor's cast also yields null, and VerifyUpdateStatus
            // then fails with NullReferenceException.
            return BLLHelper.RaiseGetBLLObjectEvent(bllId);
        }

        internal static object GetReceiveHeader(object dal, object args, t_BigID sessionId, t_nUser loginName, t_BigID receiveNo)
        {
            // Fetches the header of a single receipt through GetHeaderFew. Callers cast the result
            // to DataTable, which throws if the DAL returns another type.
            return ((IDALSMReceiveAmount)dal).GetHeaderFew((DALExecuteArgs)args, sessionId, loginName, receiveNo);
        }

        internal static object GetRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        internal static int GetRowCount(object rows)
        {
            // DataRowCollection derives from InternalDataCollectionBase, so this cast works on the
            // object returned by GetRows.
            return ((InternalDataCollectionBase)rows).Count;
        }

        internal static object GetRowAt(object rows, int index)
        {
            // There is no bounds check: an index outside the collection throws
            // IndexOutOfRangeException, which is why every caller tests GetRowCount first.
            return ((DataRowCollection)rows)[index];
        }

        internal static object GetColumnValue(object row, object columnName)
        {
            // Reads a cell by column name. A name not in the table throws ArgumentException, and a
            // NULL cell comes back as DBNull.Value, not null.
            return ((DataRow)row)[(string)columnName];
        }

        /// <summary>
        /// Casts the bill object and forwards the status values unchanged. Because this returns
        /// void, callers can only be stopped from writing by an exception raised inside
        /// Bill_VerifyUpdateStatus.
        /// </summary>
        internal static void VerifyUpdateStatus(object bill, object args, t_BigID sessionId, t_nUser loginName, t_Bool billVersionDone, t_Status approveStatus, t_Bool isCompleted, t_Bool isCanceled)
        {
            ((IBLLBDBill)bill).Bill_VerifyUpdateStatus((DALExecuteArgs)args, sessionId, loginName, billVersionDone, approveStatus, isCompleted, isCanceled);
        }

        /// <summary>
        /// Called from the finally blocks; the target must implement IDisposable, which DataTable
        /// does.
        /// </summary>
        internal static void DisposeObject(object target)
        {
            ((IDisposable)target).Dispose();
        }
    }
}
