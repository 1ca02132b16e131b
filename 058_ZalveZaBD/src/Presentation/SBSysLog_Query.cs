/*
 * Adds a clear action to a query page for system log rows. When the btnClear action fires, it
 * finds the largest SysLogID among the rows selected in the result grid. It sends that ID and the
 * current login name to a remote call with code 6004. The base class handles each action first,
 * and the outcome of the call goes to a shared result parser.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CYSAREX.Data.Contants;
using ZalveZa.AppConfig;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;

namespace ZalveZa.BD.Presentation
{
    public class SBSysLog_Query : PresentationQuery
    {
        public SBSysLog_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        #region 页面按钮事件

        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);

            if (strAction == "btnClear")
            {
                List<DataRow> dt = ((IAdapterResult)this.AdapterResult).ReadSelectedLine();
                // Starting at 0 means that with no selected rows, Clear is sent 0.
                long max = 0;
                foreach (DataRow row in dt)
                {
                    // Keeps the running maximum; selected IDs 12, 40 and 7 give 40. Each value
                    // passes through a 32-bit conversion.
                    max = max > Convert.ToInt32(row["SysLogID"]) ? max : Convert.ToInt32(row["SysLogID"]);
                }
                Clear(max);
            }
        }
        #endregion

        #region 清空数据

        private void Clear(long Id)
        {
            DataView objFilterCondition = null;
            DataSet objFilterTable = null;
            int iAdapterReturn = 0;
            enDataProxyError enProxyReturn = default(enDataProxyError);
            string strMessage = "";
            int iRecordNumber = 0;

            //构造清空条件
            DataTable objIntable = new DataTable("IN");

            // One input row carries the login name and the chosen ID as the call's parameters.
            objIntable.Columns.Add("LoginName", typeof(string));
            objIntable.Columns.Add("SysLogID", typeof(long));

            DataRow objRow = objIntable.NewRow();
            objRow["LoginName"] = Settings.LoginName;
            objRow["SysLogID"] = Id;

            objIntable.Rows.Add(objRow);
            objIntable.AcceptChanges();
            
            //执行清空
            WSSynCaller.Execute(6004, objIntable, "", ref objFilterCondition, ref objFilterTable, ref iAdapterReturn, ref enProxyReturn, ref strMessage, ref iRecordNumber);

            // The return code, proxy status and message filled in by the call decide what the
            // parser reports.
            WinFunction.ParseDBReturn(iAdapterReturn, enProxyReturn, strMessage);
        }
        #endregion
    }
}
