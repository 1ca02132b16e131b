/*
 * Exposes bill operations (lookup, create, update, delete, submit, approve, cancel, complete,
 * their reversals, pre-action checks, reference write-backs and change-order snapshots) as a
 * business layer over a bill data-access object. Almost every method forwards its arguments
 * unchanged to mBDBill and returns whatever it gives back. Approve and UnApprove first read the
 * boolean setting "TSBillUseApproveMulti" through mSBConfig and pass that value on as
 * BillVersionDone. BDBill_CheckCoding first reads the bill class's coding configuration through
 * mBDBillCodingRule and passes only the coding name on. All three helpers are created in the
 * constructor, and mSBConfig is fetched again on demand if it is still null.
 */
using System.Data;
using CYSAREX.DWPUB.BLL;
using DWPUB = CYSAREX.DWPUB;
using ZENROVIO.Base;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IDALBD;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IBLLBD;

namespace ZENROVIO.BLLBD
{
    /// <summary>
	/// 业务单据
	/// </summary>
    public class BLLBDBill : BLLObjectBase, IBLLBDBill
	{
        /// <summary>
        /// Data-access object that does the actual work for every operation here. It is created by
        /// the factory in the constructor and is public, so a caller can replace it.
        /// </summary>
        public IDALBDBill mBDBill;
        /// <summary>
        /// Settings reader obtained from BLLHelper.RaiseGetBLLObjectEvent with code 1009800. It may
        /// be null when no object comes back, so each method that reads a setting requests it again
        /// before use.
        /// </summary>
        public IBLLSBConfig mSBConfig;
        /// <summary>
        /// Coding-rule data object; only BDBill_CheckCoding uses it, to read a bill class's coding
        /// configuration.
        /// </summary>
        public IDALBDBillCodingRule mBDBillCodingRule;
        /// <summary>
        /// Each instance builds its own data objects. The three assignments do not depend on one
        /// another, so their order does not matter.
        /// </summary>
        public BLLBDBill()
        {
            mBDBill = (IDALBDBill)DataOpeartion.CreateBDBill();
            mBDBillCodingRule = (IDALBDBillCodingRule)DataOpeartion.CreateBDBillCodingRule();
            // A null result passes this cast and leaves mSBConfig null. A non-null object that
            // does not implement IBLLSBConfig makes the cast throw InvalidCastException here.
            mSBConfig = (IBLLSBConfig)BLLHelper.RaiseGetBLLObjectEvent(1009800);  
        }

        /// <summary>
        /// Maps a numeric operation code to a method name. Only 1009900 is recognised, and it
        /// yields "Create".
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Any code other than 1009900 falls through the switch and returns this empty string.
            string spName = "";
            switch (iSPType)
            {
                case 1009900:
                    spName = "Create";
                    break;
            }
            return spName;
        }
        /// <summary>
        /// 获取业务单据
        /// </summary>
        public DataTable GetBDBill(DALExecuteArgs args, DWPUB.BLL.t_Desc BillCoding, DWPUB.BLL.t_BigID BDBillNo, DWPUB.BLL.t_BigID BDBillClassID)
        {
            // The lookup is made by coding, bill number and class together; the DataTable comes
            // back from the data layer unfiltered.
            return mBDBill.GetBDBill(args, BillCoding, BDBillNo, BDBillClassID);
        }

        /// <summary>
        /// 根据单据类别ID和单据编码获取业务单据
        /// </summary>
        public DataTable GetBDBill(DALExecuteArgs args, DWPUB.BLL.t_Desc BillCoding, DWPUB.BLL.t_BigID BDBillClassID)
        {
            // Same lookup without a bill number, so it is keyed on coding and class alone.
            return mBDBill.GetBDBill(args, BillCoding, BDBillClassID);
        }

        /// <summary>
        /// 根据单据编号获取业务单据
        /// </summary>
        public DataTable GetBDBill(DALExecuteArgs args, DWPUB.BLL.t_BigID BDBillNo)
        {
            // Lookup by bill number only.
            return mBDBill.GetBDBill(args, BDBillNo);
        }

