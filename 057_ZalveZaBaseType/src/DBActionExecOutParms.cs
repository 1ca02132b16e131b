/*
 * Packs the outcome of a database or proxy call into one object: error codes, error text, the
 * failing row index, a DataSet and three DataViews. All of these are fixed by the single
 * constructor and exposed through get-only properties. Several alias properties return the same
 * backing fields under other names. Only NeedPromptCheckResult, MethodName and Exception can be
 * changed after construction.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;


namespace ZalveZa.BaseType
{
    /// <summary>
    /// 与数据处理相关信息。用于Proxy层执行SQLServer中的过程和函数，返回各种数据。
    /// </summary>
    public class DBActionExecOutParms
    {
        #region 内部变量
        /// <summary>
        /// Has no initializer, so the constructor is the only place it gets a value.
        /// </summary>
        private CYSAREX.Data.Contants.enDataProxyError _DPError;                                             // 数据代理过程执行中的错误
        private Int32 _DBError = 0;                                                                     // 数据库执行中的错误
        /// <summary>
        /// The string.Empty and 0 initializers are always overwritten by the constructor, so
        /// ErrorDescription is null whenever the caller passes null.
        /// </summary>
        private string _strErrorDesc = string.Empty;                                                    // 错误描述
        private Int32 _iErrorRowIndex = 0;                                                              // 错误行号
        private DataSet _dsResult;
        private DataView _dvResult;
        private DataView _dvResultSnd;
        private DataView _dvOut;
        private bool _bCommitError;
        #endregion

        /// <summary>
        /// The parameter order is not the field order. dvOut comes seventh and dvListResultSnd
        /// eighth, so swapping those two arguments silently exchanges OutDV and ListResultDVSnd.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DBActionExecOutParms(int iErrorDataBase,
                                    CYSAREX.Data.Contants.enDataProxyError errorDataProxy,
                                    string strErrorDescription,
                                    int iErrorRowIndex,
                                    DataSet dsResult,
                                    DataView dvListResult,
                                    DataView dvOut,
                                    DataView dvListResultSnd,
                                    bool bCommitError)
        {
            this._DBError = iErrorDataBase;
            this._DPError = errorDataProxy;
            this._strErrorDesc = strErrorDescription;
            this._iErrorRowIndex = iErrorRowIndex;
            this._dsResult = dsResult;
            this._dvResult = dvListResult;
            this._dvOut = dvOut;
            this._dvResultSnd = dvListResultSnd;
            this._bCommitError = bCommitError;
        }

        // DP或者DB错误(不与各种错误相关，即使是以错误代码填充了dvError，下列变量中也可能填充其他的内容)
        public CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _DPError; }
        }

        /// <summary>
        /// 数据库服务器的错误代码
        /// 注：ErrorDataBase & ErrorDataProxy与出错没有必然联系，仅当存储过程或者函数执行中出错，返回的dvError中，将填入这两个值
        /// </summary>
        public int ErrorDataBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _DBError; }
        }

        public string ErrorDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _strErrorDesc; }
        }

        public int ErrorRowIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _iErrorRowIndex; }
        }

        /// <summary>
        /// Returns the stored reference itself, so changes a caller makes to the DataSet are seen
        /// by every other holder of this object.
        /// </summary>
        public DataSet ResultDS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _dsResult;
            }
        }

        public DataView ListResultDV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _dvResult;
            }
        }
        /// <summary>
        /// Filled from the constructor's eighth argument, dvListResultSnd, and not from the
        /// seventh.
        /// </summary>
        public DataView ListResultDVSnd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _dvResultSnd;
            }
        }
        //是否更新数据时遇到问题，这个返回值，与其他为false，数据库保存的返回值没有关系。
        //是要求返回的数据，正确与否的参考
        public bool CommitError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _bCommitError; }
        }

        /// <summary>
        /// Comes from the constructor's seventh argument, dvOut; OutputView returns the same view.
        /// </summary>
        public DataView OutDV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _dvOut;
            }

        }

        // 以上各值在调用处的其他名称
        public int ErrorCode { get { return _DBError; } }
        /// <summary>
        /// Returns the same database error as ErrorDataBase and ErrorCode, so all three always
        /// agree.
        /// </summary>
        public int ReturnValue { get { return _DBError; } }
        /// <summary>
        /// ErrorStatus, ProxyError and ErrorSource all read the single proxy error field.
        /// </summary>
        public CYSAREX.Data.Contants.enDataProxyError ErrorStatus { get { return _DPError; } }
        public CYSAREX.Data.Contants.enDataProxyError ProxyError { get { return _DPError; } }
        public CYSAREX.Data.Contants.enDataProxyError ErrorSource { get { return _DPError; } }
        public string ErrorMessage { get { return _strErrorDesc; } }
        public string Message { get { return _strErrorDesc; } }
        public string ErrorLog { get { return _strErrorDesc; } }
        /// <summary>
        /// Despite its name, this returns the error row index as an int, not descriptive text.
        /// </summary>
        public int ErrorDetail { get { return _iErrorRowIndex; } }
        /// <summary>
        /// OutputDataSet, OutDataSet and TransactResult are the same reference as ResultDS.
        /// </summary>
        public DataSet OutputDataSet { get { return _dsResult; } }
        public DataSet OutDataSet { get { return _dsResult; } }
        public DataSet TransactResult { get { return _dsResult; } }
        public DataView OutputView { get { return _dvOut; } }

        /// <summary>
        /// 保存后是否提示检查结果(OUT表中的检查信息)；由执行者设置
        /// </summary>
        public bool NeedPromptCheckResult { get; set; }
        /// <summary>
        /// 出错的方法名与异常；由执行者设置
        /// </summary>
        public string MethodName { get; set; }
        /// <summary>
        /// Null until the executing code assigns it; MethodName is likewise null and
        /// NeedPromptCheckResult false by default.
        /// </summary>
        public Exception Exception { get; set; }
    }
}
