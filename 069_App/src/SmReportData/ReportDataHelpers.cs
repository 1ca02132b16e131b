/*
 * Fills a report request's data before the report is drawn. It adds summary text columns to the
 * first source table, giving each row the running numbered lists built so far, and, for template
 * type 556, image columns filled from fetched image tables. It also looks up a glass style
 * description per row and loads child-item rows for the collected BOM header IDs. Finally it
 * registers the detail table and any child-item table as report data sources.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;

namespace SmReportData
{
    /// <summary>
    /// Holds one static routine for report data and a helper for adding columns.
    /// </summary>
    internal class ReportDataHelpers
    {
        #region 方法

        /// <summary>
        /// The argument is expected to be a RequestReportArgs and is cast directly. Throwing an
        /// exception with an empty message is how a user's "No" at the confirm prompt stops the
        /// preview.
        /// </summary>
        public static void PopulateReportData(object e)
        {
            RequestReportArgs args = (RequestReportArgs)e;
            // Images are fetched and image columns added only for template type 556. Every other
            // template skips both steps.
            bool loadImages = args.ReportTemplateTypeID == 556;
            args.Handled = true;

            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            DataTable detailTable = args.DataSource.Tables[0];
            DataView detailView = new DataView(detailTable);
            detailView.RowFilter = "InvoiceDetailID is not null";

            // An empty first table prompts the user ("no data source selected, all data will be
            // shown and it will be slow, continue?"), with "No" as the default button.
            if (detailTable.Rows.Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
            }

            // EnsureColumn adds each column only when it is missing, so a source that already has
            // one does not cause a duplicate-name error.
            EnsureColumn(detailTable, "DetailDescription_Total", typeof(string));
            EnsureColumn(detailTable, "DoorPriceAddMinusDesc_Total", typeof(string));
            EnsureColumn(detailTable, "DescriptionAndAddMinusDesc_Total", typeof(string));
            EnsureColumn(detailTable, "DetailParmDescription_Total", typeof(string));
            EnsureColumn(detailTable, "GlassStyleDescription", typeof(string));

            if (loadImages)
            {
                EnsureColumn(detailTable, "InvoiceDetailImage", typeof(byte[]));
                EnsureColumn(detailTable, "InvoiceItemImage", typeof(byte[]));
                EnsureColumn(detailTable, "InvoiceItemDrawImage", typeof(byte[]));
                EnsureColumn(detailTable, "InvoiceDetailGlassStyleImage", typeof(byte[]));
                EnsureColumn(detailTable, "T图示-TH1", typeof(byte[]));
                EnsureColumn(detailTable, "T图示-TH2", typeof(byte[]));
                EnsureColumn(detailTable, "T图示-TH3", typeof(byte[]));
            }

            #region 明细汇总

            // These strings build numbered lists joined by "\n". The three ID strings are
            // comma-separated lists used in later queries.
            string detailDescription = "";
            string descriptionAndAddMinus = "";
            string doorPriceAddMinus = "";
            string detailParmDescription = "";
            string bomHeaderIds = "";
            string invoiceDetailIds = "";
            string itemNCodeIds = "";
            int index = 1;

            foreach (DataRow row in detailTable.Rows)
            {
                string customBrand = row["CustomBrand"].ToString().TrimEnd();
                string invoiceDetailId = row["InvoiceDetailID"].ToString().TrimEnd();
                string description = row["Description"].ToString().TrimEnd();
                string bomHeaderId = row["BOMHeaderID"].ToString();
                string itemNCodeId = row["ItemNCodeID"].ToString();

                // Only rows with an InvoiceDetailID add a numbered entry and advance index. Other
                // rows still get the current totals written below.
                if (invoiceDetailId != "")
                {
                    string doorPriceDesc = row["DoorPriceAddMinusDesc"].ToString().TrimEnd();
                    string parmDescription = row["ParmDescription"].ToString().TrimEnd();

                    if (detailDescription != "")
                    {
                        detailDescription += "\n";
                    }
                    detailDescription = detailDescription + index + "、 " + description;

                    if (doorPriceAddMinus != "")
                    {
                        doorPriceAddMinus += "\n";
                    }
                    doorPriceAddMinus = doorPriceAddMinus + index + "、 " + doorPriceDesc;

                    if (descriptionAndAddMinus != "")
                    {
                        descriptionAndAddMinus += "\n";
                    }
                    descriptionAndAddMinus = descriptionAndAddMinus + index + "、 " + doorPriceDesc + "；" + description;

                    // The parameter list skips rows where both description and ParmDescription are
                    // empty, but the index still advances, so its numbers can have gaps.
                    if (description != "" || parmDescription != "")
                    {
                        if (detailParmDescription != "")
                        {
                            detailParmDescription += "\n";
                        }
                        detailParmDescription = detailParmDescription + index + "、 " + customBrand + "：" + description + ";" + parmDescription;
                    }

                    index++;
                }

                if (bomHeaderId != "")
                {
                    bomHeaderIds = bomHeaderIds + (bomHeaderIds == "" ? "" : ",") + bomHeaderId;
                }

                if (invoiceDetailId != "")
                {
                    invoiceDetailIds = invoiceDetailIds + (invoiceDetailIds == "" ? "" : ",") + invoiceDetailId;
                }

                if (itemNCodeId != "")
                {
                    itemNCodeIds = itemNCodeIds + (itemNCodeIds == "" ? "" : ",") + itemNCodeId;
                }

                // Each row gets the running totals so far, so only the last detail row holds the
                // full list. Example: descriptions A then B give row 1 "1、 A" and row 2 "1、 A\n2、
                // B".
                row["DetailParmDescription_Total"] = detailParmDescription;
                row["DetailDescription_Total"] = detailDescription;
                row["DoorPriceAddMinusDesc_Total"] = doorPriceAddMinus;
                row["DescriptionAndAddMinusDesc_Total"] = descriptionAndAddMinus;
            }

            #endregion

            #region 图片及玻璃款式

            DataTable detailImages = null;
            DataTable itemImages = null;
            if (loadImages)
            {
                detailImages = TSCommonData.GetDetailImg(invoiceDetailIds, "", "", "");
                itemImages = TSCommonData.GetDetailImg("", itemNCodeIds, "", "");
            }

            DataView nCodeView = SMCommonFunction.GetNCodeView();
            List<string> imageColumns = new List<string>();
            DataView displayParm = SMCommonFunction.GetDisplayParm();
            if (loadImages)
            {
                // This must run before the RowFilter below, which narrows displayParm to a single
                // parameter code.
                SMCommonFunction.AddParmImgColumn(detailTable, displayParm, ref imageColumns);
            }

            // If no display parameter matches, the column name stays "" and Columns.Contains
            // fails, so the loop skips the glass style lookup for every row.
            string glassStyleColumn = "";
            displayParm.RowFilter = "ParmCodeContent = 15";
            if (displayParm.Count > 0)
            {
                glassStyleColumn = displayParm[0]["ColumnName"].ToString().TrimEnd();
            }

            foreach (DataRow row in detailTable.Rows)
            {
                string invoiceDetailId = row["InvoiceDetailID"].ToString().TrimEnd();
                string itemNCodeId = row["ItemNCodeID"].ToString().TrimEnd();
                if (invoiceDetailId == "")
                {
                    continue;
                }

                if (loadImages)
                {
                    // Each image type is matched by AccessoryBillID and AccessoryFileName, and
                    // only the first matching row's ImageByte is used.
                    DataRow[] images = detailImages.Select("AccessoryBillID=" + invoiceDetailId + " and AccessoryFileName='2'");
                    if (images.Length > 0)
                    {
                        row["InvoiceDetailImage"] = images[0]["ImageByte"];
                    }

                    images = detailImages.Select("AccessoryBillID=" + invoiceDetailId + " and AccessoryFileName='3'");
                    if (images.Length > 0)
                    {
                        row["InvoiceDetailGlassStyleImage"] = images[0]["ImageByte"];
                    }

                    images = detailImages.Select("AccessoryBillID=" + invoiceDetailId + " and AccessoryFileName='4'");
                    if (images.Length > 0)
                    {
                        row["InvoiceItemDrawImage"] = images[0]["ImageByte"];
                    }

                    // The item image comes from the table fetched by ItemNCodeID, not by invoice
                    // detail ID.
                    if (itemNCodeId != "")
                    {
                        images = itemImages.Select("AccessoryBillID=" + itemNCodeId + " and AccessoryFileName='1'");
                        if (images.Length > 0)
                        {
                            row["InvoiceItemImage"] = images[0]["ImageByte"];
                        }
                    }
                }

                if (!row.Table.Columns.Contains(glassStyleColumn))
                {
                    continue;
                }

                string glassStyleName = row[glassStyleColumn].ToString().TrimEnd();
                if (glassStyleName == "")
                {
                    continue;
                }

                // Single quotes are doubled for the Select expression, so a name like O'Neil
                // becomes 'O''Neil'. A missing NCode gives an empty description.
                DataRow[] nCodeRows = nCodeView.Table.Select("NCodeName='" + glassStyleName.Replace("'", "''") + "'");
                row["GlassStyleDescription"] = nCodeRows.Length > 0 ? nCodeRows[0]["Description"].ToString().Trim() : "";
            }

            #endregion

            #region 子物料明细

            // With no BOM header IDs, "0" is passed so the query still receives a value.
            if (string.IsNullOrWhiteSpace(bomHeaderIds))
            {
                bomHeaderIds = "0";
            }

            DataView childItemView = TSCommonData.GetBOMDoorDetailCustomer4SM(bomHeaderIds);
            DataTable childItemTable = null;
            if (childItemView != null)
            {
                childItemTable = childItemView.Table;
                // Simulated rows are filled only when the query returns nothing, no template
                // config is set and BizObjID is 99999.
                if (childItemTable.Rows.Count == 0 && args.ReportTemplateConfig == null && args.BizObjID == 99999)
                {
                    Reporting2.SimulatedDataFiller.FillFromSimulation(2, ref childItemTable);
                }

                EnsureColumn(childItemTable, "ChildItemDescription", typeof(string));

                foreach (DataRow row in detailTable.Rows)
                {
                    string bomHeaderId = row["BOMHeaderID"].ToString().TrimEnd();
                    if (bomHeaderId != "")
                    {
                        // The view's filter is replaced for each detail row's BOMHeaderID.
                        // Matching child rows copy Description into ChildItemDescription, so rows
                        // sharing a header are simply rewritten.
                        childItemView.RowFilter = "BOMHeaderID = " + bomHeaderId;
                        foreach (DataRowView childRow in childItemView)
                        {
                            childRow["ChildItemDescription"] = childRow["Description"];
                        }
                    }
                }
            }

            #endregion

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            // The detail table is registered under the name at position 0 after the shared
            // data-source setup runs.
            args.ReportParms.AddDataSource(args.ReportParms.GetDataName(0), null, detailTable, null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(args, detailTable);

            if (childItemView != null)
            {
                args.ReportParms.AddDataSource("销售订单子物料明细", null, childItemTable, null);
                // The name is cleared and a copy is added, because a DataTable can belong to only
                // one DataSet. An empty name lets the DataSet assign its default table name.
                childItemTable.TableName = "";
                args.DataSource.Tables.Add(childItemTable.Copy());
            }
        }

        /// <summary>
        /// Adds the column only when no column of that name exists. An existing column is kept even
        /// if its type differs.
        /// </summary>
        private static void EnsureColumn(DataTable table, string columnName, Type columnType)
        {
            if (!table.Columns.Contains(columnName))
            {
                table.Columns.Add(columnName, columnType);
            }
        }

        #endregion
    }
}