        /// <summary>
		/// 审核
		/// </summary>
		public void Approve(DALExecuteArgs args, DWPUB.BLL.t_BigID SessionID,DWPUB.BLL.t_BigID BDBillNo)
		{
            // Approval reads a configuration flag first and hands it to the data layer as
            // BillVersionDone. The caller therefore cannot choose that value; the session's
            // configuration decides it.
            DWPUB.BLL.t_Bool BillVersionDone;
            // Configuration key that is read. UnApprove uses the same key, so the two must change
            // together.
            DWPUB.BLL.t_Desc propertyName = new t_Desc("TSBillUseApproveMulti");
            // Fetches the settings reader again if the constructor's request returned nothing.
            // Without it, the GetBool call below would throw NullReferenceException.
            if (mSBConfig == null)
            {
                mSBConfig = (IBLLSBConfig)BLLHelper.RaiseGetBLLObjectEvent(1009800);   // 用于获取系统基础参数
            }

            // The initial value is only a placeholder, because GetBool assigns the out parameter.
            BillVersionDone = new t_Bool();
            t_SmallID quoteDefineID;
            // Fills BillVersionDone with the flag's value for this session.
            mSBConfig.GetBool(args, SessionID, propertyName, out BillVersionDone, out quoteDefineID);

            // For example, if the flag reads true, true goes to the data layer as BillVersionDone
            // for this bill.
            mBDBill.Approve(args, SessionID, BDBillNo, BillVersionDone);
		}

		
		/// <summary>
		/// 作废
		/// </summary>
		public void Cancel(DALExecuteArgs args, DWPUB.BLL.t_BigID SessionID,DWPUB.BLL.t_BigID BDBillNo)
		{	
            // Unlike Approve, cancelling reads no configuration and forwards the caller's
            // arguments as they are.
            mBDBill.Cancel(args, SessionID, BDBillNo);
		}

		
		/// <summary>
		/// 关闭
		/// </summary>
		public void Complete(DALExecuteArgs args, DWPUB.BLL.t_BigID SessionID,DWPUB.BLL.t_BigID BDBillNo)
		{	
            // Closing the bill is forwarded unchanged.
            mBDBill.Complete(args, SessionID, BDBillNo);
			
		}		
		
		
		/// <summary>
		/// 新开
		/// </summary>
		public void Create(DALExecuteArgs args
						  ,DWPUB.BLL.t_BigID SessionID
						  ,out DWPUB.BLL.t_BigID BDBillNo
						  ,DWPUB.BLL.t_ID BDBillClassID
						  ,DWPUB.BLL.t_DTSmall BillDate
						  ,DWPUB.BLL.t_Status IsRedBill, DWPUB.BLL.t_ID OverrideFlowType)
		{
            // The out value is initialised here; the data layer then supplies the new bill
            // number through it.
            BDBillNo = new DWPUB.BLL.t_BigID();

            // The data layer assigns BDBillNo, and that number is what the caller receives. The
            // class, date, red-bill status and flow override are passed through untouched.
            mBDBill.Create(args, SessionID, out BDBillNo, BDBillClassID, BillDate, IsRedBill, OverrideFlowType);

		}	

		
		/// <summary>
		/// 删除
		/// </summary>
		public void Delete(DALExecuteArgs args, DWPUB.BLL.t_BigID SessionID,DWPUB.BLL.t_BigID BDBillNo)
		{	
            // Session-aware delete; the overload below differs only in passing no SessionID.
            mBDBill.Delete(args, SessionID, BDBillNo);
		}

