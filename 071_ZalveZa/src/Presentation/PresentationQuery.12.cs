/*
 * Builds the data and settings a query page works from: it widens a result table with columns from
 * the business object's query structure, fills in missing fields for scroll-mode rows, composes
 * selection and parent-key criteria, and works out frozen columns, sort order and list columns.
 * Schema and extra fields come through _obj.GetPage, using the paging, ordering and criteria
 * settings held in mvarQueryMethodParms. Fetched rows are merged back into the caller's rows by
 * matching the comma-joined values of ScrollPagingModeKeyFields. Result settings are loaded once
 * and kept in mQueryResultInfo, which both SelectResult and GetResultConfig read or create.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using ZalveZa.BizObj;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using CYSAREX.Data;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// 查询
    /// </summary>
    public partial class PresentationQuery
    {
        /// <summary>
        /// 取得查询结构中的字段，补充到指定的表中
        /// </summary>
        private void AddPageColumns(ref DataTable dt)
        {
            int iRecordsAffected = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strDataProxyErrorMessage = "";
            int iOutCount;
            string strOutMessage;
            List<DataColumn> lstOutColumns;

            // The criteria "(0=1)" never matches, so this request brings back only the column
            // structure with no rows.
            DataView dvTemp = _obj.GetPage(OperationBizObjID, OperationNCodeClassID, false, _obj.TryCache && IsPromptMode, mvarQueryMethodParms.SelectType, -1, PageIndexModeRowsPerPage, mvarQueryMethodParms.ToPageIndex, mvarQueryMethodParms.FromFirstPage, mvarQueryMethodParms.FromLastPage, "", "", "", true, "(0=1)", mvarQueryMethodParms.OrderBy, out iOutCount, out strOutMessage, out lstOutColumns, ref iRecordsAffected, ref enDataProxyError, ref strDataProxyErrorMessage);
            if (dvTemp == null)
                return;

            // The table is copied before columns are added, so the new columns go on the copy
            // returned through ref and the caller's original table keeps its shape; if GetPage
            // returned null, dt is left as it was.
            dt = dt.Copy();
            DataTable dtTemp = dvTemp.ToTable();
            for (int i = 0; i < dtTemp.Columns.Count; i++)
            {
                DataColumn col = dtTemp.Columns[i];
                string strColumnName = col.ColumnName;
                // Only columns missing from dt are added, with their name and type; existing
                // columns keep their type even if the query reports another.
                if (!dt.Columns.Contains(strColumnName))
                    dt.Columns.Add(strColumnName, col.DataType);
            }
        }

        private void ScrollMode_AddSearchFields(DataTable dt, bool bAll, List<string> lstSearchFields)
        {
            string strAllFields;
            int iRecordsAffected = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strDataProxyErrorMessage = "";

            // With bAll the field list stays empty, so GetPage returns its full field set; dlw is
            // set after the first such pass, so later bAll calls return at once.
            if (bAll)
            {
                strAllFields = "";
                if (dlw) return;
                if (_obj.ScrollPagingModeKeyFields == "")
                    throw new Exception("当前对象没有配置[ScrollPagingModeKeyFields]");
                dlw = true;
            }
            else
            {
                StringBuilder sbNotFounedField = new StringBuilder();
                bool bNotFounedField = true;
                List<string> tmpCheck = new List<string>();
                // Collects the requested search fields that dt lacks, comma-joined; if none are
                // missing nothing is fetched.
                foreach (string s in lstSearchFields)
                {
                    if (!dt.Columns.Contains(s))
                    {
                        if (!bNotFounedField)
                            sbNotFounedField.Append(",");
                        sbNotFounedField.Append(s);
                        tmpCheck.Add(s);
                        bNotFounedField = false;
                    }
                }
                if (bNotFounedField)
                    return;
                string strScrollPagingModeKeyFields = _obj.ScrollPagingModeKeyFields;
                if (strScrollPagingModeKeyFields == "")
                    throw new Exception("当前对象没有配置[ScrollPagingModeKeyFields]");

                // Key fields are appended unless already listed, so the fetched rows can be
                // matched back. Example: search fields {A,B}, dt has A, keys "K1,K2" gives
                // "B,K1,K2".
                foreach (string s2 in strScrollPagingModeKeyFields.Split(','))
                    if (WinFunction.IndexOf(tmpCheck, s2) < 0)
                    {
                        sbNotFounedField.Append(",");
                        sbNotFounedField.Append(s2);
                    }

                strAllFields = sbNotFounedField.ToString();
            }

            int iOutCount;
            string strOutMessage;
            List<DataColumn> lstOutColumns;
            // Fetches the missing fields under the current grid and field criteria, paging and
            // ordering, so the rows line up with those already shown.
            DataView dvTemp = _obj.GetPage(OperationBizObjID, OperationNCodeClassID, false, _obj.TryCache && IsPromptMode, mvarQueryMethodParms.SelectType, -1, PageIndexModeRowsPerPage, mvarQueryMethodParms.ToPageIndex, mvarQueryMethodParms.FromFirstPage, mvarQueryMethodParms.FromLastPage, "", strAllFields, mvarQueryMethodParms.GridCriteria, mvarQueryMethodParms.BuildFieldsCriteria, mvarQueryMethodParms.FieldsCriteria, mvarQueryMethodParms.OrderBy, out iOutCount, out strOutMessage, out lstOutColumns, ref iRecordsAffected, ref enDataProxyError, ref strDataProxyErrorMessage);
            if (dvTemp != null)
                ScrollMode_AddSearchFields(dt, dvTemp.Table);
        }

        /// <summary>
        /// Merges dtTemp into dt: missing columns are added, then each dt row whose key matches a
        /// fetched row takes all values of the columns both tables share.
        /// </summary>
        private void ScrollMode_AddSearchFields(DataTable dt, DataTable dtTemp)
        {
            for (int i = 0; i < dtTemp.Columns.Count; i++)
            {
                DataColumn col = dtTemp.Columns[i];
                string strColumnName = col.ColumnName;
                if (!dt.Columns.Contains(strColumnName))
                    dt.Columns.Add(strColumnName, col.DataType);
            }

            // Key field names are trimmed here; both tables must hold every key column, or the row
            // indexers below throw.
            string[] keys = _obj.ScrollPagingModeKeyFields.Split(',');
            List<string> lstKeys = new List<string>();
            for (int i = 0; i < keys.Length; i++)
                lstKeys.Add(keys[i].Trim());

            int iTempRowCount = dtTemp.Rows.Count;
            Dictionary<string, DataRow> dctDataTemp = new Dictionary<string, DataRow>(iTempRowCount);
            for (int i = 0; i < iTempRowCount; i++)
            {
                DataRow dr = dtTemp.Rows[i];
                string strKey = "";
                for (int j = 0; j < lstKeys.Count; j++)
                    strKey = string.Concat(strKey, j == 0 ? "" : ",", dr[lstKeys[j]].ToString().Trim());
                dctDataTemp.Add(strKey, dr);
            }

            int iRowCount = dt.Rows.Count;
            for (int i = 0; i < iRowCount; i++)
            {
                DataRow drModify = dt.Rows[i];
                string strDataTempKey = "";
                for (int j = 0; j < lstKeys.Count; j++)
                    strDataTempKey = string.Concat(strDataTempKey, j == 0 ? "" : ",", drModify[lstKeys[j]].ToString().Trim());

                // Rows of dt with no fetched counterpart are left untouched.
                if (!dctDataTemp.ContainsKey(strDataTempKey))
                    continue;

                try
                {
                    drModify.BeginEdit();
                    for (int k = 0, iColCount = dt.Columns.Count; k < iColCount; k++)
                    {
                        string strColumnName = dt.Columns[k].ColumnName;
                        if (dtTemp.Columns.Contains(strColumnName))
                            drModify[k] = dctDataTemp[strDataTempKey][strColumnName];
                    }
                }
                finally
                {
                    try
                    {
                        // Errors raised when the edit is committed are swallowed, so one failing
                        // row does not stop the rest from being updated.
                        drModify.EndEdit();
                    }
                    catch
                    {
                    }
                }

                // The key is removed after use, so each fetched row fills at most one row of dt.
                dctDataTemp.Remove(strDataTempKey);
            }
        }

        /// <summary>
        /// 生成选择条件和父对象条件
        /// </summary>
        private void GetCriteria(out string strCriteria, out string strParentCriteria)
        {
            strCriteria = "";
            strParentCriteria = "";

            // The criteria config table gets ListText, ListTextTo, ListNCode and ListNCodeTo
            // columns if absent, so the assignments below never hit a missing column.
            DataTable dt = GetCriteriaConfigData();
            if (!dt.Columns.Contains("ListText"))
                dt.Columns.Add("ListText", typeof(string));
            if (!dt.Columns.Contains("ListTextTo"))
                dt.Columns.Add("ListTextTo", typeof(string));
            if (!dt.Columns.Contains("ListNCode"))
                dt.Columns.Add("ListNCode", typeof(string));
            if (!dt.Columns.Contains("ListNCodeTo"))
                dt.Columns.Add("ListNCodeTo", typeof(string));

            bool bParentPKeyFound = false;
            bool bQuote = true;
            bool bParentPKeyExist = PageParms.ContainsKey("_ParentPKeyValue");

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string strFieldName = dr["FieldName"].ToString().Trim();
                bool bVisible = ToBoolean(dr["Visible"]);
                bool bVisibility = ToBoolean(dr["Visibility"]);

                // The parent-key row is handled apart: its value is cleared, it is skipped for
                // normal values, and its DataType decides whether the parent value is quoted.
                if (bParentPKeyExist && strFieldName.ToUpper() == ParentPKeyField.ToUpper() && !_obj.IsNoFilter)
                {
                    dr["Value"] = DBNull.Value;
                    dr["ListText"] = "";
                    dr["ListNCode"] = "";
                    bParentPKeyFound = true;
                    bool bIsSingle, bIsDate;
                    WinFunction.GetFieldType(dr["DataType"].ToString().Trim(), out bQuote, out bIsSingle, out bIsDate);
                    continue;
                }

                // Rows that are neither Visible nor Visibility get no value.
                if (!bVisible && !bVisibility)
                    continue;

                string strValue = "";
                // A page parameter with the field's name wins; only if it is absent or blank is
                // DefaultValue used, and if both are blank the row keeps its value.
                if (PageParms.ContainsKey(strFieldName))
                    strValue = PageParms[strFieldName].ToString().Trim();
                if (strValue == "")
                    strValue = dr["DefaultValue"].ToString().Trim();
                if (strValue == "")
                    continue;

                dr["Value"] = strValue;
                dr["ListText"] = strValue;
                dr["ListNCode"] = "";
            }

            // Parent criteria are built only when a parent key value was passed and the object is
            // not set to IsNoFilter.
            if (bParentPKeyExist && !_obj.IsNoFilter)
            {
                StringBuilder sbParent = new StringBuilder();
                if (ParentPKeyValue != "")
                {
                    // A non-empty parent value with no matching config row shows a config warning,
                    // but the criteria is still built, with bQuote at its default of true.
                    if (!bParentPKeyFound)
                        MessageBox.Show(string.Format("Config error:{0}This page( BizObjID={1} ) has a parent pkey, must config the parent pkey( FieldName='{2}') in the ERP_BizCriteria table.", Environment.NewLine, _obj.BizObjID, ParentPKeyField));
                    BizObjHelper.AddServerCriteria(ref sbParent, ParentPKeyField + "=", ParentPKeyValue, bQuote, false);
                }
                else
                    sbParent.Append(string.Format("{0} is null", ParentPKeyField));
                strParentCriteria = sbParent.ToString();
            }

            StringBuilder sb = new StringBuilder();
            // The selection criteria text comes from MakeConfigCriteria, called after the config
            // rows have been filled in.
            MakeConfigCriteria(ref sb);
            strCriteria = sb.ToString();
        }

        /// <summary>
        /// 取得指定过滤条件显示控件中的值
        /// </summary>
        /// <param name="strFieldName"></param>
        /// <returns></returns>
        public object GetCriteriaEditorValue(string strFieldName)
        {
            // Returns DBNull when _Criteria is null.
            if (_Criteria != null)
                return GetCriteriaEditorValue(_Criteria, strFieldName);
            else
                return DBNull.Value;
        }

        /// <summary>
        /// 取得指定父显示对象字段值
        /// </summary>
        /// <param name="strFieldName"></param>
        /// <returns></returns>
        public object GetHeaderEditorValue(string strFieldName)
        {
            // Without a parent or its header field adapter, DBNull is returned.
            if (ParentPresentation != null && GetAdapterField(ParentPresentation) != null)
            {
                return GetFieldEditorValue((ZalveZa.IAdapter.IAdapterField)GetAdapterField(ParentPresentation), strFieldName);
            }
            return DBNull.Value;
        }

        /// <summary>
        /// 按下键
        /// </summary>
        internal void OnKeyDown(KeyEventArgs e)
        {
            // Forwards the key event to ShortcutEvent subscribers, if any; with none it does
            // nothing.
            if (ShortcutEvent != null)
                ShortcutEvent(this, e);
        }

        /// <summary>
        /// 选择结果，调整界面
        /// </summary>
        private void SelectResult()
        {
            // The result-config dialog and mQueryResultInfo are built once, on first use; later
            // calls reopen the same dialog with its earlier state.
            if (mUIResultConfigSeries == null)
            {
                DataView dv;
                DataView dvBasicInfo;
                DataView dvCustomInfo;
                string strBasicTableAlias;

                GetCriteriaProjectData(out dv, out dvBasicInfo, out dvCustomInfo, out strBasicTableAlias);
                mQueryResultInfo = new QueryResultInfo(this, dv, dvCustomInfo, strBasicTableAlias);
                Dictionary<PresentationQuery, QueryResultInfo> dicQueryResultInfo = new Dictionary<PresentationQuery, QueryResultInfo>();
                dicQueryResultInfo.Add(this, mQueryResultInfo);

                mUIResultConfigSeries = new ZalveZa.UIBase.UIResultConfigSeries(dicQueryResultInfo);
            }

            // dro() runs only when the dialog closes with OK.
            if (mUIResultConfigSeries.ShowDialog() == DialogResult.OK)
                dro();
        }

        /// <summary>
        /// 查询前事件
        /// </summary>
        /// <param name="iFrozenColCount">冻结列数,默认为0</param>
        /// <param name="strOrderBy">排序，默认为null</param>
        /// <param name="dtListCustomConfig">查询结果显示列，默认为null</param>
        public virtual void OnGetResultConfigBeforeQuery(ref int iFrozenColCount, ref string[] strOrderBy, ref DataTable dtListCustomConfig) { }


		/// <summary>
		/// 通过内置查询对话框获得查询结果配置参数。若不设置则使用内置查询结果配置页。
		/// <para>冻结列数，排序，查询结果显示列</para>
		/// </summary>
		/// <param name="iFrozenColCount">冻结列数</param>
		/// <param name="strOrderBy">排序</param>
		/// <param name="dtListCustomConfig">查询结果显示列</param>
		public void GetResultConfig(out int iFrozenColCount, out string[] strOrderBy, out DataTable dtListCustomConfig)
		{
			DataView dv;
			DataView dvBasicInfo;
			DataView dvCustomInfo;
			string strBasicTableAlias;
			bool bOrderUseDefault = true;//排序使用默认值
			bool bListUseDefault = true; //列表字段使用默认值

			// Defaults: no frozen columns, no sort order and no list config, returned if nothing
			// below overrides them.
			iFrozenColCount = 0;
			strOrderBy = null;
			dtListCustomConfig = null;

			// Once the dialog of SelectResult exists, its settings take over all three outputs.
			if (mUIResultConfigSeries != null)
			{
				mUIResultConfigSeries.GetResultConfig(this, out iFrozenColCount, out strOrderBy, out dtListCustomConfig);
				return;
			}

			// Cached data from an earlier call is reused. Otherwise it is loaded once and cached
			// in mQueryResultInfo.
			if (mQueryResultInfo != null)
			{
				dv = mQueryResultInfo.DataView;
				dvCustomInfo = mQueryResultInfo.BasicInfoDataView;
				strBasicTableAlias = mQueryResultInfo.BasicTableAlias;
			}
			else
			{
				GetCriteriaProjectData(out dv, out dvBasicInfo, out dvCustomInfo, out strBasicTableAlias);
				mQueryResultInfo = new QueryResultInfo(this, dv, dvCustomInfo, strBasicTableAlias);
			}

			// Only the first config row is read; with no rows the frozen count and order keep
			// their defaults.
			if (dv != null && dv.Count > 0)
			{
				DataRowView drv = dv[0];
				iFrozenColCount = Convert.ToInt32(drv["FrozenColCount"]);
				// ListUseDefault and OrderUseDefault count as true when the column is DBNull.
				if (drv["ListUseDefault"] != DBNull.Value)
					bListUseDefault = ToBoolean(drv["ListUseDefault"]);
				if (drv["OrderUseDefault"] != DBNull.Value)
					bOrderUseDefault = ToBoolean(drv["OrderUseDefault"]);

				if (bOrderUseDefault)
				{
					// The default order is strBasicTableAlias split on commas, e.g. "Code,Name"
					// gives ["Code","Name"]; an empty field leaves strOrderBy null.
					if (!ERPBizObjBase.IsEmptyField(strBasicTableAlias))
						strOrderBy = strBasicTableAlias.Split(',');
				}
				else
				{
					// A custom order is the OrderBy text split on commas, e.g. "Code,Name DESC"
					// gives ["Code","Name DESC"]; blank text leaves strOrderBy null.
					string strOrderByTemp = drv["OrderBy"].ToString().Trim();
					if (strOrderByTemp != "")
						strOrderBy = strOrderByTemp.Split(',');
				}
			}

			// With field selection disabled, dtListCustomConfig stays null.
			if (RequestPage.SelectFieldsMode == RequestPage.enSelectFieldsMode.Disabled)
				return;

			// The default list config from GetResultConfigData is copied unless a custom view
			// exists and defaults are switched off, in which case that view becomes the table.
			if (dvCustomInfo == null || bListUseDefault)
				WinFunction.CopyDataView2DataTable(GetResultConfigData(), ref dtListCustomConfig);
			else
				dtListCustomConfig = dvCustomInfo.ToTable();
		}
    }
}
