/*
 * Wraps synchronous WSSynCaller calls for paged view queries, batch procedure execution and direct
 * SQL, and passes every call's result codes to WinFunction.ParseDBReturn. Each method creates its
 * own error code, enDataProxyError and message at their success values, lets the proxy overwrite
 * them by reference, then hands them on to ParseDBReturn. The methods differ only in how they
 * report failure: view queries return null, one group of batch overloads throws, another copies
 * text into a ref string, and the direct SQL calls always return the view. No fields exist, so
 * calls share no state.
 */
using System;
using ZalveZa.Data;
using System.Data;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;

namespace ZalveZa.PageCommon.PageCommonHelper
{
    public class ClientExcuteSQL
    {
        /// <summary>
        /// 通过视图，查询该页当前查询条件下的结果集，有翻页信息（默认取全部列vASelect_*）
        /// </summary>
        /// <param name="intViewType">请求调用的视图类型</param>
        /// <param name="strFilter">调用条件</param>
        public static DataView ExecuteViewQuery(int intViewType, string strFilter)
        {
            // A call counts as successful only if, afterwards, the code is still 0, enError is
            // still None and the message is still empty.
            int iErrorCode = 0;
            enDataProxyError enError = enDataProxyError.None;
            string ErrorMessage = "";

            DataView dvResult = WSSynCaller.GetOnePage(false, intViewType, strFilter,
                 ref iErrorCode, ref enError, ref ErrorMessage);

            // ParseDBReturn runs before the success test, so it sees the codes on success and
            // failure alike.
            WinFunction.ParseDBReturn(iErrorCode, enError, ErrorMessage);
            // One non-success value is enough to fail. For example, iErrorCode 0 and enError None
            // with a non-empty message makes the method return null, so callers must check for
            // null.
            if ((iErrorCode == 0) && (enError == enDataProxyError.None) && (ErrorMessage == ""))
            {
                return dvResult;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 通过视图，查询该页当前查询条件下的结果集，有翻页信息
        /// </summary>
        /// <param name="intViewType">请求调用的视图类型</param>
        /// <param name="strSelectFields">返回的列(select 后面的字段)</param>
        /// <param name="strFilter">调用条件（where 后面的条件）</param>
        public static DataView ExecuteViewQuery(int intViewType, string strSelectFields, string strFilter)
        {
            int iErrorCode = 0;
            enDataProxyError enError = enDataProxyError.None;
            string ErrorMessage = "";
            // Follows the same steps as the two-argument overload, with strSelectFields forwarded
            // to the proxy as the column list.
            DataView dvResult = WSSynCaller.GetOnePage(false, intViewType, strSelectFields, strFilter,
                 ref iErrorCode, ref enError, ref ErrorMessage);

            WinFunction.ParseDBReturn(iErrorCode, enError, ErrorMessage);
            if ((iErrorCode == 0) && (enError == enDataProxyError.None) && (ErrorMessage == ""))
            {
                return dvResult;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 底层批量执行（有错误对话框，有错误时报错）
        /// </summary>
        public static void ExecuteSP(int iSPType, DataTable dtSPIN, ref DataView dvResult, ref DataSet ReturnDS)
        {
            // The rename happens on the caller's own table object, so the caller sees the name IN
            // afterwards. A null dtSPIN throws NullReferenceException here, before any proxy call.
            dtSPIN.TableName = "IN";
            // AcceptChanges commits pending edits before sending: rows marked Deleted are removed
            // and the rest become Unchanged. The caller's row states are therefore lost both in
            // the data sent and in the caller's table.
            dtSPIN.AcceptChanges();
            int iErrorCode = 0;
            enDataProxyError enError = enDataProxyError.None;
            string ErrorMessage = "";
            int iReturnValue = 0;
            DataView dvResultTemp = null;
            // The view returned by Execute becomes dvResult, while ReturnDS is filled straight
            // into the caller's variable.
            dvResult = WSSynCaller.Execute(iSPType, dtSPIN, "", ref dvResultTemp,
                ref ReturnDS, ref iErrorCode, ref enError, ref ErrorMessage, ref iReturnValue);
            string strErrorWindowInfo = "";
            int dialogReturn;
            // This overload also passes iReturnValue and receives the text to report in
            // strErrorWindowInfo.
            WinFunction.ParseDBReturn(iErrorCode, enError, ErrorMessage, iReturnValue, ref strErrorWindowInfo, out dialogReturn);
            // The test uses the raw proxy message, not strErrorWindowInfo, and iReturnValue takes
            // no part in it. A failure becomes an Exception whose message is the text
            // ParseDBReturn produced.
            if ((iErrorCode == 0) && (enError == enDataProxyError.None) && (ErrorMessage == ""))
            {
                return;
            }
            else
            {
                throw new Exception(strErrorWindowInfo);
            }
        }
        /// <summary>
        /// 底层批量执行（无错误对话框,返回错误信息串）
        /// </summary>
        public static void ExecuteSP(int iSPType, DataTable dtSPIN, ref DataView dvResult, ref DataSet ReturnDS, ref string ErrorMessage)
        {
            // Cleared first so the ref string is empty until it is overwritten with the
            // ParseDBReturn text at the end.
            ErrorMessage = "";
            dtSPIN.TableName = "IN";
            dtSPIN.AcceptChanges();
            int iErrorCode = 0;
            enDataProxyError enError = enDataProxyError.None;
            // A separate local receives the proxy message, so the caller's ErrorMessage is set
            // only to the text from ParseDBReturn, never to the raw proxy text.
            string strErrorMessage = "";
            int iReturnValue = 0;
            DataView dvResultTemp = null;
            dvResult = WSSynCaller.Execute(iSPType, dtSPIN, "", ref dvResultTemp,
                ref ReturnDS, ref iErrorCode, ref enError, ref strErrorMessage, ref iReturnValue);

            string strErrorWindowInfo = "";
            int dialogReturn;
            WinFunction.ParseDBReturn(iErrorCode, enError, strErrorMessage, iReturnValue, ref strErrorWindowInfo, out dialogReturn);
            // No exception is raised and no success test is made here. Callers must inspect
            // ErrorMessage, which holds whatever ParseDBReturn wrote into strErrorWindowInfo,
            // starting from an empty string.
            ErrorMessage = strErrorWindowInfo;
        }

        /// <summary>
        /// 功能说明：通过上层参数，在数据库的上层权限处理过程中检查，并批量执行
        /// 跨业务或业务范围不确定的模块IBase因其业务范围属性与具体所调用结果有关，当LowerTierOperationCheck==NoCheck时，可以绕过数据库中对具体业务范围调用序列的检验
        /// （有错误对话框，有错误时报错）
        /// </summary>
        /// <param name="OperationBizObjID">操作对象ID</param>
        /// <param name="NCodeClassID">操作方法ID</param>
        /// <param name="RecordLogKey"> NCodeClassID对应方法使用的记录键</param>
        /// <param name="OperationNotCheck">是否受数据库校验控制</param>
        /// <param name="iSPType">批量数据执行方式</param>
        /// <param name="dtSPIN">需要批量执行的数据表(多表为DataSet)</param>
        /// <param name="dvResult">执行批量数据的结果集</param>
        /// <param name="ReturnDS">返回数据</param>
        public static void ExecuteSP_ByUIBase(int OperationBizObjID, int NCodeClassID, string RecordLogKey, bool OperationNotCheck,
            int iSPType, DataTable dtSPIN, ref DataView dvResult, ref DataSet ReturnDS)
        {
            // Prepares the table the same way as ExecuteSP: renamed to IN and committed, which
            // also changes the caller's table.
            dtSPIN.TableName = "IN";
            dtSPIN.AcceptChanges();
            int iErrorCode = 0;
            enDataProxyError enError = enDataProxyError.None;
            string ErrorMessage = "";
            int iReturnValue = 0;
            DataView dvResultTemp   = null;
            // Routes through Execute_ByUIBase with the operation object ID, method ID, log key and
            // check flag in front of the batch arguments. The values 0 and empty string are passed
            // as fixed arguments.
            dvResult = WSSynCaller.Execute_ByUIBase(OperationBizObjID, NCodeClassID, RecordLogKey, OperationNotCheck, iSPType, dtSPIN, 0, "", ref dvResultTemp, ref ReturnDS,
                ref iErrorCode, ref enError, ref ErrorMessage, ref iReturnValue);
            string strErrorWindowInfo = "";
            int dialogReturn;
            WinFunction.ParseDBReturn(iErrorCode, enError, ErrorMessage, iReturnValue, ref strErrorWindowInfo, out dialogReturn);
            // Failure handling matches the throwing ExecuteSP overload: the raw proxy codes
            // decide, and the ParseDBReturn text becomes the exception message.
            if ((iErrorCode == 0) && (enError == enDataProxyError.None) && (ErrorMessage == ""))
            {
                return;
            }
            else
            {
                throw new Exception(strErrorWindowInfo);
            }
        }
                
        /// <summary>
        /// 功能说明：通过上层参数，在数据库的上层权限处理过程中检查，并批量执行
        /// 跨业务或业务范围不确定的模块IBase因其业务范围属性与具体所调用结果有关，当LowerTierOperationCheck==NoCheck时，可以绕过数据库中对具体业务范围调用序列的检验
        /// （无错误对话框，返回错误信息串）
        /// </summary>
        /// <param name="OperationBizObjID">操作对象ID</param>
        /// <param name="NCodeClassID">操作方法ID</param>
        /// <param name="RecordLogKey"> NCodeClassID对应方法使用的记录键</param>
        /// <param name="OperationNotCheck">是否受数据库校验控制</param>
        /// <param name="iSPType">批量数据执行方式</param>
        /// <param name="dtSPIN">需要批量执行的数据表(多表为DataSet)</param>
        /// <param name="dvResult">执行批量数据的结果集</param>
        /// <param name="ReturnDS">返回数据</param>
        /// <param name="ErrorMessage">返回的错误信息</param>
        public static void ExecuteSP_ByUIBase(int OperationBizObjID, int NCodeClassID, string RecordLogKey,bool OperationNotCheck,
            int iSPType, DataTable dtSPIN, ref DataView dvResult, ref DataSet ReturnDS, ref string ErrorMessage)
        {
            // Unlike the non-throwing ExecuteSP overload, ErrorMessage is not cleared at the
            // start. It is assigned only once, at the end.
            dtSPIN.TableName = "IN";
            dtSPIN.AcceptChanges();
            int iErrorCode = 0;
            enDataProxyError enError = enDataProxyError.None;
            int iReturnValue = 0;
            string strErrorMessage = "";
            DataView dvResultTemp = null;
            // Same proxy call as the throwing four-argument overload. The proxy message goes into
            // a local so that only the processed text reaches the caller.
            dvResult = WSSynCaller.Execute_ByUIBase(OperationBizObjID, NCodeClassID, RecordLogKey, OperationNotCheck, iSPType, dtSPIN, 0, "", ref dvResultTemp, ref ReturnDS,
                ref iErrorCode, ref enError, ref strErrorMessage, ref iReturnValue);
            string strErrorWindowInfo = "";
            int dialogReturn;
            WinFunction.ParseDBReturn(iErrorCode, enError, strErrorMessage, iReturnValue,
                ref strErrorWindowInfo, out dialogReturn);
            // The caller decides success from this string alone, because no exception is thrown
            // and no codes are returned.
            ErrorMessage = strErrorWindowInfo;
        }
        /// <summary>
        ///  功能说明：通过上层参数，在数据库的上层权限处理过程中检查，并批量执行
        ///  跨业务或业务范围不确定的模块IBase因其业务范围属性与具体所调用结果有关，当LowerTierOperationCheck==NoCheck时，可以绕过数据库中对具体业务范围调用序列的检验
        ///  （有错误对话框，有错误时报错）
        /// </summary>
        /// <param name="OperationBizObjID">操作对象ID</param>
        /// <param name="NCodeClassID">操作方法ID</param>
        /// <param name="RecordLogKey"> NCodeClassID对应方法使用的记录键</param>
        /// <param name="LogMoreInfo">操作过程的其他描述</param>
        /// <param name="OperationNotCheck">是否受数据库校验控制</param>
        /// <param name="iSPType">批量数据执行方式</param>
        /// <param name="dtSPIN">需要批量执行的数据表(多表为DataSet)</param>
        /// <param name="dvResult">执行批量数据的结果集</param>
        /// <param name="ReturnDS">返回数据</param>
        public static void ExecuteSP_ByUIBase(int OperationBizObjID, int NCodeClassID, string RecordLogKey,string LogMoreInfo, bool OperationNotCheck, 
            int iSPType, DataTable dtSPIN, ref DataView dvResult, ref DataSet ReturnDS)
        {
            // Same preparation as the other batch overloads, so the caller's table is renamed and
            // its changes are committed.
            dtSPIN.TableName = "IN";
            dtSPIN.AcceptChanges();
            int iErrorCode = 0;
            enDataProxyError enError = enDataProxyError.None;
            string ErrorMessage = "";
            int iReturnValue = 0;
            DataView dvResultTemp = null;
            // Differs from the overload without LogMoreInfo only in forwarding LogMoreInfo right
            // after RecordLogKey.
            dvResult = WSSynCaller.Execute_ByUIBase(OperationBizObjID, NCodeClassID, RecordLogKey, LogMoreInfo, OperationNotCheck, iSPType, dtSPIN, 0, "", ref dvResultTemp, ref ReturnDS,
                ref iErrorCode, ref enError, ref ErrorMessage, ref iReturnValue);
            string strErrorWindowInfo = "";
            int dialogReturn;
            WinFunction.ParseDBReturn(iErrorCode, enError, ErrorMessage, iReturnValue, ref strErrorWindowInfo, out dialogReturn);
            // A failure throws with the ParseDBReturn text, exactly as in the other throwing
            // overloads.
            if ((iErrorCode == 0) && (enError == enDataProxyError.None) && (ErrorMessage == ""))
            {
                return;
            }
            else
            {
                throw new Exception(strErrorWindowInfo);
            }
        }
        /// <summary>
        ///  功能说明：通过上层参数，在数据库的上层权限处理过程中检查，并批量执行
        ///  （无错误对话框，返回错误信息串）
        /// </summary>
        /// <param name="OperationBizObjID">操作对象ID</param>
        /// <param name="NCodeClassID">操作方法ID</param>
        /// <param name="RecordLogKey"> NCodeClassID对应方法使用的记录键</param>
        /// <param name="LogMoreInfo">操作过程的其他描述</param>
        /// <param name="OperationNotCheck">是否受数据库校验控制</param>
        /// <param name="iSPType">批量数据执行方式</param>
        /// <param name="dtSPIN">需要批量执行的数据表(多表为DataSet)</param>
        /// <param name="dvResult">执行批量数据的结果集</param>
        /// <param name="ReturnDS">返回数据</param>
        /// <param name="ErrorMessage">返回的错误信息</param>
        public static void ExecuteSP_ByUIBase(int OperationBizObjID, int NCodeClassID, string RecordLogKey, string LogMoreInfo, bool OperationNotCheck,
            int iSPType, DataTable dtSPIN, ref DataView dvResult, ref DataSet ReturnDS, ref string ErrorMessage)
        {
            // Mirrors the non-throwing overload without LogMoreInfo, including leaving
            // ErrorMessage unassigned until the last line.
            dtSPIN.TableName = "IN";
            dtSPIN.AcceptChanges();
            int iErrorCode = 0;
            enDataProxyError enError = enDataProxyError.None;
            int iReturnValue = 0;
            string strErrorMessage = "";
            DataView dvResultTemp = null;
            // LogMoreInfo is forwarded after RecordLogKey. The raw message stays local.
            dvResult = WSSynCaller.Execute_ByUIBase(OperationBizObjID, NCodeClassID, RecordLogKey, LogMoreInfo, OperationNotCheck, iSPType, dtSPIN, 0, "", ref dvResultTemp, ref ReturnDS,
                ref iErrorCode, ref enError, ref strErrorMessage, ref iReturnValue);
            string strErrorWindowInfo = "";
            int dialogReturn;
            WinFunction.ParseDBReturn(iErrorCode, enError, strErrorMessage, iReturnValue,
                ref strErrorWindowInfo, out dialogReturn);
            // Callers read failure only from this string.
            ErrorMessage = strErrorWindowInfo;
        }
        /// <summary>
        /// 直接执行SQL语句，返回执行结果（带错误对话框）
        /// </summary>
        public static DataView ExecuteDirectSQL(string strSQL)
        {
            int iErrorCode = 0;
            enDataProxyError enError = enDataProxyError.None;
            string ErrorMessage = "";

            int iReturnValue = 0;

            // DirectCall receives null as its second argument.
            DataView dv = WSSynCaller.DirectCall(strSQL, null,
                 ref iErrorCode, ref enError, ref ErrorMessage, ref iReturnValue);

            // The view is returned right after ParseDBReturn whatever the codes say. Unlike
            // ExecuteViewQuery there is no null on failure, so the caller gets whatever the proxy
            // returned.
            WinFunction.ParseDBReturn(iErrorCode, enError, ErrorMessage, iReturnValue);
            return dv;
        }
        /// <summary>
        /// 直接执行SQL Query语句，返回查询的结果（带错误对话框）
        /// </summary>
        public static DataView ExecuteDirectQuery(string strSQL)
        {
            int iErrorCode = 0;
            enDataProxyError enError = enDataProxyError.None;
            string ErrorMessage = "";

            int iReturnValue = 0;

            // Same pattern as ExecuteDirectSQL, but through DirectQuery. The result is returned
            // regardless of the error codes.
            DataView dv = WSSynCaller.DirectQuery(strSQL, null,
                 ref iErrorCode, ref enError, ref ErrorMessage, ref iReturnValue);

            WinFunction.ParseDBReturn(iErrorCode, enError, ErrorMessage, iReturnValue);
            return dv;
        }
    }
}
