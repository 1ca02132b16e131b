/*
 * Prepares the data for an invoice print report by reworking the first table of the report's data
 * source in place and then attaching several related tables. It drops rows that have no
 * InvoiceDetailID and asks the user whether to go on when no rows are left. It then makes sure
 * every column it will write exists. A first pass over the rows builds comma-separated ID lists
 * and a distinct set of parameter values. Those lists feed batch queries for images, door info,
 * child items and settings, and a second pass copies the results into each row. Only after the
 * rows are complete are the extra tables registered with the report parameters and added to
 * e.DataSource.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.ReportExt;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.SM_Rpt.Function;

namespace ZalveZa.SM_Rpt.FRReportPrepare
{
    /// <summary>
    /// Has a single static entry point and keeps no state between calls, because every table, list
    /// and dictionary is local to MakeReport.
    /// </summary>
    public class FR40_SMInvoiceHeader4Print_All
    {
        /// <summary>
        /// Changes e.DataSource.Tables[0] in place. ReportTemplateTypeID only decides whether image
        /// work is done, and the method ends in an exception if the user declines the empty-data
        /// prompt.
        /// </summary>
        public static void MakeReport(RequestReportArgs e, int ReportTemplateTypeID)
        {
			bool isLoadImage = false;
			// Only template ID 524 switches image loading on. Any other value skips the image
			// columns, the image queries and the steel and child-item image steps.
			if (ReportTemplateTypeID == 524)
			{
				isLoadImage = true;
			}

			// Handled is set before any work, so it stays set even when the user cancels later
			// through the exception.
			e.Handled = true;
			ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(e);

			DataTable dtSource = e.DataSource.Tables[0];
			// Select returns a separate array, so removing its rows one by one does not disturb
			// the loop the way removing from dtSource.Rows while enumerating it would.
			DataRow[] dr = dtSource.Select("InvoiceDetailID is null");
			for (int i = 0; i < dr.Length; i++)
			{
				dtSource.Rows.Remove(dr[i]);
			}

			DataTable dt = dtSource;

			//如果没有设置条件，会是总销售单，这样会给用户询问是否继续预览？
			if (dt.Rows.Count == 0)
			{
				// The default button is Button2, so pressing Enter means No. That answer throws,
				// which stops the rest of the report build.
				if (DialogResult.No == WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2))
				{
					throw new Exception("");
				}
			}

			if (isLoadImage)
			{
				// Each image column is added as byte[] only when it is missing, so a source that
				// already has it keeps its values. The later lookups assign into these columns, so
				// they must exist before that.
				if (!dt.Columns.Contains("InvoiceDetailGlassStyleImage"))
				{
					dt.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
				}
				if (!dt.Columns.Contains("InvoiceDetailImage"))
				{
					dt.Columns.Add("InvoiceDetailImage", typeof(byte[]));
				}
				if (!dt.Columns.Contains("InvoiceItemImage"))
				{
					dt.Columns.Add("InvoiceItemImage", typeof(byte[]));
				}
				if (!dt.Columns.Contains("InvoiceItemDrawImage"))
				{
					dt.Columns.Add("InvoiceItemDrawImage", typeof(byte[]));
				}
				if (!dt.Columns.Contains("WmfWindowPic"))
				{
					dt.Columns.Add("WmfWindowPic", typeof(byte[]));
				}
				if (!dt.Columns.Contains("WmfWindowLockPic"))
				{
					dt.Columns.Add("WmfWindowLockPic", typeof(byte[]));
				}
				if (!dt.Columns.Contains("WmfVerticalViewPic"))
				{
					dt.Columns.Add("WmfVerticalViewPic", typeof(byte[]));
				}
				if (!dt.Columns.Contains("T图示-TH1"))
				{
					dt.Columns.Add("T图示-TH1", typeof(byte[]));
				}
				if (!dt.Columns.Contains("T图示-TH2"))
				{
					dt.Columns.Add("T图示-TH2", typeof(byte[]));
				}
				if (!dt.Columns.Contains("T图示-TH3"))
				{
					dt.Columns.Add("T图示-TH3", typeof(byte[]));
				}
			}

			// These columns are created whatever the template, because the door-info step writes
			// the WP text and ID columns for every matched row. The WPTotal area columns are not
			// written in this method and are only created before dt goes to DealWPArea.
			if (!dt.Columns.Contains("GlassStyleDescription"))
			{
				dt.Columns.Add("GlassStyleDescription", typeof(string));
			}
			if (!dt.Columns.Contains("InvoiceDetailWPDoorInfoID"))
			{
				dt.Columns.Add("InvoiceDetailWPDoorInfoID", typeof(Int64));
			}
			if (!dt.Columns.Contains("WPGlassDescription"))
			{
				dt.Columns.Add("WPGlassDescription", typeof(string));
			}
			if (!dt.Columns.Contains("WPGlassInstallType"))
			{
				dt.Columns.Add("WPGlassInstallType", typeof(int));
			}
			if (!dt.Columns.Contains("WPOuterGlassNCodeName"))
			{
				dt.Columns.Add("WPOuterGlassNCodeName", typeof(string));
			}
			if (!dt.Columns.Contains("WPInnerGlassNCodeName"))
			{
				dt.Columns.Add("WPInnerGlassNCodeName", typeof(string));
			}
			if (!dt.Columns.Contains("WPGlassSpaceWidth"))
			{
				dt.Columns.Add("WPGlassSpaceWidth", typeof(string));
			}
			if (!dt.Columns.Contains("WPTotalActivityArea"))
			{
				dt.Columns.Add("WPTotalActivityArea", typeof(decimal));
			}
			if (!dt.Columns.Contains("WPTotalFixArea"))
			{
				dt.Columns.Add("WPTotalFixArea", typeof(decimal));
			}
			if (!dt.Columns.Contains("WPTotalArea"))
			{
				dt.Columns.Add("WPTotalArea", typeof(decimal));
			}

			// These flags record which optional ID columns are present, so the row loops read
			// those columns only when they exist. They can only become true when image loading is
			// on.
			bool isHasGlassStyle = false;
			bool isHasOpenMode = false;
			bool isHasPutMode = false;

			if (isLoadImage)
			{
				if (dt.Columns.Contains("GlassStyleID"))
				{
					isHasGlassStyle = true;
					if (!dt.Columns.Contains("GlassStyleImage"))
					{
						dt.Columns.Add("GlassStyleImage", typeof(byte[]));
					}
				}
				if (dt.Columns.Contains("OpenModeID"))
				{
					isHasOpenMode = true;
					if (!dt.Columns.Contains("OpenModeImage"))
					{
						dt.Columns.Add("OpenModeImage", typeof(byte[]));
					}
				}
				if (dt.Columns.Contains("PutModeID"))
				{
					isHasPutMode = true;
					if (!dt.Columns.Contains("PutModeImage"))
					{
						dt.Columns.Add("PutModeImage", typeof(byte[]));
					}
				}
			}

			Dictionary<string, string> dictParm = new Dictionary<string, string>();
			DataTable dtParm = new DataTable();
			dtParm.Columns.Add("BOMParmName", typeof(string));
			dtParm.Columns.Add("NCodeName", typeof(string));
			List<string> listParmColumn = new List<string>();

			DataView dvInvoiceItem = (DataView)SMCommonFunction.GetDisplayParm();
			if (isLoadImage)
			{
				// listParmColumn is filled through ref here. It stays empty otherwise, which makes
				// the parameter-collection loop below a no-op when image loading is off.
				SMCommonFunction.AddParmImgColumn(dt, dvInvoiceItem, ref listParmColumn);
			}

			string columnName = "";
			// The first row whose ParmCodeContent is '15' supplies the column name used later for
			// the GlassStyleDescription lookup.
			dr = dvInvoiceItem.Table.Select("ParmCodeContent='15'");
			if (dr.Length > 0)
			{
				columnName = dr[0]["ColumnName"].ToString().Trim();
			}

			string bomheaderids = "";
			string detailids = "";
			string ncodeids = "";
			string glassstyleids = "";
			string openmodeids = "";
			string putmodeids = "";

			// The first pass builds the ID lists for the batch queries. Duplicates are kept:
			// BOMHeaderID values 5, 5, 7 give "5,5,7". A detail ID is added only when it parses as
			// a long.
			foreach (DataRow row in dt.Rows)
			{
				string bomheaderid = row["BOMHeaderID"].ToString();
				string detailid = row["InvoiceDetailID"].ToString();
				string ncodeid = row["ItemNCodeID"].ToString();
				string glassstyleid = isHasGlassStyle ? row["GlassStyleID"].ToString() : "";
				string openmodeid = isHasOpenMode ? row["OpenModeID"].ToString() : "";
				string putmodeid = isHasPutMode ? row["PutModeID"].ToString() : "";

				long parsedDetailID;
				if (bomheaderid != "")
				{
					bomheaderids += (bomheaderids == "" ? "" : ",") + bomheaderid;
				}
				if (detailid != "" && long.TryParse(detailid, out parsedDetailID))
				{
					detailids += (detailids == "" ? "" : ",") + detailid;
				}
				if (ncodeid != "")
				{
					ncodeids += (ncodeids == "" ? "" : ",") + ncodeid;
				}
				if (glassstyleid != "")
				{
					glassstyleids += (glassstyleids == "" ? "" : ",") + glassstyleid;
				}
				if (openmodeid != "")
				{
					openmodeids += (openmodeids == "" ? "" : ",") + openmodeid;
				}
				if (putmodeid != "")
				{
					putmodeids += (putmodeids == "" ? "" : ",") + putmodeid;
				}

				foreach (string parmColumn in listParmColumn)
				{
					if (!dt.Columns.Contains(parmColumn))
					{
						continue;
					}

					string ncodeName = row[parmColumn].ToString().TrimEnd();
					if (ncodeName == "")
					{
						continue;
					}

					// The key joins the column and the value, so the same code name under two
					// columns gives two rows in dtParm. dictParm is used only as a set to stop
					// repeats. For example, column ColA with value X gives key "ColA-X".
					string key = parmColumn + "-" + ncodeName;
					if (dictParm.ContainsKey(key))
					{
						continue;
					}

					dictParm.Add(key, "");
					DataRow drParm = dtParm.NewRow();
					drParm["BOMParmName"] = parmColumn;
					drParm["NCodeName"] = ncodeName;
					dtParm.Rows.Add(drParm);
				}
			}

			dtParm.AcceptChanges();

			// An empty list becomes "0" so the later "InvoiceDetailID in (...)" filter is still
			// valid. The other ID lists are passed on without such a default.
			bomheaderids = bomheaderids == "" ? "0" : bomheaderids;
			detailids = detailids == "" ? "0" : detailids;

			if (dtParm.Rows.Count > 0)
			{
				// This runs only when at least one distinct parameter pair was collected.
				TSCommonData.DealParmImg(dtParm, listParmColumn, dt);
			}

			if (isLoadImage)
			{
				TSCommonData.SetSteelImage(dt);
			}

			Dictionary<long, string> dictWPFanSize = new Dictionary<long, string>();

			bool isHasNCodeColumn = false;
			DataView dvNCode = null;
			// The NCode view is loaded only when dt has the column named by the parameter row.
			if (dt.Columns.Contains(columnName))
			{
				isHasNCodeColumn = true;
				dvNCode = (DataView)SMCommonFunction.GetNCodeView();
			}

			// Door info for all detail IDs comes back in one call. The second pass then filters it
			// in memory row by row.
			DataTable dtDoorInfo = (DataTable)SMCommonFunction.GetInvoiceDetailWPDoorInfo(detailids);
			DataTable dtDetailImage = null;
			DataTable dtNCodeImage = null;

			if (isLoadImage)
			{
				// One batch holds the images keyed by detail ID and one holds those keyed by item
				// code ID. The per-row Select calls below search these tables instead of querying
				// once per row.
				dtDetailImage = (DataTable)TSCommonData.GetDetailImg(detailids, "", "", "");
				dtNCodeImage = (DataTable)TSCommonData.GetDetailImg("", ncodeids, "", "");
				TSCommonData.GetDetailImg("", glassstyleids, "", "");
				TSCommonData.GetDetailImg("", openmodeids, "", "");
				TSCommonData.GetDetailImg("", putmodeids, "", "");
			}

			// The second pass trims DetailDescription on every row, including rows that are then
			// skipped. Rows without a detail ID or an item code ID get nothing else.
			foreach (DataRow row in dt.Rows)
			{
				row["DetailDescription"] = row["DetailDescription"].ToString().Trim();

				string detailid = row["InvoiceDetailID"].ToString().TrimEnd();
				string ncodeid = row["ItemNCodeID"].ToString().TrimEnd();

				if (string.IsNullOrWhiteSpace(detailid))
				{
					continue;
				}
				if (string.IsNullOrWhiteSpace(ncodeid))
				{
					continue;
				}

				long detailID = Convert.ToInt64(detailid);
				long ncodeID = Convert.ToInt64(ncodeid);

				DataRow[] drImage = null;

				if (isLoadImage)
				{
					// Each image slot is matched on AccessoryBillID plus a file-name code, and
					// only the first match is used. The item image uses the item code table, and
					// the other slots use the detail table.
					drImage = dtDetailImage.Select("AccessoryBillID='" + detailID + "' and AccessoryFileName='2'");
					if (drImage.Length > 0)
					{
						row["InvoiceDetailImage"] = drImage[0]["ImageByte"];
					}

					drImage = dtDetailImage.Select("AccessoryBillID='" + detailID + "' and AccessoryFileName='3'");
					if (drImage.Length > 0)
					{
						row["InvoiceDetailGlassStyleImage"] = drImage[0]["ImageByte"];
					}

					drImage = dtDetailImage.Select("AccessoryBillID='" + detailID + "' and AccessoryFileName='4'");
					if (drImage.Length > 0)
					{
						row["InvoiceItemDrawImage"] = drImage[0]["ImageByte"];
					}

					drImage = dtNCodeImage.Select("AccessoryBillID='" + ncodeID + "' and AccessoryFileName='1'");
					if (drImage.Length > 0)
					{
						row["InvoiceItemImage"] = drImage[0]["ImageByte"];
					}

					drImage = dtDetailImage.Select("AccessoryBillID='" + detailID + "' and AccessoryFileName='10'");
					if (drImage.Length > 0)
					{
						row["WmfWindowPic"] = drImage[0]["ImageByte"];
					}

					drImage = dtDetailImage.Select("AccessoryBillID='" + detailID + "' and AccessoryFileName='11'");
					if (drImage.Length > 0)
					{
						row["WmfWindowLockPic"] = drImage[0]["ImageByte"];
					}

					drImage = dtDetailImage.Select("AccessoryBillID='" + detailID + "' and AccessoryFileName='12'");
					if (drImage.Length > 0)
					{
						row["WmfVerticalViewPic"] = drImage[0]["ImageByte"];
					}
				}

				if (isHasNCodeColumn)
				{
					// The description is the trimmed Description of the first NCode row with the
					// same name, or an empty string when no row matches. The cell is left
					// untouched when the name is blank.
					string ncodeName = row[columnName].ToString().TrimEnd();
					if (ncodeName != "")
					{
						drImage = dvNCode.Table.Select("NCodeName='" + ncodeName + "'");
						string temp_GlassStyleDescription = drImage.Length != 0 ? drImage[0]["Description"].ToString().Trim() : "";
						row["GlassStyleDescription"] = temp_GlassStyleDescription;
					}
				}

				if (isHasGlassStyle)
				{
					string glassstyleid = row["GlassStyleID"].ToString().TrimEnd();
					if (glassstyleid != "")
					{
						drImage = dtNCodeImage.Select("AccessoryBillID='" + Convert.ToInt64(glassstyleid) + "' and AccessoryFileName='1'");
						if (drImage.Length > 0)
						{
							row["GlassStyleImage"] = drImage[0]["ImageByte"];
						}
					}
				}

				if (isHasOpenMode)
				{
					string openmodeid = row["OpenModeID"].ToString().TrimEnd();
					if (openmodeid != "")
					{
						drImage = dtNCodeImage.Select("AccessoryBillID='" + Convert.ToInt64(openmodeid) + "' and AccessoryFileName='1'");
						if (drImage.Length > 0)
						{
							row["OpenModeImage"] = drImage[0]["ImageByte"];
						}
					}
				}

				if (isHasPutMode)
				{
					string putmodeid = row["PutModeID"].ToString().TrimEnd();
					if (putmodeid != "")
					{
						drImage = dtNCodeImage.Select("AccessoryBillID='" + Convert.ToInt64(putmodeid) + "' and AccessoryFileName='1'");
						if (drImage.Length > 0)
						{
							row["PutModeImage"] = drImage[0]["ImageByte"];
						}
					}
				}

				// Rows with no door-info match keep the new WP columns null and add nothing to the
				// fan-size dictionary.
				drImage = dtDoorInfo.Select(string.Format("InvoiceDetailID='{0}'", detailID));
				if (drImage.Length == 0)
				{
					continue;
				}

				row["WPGlassDescription"] = drImage[0]["GlassDescription"].ToString().Trim();
				row["WPGlassInstallType"] = drImage[0]["GlassInstallType"];
				row["WPOuterGlassNCodeName"] = drImage[0]["WPOuterGlassNCodeName"].ToString();
				row["WPInnerGlassNCodeName"] = drImage[0]["WPInnerGlassNCodeName"].ToString();
				row["WPGlassSpaceWidth"] = drImage[0]["GlassSpaceWidth"].ToString();

				long fanID = 0;
				// TryParse leaves fanID at 0 when parsing fails. A zero or negative ID is still
				// stored on the row but is not added to the dictionary.
				long.TryParse(drImage[0]["InvoiceDetailWPDoorInfoID"].ToString(), out fanID);
				row["InvoiceDetailWPDoorInfoID"] = fanID;

				if (fanID <= 0)
				{
					continue;
				}

				// The first WindowParmInfo seen for each fan ID is kept, and later rows with the
				// same ID are ignored.
				if (!dictWPFanSize.ContainsKey(fanID))
				{
					dictWPFanSize.Add(fanID, drImage[0]["WindowParmInfo"].ToString().TrimEnd());
				}
			}

			// Turns the collected fan IDs and their parameter strings into a table, which is
			// registered below under "窗扇尺寸".
			DataTable dtMax = TSCommonData.GetWPFanSize(dictWPFanSize);

			DataView dvCustomer = (DataView)TSCommonData.GetBOMDoorDetailCustomer4SM(bomheaderids);
			DataTable dtChildItem = dvCustomer.Table;

			// Simulated child-item data is filled in only when three things hold together: there
			// are no child rows, there is no template config, and BizObjID is 99999.
			if (dtChildItem.Rows.Count == 0 && e.ReportTemplateConfig == null && e.BizObjID == 99999)
			{
				Reporting2.SimulatedDataFiller.FillFromSimulation(2, ref dtChildItem);
			}

			if (isLoadImage)
			{
				TSCommonData.SetChildItemImage(dvCustomer.Table);
			}

			// The filter uses detailids, so it depends on the "0" default when no detail ID was
			// collected.
			DataView dvwlInvoiceItem = (DataView)ClientExcuteSQL.ExecuteViewQuery(1026200, "InvoiceDetailID in (" + detailids + ")");
			DataView dvItem = (DataView)SMCommonFunction.GetWP(detailids);
			DataView dvSet = (DataView)TSCommonData.GetWPSetting(detailids);
			DataView dvFan = (DataView)TSCommonData.GetDistrictFan(detailids);

			// DealWPArea runs only when settings rows came back.
			if (dvSet != null && dvSet.Count > 0)
			{
				TSCommonData.DealWPArea(dt, dvSet);
			}

			#region 生成报表中要用到的所有的DataTable
			// This is called only after every column and value on dt has been set.
			ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(e);

			// Each related table is registered under a report name. Some are also added to
			// e.DataSource. TableName is set before ToTable so that the copy carries the name.
			if (dvwlInvoiceItem != null)
			{
				((IReportParms)e.ReportParms).AddDataSource("窗型固定活动价格表", null, dvwlInvoiceItem.Table, null);
				dvwlInvoiceItem.Table.TableName = "窗型固定活动价格表";
				e.DataSource.Tables.Add(dvwlInvoiceItem.ToTable());
			}

			if (dvCustomer != null)
			{
				((IReportParms)e.ReportParms).AddDataSource("DataSet_10027_销售订单子物料明细", null, dtChildItem, null);
				// The child-item table's name is cleared before a copy of it is added to
				// e.DataSource.
				dtChildItem.TableName = "";
				e.DataSource.Tables.Add(dtChildItem.Copy());
			}

			// The fan-size and sub-window tables are only registered with the report parameters
			// and are not added to e.DataSource.
			if (dtMax != null)
			{
				((IReportParms)e.ReportParms).AddDataSource("窗扇尺寸", null, dtMax, null);
			}

			if (dvItem != null)
			{
				((IReportParms)e.ReportParms).AddDataSource("子窗物料名", null, dvItem.ToTable(), null);
			}

			if (dvSet != null)
			{
				((IReportParms)e.ReportParms).AddDataSource("玻璃设置", null, dvSet.Table, null);
				dvSet.Table.TableName = "玻璃设置";
				e.DataSource.Tables.Add(dvSet.ToTable());
			}

			if (dvFan != null)
			{
				((IReportParms)e.ReportParms).AddDataSource("扇信息", null, dvFan.Table, null);
				// This table is registered as "扇信息", but the copy added to e.DataSource is named
				// "扇主要信息".
				dvFan.Table.TableName = "扇主要信息";
				e.DataSource.Tables.Add(dvFan.ToTable());
			}
			#endregion
		}
	}
}
