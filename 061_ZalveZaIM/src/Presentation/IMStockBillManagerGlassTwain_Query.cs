/*
 * Builds a glass stock grid from a caller-supplied DataView: each item and three-attribute
 * combination becomes one row, and each color gets its own quantity column; matching column
 * definitions are added to the grid configuration. OnPerformQuery gives the base query a criterion
 * that is never true, so the rows come from DVDataSource, filtered by the DisplayZeroStock flag.
 * OnHandleQueryResult adds GlassModel and per-NCodeName columns, groups the source rows by
 * ItemNCodeID plus three rounded attributes, and writes at most one new row per group.
 * OnGetResultConfigData appends configuration rows for every NCodeName when the first NCodeName
 * has no row yet. Both handlers share the NCodeName view, which is loaded once and cached;
 * DVDataSource must be set before a result is handled.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using ZalveZa.Presentation;

namespace ZalveZa.IM.Presentation
{
	/// <summary>
	/// IMStockBillManagerGlassTwain_Query 查询器
	/// </summary>
	public class IMStockBillManagerGlassTwain_Query : ZalveZa.Presentation.PresentationQueryPerm
	{
	    public IMStockBillManagerGlassTwain_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
	        : base(pageParms, controls)
	    {
	    }

        /// <summary>
        /// Rows to group into the grid. This must be assigned before OnHandleQueryResult runs,
        /// because that method sets its RowFilter and reads it without checking for null.
        /// </summary>
        private DataView dvDataSource = null;
        /// <summary>
        /// When true, rows whose PureQtyBal and SndPureQtyBal are both zero are filtered out. At
        /// its default of false the filter is cleared and every row is used.
        /// </summary>
        private bool displayZeroStock = false;

        public DataView DVDataSource
        {
            set { dvDataSource = value; }
        }

        public bool DisplayZeroStock
        {
            set { displayZeroStock = value; }
        }

        /// <summary>
        /// Cache for the NCodeName lookup view, shared by OnHandleQueryResult and
        /// OnGetResultConfigData.
        /// </summary>
        private DataView dvBaseItemNCode = null;
        private DataView DVBaseItemNCode
        {
            get
            {
                // Loaded on first access and reused afterwards, so later changes to the lookup
                // data are not seen by this instance. If the query yields null, the cache stays
                // null and the query runs again on the next access.
                if (dvBaseItemNCode == null)
                {
                    dvBaseItemNCode = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30300, "NCodeClassID=2017");
                }
                return dvBaseItemNCode;
            }
        }

		/// <summary>
		/// OnPerformQuery事件，将执行查询的事件传入DataSet中
		/// </summary>
		protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
		{
			// This criterion is false for every row, so the base query matches nothing. The grid
			// rows are built later in OnHandleQueryResult from dvDataSource.
			e.FieldsCriteria = "1<>1";
            base.OnPerformQuery(e);
		}

		/// <summary>
		/// 执行针对针对查询结果进行处理
		/// </summary>
		/// <param name="args"></param>
		protected override void OnHandleQueryResult(ZalveZa.Presentation.HandleQueryResultEventArgs args)
		{
            // The base handler runs first. The result values are read only after it has filled
            // args.
            base.OnHandleQueryResult(args);

            DataView dvProductList = (DataView)args.ResultData;
            DataView dvSPOutData = (DataView)args.SPOutData;
            int iToPageIndex = args.ToPageIndex;
            int iPageTotalCount = args.PageTotalCount;

            //添加主列
            #region 添加主列

            List<DataColumn> dcMainFields = null;


            // When the caller supplies an aggregate column list, the added columns are appended to
            // it. Otherwise they go into a new list that is never assigned back to args.
            if (args.AggregateAddColumns == null)
            {
                dcMainFields = new List<DataColumn>();
            }
            else
            {
                dcMainFields = args.AggregateAddColumns;
            }

            // GlassModel receives the three rounded attributes joined by '*'. It is checked before
            // adding so that handling a second result on the same table does not throw a
            // duplicate-column error.
            if (dvProductList.Table.Columns.Contains("GlassModel") == false)
            {
                dvProductList.Table.Columns.Add("GlassModel", typeof(string));
            }

            DataView dvItemNCode = DVBaseItemNCode;

            // When the result already has rows, each NCodeName gets two columns, a 块 one and a 平方
            // one. For example, NCodeName "Blue" yields "Color(块)_Blue" and "Color(平方)_Blue".
            if (dvProductList != null && dvProductList.Count > 0)
            {
                if (dvItemNCode != null && dvItemNCode.Count > 0)
                {
                    for (int i = 0; i < dvItemNCode.Count; i++)
                    {
                        string dimFieldName = "Color(块)_" + dvItemNCode[i]["NCodeName"].ToString();

                        // An existing column is reused rather than added again, so repeated calls
                        // do not throw DuplicateNameException. Either way the column is recorded
                        // in dcMainFields.
                        if (dvProductList.Table.Columns.Contains(dimFieldName) == false)
                        {
                            dcMainFields.Add(dvProductList.Table.Columns.Add(dimFieldName, typeof(string)));
                        }
                        else
                        {
                            dcMainFields.Add(dvProductList.Table.Columns[dimFieldName]);
                        }

                        dimFieldName = "Color(平方)_" + dvItemNCode[i]["NCodeName"].ToString();

                        if (dvProductList.Table.Columns.Contains(dimFieldName) == false)
                        {
                            dcMainFields.Add(dvProductList.Table.Columns.Add(dimFieldName, typeof(string)));
                        }
                        else
                        {
                            dcMainFields.Add(dvProductList.Table.Columns[dimFieldName]);
                        }
                    }
                }
            }
            else if (dvItemNCode != null && dvItemNCode.Count > 0)
            {
                // When the result is empty, the columns are named by the NCodeName itself. Source
                // rows later match one of these columns when their ItemAttrib6 color equals an
                // NCodeName.
                for (int i = 0; i < dvItemNCode.Count; i++)
                {
                    // TrimEnd with an empty char array trims trailing white space. A value like
                    // "Blue  " therefore becomes the column name "Blue".
                    string strMainFieldName = dvItemNCode[i]["NCodeName"].ToString().TrimEnd(new char[] { });
                    string columnName = "" + strMainFieldName;

                    if (dvProductList.Table.Columns.Contains(columnName) == false)
                    {
                        dcMainFields.Add(dvProductList.Table.Columns.Add(columnName, typeof(string)));
                    }
                    else
                    {
                        dcMainFields.Add(dvProductList.Table.Columns[columnName]);
                    }

                    columnName = "" + strMainFieldName;

                    if (dvProductList.Table.Columns.Contains(columnName) == false)
                    {
                        dcMainFields.Add(dvProductList.Table.Columns.Add(columnName, typeof(string)));
                    }
                    else
                    {
                        dcMainFields.Add(dvProductList.Table.Columns[columnName]);
                    }
                }
            }
            #endregion

        #region    过渡
			// Maps a group key to its source rows, in the order those rows appear in the filtered
			// source table.
			var tempDic = new Dictionary<string, List<DataRow>>();

            // Filtering on the shared view changes its RowFilter for every other user of the same
            // DataView.
            if (displayZeroStock)
            {
                dvDataSource.RowFilter = "PureQtyBal<>0 or SndPureQtyBal<>0";
            }
            else
            {
                dvDataSource.RowFilter = "";
            }

            // ToTable copies only the rows that pass the filter into a new table. A DBNull
            // ItemNCodeID makes Convert.ToInt64 throw.
            foreach (DataRow row in dvDataSource.ToTable().Rows)
			{
                long iItemNcodeID = Convert.ToInt64(row["ItemNCodeID"]);
				// The key is the ID plus the three attributes rounded to integers, and a null
				// attribute counts as "0". For example, ID 15 with attributes 1200.6, null and 5
				// gives "15,1201,0,5". A null attribute and a zero attribute therefore fall into
				// the same group.
				string key = iItemNcodeID + "," +
					( row["ItemAttrib1"] == System.DBNull.Value ? "0" : ((Convert.ToDecimal(row["ItemAttrib1"])).ToString("0")) )+ "," +
					( row["ItemAttrib2"] == System.DBNull.Value ? "0" : ((Convert.ToDecimal(row["ItemAttrib2"])).ToString("0")) )+ "," +
					( row["ItemAttrib3"] == System.DBNull.Value ? "0" : ((Convert.ToDecimal(row["ItemAttrib3"])).ToString("0")) );
				if (!tempDic.ContainsKey(key))
				{
					var richs = new List<DataRow>();
					richs.Add(row);
					tempDic.Add(key, richs);
				}
				else
				{
					tempDic[key].Add(row);
				}
			}
        #endregion

        #region 创建子列

            // Within a group, the first row adds a new grid row and later rows update the table's
            // last row. A group whose rows have several colors thus fills several color columns on
            // one row.
            foreach (KeyValuePair<string, List<DataRow>> productGroup in tempDic)
            {
                DataTable dtProduct = dvProductList.Table;
                int iGroupCount = productGroup.Value.Count;

                for (int i = 0; i < iGroupCount; i++)
                {
                    DataRow current = productGroup.Value[i];
                    long lItemNCodeID = Convert.ToInt64(current["ItemNCodeID"]);

                    //采用玻璃型号。
                    string strAttrib1 = current["ItemAttrib1"] == System.DBNull.Value ? "0" : (Convert.ToDecimal(current["ItemAttrib1"])).ToString("0");
                    string strAttrib2 = current["ItemAttrib2"] == System.DBNull.Value ? "0" : (Convert.ToDecimal(current["ItemAttrib2"])).ToString("0");
                    string strAttrib3 = current["ItemAttrib3"] == System.DBNull.Value ? "0" : (Convert.ToDecimal(current["ItemAttrib3"])).ToString("0");
                    // The color in ItemAttrib6 picks the quantity column. Trailing white space is
                    // trimmed so the value matches a column name built the same way.
                    string strColor = current["ItemAttrib6"].ToString().TrimEnd(new char[] { });

                    decimal dPureQtyBal = Convert.ToDecimal(current["PureQtyBal"]);
                    decimal dSndPureQtyBal = Convert.ToDecimal(current["SndPureQtyBal"]);

                    // A row whose color has no column is skipped entirely. If that row is the
                    // group's first row, no new grid row is added for it.
                    if (dtProduct.Columns.Contains("" + strColor) == false)
                    {
                        continue;
                    }
                    if (dtProduct.Columns.Contains("" + strColor) == false)
                    {
                        continue;
                    }

                    if (i == 0)
                    {
                        // The new row carries the ID, series and item names and GlassModel. For
                        // example, attributes 1200, 800 and 5 give GlassModel "1200*800*5".
                        DataRow newRow = dtProduct.NewRow();
                        newRow["ItemNCodeID"] = lItemNCodeID;
                        newRow["MeterialSeriesNCodeName"] = current["MeterialSeriesNCodeName"];
                        newRow["ItemNCodeName"] = current["ItemNCodeName"];
                        newRow["GlassModel"] = strAttrib1 + "*" + strAttrib2 + "*" + strAttrib3;
                        newRow["" + strColor] = dSndPureQtyBal;
                        newRow["" + strColor] = dPureQtyBal;
                        dtProduct.Rows.Add(newRow);
                    }
                    else
                    {
                        // Rows after the first write into the last row of dtProduct, so the scalar
                        // fields end up holding the values of the group's last matching source
                        // row.
                        DataRow lastRow = dtProduct.Rows[dtProduct.Rows.Count - 1];
                        lastRow["ItemNCodeID"] = lItemNCodeID;
                        lastRow["MeterialSeriesNCodeName"] = current["MeterialSeriesNCodeName"];
                        lastRow["ItemNCodeName"] = current["ItemNCodeName"];
                        lastRow["GlassModel"] = strAttrib1 + "*" + strAttrib2 + "*" + strAttrib3;
                        lastRow["" + strColor] = dSndPureQtyBal;
                        lastRow["" + strColor] = dPureQtyBal;
                    }
                }
            }
        #endregion

            // dvProductList wraps the same table the rows were added to, so the new rows show
            // through it. The other values are passed back unchanged.
            args.ResultData = dvProductList;
            args.SPOutData = dvSPOutData;
            args.ToPageIndex = iToPageIndex;
            args.PageTotalCount = iPageTotalCount;
		}

		/// <summary>
		/// 根据输出结果得到固化配置文件的结果。
		/// </summary>
		/// <param name="args"></param>
		protected override void OnGetResultConfigData(ZalveZa.Presentation.GetResultConfigDataArgs args)
		{
            // The base handler fills args.ResultConfigData first. This method then appends to that
            // DataTable or edits it.
            base.OnGetResultConfigData(args);

            DataView dvItemNCode = DVBaseItemNCode;
            // With no NCodeName rows, the configuration is left exactly as the base handler built
            // it.
            if (dvItemNCode.Count <= 0)
            {
                return;
            }

            // The first NCodeName serves as a marker. Its presence as a FieldName decides whether
            // the color column definitions already exist.
            DataRowView drv = (DataRowView)dvItemNCode[0];
            string strggg = drv["NCodeName"].ToString().TrimEnd(new char[] { });
            string strFieldName = "" + strggg;
            DataTable dt = (DataTable)args.ResultConfigData;

            #region 固化
            // Single quotes are doubled for the Select expression. For example, O'Neil becomes
            // 'O''Neil'.
            DataRow[] drFound = dt.Select("FieldName='" + strFieldName.Replace("'", "''") + "'");
            if (drFound.Length == 0)
            {
                // New definitions are numbered after the highest ShowSeq among visible rows. For
                // example, a maximum of 12 with three NCodeNames gives 13, 14 and 15. This step
                // needs at least one visible row; with none, indexing [0] throws.
                int iShowSeq = 0;
                using (DataView dv_tempHead = new DataView(dt))
                {
                    dv_tempHead.RowFilter = "Visible<>0";
                    dv_tempHead.Sort = "ShowSeq desc";
                    iShowSeq = Convert.ToInt32(dv_tempHead[0]["ShowSeq"]);
                }

                for (int n = 0; n < dvItemNCode.Count; n++)
                {
                    drv = (DataRowView)dvItemNCode[n];
                    strggg = drv["NCodeName"].ToString().TrimEnd(new char[] { });
                    strFieldName = "" + strggg;
                    iShowSeq = iShowSeq + 1;

                    // Each definition is added with Visible set to 0, all ReadOnly flags set to 1,
                    // DataType "t_nDesc", no sum and a width of 60.
                    DataRow drColor = dt.NewRow();
                    drColor["FieldName"] = strFieldName;
                    drColor["FieldCaption"] = strggg + "";
                    drColor["ShowSeq"] = iShowSeq;
                    drColor["Visible"] = 0;
                    drColor["Visibility"] = 1;
                    drColor["DataType"] = "t_nDesc";
                    drColor["ColumnNeedSum"] = 0;
                    drColor["Frozen"] = 0;
                    drColor["CanBeEmpty"] = 1;
                    drColor["ReadOnly"] = 1;
                    drColor["ReadOnly_VersionDone"] = 1;
                    drColor["ReadOnly_Approved"] = 1;
                    drColor["ReadOnly_Completed"] = 1;
                    drColor["ReadOnly_Canceled"] = 1;
                    drColor["TextBoxReadOnly"] = 1;
                    drColor["IsAlternatingColumn"] = 0;
                    drColor["AlternatingSameHide"] = 0;
                    drColor["PrintDisplay"] = 0;
                    drColor["IsTotalTextField"] = 0;
                    drColor["IsGroupField"] = 0;
                    drColor["HasPrompt"] = 0;
                    drColor["Width"] = 60;
                    dt.Rows.Add(drColor);
                }
            }
            else if (drFound[0]["DataType"].ToString().TrimEnd(new char[] { }) == "")
            {
                using (DataView dvItem = new DataView(dvItemNCode.Table))
                {
                    foreach (DataRowView drvItem in dvItem)
                    {
                        DataRow[] drHead = dt.Select("FieldName='" + strFieldName.Replace("'", "''") + "'");
                        if (drHead.Length == 0)
                        {
                            continue;
                        }
                        drHead[0]["FieldCaption"] = strggg + "";
                        drHead[0]["DataType"] = "t_nDesc";
                    }
                }
            }
            else
            {
                // If the marker row already has a DataType, the configuration is treated as
                // complete and the second section below is skipped.
                return;
            }
            #endregion

            #region - 过渡，表头名称
            // If the first branch added rows, drv now points at the last NCodeName, whose row was
            // just added, so this lookup finds it. If the second branch ran, drv is still the
            // first NCodeName.
            strggg = drv["NCodeName"].ToString().TrimEnd(new char[] { });
            strFieldName = "" + strggg;
            drFound = dt.Select("FieldName='" + strFieldName.Replace("'", "''") + "'");
            if (drFound.Length == 0)
            {
                // This repeats the ShowSeq numbering from the first section: new definitions
                // follow the highest visible ShowSeq. It too needs at least one visible row.
                int iMaxDisplayNum = 0;
                using (DataView dv_tempNewHead = new DataView(dt))
                {
                    dv_tempNewHead.RowFilter = "Visible<>0";
                    dv_tempNewHead.Sort = "ShowSeq desc";
                    iMaxDisplayNum = Convert.ToInt32(dv_tempNewHead[0]["ShowSeq"]);
                }

                for (int j = 0; j < dvItemNCode.Count; j++)
                {
                    drv = (DataRowView)dvItemNCode[j];
                    strggg = drv["NCodeName"].ToString().TrimEnd(new char[] { });
                    strFieldName = "" + strggg;
                    iMaxDisplayNum = iMaxDisplayNum + 1;

                    // These definitions use the same field values as the first section, so both
                    // sections produce identical configuration rows.
                    DataRow drmain = dt.NewRow();
                    drmain["FieldName"] = strFieldName;
                    drmain["FieldCaption"] = strggg + "";
                    drmain["ShowSeq"] = iMaxDisplayNum;
                    drmain["Visible"] = 0;
                    drmain["Visibility"] = 1;
                    drmain["DataType"] = "t_nDesc";
                    drmain["ColumnNeedSum"] = 0;
                    drmain["Frozen"] = 0;
                    drmain["CanBeEmpty"] = 1;
                    drmain["ReadOnly"] = 1;
                    drmain["ReadOnly_VersionDone"] = 1;
                    drmain["ReadOnly_Approved"] = 1;
                    drmain["ReadOnly_Completed"] = 1;
                    drmain["ReadOnly_Canceled"] = 1;
                    drmain["TextBoxReadOnly"] = 1;
                    drmain["IsAlternatingColumn"] = 0;
                    drmain["AlternatingSameHide"] = 0;
                    drmain["PrintDisplay"] = 0;
                    drmain["IsTotalTextField"] = 0;
                    drmain["IsGroupField"] = 0;
                    drmain["HasPrompt"] = 0;
                    drmain["Width"] = 60;
                    dt.Rows.Add(drmain);
                }
            }
            else if (drFound[0]["DataType"].ToString().TrimEnd(new char[] { }) == "")
            {
                using (DataView dvItem = new DataView(dvItemNCode.Table))
                {
                    foreach (DataRowView drvItem in dvItem)
                    {
                        DataRow[] drNewHead = dt.Select("FieldName='" + strFieldName.Replace("'", "''") + "'");
                        if (drNewHead.Length == 0)
                        {
                            continue;
                        }
                        drNewHead[0]["FieldCaption"] = strggg + "";
                        drNewHead[0]["DataType"] = "t_nDesc";
                    }
                }
            }
            #endregion
        }
	}
}
