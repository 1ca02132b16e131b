/*
 * Builds one audit-log entry listing the parameter values a row set held before an order change
 * was saved, then hands it to CommonHelper.SysLog. Callers fill dvParm and the order and detail
 * identifiers, and may set the module and description, before calling SaveLog4ParmInfo.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.CommonFunction
{
    public class SMSaveLog
    {
        /// <summary>
        /// dv 对应的UI属性的 dataview;
        /// </summary>
        public DataView dvParm = new DataView();
        /// <summary>
        /// 日志描述
        /// </summary>
        public String strInvoiceName = string.Empty;
        public string strCustomBrand = string.Empty;
        public string strModule = string.Empty;

       public string strLogDescription = string.Empty;

        public void SaveLog4ParmInfo()
        {
            StringBuilder sbUpdateDate = new StringBuilder();
            String strName="";
            string strValue="";

            string strLogParmDesc = "操作";

            foreach (DataRowView item in dvParm)
            {
                // Rows whose value is DBNull or only whitespace are left out, so rows (A,"10"),
                // (B,null) and (C," ") give just "[A:10]".
                if (item["BOMDoorParmValue"] == DBNull.Value) continue;
                if (string.IsNullOrWhiteSpace(item["BOMDoorParmValue"].ToString())) continue;
                strValue = item["BOMDoorParmValue"].ToString();
                strName = item["BOMParmName"].ToString();
                sbUpdateDate.Append(string.Format("[{0}:{1}]", strName, strValue));
            }


            string strModuleParm = strModule;
            // Only an exact empty string gets the default module. The operation description below
            // works the same way. A null value is passed on unchanged.
            if (strModule == string.Empty)
            {
                strModuleParm = "订单流程";
            }
             
             string strOpertionDes = string.Empty ;
             strOpertionDes=strLogDescription==string.Empty ? "订单流程_订单接单_改单_保存修改" : strLogDescription;
            
            string strDescription=string.Format("[订单编号:{0}][明细编码:{1}],更新前数据为:{2}", strInvoiceName, strCustomBrand, sbUpdateDate.ToString());
            
            CommonHelper.SysLog(strModuleParm, strLogParmDesc, strOpertionDes, strDescription);
        }

    }
}
