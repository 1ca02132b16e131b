/*
 * Prepares an invoice report's data set before it is rendered. The first table of the request's
 * data source is reworked in place: numbered summary texts are built and copied onto every row,
 * rows with a null InvoiceDetailID are dropped, and image, glass and door-info columns are added
 * and filled from lookups keyed by invoice detail and item ids. When the table has no usable
 * DoorParm_ columns, per-BOM parameter values from QueryBomTables are merged in instead. Two
 * direct SQL queries then fetch window-door lines and price results, and these are registered with
 * the main table as report data sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.ReportExt;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;

namespace InvoiceReports
{
	internal class InvoiceReportBuilder
	{
		/// <summary>
		/// Entry point that receives a boxed RequestReportArgs. Setting Handled first marks the
		/// request as processed by this method; any exception thrown later, including the one
		/// raised when the user declines an empty preview, aborts the build.
		/// </summary>
		public static void BuildInvoiceReport(object reportArgs)
		{
			RequestReportArgs args = (RequestReportArgs)reportArgs;
			bool showImages = true;

			args.Handled = true;
			DataTable table = args.DataSource.Tables[0];

			string detailDescriptionTotal = "";
			string descriptionAndAddMinusDescTotal = "";
			string doorPriceAddMinusDescTotal = "";
			string detailParmDescriptionTotal = "";

            if (!table.Columns.Contains("DetailDescription_Total"))
            {
                table.Columns.Add("DetailDescription_Total", typeof(string));
            }
            if (!table.Columns.Contains("DoorPriceAddMinusDesc_Total"))
            {
                table.Columns.Add("DoorPriceAddMinusDesc_Total", typeof(string));
            }
            if (!table.Columns.Contains("DescriptionAndAddMinusDesc_Total"))
            {
                table.Columns.Add("DescriptionAndAddMinusDesc_Total", typeof(string));
            }
            if (!table.Columns.Contains("DetailParmDescription_Total"))
            {
                table.Columns.Add("DetailParmDescription_Total", typeof(string));
            }

			// nRows only advances for rows that have a detail id, so numbering stays consecutive
			// across skipped rows. For example, rows (id 5, "Door"), (no id), (id 7, "Window")
			// give DetailDescription_Total "1、 Door\n2、 Window".
			int nRows = 1;
			foreach (DataRow dr in table.Rows)
			{
				string customBrand = dr["CustomBrand"].ToString().TrimEnd();
				string detailId = dr["InvoiceDetailID"].ToString().TrimEnd();
				string description = dr["Description"].ToString().TrimEnd();
				if (detailId == "")
					continue;

				if (detailDescriptionTotal != "")
					detailDescriptionTotal += "\n";
				detailDescriptionTotal += nRows + "、 " + description;

				if (doorPriceAddMinusDescTotal != "")
					doorPriceAddMinusDescTotal += "\n";
				doorPriceAddMinusDescTotal += nRows + "、 " + dr["DoorPriceAddMinusDesc"].ToString().TrimEnd();

				if (descriptionAndAddMinusDescTotal != "")
					descriptionAndAddMinusDescTotal += "\n";
				descriptionAndAddMinusDescTotal += nRows + "、 " + dr["DoorPriceAddMinusDesc"].ToString().TrimEnd() + "；" + dr["Description"].ToString().TrimEnd();

				string parmDescription = dr["ParmDescription"].ToString().TrimEnd();
				// A row with neither a description nor parameter text adds no entry here, but
				// nRows still advances, so this total can show gaps such as 1 then 3.
				if (description != "" || parmDescription != "")
				{
					if (detailParmDescriptionTotal != "")
						detailParmDescriptionTotal += "\n";
					detailParmDescriptionTotal += nRows + "、 " + customBrand + "：" + description + ";" + parmDescription;
				}
				nRows++;
			}

            // Every row, including rows without a detail id, gets the same four totals, so any row
            // can show the whole invoice summary.
            foreach (DataRow dr in table.Rows)
            {
                dr["DetailParmDescription_Total"] = detailParmDescriptionTotal;
                dr["DetailDescription_Total"] = detailDescriptionTotal;
                dr["DoorPriceAddMinusDesc_Total"] = doorPriceAddMinusDescTotal;
                dr["DescriptionAndAddMinusDesc_Total"] = descriptionAndAddMinusDescTotal;
            }

			// Runs after the totals columns exist and are filled, and before rows with a null
			// detail id are removed, so it sees the complete table.
			ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

			// Only DBNull ids match "is null"; a row whose id is an empty string was skipped by
			// the totals loop but stays in the table.
			DataRow[] emptyRows = table.Select("InvoiceDetailID is null");
			for (int i = 0; i < emptyRows.Length; i++)
			{
				table.Rows.Remove(emptyRows[i]);
			}

			// newtable refers to the same object as table, so every column added below also lands
			// on args.DataSource.Tables[0].
			DataTable newtable = table;
			if (newtable.Rows.Count == 0)
			{
				// The prompt defaults to the second button. Answering No throws an exception with
				// an empty message to stop the build. Answering Yes continues with the same, still
				// empty, table.
				if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
				{
					throw new Exception("");
				}
				newtable = table;
			}

			if (showImages)
			{
	            if (!newtable.Columns.Contains("InvoiceDetailGlassStyleImage"))
	            {
	                newtable.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
	            }
	            if (!newtable.Columns.Contains("InvoiceDetailImage"))
	            {
	                newtable.Columns.Add("InvoiceDetailImage", typeof(byte[]));
	            }
	            if (!newtable.Columns.Contains("InvoiceItemImage"))
	            {
	                newtable.Columns.Add("InvoiceItemImage", typeof(byte[]));
	            }
	            if (!newtable.Columns.Contains("InvoiceItemDrawImage"))
	            {
	                newtable.Columns.Add("InvoiceItemDrawImage", typeof(byte[]));
	            }
	            if (!newtable.Columns.Contains("WmfWindowPic"))
	            {
	                newtable.Columns.Add("WmfWindowPic", typeof(byte[]));
	            }
	            if (!newtable.Columns.Contains("WmfWindowLockPic"))
	            {
	                newtable.Columns.Add("WmfWindowLockPic", typeof(byte[]));
	            }
	            if (!newtable.Columns.Contains("WmfVerticalViewPic"))
	            {
	                newtable.Columns.Add("WmfVerticalViewPic", typeof(byte[]));
	            }
			}
            if (!newtable.Columns.Contains("GlassStyleDescription"))
            {
                newtable.Columns.Add("GlassStyleDescription", typeof(string));
            }
            if (!newtable.Columns.Contains("InvoiceDetailWPDoorInfoID"))
            {
                newtable.Columns.Add("InvoiceDetailWPDoorInfoID", typeof(long));
            }
            if (!newtable.Columns.Contains("WPGlassDescription"))
            {
                newtable.Columns.Add("WPGlassDescription", typeof(string));
            }
            if (!newtable.Columns.Contains("WPGlassInstallType"))
            {
                newtable.Columns.Add("WPGlassInstallType", typeof(int));
            }
            if (!newtable.Columns.Contains("WPOuterGlassNCodeName"))
            {
                newtable.Columns.Add("WPOuterGlassNCodeName", typeof(string));
            }
            if (!newtable.Columns.Contains("WPInnerGlassNCodeName"))
            {
                newtable.Columns.Add("WPInnerGlassNCodeName", typeof(string));
            }
            if (!newtable.Columns.Contains("WPGlassSpaceWidth"))
            {
                newtable.Columns.Add("WPGlassSpaceWidth", typeof(string));
            }

			// Looks for any DoorParm_ column not ending in the "_图" suffix. If one exists, the BOM
			// term-price lookup and its per-row copy below are both skipped.
			bool hasDoorParm = false;
			foreach (DataColumn col in table.Columns)
			{
				if (col.ColumnName.StartsWith("DoorParm_") && !col.ColumnName.EndsWith("_图"))
				{
					hasDoorParm = true;
					break;
				}
			}

			DataView dvTermPrice = null;
			if (!hasDoorParm)
			{
				// Duplicate BOM ids are kept, and QueryBomTables then makes one output row per
				// list entry. The per-row copy later uses only the first matching row, so the
				// duplicates have no effect on the result.
				List<string> lstBOMHeaderID = new List<string>();
				for (int i = 0; i < newtable.Rows.Count; i++)
				{
					DataRow dr = newtable.Rows[i];
					if (dr["BOMHeaderID"] == DBNull.Value)
						continue;
					lstBOMHeaderID.Add(dr["BOMHeaderID"].ToString());
				}
				dvTermPrice = GetTermPriceDT(lstBOMHeaderID);
				if (dvTermPrice != null && dvTermPrice.Count > 0)
				{
					// Brings the term-price table's column schema into newtable before values are
					// copied, so the assignment loop never hits a missing column. Existing columns
					// such as BOMHeaderID are left as they are.
					for (int i = 0; i < dvTermPrice.Table.Columns.Count; i++)
					{
						DataColumn col = dvTermPrice.Table.Columns[i];
						if (!newtable.Columns.Contains(col.ColumnName))
						{
							newtable.Columns.Add(col.ColumnName, col.DataType);
						}
					}
				}
			}

			// dictParmKeys works as a set of "column-value" keys, so each parameter code gets one
			// row in tabParmImg however many invoice rows use it. For example, value A01 in column
			// X on three rows gives one row.
			Dictionary<string, string> dictParmKeys = new Dictionary<string, string>();
			DataTable tabParmImg = new DataTable();
			tabParmImg.Columns.Add("BOMParmName", typeof(string));
			tabParmImg.Columns.Add("NCodeName", typeof(string));

			List<string> listParmImg = new List<string>();

			DataView dvParmInfo = SMCommonFunction.GetDisplayParm();

			if (showImages)
			{
				// AddParmImgColumn fills listParmImg through the ref argument. The Contains check
				// in the loop below still guards each name before it is read.
				SMCommonFunction.AddParmImgColumn(newtable, dvParmInfo, ref listParmImg);
			}

			string imgPath = "";
			// The display parameter with ParmCodeContent '15' names the column whose code is
			// looked up for GlassStyleDescription. If there is none, imgPath stays empty and the
			// lookup is only used when a column of that name exists.
			DataRow[] displayParm = dvParmInfo.Table.Select("ParmCodeContent='15'");
			if (displayParm.Length > 0)
			{
				imgPath = displayParm[0]["ColumnName"].ToString().Trim();
			}

			string invoiceDetailIDs = "";
			string itemNCodeIDs = "";

			foreach (DataRow dr in newtable.Rows)
			{
				string invoiceDetailId = dr["InvoiceDetailID"].ToString();
				string itemNCodeId = dr["ItemNCodeID"].ToString();
				long parsedDetailId;
				// Only ids that parse as long join the comma list, while item ids are appended as
				// plain text without parsing.
				if (invoiceDetailId != "" && long.TryParse(invoiceDetailId, out parsedDetailId))
				{
					invoiceDetailIDs += (invoiceDetailIDs == "" ? "" : ",") + parsedDetailId;
				}
				if (itemNCodeId != "")
				{
					itemNCodeIDs += (itemNCodeIDs == "" ? "" : ",") + itemNCodeId;
				}

				foreach (string str in listParmImg)
				{
					if (!newtable.Columns.Contains(str))
						continue;

					string ncodeValue = dr[str].ToString().TrimEnd();
					if (ncodeValue == "")
						continue;

					string key = str + "-" + ncodeValue;
					if (dictParmKeys.ContainsKey(key))
						continue;
					dictParmKeys.Add(key, "");

					DataRow rowNew = tabParmImg.NewRow();
					rowNew["BOMParmName"] = str;
					rowNew["NCodeName"] = ncodeValue;
					tabParmImg.Rows.Add(rowNew);
				}
			}
			tabParmImg.AcceptChanges();

			// An empty id list becomes "0" so the later IN ( {0} ) queries and image lookups
			// always receive a non-empty list.
			if (invoiceDetailIDs == "")
			{
				invoiceDetailIDs = "0";
			}

			// DealParmImg is only called when at least one distinct parameter code was collected.
			if (tabParmImg.Rows.Count > 0)
			{
				TSCommonData.DealParmImg(tabParmImg, listParmImg, newtable);
			}

			if (showImages)
			{
				TSCommonData.SetSteelImage(newtable);
			}

			bool hasImgColumn = false;
			DataView dvNCode = null;
			if (newtable.Columns.Contains(imgPath))
			{
				hasImgColumn = true;
				dvNCode = SMCommonFunction.GetNCodeView();
			}

			DataTable dtDoorInfo = SMCommonFunction.GetInvoiceDetailWPDoorInfo(invoiceDetailIDs);
			DataTable dtDetailImg = null;
			DataTable dtItemImg = null;
			if (showImages)
			{
				dtDetailImg = TSCommonData.GetDetailImg(invoiceDetailIDs, "", "", "");
				dtItemImg = TSCommonData.GetDetailImg("", itemNCodeIDs, "", "");
			}

			foreach (DataRow dr in newtable.Rows)
			{
				// DetailDescription is trimmed on every row, including rows that the checks below
				// skip.
				dr["DetailDescription"] = dr["DetailDescription"].ToString().Trim();
				string invoiceDetailId = dr["InvoiceDetailID"].ToString().TrimEnd();
				string itemNCodeId = dr["ItemNCodeID"].ToString().TrimEnd();
				if (string.IsNullOrWhiteSpace(invoiceDetailId))
					continue;
				if (string.IsNullOrWhiteSpace(itemNCodeId))
					continue;

				// Convert.ToInt64 throws on ids that are non-empty but not numeric, which ends the
				// whole build.
				long lInvoiceDetailId = Convert.ToInt64(invoiceDetailId);
				long lItemNCodeId = Convert.ToInt64(itemNCodeId);

				// Each image column takes the first row matching the detail id and a distinct
				// AccessoryFileName code. InvoiceItemImage instead comes from the item-level table
				// keyed by the item id. A column with no match stays DBNull.
				DataRow[] values = null;
				if (showImages)
				{
					values = dtDetailImg.Select("AccessoryBillID=" + lInvoiceDetailId + " and AccessoryFileName='2'");
					if (values.Length > 0)
					{
						dr["InvoiceDetailImage"] = values[0]["ImageByte"];
					}
					values = dtDetailImg.Select("AccessoryBillID=" + lInvoiceDetailId + " and AccessoryFileName='3'");
					if (values.Length > 0)
					{
						dr["InvoiceDetailGlassStyleImage"] = values[0]["ImageByte"];
					}
					values = dtDetailImg.Select("AccessoryBillID=" + lInvoiceDetailId + " and AccessoryFileName='4'");
					if (values.Length > 0)
					{
						dr["InvoiceItemDrawImage"] = values[0]["ImageByte"];
					}
					values = dtItemImg.Select("AccessoryBillID=" + lItemNCodeId + " and AccessoryFileName='1'");
					if (values.Length > 0)
					{
						dr["InvoiceItemImage"] = values[0]["ImageByte"];
					}
					values = dtDetailImg.Select("AccessoryBillID=" + lInvoiceDetailId + " and AccessoryFileName='10'");
					if (values.Length > 0)
					{
						dr["WmfWindowPic"] = values[0]["ImageByte"];
					}
					values = dtDetailImg.Select("AccessoryBillID=" + lInvoiceDetailId + " and AccessoryFileName='11'");
					if (values.Length > 0)
					{
						dr["WmfWindowLockPic"] = values[0]["ImageByte"];
					}
					values = dtDetailImg.Select("AccessoryBillID=" + lInvoiceDetailId + " and AccessoryFileName='12'");
					if (values.Length > 0)
					{
						dr["WmfVerticalViewPic"] = values[0]["ImageByte"];
					}
				}

				if (hasImgColumn)
				{
					string ncodeName = dr[imgPath].ToString().TrimEnd();
					if (ncodeName != "")
					{
						// When no code row matches, GlassStyleDescription is set to an empty
						// string rather than left DBNull.
						values = dvNCode.Table.Select("NCodeName='" + ncodeName + "'");
						dr["GlassStyleDescription"] = values.Length != 0 ? values[0]["Description"].ToString().Trim() : "";
					}
				}

                values = dtDoorInfo.Select("InvoiceDetailID=" + lInvoiceDetailId);
                if (values.Length > 0)
                {
                    dr["WPGlassDescription"] = values[0]["GlassDescription"].ToString().Trim();
                    dr["WPGlassInstallType"] = values[0]["GlassInstallType"];
                    dr["WPOuterGlassNCodeName"] = values[0]["WPOuterGlassNCodeName"].ToString();
                    dr["WPInnerGlassNCodeName"] = values[0]["WPInnerGlassNCodeName"].ToString();
                    dr["WPGlassSpaceWidth"] = values[0]["GlassSpaceWidth"].ToString();
                    long wpDoorInfoID = 0L;
                    // If the stored door-info id does not parse, TryParse leaves 0, and 0 is
                    // written to the row.
                    long.TryParse(values[0]["InvoiceDetailWPDoorInfoID"].ToString(), out wpDoorInfoID);
                    dr["InvoiceDetailWPDoorInfoID"] = wpDoorInfoID;
                }

				// The term-price copy needs both the absence of DoorParm_ columns and a BOM id on
				// the row; dvTermPrice is only built under the first condition.
				if (hasDoorParm)
					continue;
				if (dr["BOMHeaderID"] == DBNull.Value)
					continue;

				int bomHeaderId = Convert.ToInt32(dr["BOMHeaderID"]);
				DataRow[] termRows = dvTermPrice.Table.Select("BOMHeaderID = " + bomHeaderId);
				if (termRows.Length == 0)
					continue;

				DataRow termRow = termRows[0];
				// Copies every term-price column, BOMHeaderID included, from the first row for
				// this BOM onto the invoice row.
				for (int i = 0; i < dvTermPrice.Table.Columns.Count; i++)
				{
					string columnName = dvTermPrice.Table.Columns[i].ColumnName;
					dr[columnName] = termRow[columnName];
				}
            }

			// Both DirectQuery calls share these ref outputs, so the second call overwrites
			// whatever the first reported, and neither result is checked here.
			int totalRow = 0;
			enDataProxyError exeResult = 0;
			string exeMessage = "";
			int exeErrorGrade = 0;

			DataView dvWPDoor = null;
			// Fetches the window-door lines for the collected detail ids, together with each
			// line's item code name.
			dvWPDoor = WSSynCaller.DirectQuery(string.Format(
"\r\nselect b.*,n.NCodeName as ItemNCodeName\r\nfrom dbo.SMInvoiceDetailWPDoor b\r\n" +
"\tinner join dbo.SMInvoiceDetail sd on\r\n" +
"\t\tsd.InvoiceDetailID = b.InvoiceDetailID\r\n" +
"    inner join dbo.BDNCode n on\r\n" +
"        n.NCodeItemID  = b.ItemNCodeID\r\n" +
"where sd.InvoiceDetailID in ( {0} )", invoiceDetailIDs), null, ref totalRow, ref exeResult, ref exeMessage, ref exeErrorGrade);

			DataView dvPriceResult = null;
			// Fetches price-result detail rows, each tagged with its header's InvoiceDetailID, for
			// the same ids.
			dvPriceResult = WSSynCaller.DirectQuery(string.Format(
"\r\nselect h.InvoiceDetailID, d.* \r\nfrom CMProductionPriceResultHeader h\r\n" +
"    inner join CMProductionPriceResultDetail d on\r\n" +
"        d.ProductionPriceResultHeaderID = h.ProductionPriceResultHeaderID\r\n" +
"where h.InvoiceDetailID in ( {0} )", invoiceDetailIDs), null, ref totalRow, ref exeResult, ref exeMessage, ref exeErrorGrade);

			ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);

			// The reworked table is registered under the report's first data name.
			args.ReportParms.AddDataSource(args.ReportParms.GetDataName(0), null, newtable, null);
			App.TableMapping.TableBizObjMapper.EnsureTableBizObj(args, newtable);

			if (dvWPDoor != null)
			{
				// The table is renamed before ToTable, so the copy added to args.DataSource
				// carries the same name as the registered source.
				args.ReportParms.AddDataSource("组合单窗系列清单", null, dvWPDoor.Table, null);
				dvWPDoor.Table.TableName = "组合单窗系列清单";
				args.DataSource.Tables.Add(dvWPDoor.ToTable());
			}
			if (dvPriceResult != null)
			{
				args.ReportParms.AddDataSource("计价结果清单", null, dvPriceResult.Table, null);
				dvPriceResult.Table.TableName = "计价结果清单";
				args.DataSource.Tables.Add(dvPriceResult.ToTable());
			}
        }

        #region 计价结果清单数据

        /// <summary>
        /// Thin wrapper that discards the per-header parameter dictionary and returns a view over
        /// the one-row-per-BOM table.
        /// </summary>
        private static DataView GetTermPriceDT(List<string> BOMHeaderIDStr)
        {
            DataTable tabTMP;
            Dictionary<long, DataTable> dictAllParm;

            QueryBomTables(BOMHeaderIDStr, out tabTMP, out dictAllParm);

            return tabTMP.DefaultView;
        }
        /// <summary>
        /// Sends a comma-joined BOM id list to the server in a one-row "IN" table and reshapes the
        /// reply. outDT gets one row per input id plus a string column for each displayed
        /// parameter. dictAllParm maps each header id to that header's parameter-value rows. If the
        /// reply has no rows, outDT is left with no columns and the dictionary stays empty.
        /// </summary>
        public static void QueryBomTables(List<string> lstBOMHeaderIDStr, out DataTable outDT, out Dictionary<long, DataTable> dictAllParm)
        {
            outDT = new DataTable();
            dictAllParm = new Dictionary<long, DataTable>();
            string BOMHeaderIDS = "";

            for (int i = 0, ic = lstBOMHeaderIDStr.Count; i < ic; i++)
            {
                if (BOMHeaderIDS != "")
                    BOMHeaderIDS += ",";
                BOMHeaderIDS += lstBOMHeaderIDStr[i];
            }

            DataSet ds = null;
            DataTable tabIN = null;
            DataRow rowtabIN = null;
            int iExeResult = 0;
            CYSAREX.Data.Contants.enDataProxyError iExeError = 0;
            string sExeError = "";
            int iDealId = 0;

            // Passed as the deal type to WSSynCaller.Execute to choose the server-side operation.
            int dealtype_ylevelinterpolation = 1000113;

            tabIN = new DataTable("IN");
            tabIN.Columns.Add("SessionID", typeof(long));
            tabIN.Columns.Add("LoginName", typeof(string));
            tabIN.Columns.Add("BOMHeaderIDstr", typeof(string));
            tabIN.Columns.Add("DTAllParm", typeof(DataTable));
            tabIN.Columns.Add("DTParmValue", typeof(DataTable));
            rowtabIN = tabIN.NewRow();

            // Only BOMHeaderIDstr is filled; SessionID, LoginName and the two table columns of the
            // request row stay DBNull.
            rowtabIN["BOMHeaderIDstr"] = BOMHeaderIDS;
            tabIN.Rows.Add(rowtabIN);
            tabIN.AcceptChanges();


            iExeResult = 0;
            iExeError = 0;
            sExeError = "";
            iDealId = 0;

            tabIN.TableName = "IN";
            tabIN.AcceptChanges();
            string result = "";
            iExeResult = 0;
            iExeError = 0;
            sExeError = "";


            DataView dvOut = null;
            WSSynCaller.Execute(dealtype_ylevelinterpolation, tabIN, "", ref dvOut, ref ds, ref iExeResult, ref iExeError, ref sExeError, ref iDealId);
            // ParseDBReturn turns the raw codes into the message text used by the exception below.
            WinFunction.ParseDBReturn(iExeResult, iExeError, sExeError, iDealId, ref result, out iDealId);

            // Any non-zero result code, error code or error text fails the whole query with the
            // parsed message.
            if (iExeResult != 0 || iExeError != 0 || sExeError != "")
            {
                throw new Exception(result);
            }
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];

                // The reply's first row carries the two result tables in cells named "@DTAllParm"
                // and "@DTParmValue".
                DataTable dtAllParm = ds.Tables[0].Rows[0]["@DTAllParm"] as DataTable;

                DataView dvParmValue = new DataView(ds.Tables[0].Rows[0]["@DTParmValue"] as DataTable);

                // Only parameters with ParamType 0 and a non-zero IsDisplay become columns of
                // outDT.
                DataRow[] drArrParm = dtAllParm.Select("ParamType = 0 and IsDisplay <> 0");

                outDT.Columns.Add("BOMHeaderID", typeof(long));

                foreach (string headerid in lstBOMHeaderIDStr)
                {
                    DataRow rTmp = outDT.NewRow();
                    rTmp["BOMHeaderID"] = headerid;
                    outDT.Rows.Add(rTmp);

                    // Filters to one header's values and snapshots them with ToTable. A repeated
                    // id keeps the snapshot it first received.
                    dvParmValue.RowFilter = "BOMHeaderID = " + headerid;
                    if (!dictAllParm.ContainsKey(Convert.ToInt32(headerid)))
                        dictAllParm.Add(Convert.ToInt32(headerid), dvParmValue.ToTable());
                }
                outDT.AcceptChanges();

                foreach (DataRow dr in drArrParm)
                {
                    string strColumnName = dr["ColumnName"].ToString().TrimEnd();
                    long lBOMDoorParmID = Convert.ToInt64(dr["BOMDoorParmID"]);
                    // When two displayed parameters share a ColumnName, only the first one creates
                    // and fills the column.
                    if (!outDT.Columns.Contains(strColumnName))
                    {
                        outDT.Columns.Add(strColumnName, typeof(string));
                        foreach (DataRow rTmp in outDT.Rows)
                        {
                            dvParmValue.RowFilter = "BOMDoorParmID=" + lBOMDoorParmID.ToString() + " and BOMHeaderID=" + rTmp["BOMHeaderID"].ToString();
                            if (dvParmValue.Count > 0)
                            {
                                // Takes the first value matching both the parameter id and the
                                // header id; rows with no match leave the cell DBNull.
                                rTmp[strColumnName] = dvParmValue[0]["BOMDoorParmValue"];
                            }
                        }
                    }
                }
            }
        }
        #endregion

    }
}
