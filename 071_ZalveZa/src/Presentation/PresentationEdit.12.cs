/*
 * Supports an edit page with three helpers: a check of a menu ID against the page's BizObjID, the
 * building of operation-log text, and the setup of decision-analysis data. OnGetLogMoreInfo4MT
 * combines the page parameters, the title and the button text with a summary of the row's key
 * fields, which takes its captions from the cur table. DealDecisionAnalysisMenu reads the header
 * values through AdapterField and checks that every requested field exists. It then queries
 * BDDecisionAnalysisClass and stores a DecisionAnalysisInfo for later use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using CYSAREX.Data.Contants;
using ZalveZa.ERPUIInterface;
using ZalveZa.UIInterface;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.HelpShow;
using ZalveZa.UIControl;
using ZalveZa.IAdapter;
using ZalveZa.DecisionAnalysisPage;
using ZalveZa.Plugin;
using ZalveZa.BizObj;
using ZalveZa.Data;
using ZalveZa.ReportPreview;

namespace ZalveZa.Presentation
{
    public partial class PresentationEdit
    {
        /// <summary>
        /// Returns true only when the related menu ID equals this page's BizObjID.
        /// </summary>
        private bool IsMyMenu(int iRelationMenuID)
        {
            return (iRelationMenuID == this.BizObjID);
        }

        /// <summary>
        /// 获取执行信息中的【功能菜单】
        /// </summary>
        /// <param name="drIn">当前行</param>
        /// <param name="strMoreInfo">不包含【功能菜单】的执行信息</param>
        /// <param name="strButtonText">按钮名称</param>
        protected string OnGetLogMoreInfo4MT(DataRow drIn, string strMoreInfo, string strButtonText)
        {
            // ERP clients get strMoreInfo back unchanged, with no module or operation lines added.
            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.ERP)
                return strMoreInfo;

            string strOperationLog = "";

            // The key-field summary is built only when the caller passed no info and both the
            // caption table cur and the row exist.
            if (string.IsNullOrEmpty(strMoreInfo) && cur != null && drIn != null)
            {
                // RecordLogKeyFieldName holds comma-separated names. Blank names, and names
                // missing from the row or from cur, are skipped.
                string[] str = _BizObject.RecordLogKeyFieldName.Split(',');

                for (int intIndex = 0; intIndex < str.Length; intIndex++)
                {
                    string strFieldName = str[intIndex].Trim();

                    if (string.IsNullOrWhiteSpace(strFieldName))
                        continue;

                    if (!drIn.Table.Columns.Contains(strFieldName))
                        continue;

                    // The first cur row whose FieldName matches supplies the caption used as the
                    // label.
                    DataRow[] dr = cur.Select("FieldName = '" + strFieldName + "'");

                    if (dr.Length == 0)
                        continue;

                    string strCaption = dr[0]["FieldCaption"].ToString().Trim();

                    string strFieldValue = drIn[strFieldName].ToString().Trim();


                    // For example, key fields "BillNo,Qty" holding "A01" and "5" yield
                    // "[captionA：A01][captionB：5]", using a full-width colon.
                    strMoreInfo = strMoreInfo + "[" + strCaption + "：" + strFieldValue + "]";
                }
            }

            // The _ModuleLog line is always written, with an empty value when the page parameter
            // is absent.
            if (PageParms.ContainsKey("_ModuleLog"))
                strOperationLog = "_ModuleLog=" + this.PageParms["_ModuleLog"];
            else
                strOperationLog = "_ModuleLog=";

            strOperationLog = strOperationLog + "\r_OperationLog=" + PageTitle + "_" + strButtonText;

            // Lines are joined with carriage returns, e.g.
            // "_ModuleLog=M\r_OperationLog=Title_Save\r[...]".
            strMoreInfo = strOperationLog + "\r" + strMoreInfo;
            return strMoreInfo;
        }

        /// <summary>
        /// 决策分析，存放各页面的【决策分析】菜单的ID对应的用于决策分析的数据源
        /// </summary>
        private void DealDecisionAnalysisMenu(string strKey, string[] arrFields)
        {
            // A blank key exits before any field reading or query.
            if (string.IsNullOrWhiteSpace(strKey))
                return;

            Dictionary<string, string> dicValue = new Dictionary<string, string>();

            string strTemp = string.Empty;

            long iDATemplateID = 0;
            long iDADataSourceID = 0;

            DataRow drEdit = null;

            // ReadFieldsValue fills drEdit with the current header values; a null result means
            // there is nothing to analyse.
            AdapterField.ReadFieldsValue(ref drEdit);

            if (drEdit == null)
                return;

            // Each requested field is matched by exact column name and stored once with trailing
            // spaces trimmed. Unmatched names are collected into a comma-separated list.
            foreach (string strField in arrFields)
            {
                bool bFound = false;

                foreach (DataColumn dc in drEdit.Table.Columns)
                {
                    string strFieldCaption = dc.ColumnName;
                    if (strField != strFieldCaption)
                        continue;
                    if (dicValue.ContainsKey(dc.ColumnName))
                        continue;
                    dicValue.Add(dc.ColumnName, drEdit[dc.ColumnName].ToString().TrimEnd());
                    bFound = true;
                }

                if (!bFound)
                    strTemp = strTemp + (string.IsNullOrWhiteSpace(strTemp) ? "" : ",") + strField;
            }

            // If any requested field is missing, a message lists the missing names and the method
            // stops before querying.
            if (!string.IsNullOrWhiteSpace(strTemp))
            {
                MessageBox.Show("操作失败，单头不存在以下字段：" + Environment.NewLine + strTemp);
                return;
            }

            string strSql = string.Format("select DADataSourceID FROM BDDecisionAnalysisClass WHERE BizObjID = {0} AND MenuID = {1}", strKey);

            int ErrorDataBase = 0;
            CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy = CYSAREX.Data.Contants.enDataProxyError.None;
            string strSqlError = "";
            int iProgressBarLength = 0;
            System.Data.DataView dv = WSSynCaller.DirectQuery(strSql, null, ref ErrorDataBase, ref ErrorDataProxy, ref strSqlError, ref iProgressBarLength);

            // Database and proxy errors from DirectQuery are passed to ParseDBReturn.
            WinFunction.ParseDBReturn(ErrorDataBase, ErrorDataProxy, strSqlError);

            // IDs are read only when their column exists; DBNull and absent columns leave them at
            // 0.
            if (dv != null && dv.Count > 0)
            {
                if (dv.Table.Columns.Contains("DATemplateID"))
                    iDATemplateID = dv[0]["DATemplateID"] == DBNull.Value ? 0 : Convert.ToInt64(dv[0]["DATemplateID"]);

                if (dv.Table.Columns.Contains("DADataSourceID"))
                    iDADataSourceID = dv[0]["DADataSourceID"] == DBNull.Value ? 0 : Convert.ToInt64(dv[0]["DADataSourceID"]);
            }

            // A zero template ID stops here without storing anything.
            if (iDATemplateID == 0)
            {
                MessageBox.Show(string.Format("", strKey));
                return;
            }

            // Replaces the shared DecisionAnalysis_PageApply_Info with the template, key, data
            // source and collected header values.
            DecisionAnalysisInfo.DecisionAnalysis_PageApply_Info = new DecisionAnalysisInfo(iDATemplateID, strKey, iDADataSourceID, dicValue);
        }
    }
}
