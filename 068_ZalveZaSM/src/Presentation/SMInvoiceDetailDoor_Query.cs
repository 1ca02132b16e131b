/*
 * Serves as the query presentation for invoice door detail rows. It turns parameter definitions
 * into extra grid columns and fills parameter code and value strings on the selected rows. When a
 * query result arrives, it collects the BOMHeaderID values and starts a worker thread that loads
 * unit-conversion data; a shared lock and a latest-list reference keep only the newest request's
 * result. OnGetResultConfigData loads the definitions once, then either updates existing config
 * rows or appends new ones, registering each in DictParmInfo. OnSAGetRows reads DictParmInfo, so
 * the parameter strings stay empty until the column config has been built.
 */
using System;
using System.Collections.Generic;
using ZalveZa.Presentation;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.UIControl;
using System.Data;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using System.Threading;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceDetailDoor_Query : PresentationQuery
    {
        public SMInvoiceDetailDoor_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Wraps the base query with ActionTime start and end markers.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            ActionTime.SMInvoiceDetailDoor("开始OnPerformQuery", enActionTime.Action);
            base.OnPerformQuery(e);
            ActionTime.SMInvoiceDetailDoor("结束OnPerformQuery", enActionTime.Action);
        }

        /// <summary>
        /// Cached view of parameter definitions, filled on the first GetOnePage call and null until
        /// then; OnGetResultConfigData later adds _RowIndex to its table and re-sorts it.
        /// </summary>
        private DataView _dvOnePage;
        /// <summary>
        /// Latest unit-conversion lookup keyed by long; it is written only by the worker thread
        /// while holding _syncUnitConverts and is replaced as a whole, never edited in place.
        /// </summary>
        private Dictionary<long, DataTable> _dicResultUnitConverts4BOMDoorHeader;
        /// <summary>
        /// Result adapter, cast from AdapterResult on the first OnSAGetRows call and reused after
        /// that.
        /// </summary>
        private ZalveZa.SM.Adapter.SMInvoiceDetailDoor_Result _adapterResult;
        /// <summary>
        /// Guards both _dicResultUnitConverts4BOMDoorHeader and _objLatestBOMHeaderIDs, which are
        /// touched from the UI thread and from worker threads.
        /// </summary>
        private readonly object _syncUnitConverts = new object();
        /// <summary>
        /// The ID list most recently handed to a worker, compared by reference so results from an
        /// older request can be recognised and dropped.
        /// </summary>
        private object _objLatestBOMHeaderIDs;

        /// <summary>
        /// Read under the lock; the value is null until the first worker finishes, and readers get
        /// whichever whole dictionary was stored last.
        /// </summary>
        internal Dictionary<long, DataTable> DicResultUnitConverts4BOMDoorHeader
        {
            get { lock (_syncUnitConverts) { return _dicResultUnitConverts4BOMDoorHeader; } }
        }
        /// <summary>
        /// After the base handling, collects header IDs from the result and starts the background
        /// load; the result data, SP output, page index and page total are read first and written
        /// back unchanged at the end.
        /// </summary>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            ActionTime.SMInvoiceDetailDoor("基类开始OnHandleQueryResult", enActionTime.Action);
            base.OnHandleQueryResult(args);
            ActionTime.SMInvoiceDetailDoor("基类结束OnHandleQueryResult", enActionTime.Action);

            DataView dv = (DataView)args.ResultData;
            DataView outData = (DataView)args.SPOutData;
            int iToPageIndex = args.ToPageIndex;
            int iPageTotalCount = args.PageTotalCount;

            if (dv != null && dv.Count > 0)
            {
                List<string> lstBOMHeaderIDs = new List<string>();

                for (int i = 0; i < dv.Count; i++)
                {
                    // Rows with DBNull are skipped and duplicates are kept, e.g. rows with IDs 5,
                    // null, 5 give the list ["5","5"].
                    if (dv[i]["BOMHeaderID"] == DBNull.Value)
                        continue;
                    lstBOMHeaderIDs.Add(dv[i]["BOMHeaderID"].ToString());
                }

                // The list is recorded as the latest before its thread starts, so the worker's
                // reference check can already match it when it finishes.
                lock (_syncUnitConverts)
                {
                    _objLatestBOMHeaderIDs = lstBOMHeaderIDs;
                }
                // One new thread per result, with the list passed as the thread state; the list is
                // not touched again on this side after the handoff.
                new Thread(FunctionForGetParmValue).Start(lstBOMHeaderIDs);
            }

            args.ResultData = dv;
            args.SPOutData = outData;
            args.ToPageIndex = iToPageIndex;
            args.PageTotalCount = iPageTotalCount;
        }

        protected override void OnRetrievePageDataEvent(TSGetPageDataEventArgs e)
        {
            base.OnRetrievePageDataEvent(e);
        }

        /// <summary>
        /// Returns the cached view if present; otherwise fetches the displayed parameter
        /// definitions once and keeps them for all later calls.
        /// </summary>
        private DataView GetOnePage()
        {
            if (_dvOnePage != null)
            {
                return _dvOnePage;
            }

            string strFilter = "IsDisplay=1";

            int iSPOutData = 0;
            enDataProxyError eDataProxyError = default(enDataProxyError);
            string strSPException = "";

            // The ref arguments receive the output code, error kind and exception text, which
            // ParseDBReturn then evaluates; _dvOnePage is assigned before that check runs.
            _dvOnePage = WSSynCaller.GetOnePage(false, 1003301, strFilter, ref iSPOutData, ref eDataProxyError, ref strSPException);
            WinFunction.ParseDBReturn(iSPOutData, eDataProxyError, strSPException);
            return _dvOnePage;
        }


        /// <summary>
        /// Runs on the worker thread and computes the lookup from the ID list; the dtUnitConvert
        /// output is not kept. The dictionary is stored only if this call's list is still the
        /// latest one.
        /// </summary>
        private void FunctionForGetParmValue(object objBOMDoorHeaderIDArr)
        {
            DataTable dtUnitConvert;
            Dictionary<long, DataTable> dicResult;
            ZalveZa.SM.CommonFunction.SMCommonFunction.FunctionForGetParmValue(objBOMDoorHeaderIDArr as List<string>,
                out dtUnitConvert, out dicResult);
            lock (_syncUnitConverts)
            {
                // Example: query A starts thread A and query B starts thread B; if A finishes
                // after B, A's list is no longer the latest reference, so B's dictionary stays.
                if (ReferenceEquals(objBOMDoorHeaderIDArr, _objLatestBOMHeaderIDs))
                {
                    _dicResultUnitConverts4BOMDoorHeader = dicResult;
                }
            }
        }

        /// <summary>
        /// For each selected row that has a BOMDoorHeaderID, fills InvoiceNo from the parent editor
        /// when it is null. It also builds three parallel "\r"-joined strings (parameter codes,
        /// current values, verify flags) from the DictParmInfo entries that the row's item uses, in
        /// dictionary order.
        /// </summary>
        public override void OnSAGetRows(SAGetRowsArgs args)
        {
            base.OnSAGetRows(args);

            List<DataRow> lstSelectedLine = args.lstSelectedLine;

            // Cached after the first call; the item-to-parameter map is read from it on every
            // call.
            if (_adapterResult == null)
            {
                _adapterResult = AdapterResult as ZalveZa.SM.Adapter.SMInvoiceDetailDoor_Result;
            }
            Dictionary<long, List<string>> dicItemUsedParmCode = _adapterResult.DicItemUsedParmCode;

            foreach (DataRow drBOMDoorHeader in lstSelectedLine)
            {
                string strBOMParmCode = "";
                string strValue_WriteLog = "";
                string strVerifyValue = "";

                if (drBOMDoorHeader["BOMDoorHeaderID"] != DBNull.Value)
                {
                    long iBOMDoorHeaderID = Convert.ToInt64(drBOMDoorHeader["BOMDoorHeaderID"]);

                    // An existing InvoiceNo is kept; only DBNull is replaced with the parent's
                    // editor value.
                    drBOMDoorHeader["InvoiceNo"] = (drBOMDoorHeader["InvoiceNo"] == DBNull.Value)
                        ? this.ParentPresentation.AdapterField.GetEditorValue("InvoiceNo")
                        : drBOMDoorHeader["InvoiceNo"];

                    // Rows whose header ID has no entry in the map keep their BOMParmCode,
                    // BOMDoorParmValue and BOMDoorParmIsVerifyStr untouched.
                    if (dicItemUsedParmCode.ContainsKey(iBOMDoorHeaderID) == true)
                    {
                        List<string> iItemUsedParmCode;
                        iItemUsedParmCode = dicItemUsedParmCode[iBOMDoorHeaderID];//获取明细使用的参数

                        foreach (KeyValuePair<string, DataRow> item in DictParmInfo)
                        {
                            // Only parameters listed for this item contribute, but their order
                            // follows DictParmInfo, not the item's list.
                            if (iItemUsedParmCode.Contains(item.Key) == false)
                                continue;

                            string strParmCode = item.Value["BOMParmCode"].ToString().TrimEnd();
                            string strValue = "";
                            // If the row's table has no column for the parameter, its value piece
                            // is an empty string.
                            if (drBOMDoorHeader.Table.Columns.Contains(item.Key))
                            {
                                strValue = drBOMDoorHeader[item.Key].ToString().TrimEnd();
                            }

                            // The separator is added to all three strings once the code string is
                            // non-empty, e.g. codes A and B with values 10 and "" give "A\rB",
                            // "10\r" and "0\r0".
                            if (strBOMParmCode != "")
                            {
                                strBOMParmCode += "\r";
                                strValue_WriteLog += "\r";
                                strVerifyValue += "\r";
                            }
                            strBOMParmCode += strParmCode;
                            strValue_WriteLog += strValue;
                            // One "0" per parameter, so the flag string has as many pieces as the
                            // code string.
                            strVerifyValue += "0";
                        }
                        drBOMDoorHeader["BOMParmCode"] = strBOMParmCode;
                        drBOMDoorHeader["BOMDoorParmValue"] = strValue_WriteLog;
                        drBOMDoorHeader["BOMDoorParmIsVerifyStr"] = strVerifyValue;

                    }
                }
            }

        }
        #region 追加列需要的特殊方法
        /// <summary>
        /// Builds grid columns for the door parameters. If the first parameter's column already has
        /// a typed config row, nothing changes. If it has an untyped row, existing rows are
        /// updated; if it has none, a config row is appended for every parameter.
        /// </summary>
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            ActionTime.SMInvoiceDetailDoor("开始生成动态参数列", enActionTime.Action);

            DataView dvParm = GetOnePage();
            // Rebuilt on every call; it holds the column names whose ParmCodeContent is 1, 2 or
            // 78.
            mlstColumnName = new List<string>();

            // The definition table is cached, so the helper column is added only on the first call
            // and reused afterwards.
            if (!dvParm.Table.Columns.Contains("_RowIndex"))
            {
                dvParm.Table.Columns.Add("_RowIndex", typeof(int));
            }
            foreach (DataRowView drvParm in dvParm)
            {
                string strParmCodeContent = drvParm["ParmCodeContent"].ToString().TrimEnd();
                // Empty or "0" content sorts last with 9999; otherwise the numeric content is the
                // sort key, e.g. "5" becomes 5.
                drvParm["_RowIndex"] = (strParmCodeContent == "" || strParmCodeContent == "0")
                    ? 9999
                    : Convert.ToInt32(drvParm["ParmCodeContent"].ToString());
                if (strParmCodeContent == "1" || strParmCodeContent == "2" || strParmCodeContent == "78")
                {
                    mlstColumnName.Add(drvParm["ColumnName"].ToString().TrimEnd());
                }
            }
            // After sorting, dvParm[0] is the definition with the lowest sort key, and it decides
            // which branch runs.
            dvParm.Sort = "_RowIndex asc";

            if (dvParm.Count > 0)
            {
                // The first column's config row acts as a probe for whether the parameter columns
                // already exist in the result config.
                string strFirstColumnName = dvParm[0]["ColumnName"].ToString().TrimEnd();
                DataTable dtResultConfigData = (DataTable)args.ResultConfigData;
                DataRow[] drExists = dtResultConfigData.Select("FieldName='" + strFirstColumnName + "'");

                if (drExists.Length != 0)
                {
                    // A non-empty DataType means these columns were already set up, so the method
                    // returns before the closing ActionTime marker.
                    if (drExists[0]["DataType"].ToString().TrimEnd() != "")
                    {
                        return;
                    }

                    #region 更新已有参数列
                    // Walks every row of the definition table through a new view with no sort,
                    // rather than the sorted dvParm.
                    using (DataView dvAllParm = new DataView(dvParm.Table))
                    {
                        foreach (DataRowView drvParm in dvAllParm)
                        {
                            int iControlType = (drvParm["ControlType"] == DBNull.Value) ? 0 : Convert.ToInt32(drvParm["ControlType"]);
                            int iNCodeClassID = (drvParm["NCodeClassID"] == DBNull.Value) ? 0 : Convert.ToInt32(drvParm["NCodeClassID"]);
                            long lPromptBizObjID = 303;
                            byte bNCodeRefMember = Convert.ToByte(drvParm["NCodeRefMember"]);
                            string strParmName = drvParm["BOMParmName"].ToString().TrimEnd();
                            int iDoorParmDBType = (drvParm["DoorParmDBType"] == DBNull.Value) ? 0 : Convert.ToInt32(drvParm["DoorParmDBType"]);

                            string strFormatString = drvParm["FormatString"].ToString().TrimEnd();
                            // An empty format on DB type 2 becomes "0".
                            if (iDoorParmDBType == 2 && strFormatString == "")
                            {
                                strFormatString = "0";
                            }

                            int iParmCodeContent = (drvParm["ParmCodeContent"] == DBNull.Value) ? 0 : Convert.ToInt32(drvParm["ParmCodeContent"]);
                            string strSetName = drvParm["ColumnName"].ToString().TrimEnd();

                            string strDataType;
                            // DB type codes 1 to 4 map to named data types; any other value,
                            // including the 0 used for DBNull, falls to t_nDesc.
                            switch (iDoorParmDBType)
                            {
                                case 1:
                                    strDataType = "t_Bool";
                                    break;
                                case 2:
                                    strDataType = "t_BigID";
                                    break;
                                case 3:
                                    strDataType = "t_Qty";
                                    break;
                                case 4:
                                    strDataType = "t_DTSmall";
                                    break;
                                default:
                                    strDataType = "t_nDesc";
                                    break;
                            }

                            // The first row for a column name wins, and OnSAGetRows later reads
                            // these entries.
                            if (!DictParmInfo.ContainsKey(strSetName))
                            {
                                DictParmInfo.Add(strSetName, drvParm.Row);
                            }

                            // ParmCodeContent 155 selects prompt object 10245; every other value
                            // selects 303.
                            lPromptBizObjID = (iParmCodeContent == 155) ? 10245 : 303;

                            // A parameter with no matching config row is still registered in
                            // DictParmInfo but gets no config changes.
                            DataRow[] drConfigs = dtResultConfigData.Select("FieldName='" + strSetName + "'");
                            if (drConfigs.Length == 0)
                                continue;

                            DataRow drConfig = drConfigs[0];
                            drConfig["FieldCaption"] = strParmName;
                            drConfig["DataType"] = strDataType;
                            drConfig["FormatString"] = strFormatString;
                            drConfig["ReadOnly"] = 0;
                            drConfig["TextBoxReadOnly"] = 0;
                            drConfig["CanBeEmpty"] = 1;
                            if (lPromptBizObjID != 0)
                            {
                                drConfig["PromptBizObjID"] = lPromptBizObjID;
                            }
                            if (iNCodeClassID != 0)
                            {
                                drConfig["NCodeClassID"] = iNCodeClassID;
                            }
                            // Only control types 2 and 4 get a prompt; the control type is copied
                            // as the editor type.
                            drConfig["HasPrompt"] = (iControlType == 2 || iControlType == 4) ? 1 : 0;
                            drConfig["EditorType"] = iControlType;

                            if (iNCodeClassID == 0 && lPromptBizObjID == 0)
                                continue;

                            // NCodeRefMember 1 makes the lookup return and show the code only; any
                            // other value uses code and name.
                            if (bNCodeRefMember == 1)
                            {
                                drConfig["PromptReturnField"] = "NCode";
                                drConfig["TSLostFocusMember"] =
                                    drConfig["TSGetFocusMember"] =
                                    drConfig["TSValueMember"] = enTSTextBoxMemberType.CodeOnly;
                            }
                            else
                            {
                                drConfig["PromptReturnField"] = "NCodeName";
                                drConfig["TSLostFocusMember"] =
                                    drConfig["TSGetFocusMember"] =
                                    drConfig["TSValueMember"] = enTSTextBoxMemberType.CodeAndName;
                            }
                            // The lookup's text, code, ID and list columns are fixed to the NCode
                            // fields.
                            drConfig["TSTextColumnName"] = "NCodeName";
                            drConfig["TSCodeColumnName"] = "NCode";
                            drConfig["TSIDColumnName"] = "NCodeItemID";
                            drConfig["TSListColumns"] = "NCode,NCodeName";
                        }
                    }
                    #endregion
                }
                else
                {
                    #region 动态生成列
                    DataRow dr = null;

                    #region 获取动态ShowSeq
                    // New columns are numbered after the highest ShowSeq among visible config
                    // rows, e.g. a maximum of 12 makes the new columns 13, 14 and so on.
                    int intShowSeq;
                    using (DataView dvParmView = new System.Data.DataView(dtResultConfigData))
                    {
                        dvParmView.RowFilter = "Visible<>0";
                        dvParmView.Sort = "ShowSeq desc";
                        intShowSeq = Convert.ToInt32(dvParmView[0]["ShowSeq"]);
                    }
                    #endregion

                    // Walks the sorted view, so the new columns appear in _RowIndex order.
                    for (int i = 0; i < dvParm.Count; i++)
                    {
                        DataRowView drvParm = dvParm[i];

                        int iControlType = (drvParm["ControlType"] == DBNull.Value) ? 0 : Convert.ToInt32(drvParm["ControlType"]);
                        int iNCodeClassID = (drvParm["NCodeClassID"] == DBNull.Value) ? 0 : Convert.ToInt32(drvParm["NCodeClassID"]);
                        long lPromptBizObjID = 303;
                        byte bNCodeRefMember = Convert.ToByte(drvParm["NCodeRefMember"]);
                        string strParmName = drvParm["BOMParmName"].ToString().TrimEnd();
                        string strSetName = drvParm["ColumnName"].ToString().TrimEnd();
                        int iDoorParmDBType = (drvParm["DoorParmDBType"] == DBNull.Value) ? 0 : Convert.ToInt32(drvParm["DoorParmDBType"]);

                        string strFormatString = drvParm["FormatString"].ToString().TrimEnd();
                        if (iDoorParmDBType == 2 && strFormatString == "")
                        {
                            strFormatString = "0";
                        }

                        int iParmCodeContent = (drvParm["ParmCodeContent"] == DBNull.Value) ? 0 : Convert.ToInt32(drvParm["ParmCodeContent"]);

                        // Incremented before use, so the first new column gets one more than the
                        // current maximum.
                        intShowSeq++;
                        if (!DictParmInfo.ContainsKey(strSetName))
                        {
                            DictParmInfo.Add(strSetName, drvParm.Row);
                        }

                        string strDataType;
                        switch (iDoorParmDBType)
                        {
                            case 1:
                                strDataType = "t_Bool";
                                break;
                            case 2:
                                strDataType = "t_BigID";
                                break;
                            case 3:
                                strDataType = "t_Qty";
                                break;
                            case 4:
                                strDataType = "t_DTSmall";
                                break;
                            default:
                                strDataType = "t_nDesc";
                                break;
                        }

                        lPromptBizObjID = (iParmCodeContent == 155) ? 10245 : 303;

                        dr = dtResultConfigData.NewRow();

                        #region set DataRow Value
                        dr["FieldName"] = strSetName;
                        dr["FieldCaption"] = strParmName;
                        dr["ShowSeq"] = intShowSeq;
                        dr["Visible"] = 1;
                        dr["Visibility"] = 1;
                        dr["DataType"] = strDataType;
                        dr["ColumnNeedSum"] = 0;
                        dr["Frozen"] = 0;
                        dr["CanBeEmpty"] = 1;
                        dr["ReadOnly"] = 0;
                        // The new column can be edited in general but is read-only in the
                        // version-done, approved, completed and canceled states.
                        dr["ReadOnly_VersionDone"] = 1;
                        dr["ReadOnly_Approved"] = 1;
                        dr["ReadOnly_Completed"] = 1;
                        dr["ReadOnly_Canceled"] = 1;
                        dr["TextBoxReadOnly"] = 0;
                        dr["IsAlternatingColumn"] = 0;
                        dr["AlternatingSameHide"] = 0;
                        dr["PrintDisplay"] = 0;
                        dr["IsTotalTextField"] = 0;
                        dr["IsGroupField"] = 0;
                        dr["HasPrompt"] = 0;
                        dr["FormatString"] = strFormatString;

                        // Width follows the DB type: 40 for type 1, 50 for types 2 and 3, 80
                        // otherwise.
                        int iWidth;
                        switch (iDoorParmDBType)
                        {
                            case 1:
                                iWidth = 40;
                                break;
                            case 2:
                            case 3:
                                iWidth = 50;
                                break;
                            default:
                                iWidth = 80;
                                break;
                        }
                        dr["Width"] = iWidth;
                        #endregion

                        #region NCodeClass
                        if (lPromptBizObjID != 0)
                        {
                            dr["PromptBizObjID"] = lPromptBizObjID;
                        }
                        if (iNCodeClassID != 0)
                        {
                            dr["NCodeClassID"] = iNCodeClassID;
                        }
                        dr["HasPrompt"] = (iControlType == 2 || iControlType == 4) ? 1 : 0;
                        dr["EditorType"] = iControlType;

                        // The lookup binding is applied here under the same rule as in the update
                        // branch, using the same NCodeRefMember choice.
                        if (iNCodeClassID != 0 || lPromptBizObjID != 0)
                        {
                            if (bNCodeRefMember == 1)
                            {
                                dr["PromptReturnField"] = "NCode";
                                dr["TSLostFocusMember"] =
                                    dr["TSGetFocusMember"] =
                                    dr["TSValueMember"] = enTSTextBoxMemberType.CodeOnly;
                            }
                            else
                            {
                                dr["PromptReturnField"] = "NCodeName";
                                dr["TSLostFocusMember"] =
                                    dr["TSGetFocusMember"] =
                                    dr["TSValueMember"] = enTSTextBoxMemberType.CodeAndName;
                            }
                            dr["TSTextColumnName"] = "NCodeName";
                            dr["TSCodeColumnName"] = "NCode";
                            dr["TSIDColumnName"] = "NCodeItemID";
                            dr["TSListColumns"] = "NCode,NCodeName";
                        }
                        #endregion

                        // Rows are added one at a time, so each new column is in the config as
                        // soon as its row is built.
                        dtResultConfigData.Rows.Add(dr);
                    }
                    #endregion
                }
            }

            ActionTime.SMInvoiceDetailDoor("生成动态参数列结束", enActionTime.Action);
        }
        #endregion

        /// <summary>
        /// Runs the base criteria config first, then lets DoorParmColumnHelper adjust it for door
        /// parameters.
        /// </summary>
        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }
        /// <summary>
        /// Same order for criteria project data: the base first, then the door-parameter helper.
        /// </summary>
        protected override void OnGetCriteriaProjectData(ZalveZa.Plugin.GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);
            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }
    }

}