        /// <summary>
        /// 直接删除单据数据
        /// </summary>
		public void Delete(DALExecuteArgs args, DWPUB.BLL.t_BigID BDBillNo)
		{
            // Deletes by bill number alone, with no session argument reaching the data layer.
            mBDBill.Delete(args, BDBillNo);
		}
		
		
		/// <summary>
		/// 提交
		/// </summary>
		public void Submit(DALExecuteArgs args, DWPUB.BLL.t_BigID SessionID,DWPUB.BLL.t_BigID BDBillNo)
		{	
            // Submission is forwarded unchanged.
            mBDBill.Submit(args, SessionID, BDBillNo);
		}

		
		/// <summary>
		/// 弃审
		/// </summary>
		public void UnApprove(DALExecuteArgs args, DWPUB.BLL.t_BigID SessionID,DWPUB.BLL.t_BigID BDBillNo)
		{
            // Mirrors Approve: the same configuration flag decides the BillVersionDone sent to the
            // data layer.
            DWPUB.BLL.t_Bool BillVersionDone;
            DWPUB.BLL.t_Desc propertyName = new t_Desc("TSBillUseApproveMulti");

            // The same lazy re-fetch as in Approve, for the case where the constructor's request
            // returned null.
            if (mSBConfig == null)
            {
                mSBConfig = (IBLLSBConfig)BLLHelper.RaiseGetBLLObjectEvent(1009800);   // 用于获取系统基础参数
            }                
            BillVersionDone = new t_Bool();
            t_SmallID quoteDefineID;
            // Reads the flag for this session into BillVersionDone.
            mSBConfig.GetBool(args, SessionID, propertyName, out BillVersionDone, out quoteDefineID);
            // The reversal receives the same configuration-derived flag that Approve would send.
            mBDBill.UnApprove(args, SessionID, BDBillNo, BillVersionDone);
		}

		
		/// <summary>
		/// 弃作废
		/// </summary>
		public void UnCancel(DALExecuteArgs args, DWPUB.BLL.t_BigID SessionID,DWPUB.BLL.t_BigID BDBillNo)
		{	
            // Reversing a cancellation is forwarded unchanged.
            mBDBill.UnCancel(args, SessionID, BDBillNo);
		}

		
		/// <summary>
		/// 弃关闭
		/// </summary>
		public void UnComplete(DALExecuteArgs args, DWPUB.BLL.t_BigID SessionID,DWPUB.BLL.t_BigID BDBillNo)
		{
            // Reopening a closed bill is forwarded unchanged.
            mBDBill.UnComplete(args, SessionID, BDBillNo);
		}		
		
		
		/// <summary>
		/// 弃提交
		/// </summary>
		public void UnSubmit(DALExecuteArgs args, DWPUB.BLL.t_BigID SessionID,DWPUB.BLL.t_BigID BDBillNo)
		{
            // Withdrawing a submission is forwarded unchanged.
            mBDBill.UnSubmit(args, SessionID, BDBillNo);
		}	
		
		
		/// <summary>
		/// 修改
		/// </summary>
		public void Update(DALExecuteArgs args
						  ,DWPUB.BLL.t_BigID SessionID
						  ,DWPUB.BLL.t_BigID BDBillNo
						  ,DWPUB.BLL.t_DTSmall BillDate
                          , DWPUB.BLL.t_ID BDBillClassID)
		{	
            // BillDate comes before BDBillClassID here, matching the data layer's parameter order.
            // Swapping them at the call site would not compile, since the types differ.
            mBDBill.Update(args, SessionID, BDBillNo, BillDate, BDBillClassID);
		}

        /// <summary>
        /// 修改单据编号
        /// </summary>
        /// <param name="BDBillNo">单据号</param>
		public void Update(DALExecuteArgs args
						  ,DWPUB.BLL.t_BigID BDBillNo
						  ,DWPUB.BLL.t_nDesc BillCoding)
		{	
            // Overload without a session that changes only the coding of an existing bill.
            mBDBill.Update(args, BDBillNo, BillCoding);
		}

        /// <summary>
        /// 单据状态检查
        /// </summary>
        /// <param name="BDBillNo">单据号</param>
        public void VerifyUpdateStatus(DALExecuteArgs args, DWPUB.BLL.t_BigID BDBillNo)
        {
            // Returns nothing, so the caller gets no result value back from this check.
            mBDBill.VerifyUpdateStatus(args, BDBillNo);
        }

