/*
 * Runs SP calls or view queries behind a modal progress or query form and hands the results back
 * to the caller. The single-SP overloads wrap their one type, input table and key name into
 * one-element arrays, so every path feeds the same array-based frmExecuteProgress constructors.
 * Each method follows one order: build the form, block on ShowDialog, copy results out of the form
 * or its args object, then dispose the form. The two query methods instead share a
 * QueryThreadEventArgs with frmQueryProcess and read its output and error text after the dialog
 * closes.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Helper;
using ZalveZa.PageCommon.Presentation;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// Holds no state of its own; each call creates and disposes its own form, so calls share no
    /// data.
    /// </summary>
    public class ExecuteProgress
    {
        /// <summary>
        /// SP 执行状态条（新）
        /// </summary>
        /// <param name="intSPType">SP类型</param>
        /// <param name="dtSPIN">SP需要的输入数据表</param>
        /// <param name="strKeyName4ProcessForm">进度条Form的Key名字（如果为""则没有进度条）</param>
        /// <param name="strKeyText4ProcessForm">进度条Form的Title名字（和进度条窗体的Key名字对应起来）</param>
        /// <param name="ReturnDS">SP返回的数据集</param>
        /// <param name="dvResult">结果集</param> 
        /// <param name="iBizObjID">对象ID</param> 
        /// <param name="strModule">模块</param>
        /// <param name="strOperation">操作</param>
        /// <param name="strRecordKeyFieldNames">记录关键字字段</param>
        /// <param name="dtFieldConfig">配置表</param>
        public static void ExecuteNewLog(int iBizObjID, int intSPType, DataTable dtSPIN, string strKeyName4ProcessForm, string strKeyText4ProcessForm, string strModule, string strOperation, string strRecordKeyFieldNames, DataTable dtFieldConfig, string strPKey,
            out DataSet ReturnDS, out DataView dvResult)
        {
            //存储过程的类型集合 
            int[] iArySPType = new int[] { intSPType };
            //存储过程需要的数据表 
            DataTable[] dtArySPIN = new DataTable[] { dtSPIN };
            //关键字集合当然这些值是从数据库获得 
            string[] strAryKeyName = new string[] { strKeyName4ProcessForm };
            //用于进度帮助启动的窗体实例 
            frmExecuteProgress frmExecuteProgress = new frmExecuteProgress(iArySPType, dtArySPIN, strAryKeyName, strKeyText4ProcessForm, iBizObjID, "", "", strModule, strOperation, strRecordKeyFieldNames, dtFieldConfig, strPKey);
            // ShowDialog blocks until the progress form closes, so the fields read below hold
            // whatever the form has set by then.
            frmExecuteProgress.ShowDialog();
            // Both results are copied before Dispose, so the form is released only after the
            // caller has its references.
            ReturnDS = frmExecuteProgress._ReturnDS;    //返回数据集（可能是调用多个SP获得） 
            dvResult = frmExecuteProgress._DTResult; 
            frmExecuteProgress.Dispose();
        }

        /// <summary>
        /// SP 执行状态条
        /// </summary>
        /// <param name="intSPType">SP类型</param>
        /// <param name="dtSPIN">SP需要的输入数据表</param>
        /// <param name="strKeyName">进度条Form的Key名字（如果为""则没有进度条）</param>
        /// <param name="strKeyHeaderName">进度条Form的名字（和进度条窗体的Key名字对应起来）</param>
        /// <param name="ReturnDS">SP返回的数据集</param>
        /// <param name="dvResult">结果集</param> 
        public static void Execute( int intSPType, DataTable dtSPIN, string strKeyName, string strKeyHeaderName,
            out DataSet ReturnDS, out DataView dvResult)
        {
            //存储过程的类型集合 
            int[] iArySPType = new int[] { intSPType }; 
            //存储过程需要的数据表 
            DataTable[] dtArySPIN = new DataTable[] { dtSPIN }; 
            //关键字集合当然这些值是从数据库获得 
            string[] strAryKeyName = new string[] { strKeyName }; 
            //用于进度帮助启动的窗体实例 
            frmExecuteProgress frmExecuteProgress = new frmExecuteProgress(iArySPType, dtArySPIN, strAryKeyName, strKeyHeaderName);
            // Same modal pattern as ExecuteNewLog, but uses the four-argument form constructor,
            // which takes no log or module details.
            frmExecuteProgress.ShowDialog(); 
            ReturnDS = frmExecuteProgress._ReturnDS; //返回数据集（可能是调用多个SP获得） 
            dvResult = frmExecuteProgress._DTResult; 
            frmExecuteProgress.Dispose();
        }

        /// <summary>
        /// SP 执行状态条
        /// </summary>
        /// <param name="intSPType">SP类型</param>
        /// <param name="dtSPIN">SP需要的输入数据表</param>
        /// <param name="strKeyName">进度条Form的Key名字（如果为""则没有进度条）</param>
        /// <param name="strKeyHeaderName">进度条Form的名字（和进度条窗体的Key名字对应起来）</param>
        /// <param name="ReturnDS">SP返回的数据集</param>
        /// <param name="dvResult">结果集</param> 
        /// <param name="iBizObj">对象ID</param> 
        /// <param name="strRecordLogKey">关键字字段ID</param> 
        /// <param name="strLogMoreInfo">访问其他信息</param> 
        public static void Execute(int intSPType, DataTable dtSPIN, string strKeyName, string strKeyHeaderName,
            out DataSet ReturnDS, out DataView dvResult, 
            int iBizObj, string strRecordLogKey, string strLogMoreInfo)
        {
            //存储过程的类型集合 
            int[] iArySPType = new int[] { intSPType };
            //存储过程需要的数据表 
            DataTable[] dtArySPIN = new DataTable[] { dtSPIN };
            //关键字集合当然这些值是从数据库获得 
            string[] strAryKeyName = new string[] { strKeyName };
            //用于进度帮助启动的窗体实例 
            frmExecuteProgress frmExecuteProgress = new frmExecuteProgress(iArySPType, dtArySPIN, strAryKeyName, strKeyHeaderName, iBizObj, strRecordLogKey, strLogMoreInfo);
            // Passes the log values iBizObj, strRecordLogKey and strLogMoreInfo to the form;
            // otherwise this matches the plain single-SP Execute.
            frmExecuteProgress.ShowDialog();
            ReturnDS = frmExecuteProgress._ReturnDS; //返回数据集（可能是调用多个SP获得） 
            dvResult = frmExecuteProgress._DTResult;
            frmExecuteProgress.Dispose();
        }

        /// <summary>
        /// SP 执行状态条
        /// </summary>
        /// <param name="iArySPType">SP类型数组</param>
        /// <param name="dtArySPIN">SP需要的输入数据表数组</param>
        /// <param name="strAryKeyName">用于区分调用不同SP的条件值</param>
        /// <param name="strKeyHeaderName">用于显示进度条任务的名字</param>
        /// <param name="ReturnDS">SP返回的数据集</param>
        public static void Execute(int[] iArySPType, DataTable[] dtArySPIN, string[] strAryKeyName,
            string strKeyHeaderName, out DataSet ReturnDS)
        {
            // An out parameter must be assigned on every return path, so null is set first and is
            // what the caller sees if the check below fails.
            ReturnDS = null;
            // Only the SP types and input tables are compared by count. For example, two types
            // with one table shows the message and returns with ReturnDS still null and no form
            // opened.
            if (iArySPType.Length != dtArySPIN.Length)
            {
                WinFunction.ShowNormalMessage("SP数量与传入数据表数量不一致！");
                return;
            }
            frmExecuteProgress frmExecuteProgress = new frmExecuteProgress(iArySPType, dtArySPIN, strAryKeyName,
                strKeyHeaderName);
            // Unlike the single-SP overloads, this one reads no result view; only the data set
            // comes back.
            frmExecuteProgress.ShowDialog();
            //返回数据集（可能是调用多个SP获得）
            ReturnDS = frmExecuteProgress._ReturnDS;
            frmExecuteProgress.Dispose();
        }

        /// <summary>
        /// Query SP 执行状态条
        /// </summary>
        /// <param name="intSPType">SP类型</param>
        /// <param name="dtSPIN">SP需要的输入数据表</param>
        public static DataView ExecuteSPQuery(int intSPType, DataTable dtSPIN)
        {
            // The args object is given to the form and read again by this method after the dialog
            // closes, so it carries the query in and the output and error text back out.
            QueryThreadEventArgs e = new QueryThreadEventArgs(intSPType, dtSPIN, QueryType.SPType);
            frmQueryProcess frmQueryProcess = new frmQueryProcess(e);
            frmQueryProcess.ShowDialog();
            frmQueryProcess.Dispose();
            // TrimEnd makes a message of only spaces count as empty, so no error box is shown for
            // it. e.DVOut is returned either way, even after an error has been shown.
            if (e.ErrorMsg != null && e.ErrorMsg.TrimEnd() != "")
                WinFunction.ShowErrorMessage(e.ErrorMsg);
            return e.DVOut;
        }

        /// <summary>
        /// Query View 执行状态条
        /// </summary>
        /// <param name="intViewType">View类型</param>
        /// <param name="strFilter">查询条件</param>
        public static DataView ExecuteViewQuery(int intViewType, string strFilter)
        {
            // Same flow as ExecuteSPQuery, except the args carry a view type and a filter string,
            // marked with QueryType.ViewType.
            QueryThreadEventArgs e = new QueryThreadEventArgs(intViewType, strFilter, QueryType.ViewType);
            frmQueryProcess frmQueryProcess = new frmQueryProcess(e);
            frmQueryProcess.ShowDialog();
            frmQueryProcess.Dispose();
            if (e.ErrorMsg != null && e.ErrorMsg.TrimEnd() != "")
                WinFunction.ShowErrorMessage(e.ErrorMsg);
            return e.DVOut;
        }
    }
}
