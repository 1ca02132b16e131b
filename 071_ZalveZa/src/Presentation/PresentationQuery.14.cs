/*
 * Handles printing requested from outside by report template IDs, records print operations in the
 * operation log, and builds the extra text shown with log entries. UserDefinedPrint parses each ID
 * into the shared field doc, then previews and prints that template. OnGetLogMoreInfo4MT adds
 * module and operation headers, and key field captions and values drawn from the caption table
 * dlk. A static constructor turns the save-before-print prompt on for the type.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.AppConfig;
using ZalveZa.Constants;
using ZalveZa.BaseType;
using ZalveZa.BizObj;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// DP 层的呈现层查询基类
    /// </summary>
    public partial class PresentationQuery
    {
        #region 用户自定义打印接口
        /// <summary>
        /// 从外部调用单据打印
        /// </summary>
        /// <param name="arrReportTemplateID">单据模板ID。 </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UserDefinedPrint(string[] arrReportTemplateID)
        {
            // A null or empty array prints nothing.
            if (arrReportTemplateID == null || arrReportTemplateID.Length == 0)
            {
                return;
            }
            string[] ps = arrReportTemplateID;
            for (int p = 0; p < ps.Length; p++)
            {
                // TryParse writes into the field doc, not a local. Entries that are not integers
                // are skipped, so "12,x,7" prints templates 12 and 7.
                if (!int.TryParse(ps[p], out doc))
                {
                    continue;
                }

                PresentationQuery pq1 = this;
                //preview by id
                PreviewByID(pq1, doc);
                // Each valid ID is previewed and then printed before the next ID is parsed.
                PrintReport();
            }
        }
        #endregion

        /// <summary>
        /// 记录打印操作日志
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WritePrinLogByOperationLog()
        {
            // UpdateCurshowInfo runs first, so the report arguments are built after that refresh.
            UpdateCurshowInfo();
            RecordObjPrint(BuildReportArgs(enRequestReportActionType.query2, dof, null));
        }

        /// <summary>
        /// 获取弹出隔离框备注信息[多层数据]
        /// </summary>
        /// <param name="drIn">当前行引用的数据项</param>
        /// <param name="strMoreInfo">弹出隔离框备注原有信息</param>
        /// <param name="strButtonText">按钮文本信息</param>
        /// <returns>获取弹出隔离框备注信息:字符串格式的用户找到的信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string OnGetLogMoreInfo4MT(DataRow drIn, string strMoreInfo, string strButtonText)
        {
            string text;

            // When the client flag has its default enum value, the incoming text is returned
            // unchanged, with no log headers.
            if (Settings.ClientSoftFlag == default(Settings.enClientSoftFlag))
            {
                return strMoreInfo;
            }

            text = "";

            // Key field details are gathered only when the caller gave no text of its own.
            if (string.IsNullOrEmpty(strMoreInfo) && dlk != null && drIn != null)
            {
                string[] customTableFieldList;
                int iFieldIndex;
                string strFieldName;

                // The caption table dlk is null-checked above, but the field list comes from _obj,
                // which that check does not cover.
                customTableFieldList = _obj.RecordLogKeyFieldName.Split(',');

                for (iFieldIndex = 0; iFieldIndex < customTableFieldList.Length; iFieldIndex++)
                {
                    strFieldName = customTableFieldList[iFieldIndex].Trim();

                    if (strFieldName == "")
                    {
                        continue;
                    }

                    if (!drIn.Table.Columns.Contains(strFieldName))
                    {
                        continue;
                    }

                    // Single quotes are doubled for the DataTable.Select filter, so O'Brien
                    // becomes 'O''Brien'.
                    DataRow[] arrColumnInfoRow = dlk.Select("FieldName = '" + strFieldName.Replace("'", "''") + "'");

                    if (0 == arrColumnInfoRow.Length)
                    {
                        continue;
                    }

                    string FieldCaption = arrColumnInfoRow[0]["FieldCaption"].ToString().Trim();
                    string strFieldTitle = drIn[strFieldName].ToString().Trim();
                    // With key fields "Code, Name", captions 编号 and 名称, and row values A01 and
                    // Box, this builds "[编号：A01][名称：Box]".
                    strMoreInfo = strMoreInfo + "[" + FieldCaption + "：" + strFieldTitle + "]";
                }
            }

            // The module log value is empty when the page parameters lack _ModuleLog.
            if (PageParms.ContainsKey("_ModuleLog"))
            {
                text = ("_ModuleLog=" + PageParms["_ModuleLog"]);
            }
            else
            {
                text = ("_ModuleLog=");
            }

            // The result looks like "_ModuleLog=M\r_OperationLog=Title_Save\r[编号：A01]", with parts
            // separated by carriage returns.
            text = (text + "\r_OperationLog=" + this.PageTitle + "_" + strButtonText);
            strMoreInfo = (text + "\r" + strMoreInfo);
            return strMoreInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static PresentationQuery()
        {
            _IsPromptSaveBeforePrint = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsCurrentBizObjID(int iReportTemplateID)
        {
            // True only when the template ID equals this page's BizObjID.
            return iReportTemplateID == BizObjID;
        }
    }
}