        /// <summary>
		/// 根据单据类型ID取得单据类型
		/// </summary>
		/// <param name="BDBillClassID">单据类型ID</param>
        public DataTable GetBDBillClassID(DALExecuteArgs args, DWPUB.BLL.t_ID BDBillClassID)
        {
            // Looks up the bill class by its ID and returns the data layer's table directly.
            return mBDBill.GetBDBillClassID(args, BDBillClassID);
        }

        /// <summary>
        /// 引用单据回写
        /// </summary>
        /// <param name="BDBillClassID">单据类型ID</param>
        /// <param name="BillHeaderID">单据表头ID</param>
        /// <param name="BillDetailID">单据表体ID，采购订单/采购进了单/采购退单信用检查，需要采购单据ID</param>
        public void RefWriteBack(DALExecuteArgs args
                                , DWPUB.BLL.t_ID BDBillClassID
                                , DWPUB.BLL.t_BigID BillHeaderID
                                , DWPUB.BLL.t_BigID BillDetailID)
        {
            // BillDetailID is forwarded alongside the header ID so that the data layer receives
            // both levels of the referenced bill.
            mBDBill.RefWriteBack(args, BDBillClassID, BillHeaderID, BillDetailID);
        }
        /// <summary>
        /// 引用单据审核
        /// </summary>
        /// <param name="BDBillClassID">单据类型ID</param>
        /// <param name="BillHeaderID">单据表头ID</param>
        /// <param name="ApproveStatus">审核状态</param>
        public void RefApprove(DALExecuteArgs args
                                , DWPUB.BLL.t_ID BDBillClassID
                                , DWPUB.BLL.t_BigID BillHeaderID
                                , DWPUB.BLL.t_ID ApproveStatus)
        {
            // ApproveStatus is passed as given; no configuration is consulted, unlike Approve.
            mBDBill.RefApprove(args, BDBillClassID, BillHeaderID, ApproveStatus);
        }

        /// <summary>
        /// 采购订单-删除表体-检查检测
        /// </summary>
        /// <param name="BDBillClassID">单据类型ID</param>
        /// <param name="BillDetailID">单据表体ID</param>
        public void RefDetailDel(DALExecuteArgs args
                                , DWPUB.BLL.t_ID BDBillClassID
                                , DWPUB.BLL.t_BigID BillDetailID)
        {
            // Takes only a detail ID and no header ID, matching a check made on a single detail
            // row.
            mBDBill.RefDetailDel(args, BDBillClassID, BillDetailID);
        }

        /// <summary>
        /// 采购订单-作废-检查检测
        /// </summary>
        /// <param name="BDBillClassID">单据类型ID</param>
        /// <param name="BillHeaderID">单据表头ID</param>
        public void RefCancelDel(DALExecuteArgs args
                                , DWPUB.BLL.t_ID BDBillClassID
                                , DWPUB.BLL.t_BigID BillHeaderID)
        {
            // Header-level counterpart of RefDetailDel, for a cancellation.
            mBDBill.RefCancelDel(args, BDBillClassID, BillHeaderID);
        }

        /// <summary>
        /// 采购订单-弃作废-检查检测
        /// </summary>
        /// <param name="BDBillClassID">单据类型ID</param>
        /// <param name="BillHeaderID">单据表头ID</param>
        public void RefUnCancel(DALExecuteArgs args
                                , DWPUB.BLL.t_ID BDBillClassID
                                , DWPUB.BLL.t_BigID BillHeaderID)
        {
            // Header-level check for reversing a cancellation.
            mBDBill.RefUnCancel(args, BDBillClassID, BillHeaderID);
        }

        /// <summary>
        /// 单据变更单（保存前）增加单据复制处理,保存业务单据修改前的信息
        /// </summary>
        public void BillVersion4CM(DALExecuteArgs args, DWPUB.BLL.t_BigID BDBillNo)
        {
            // Takes a snapshot of the bill by bill number; UnBillVersion4CM below is its
            // counterpart.
            mBDBill.BillVersion4CM(args, BDBillNo);
        }

        /// <summary>
        /// 删除单据变更单时，恢复保存的单据数据
        /// </summary>
        public void UnBillVersion4CM(DALExecuteArgs args, DWPUB.BLL.t_BigID BDBillNo)
        {
            // Restores the snapshot that BillVersion4CM saved for the same bill number.
            mBDBill.UnBillVersion4CM(args, BDBillNo);
        }
        /// <summary>
        /// 检测单据编码
        /// </summary>
        public void BDBill_CheckCoding(DALExecuteArgs args, DWPUB.BLL.t_BigID BDBillNo, DWPUB.BLL.t_nDesc BillCoding, DWPUB.BLL.t_nDesc TableName, DWPUB.BLL.t_nDesc TableKeyName, DWPUB.BLL.t_ID BDBillClassID)
        {
            // These locals exist only to receive the class configuration by ref; they start at
            // default values.
            DWPUB.BLL.t_nDesc DimTypeName = default(DWPUB.BLL.t_nDesc);
            DWPUB.BLL.t_nDesc DimTypeTable = default(DWPUB.BLL.t_nDesc);
            DWPUB.BLL.t_Desc BillCodingName = default(DWPUB.BLL.t_Desc);
            // Starts as a constructed t_nDesc rather than default before it is passed by ref.
            DWPUB.BLL.t_nDesc RuleParams = new DWPUB.BLL.t_nDesc("");
            DWPUB.BLL.t_nDesc ExtBillCodingName = default(DWPUB.BLL.t_nDesc);
            #region 获取配置信息
            // Fills all five values from the configuration of BDBillClassID.
            mBDBillCodingRule.GetBDBillClassConfig(args, BDBillClassID, ref DimTypeName, ref DimTypeTable, ref BillCodingName, ref RuleParams, ref ExtBillCodingName);
            #endregion

            // Only BillCodingName from the configuration is passed on, so the coding is checked
            // under the name that the bill class configures.
            mBDBill.BDBill_CheckCoding(args, BDBillNo, BillCoding, TableName, TableKeyName, BillCodingName, BDBillClassID);
        }
        /// <summary>
        /// 更新单据编码
        /// </summary>
        /// <param name="TableName">表名称</param>
        /// <param name="TableKeyName">主键字段名称</param>
        /// <param name="TableKeyValue">主键字段值</param>
        /// <param name="BillCoding">单据编码</param>
        public void UpdateBillCoding_New(DALExecuteArgs args, DWPUB.BLL.t_nDesc BillCoding, DWPUB.BLL.t_Desc TableKeyName, DWPUB.BLL.t_BigID TableKeyValue, DWPUB.BLL.t_nDesc TableName, DWPUB.BLL.t_Desc ExtBillCodingName)
        {
            // Forwards the new coding together with the table, key column, key value and extension
            // coding name, all supplied by the caller.
            mBDBill.UpdateBillCoding_New(args, BillCoding, TableKeyName, TableKeyValue, TableName, ExtBillCodingName);
        }
        /// <summary>
        /// 读取非标准化单据数据
        /// </summary>
        /// <param name="BillCoding">单据编码</param>
        /// <param name="BDBillClassID">单据类型ID</param>
        /// <param name="TableName">表名称</param>
        public DataTable GetBDBill_New(DALExecuteArgs args, DWPUB.BLL.t_Desc BillCoding, DWPUB.BLL.t_ID BDBillClassID, DWPUB.BLL.t_nDesc TableName)
        {
            // Looks up a bill in the named table by coding and class.
            return mBDBill.GetBDBill_New(args, BillCoding, BDBillClassID, TableName);
        }
        /// <summary>
        /// 读取非标准化单据数据
        /// </summary>
        /// <param name="TableName">表名称</param>
        public DataTable GetBDBill_New(DALExecuteArgs args, DWPUB.BLL.t_BigID TableKeyNameValue, DWPUB.BLL.t_nDesc TableName, DWPUB.BLL.t_Desc TableKeyName)
        {
            // Looks up a bill in the named table by key column and key value instead of by coding.
            return mBDBill.GetBDBill_New(args, TableKeyNameValue, TableName, TableKeyName);
        }
        /// <summary>
        /// 读取非标准化单据数据
        /// </summary>
        /// <param name="BillCoding">单据编码</param>
        /// <param name="BDBillClassID">单据类型ID</param>
        /// <param name="TableName">表名称</param>
        public DataTable GetBDBill_New(DALExecuteArgs args, DWPUB.BLL.t_Desc BillCoding, DWPUB.BLL.t_ID BDBillClassID, DWPUB.BLL.t_Desc TableKeyName, DWPUB.BLL.t_BigID TableKeyNameValue, DWPUB.BLL.t_nDesc TableName)
        {
            // Combines both lookups: coding, class, key column, key value and table are all sent
            // to the data layer.
            return mBDBill.GetBDBill_New(args, BillCoding, BDBillClassID, TableKeyName, TableKeyNameValue, TableName);
        }
        /// <summary>
        /// 审核前校验
        /// </summary>
        public void Bill_ApproveVerify(DALExecuteArgs args,
        DWPUB.BLL.t_BigID SessionID, DWPUB.BLL.t_nUser LoginName, DWPUB.BLL.t_ID BDBillClassID
        , DWPUB.BLL.t_Bool BillVersionDone, DWPUB.BLL.t_Status ApproveStatus, DWPUB.BLL.t_Bool IsCompleted, DWPUB.BLL.t_Bool IsCanceled, DWPUB.BLL.t_DTSmall BillDate)
        {

            #region 从启停参数配置读取是否需要多级审核
            // The flag is read under the same key and with the same lazy fetch of mSBConfig as in
            // Approve.
            DWPUB.BLL.t_Bool useApproveMulti = new t_Bool();
            t_SmallID quoteDefineID;
            DWPUB.BLL.t_Desc propertyName = new t_Desc("TSBillUseApproveMulti");

            if (mSBConfig == null)
            {
                mSBConfig = (IBLLSBConfig)BLLHelper.RaiseGetBLLObjectEvent(1009800);   // 用于获取系统基础参数
            }

            mSBConfig.GetBool(args, SessionID, propertyName, out useApproveMulti, out quoteDefineID);
            #endregion


            // The BillVersionDone forwarded here is the caller's own argument, together with the
            // bill's state flags and date.
            mBDBill.Bill_ApproveVerify(args, SessionID, LoginName, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled, BillDate);
        }
        /// <summary>
        /// 作废前校验
        /// </summary>
        public void Bill_CancelVerify(DALExecuteArgs args
        , DWPUB.BLL.t_BigID SessionID
        , DWPUB.BLL.t_nUser LoginName
        , DWPUB.BLL.t_ID BDBillClassID
        , DWPUB.BLL.t_Bool BillVersionDone
        , DWPUB.BLL.t_Status ApproveStatus
        , DWPUB.BLL.t_Bool IsCompleted
        , DWPUB.BLL.t_Bool IsCanceled)
        {
            // Check before cancelling, built from the caller-supplied state flags with no date.
            mBDBill.Bill_CancelVerify(args, SessionID,LoginName, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
        }
        /// <summary>
        /// 关闭前校验
        /// </summary>
        public void Bill_CompleteVerify(DALExecuteArgs args
        , DWPUB.BLL.t_BigID SessionID
        , DWPUB.BLL.t_nUser LoginName
        , DWPUB.BLL.t_ID BDBillClassID
        , DWPUB.BLL.t_Bool BillVersionDone
        , DWPUB.BLL.t_Status ApproveStatus
        , DWPUB.BLL.t_Bool IsCompleted
        , DWPUB.BLL.t_Bool IsCanceled)
        {
            // Check before closing, with the same argument set as the cancel check.
            mBDBill.Bill_CompleteVerify(args, SessionID, LoginName, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
        }
        /// <summary>
        /// 新增前校验
        /// </summary>
        public void Bill_CreateVerify(DALExecuteArgs args
        , DWPUB.BLL.t_BigID SessionID
        , DWPUB.BLL.t_nUser LoginName
        , DWPUB.BLL.t_ID BDBillClassID
        , DWPUB.BLL.t_DTSmall BillDate)
        {
            // The create check takes only a session, user, class and date, because there is no
            // existing bill state yet.
            mBDBill.Bill_CreateVerify(args, SessionID, LoginName, BDBillClassID, BillDate);
        }

        /// <summary>
        /// 删除前校验
        /// </summary>
        public void Bill_DeleteVerify(DALExecuteArgs args
        , DWPUB.BLL.t_BigID SessionID
        , DWPUB.BLL.t_nUser LoginName
        , DWPUB.BLL.t_ID BDBillClassID
        , DWPUB.BLL.t_Bool BillVersionDone
        , DWPUB.BLL.t_Status ApproveStatus
        , DWPUB.BLL.t_Bool IsCompleted
        , DWPUB.BLL.t_Bool IsCanceled)
        {
            // Check before deleting, built from the caller's state flags.
            mBDBill.Bill_DeleteVerify(args, SessionID, LoginName, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
        }

        /// <summary>
        /// 提交前校验
        /// </summary>
        public void Bill_SubmitVerify(DALExecuteArgs args
        , DWPUB.BLL.t_BigID SessionID
        , DWPUB.BLL.t_nUser LoginName
        , DWPUB.BLL.t_ID BDBillClassID
        , DWPUB.BLL.t_Bool BillVersionDone
        , DWPUB.BLL.t_Status ApproveStatus
        , DWPUB.BLL.t_Bool IsCompleted
        , DWPUB.BLL.t_Bool IsCanceled)
        {
            // Check before submitting, built from the caller's state flags.
            mBDBill.Bill_SubmitVerify(args, SessionID, LoginName, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
        }

        /// <summary>
        /// 弃审前校验
        /// </summary>
        public void Bill_UnApproveVerify(DALExecuteArgs args
        , DWPUB.BLL.t_BigID SessionID
        , DWPUB.BLL.t_nUser LoginName
        , DWPUB.BLL.t_ID BDBillClassID
        , DWPUB.BLL.t_Bool BillVersionDone
        , DWPUB.BLL.t_Status ApproveStatus
        , DWPUB.BLL.t_Bool IsCompleted
        , DWPUB.BLL.t_Bool IsCanceled
        , DWPUB.BLL.t_DTSmall BillDate
        , DWPUB.BLL.t_Desc HeaderPKeyValue)
        {

            #region 从启停参数配置读取是否需要多级审核
            // Reads the same configuration key with the same lazy fetch of mSBConfig.
            DWPUB.BLL.t_Bool useApproveMulti = new t_Bool();
            t_SmallID quoteDefineID;
            DWPUB.BLL.t_Desc propertyName = new t_Desc("TSBillUseApproveMulti");

            if (mSBConfig == null)
            {
                mSBConfig = (IBLLSBConfig)BLLHelper.RaiseGetBLLObjectEvent(1009800);   // 用于获取系统基础参数
            }

            mSBConfig.GetBool(args, SessionID, propertyName, out useApproveMulti, out quoteDefineID);
            #endregion

            // Forwards the caller's flags, date and header key value; the header key is the extra
            // argument over the other checks.
            mBDBill.Bill_UnApproveVerify(args, SessionID, LoginName, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled, BillDate,  HeaderPKeyValue);

        }
        /// <summary>
        /// 弃关闭前校验
        /// </summary>
        public void Bill_UnCompleteVerify(DALExecuteArgs args
        , DWPUB.BLL.t_BigID SessionID
        , DWPUB.BLL.t_nUser LoginName
        , DWPUB.BLL.t_ID BDBillClassID
        , DWPUB.BLL.t_Bool BillVersionDone
        , DWPUB.BLL.t_Status ApproveStatus
        , DWPUB.BLL.t_Bool IsCompleted
        , DWPUB.BLL.t_Bool IsCanceled)
        {
            // Check before reopening a closed bill.
            mBDBill.Bill_UnCompleteVerify(args, SessionID, LoginName, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
        }

        /// <summary>
        /// 弃提交前校验
        /// </summary>
        public void Bill_UnSubmitVerify(DALExecuteArgs args
        , DWPUB.BLL.t_BigID SessionID
        , DWPUB.BLL.t_nUser LoginName
        , DWPUB.BLL.t_ID BDBillClassID
        , DWPUB.BLL.t_Bool BillVersionDone
        , DWPUB.BLL.t_Status ApproveStatus
        , DWPUB.BLL.t_Bool IsCompleted
        , DWPUB.BLL.t_Bool IsCanceled)
        {
            // Check before withdrawing a submission.
            mBDBill.Bill_UnSubmitVerify(args, SessionID, LoginName, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
        }
        /// <summary>
        /// 修改前校验
        /// </summary>
        public void Bill_UpdateVerify(DALExecuteArgs args
        , DWPUB.BLL.t_BigID SessionID
        , DWPUB.BLL.t_nUser LoginName
        , DWPUB.BLL.t_ID BDBillClassID
        , DWPUB.BLL.t_DTSmall BillDate)
        {
            // The update check takes the same argument set as the create check.
            mBDBill.Bill_UpdateVerify(args, SessionID, LoginName, BDBillClassID, BillDate);
        }
        /// <summary>
        /// 单据状态检查
        /// </summary>
        public void Bill_VerifyUpdateStatus(DALExecuteArgs args
        , DWPUB.BLL.t_BigID SessionID
        , DWPUB.BLL.t_nUser LoginName
        , DWPUB.BLL.t_Bool BillVersionDone
        , DWPUB.BLL.t_Status ApproveStatus
        , DWPUB.BLL.t_Bool IsCompleted
        , DWPUB.BLL.t_Bool IsCanceled)
        {
            // This status check takes no class ID, unlike the per-action checks.
            mBDBill.Bill_VerifyUpdateStatus(args, SessionID, LoginName, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
        }
        /// <summary>
        /// 弃作废前校验
        /// </summary>
        public void Bill_UnCancelVerify(DALExecuteArgs args, DWPUB.BLL.t_BigID SessionID, DWPUB.BLL.t_nUser LoginName, DWPUB.BLL.t_Bool IsCompleted, DWPUB.BLL.t_Bool IsCanceled)
        {
            // Takes only the completed and cancelled flags, with no approval or version state.
            mBDBill.Bill_UnCancelVerify(args, SessionID, LoginName, IsCompleted, IsCanceled);
        }

        /// <summary>
        /// 单据变更单（保存前）增加单据复制处理,保存业务单据修改前的信息
        /// </summary>
        /// <param name="TableKeyName">单据PKey</param>
        /// <param name="TableKeyValue">单据ID号</param>
        public void Bill_Version4CM(DALExecuteArgs args, DWPUB.BLL.t_Desc TableKeyName, DWPUB.BLL.t_BigID TableKeyValue, DWPUB.BLL.t_nDesc TableName)
        {
            // Snapshots a row chosen by table, key column and key value, rather than by bill
            // number as in BillVersion4CM.
            mBDBill.Bill_Version4CM(args, TableKeyName,  TableKeyValue,  TableName);
        }

        /// <summary>
        /// 删除单据变更单时，恢复保存的单据数据
        /// </summary>
        public void Bill_UnVersion4CM(DALExecuteArgs args, DWPUB.BLL.t_Desc TableKeyName, DWPUB.BLL.t_BigID TableKeyValue, DWPUB.BLL.t_nDesc TableName)
        {
            // Restores the row that Bill_Version4CM saved, keyed by the same table, column and
            // value.
            mBDBill.Bill_UnVersion4CM(args, TableKeyName, TableKeyValue, TableName);
        }
		
	}
}
