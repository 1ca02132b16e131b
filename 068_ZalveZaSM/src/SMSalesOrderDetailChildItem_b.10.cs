/*
 * Loads one sales-order detail line into this page, fills its fields when an existing record is
 * opened, opens dialogs that pick replenishment materials into the grid nig, and chooses the
 * picture whose stored conditions match the current door parameters. LoadDetail stores the detail
 * id, door header id, project, fan count, series and the nfo/nfp pair in page fields.
 * ShowMatchedPicture later reads nfo and nfp, so it depends on LoadDetail having run first.
 * SetFieldValue works only from the page parameters in nep and does nothing when the page is in
 * add mode.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using System.Data;
using ZalveZa.UIBase;
using ZalveZa.SM.Args;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailChildItem_b : ZalveZa.UIBase.UIPageBase
    {
        #region 打开填充或者生成明细
        /// <summary>
        /// Reads the invoice detail row for invoiceDetailID and the door header rows for productID,
        /// then copies their values into the page fields and the ngq and nen controls. When
        /// copyFlag is 1, the original order's references are written into the description, and the
        /// stored detail id is cleared.
        /// </summary>
        private void LoadDetail(long invoiceDetailID, long productID, long bomHeaderID, int itemStatus, int copyFlag)
        {
            string detailID;
            DataView myDV;
            DataView projectSQInfo;
            StringDict pageParam;
            DataRow projectInfo;
            DataRow projectSQInfo1;
            ItemInfoArgs args;
            string billCoding;
            string customerBrand;
            string description;
            string defaultDescription;

            // nje is detached while neo and the pricing settings are being filled, so neo's
            // initialisation event cannot call it part-way through loading. It is attached again
            // only after the price method and formula have been set.
            neo.onInitilizeCompleted -= new ZalveZa.SM.Controls.ItemValueChangedEventHandler(nje);

            detailID = invoiceDetailID.ToString();

            // The filter is built by concatenating the numeric id, so it contains only digits and
            // an optional sign.
            myDV = (DataView)nqb(80400,
                "DetailIndex,CustomBrand,ProjectID,InvoiceDetailID,InvoiceNo,ItemNCodeID,IsClosed,DoorComputePriceMethod,IsCustomDoor,ItemNCode,ItemNCodeName,DoorComputePriceMinArea,DefaultDoorPricePolicy,InvoiceQty," +
                "MeterialDiscountRate,DoorPricePolicy,DoorPriceQtyFormula,DoorComputePriceMinArea," +
                "DiscountRate,BillPrice,DoorPriceAddMinusDesc,DoorPriceAddMinus,TotalAmount,Description,IsSpecial,DoorComputePriceQty,DoorPriceAdjust,UOM," +
                "RoundAmount,RoundPrice,RepairPrincipal,RepairResion,RepairPrice,DoorComputePriceMethod,FactDoorComputePriceQty,BOMDoorStructHeaderID,MaterialAmount," +
                "BOMDoorStructHeaderID,BillCoding",
                "InvoiceDetailID=" + detailID);

            //填充门扇数
            projectSQInfo = (DataView)nqc(1001600, "BOMDoorHeaderID=" + productID.ToString());
            // The return value of this call is not kept.
            nqc(55201, "BOMHeaderID = " + productID);

            ner = myDV;
            neq = productID;
            nfg = invoiceDetailID;

            pageParam = new StringDict();
            pageParam.Add("BOMDoorHeaderID", productID.ToString());
            pageParam.Add("BOMHeaderID", bomHeaderID.ToString());
            nen.mPageParam = pageParam;
            noy(nen);
            nqf(nen);

            nom(neo, myDV[0].Row);
            // A null ProjectID becomes 0.
            nfd = myDV[0].Row["ProjectID"] == DBNull.Value ? 0L : Convert.ToInt64(myDV[0].Row["ProjectID"]);
            // The fan count is 0 when there is no door header row or DoorFanQty is null. For
            // example, a row with DoorFanQty 2 gives 2.
            nfe = projectSQInfo.Count == 0 || projectSQInfo[0].Row["DoorFanQty"] == DBNull.Value ? 0 : Convert.ToInt32(projectSQInfo[0].Row["DoorFanQty"]);
            nio(invoiceDetailID);
            nim(invoiceDetailID);

            projectInfo = null;
            projectSQInfo1 = null;
            // If there is no detail row, projectInfo stays null, and the args below carry null for
            // it. The same holds for projectSQInfo1 when no door header row exists.
            if (myDV.Count > 0)
            {
                projectInfo = myDV[0].Row;
            }
            if (projectSQInfo.Count > 0)
            {
                projectSQInfo1 = projectSQInfo[0].Row;
            }

            // The series id defaults to 0 when there is no header row or FactorySeriesID is null.
            nfc = projectSQInfo1 == null || projectSQInfo1["FactorySeriesID"] == DBNull.Value ? 0L : Convert.ToInt64(projectSQInfo1["FactorySeriesID"]);
            args = new ItemInfoArgs(projectInfo, projectSQInfo1);
            nou(ngq, args);
            nov(ngq, projectInfo);
            nwf(ngq, nwe(itemStatus));
            now(ngq, projectInfo["ItemNCodeID"]);

            // In copy mode, the note lists BillCoding first, CustomBrand second and Description
            // third. For example, A1, B2 and x give text with A1 in the first slot and B2 in the
            // second. nfg is then reset to 0, replacing the invoice detail id stored earlier.
            if (copyFlag == 1)
            {
                customerBrand = (string)nwg(projectInfo["CustomBrand"].ToString());
                billCoding = (string)nwg(projectInfo["BillCoding"].ToString());
                description = (string)nwg(projectInfo["Description"].ToString());

                defaultDescription = "原订单编码：{0}   原生产单号：{1}    原订单明细的备注：{2}    \n\r";
                defaultDescription = string.Format(defaultDescription, billCoding, customerBrand, description);

                nwi(ngq, defaultDescription);
                nfg = 0L;
            }

            npa(nen, Convert.ToInt32(projectInfo["DoorComputePriceMethod"]));
            npc(nen, projectInfo["DoorPriceQtyFormula"].ToString().Trim());

            neo.onInitilizeCompleted += new ZalveZa.SM.Controls.ItemValueChangedEventHandler(nje);

            // nfo and the out value nfp are kept for ShowMatchedPicture, which walks nfo's rows
            // and reads pictures through nfp.
            nfo = nln(nqi(neo), out nfp);

            // A null IsClosed counts as false.
            nfb = projectInfo["IsClosed"] != DBNull.Value && Convert.ToBoolean(projectInfo["IsClosed"]);
            // The two check boxes are always set to opposite states from IsCustomDoor.
            nhx.Checked = !Convert.ToBoolean(projectInfo["IsCustomDoor"]);
            nhw.Checked = Convert.ToBoolean(projectInfo["IsCustomDoor"]);

            nku(myDV[0].Row["BOMDoorStructHeaderID"] == DBNull.Value ? 0L : Convert.ToInt64(myDV[0].Row["BOMDoorStructHeaderID"]));
        }
        #endregion

        #region Form事件
        /// <summary>
        /// 替换补货处理所使的物料操作
        /// </summary>
        private void btnMaterialReplenish_Click(object sender, EventArgs e)
        {
            try
            {
                // If CustomerNCodeID is missing or not numeric, TryParse leaves 0, so the query
                // filters on CustomerNCodeID = 0.
                long customerNCodeID;
                long.TryParse(nep["CustomerNCodeID"], out customerNCodeID);

                DataTable dt = ((DataView)nqb(80301, "BOMHeaderID,InvoiceDetailID"
                    , "InvoiceDetailID is not null and BOMHeaderID is not null and CustomerNCodeID = " + customerNCodeID)).Table;
                string theBOMHeaderIDStr = "";
                string theInvoiceDetailIDStr = "";

                // Builds two comma-separated lists in the same row order, so position i in each
                // list comes from the same row. For example, rows (BOM 5, detail 9) and (BOM 7,
                // detail 11) give "9,11" and "5,7". With no rows, both lists stay empty.
                foreach (DataRow dr in dt.Rows)
                {
                    if (theInvoiceDetailIDStr != "")
                    {
                        theInvoiceDetailIDStr += ",";
                    }
                    theInvoiceDetailIDStr += dr["InvoiceDetailID"].ToString();

                    if (theBOMHeaderIDStr != "")
                    {
                        theBOMHeaderIDStr += ",";
                    }
                    theBOMHeaderIDStr += dr["BOMHeaderID"].ToString();
                }

                StringDict param = new StringDict();
                param.Add("_BizObjID", "10070");
                param.Add("BOMHeaderIDStr", theBOMHeaderIDStr);
                param.Add("InvoiceDetailIDStr", theInvoiceDetailIDStr);
                SMInvoiceMeterialList4Replenish_q query = new SMInvoiceMeterialList4Replenish_q(param);
                // The dialog is modal, and any selection it raises reaches
                // MaterialReplenishQuery_Query before ShowDialog returns.
                query.Query += new BOMDoorDetailCustomerEventHandle(MaterialReplenishQuery_Query);
                query.ShowDialog();
            }
            catch (Exception ex)
            {
                // Any failure while building the query or showing the dialog is reported to the
                // user instead of being rethrown.
                ShowExceptionMsg(ex);
            }
        }

        /// <summary>
        /// Imports the table taken from the event args into the grid nig. An exception from the
        /// cast or the import is caught and shown.
        /// </summary>
        private void MaterialReplenishQuery_Query(object sender, MMBOMDoorDetailCustomerArgs e)
        {
            try
            {
                ((ZalveZa.UIControl.TSDataGridView)nig).ImportData((DataTable)nwk(e));
            }
            catch (Exception ex)
            {
                ShowExceptionMsg(ex);
            }
        }
        #endregion

        #region 私有函数
        /// <summary>
        /// 打开补货处理的物料页面
        /// </summary>
        private void OpenptMaterialManage()
        {
            // The dialog is opened for the BOMHeaderID in the current page parameters. Its result
            // is delivered to MaterialQry_OpenResult.
            StringDict param = new StringDict();
            param.Add("_BizObjID", "10071");
            param.Add("BOMHeaderID", nep["BOMHeaderID"]);

            nfu = new ZalveZa.SM.Presentation.BOMDoorDetailCustomer4Replenish_Query(param, this.Controls);
            nwm(nfu, new ZalveZa.Presentation.UIOpenResultEventHandler(MaterialQry_OpenResult));

            // nig is passed to nwo only when nwn() returns true.
            if (nwn())
            {
                nwo(nfu, new Control[] { nig });
            }

            nwp(nfu);
        }

        private void MaterialQry_OpenResult(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            try
            {
                // The result object is built around nig, so the chosen rows are tied to that grid.
                nwq(e, new BOMDoorDetailCustomer4Replenish_Result(nig));
            }
            catch (Exception exc)
            {
                ShowExceptionMsg(exc);
            }
        }

        private void RefreshFormAfterClosed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the trimmed ProgramID of the first matching row. An empty id, or no matching
        /// row, gives an empty string. A non-numeric id is parsed as 0 by TryParse.
        /// </summary>
        private String GetMaterialCode(String itemNCodeID)
        {
            DataView dv;
            String result = "";
            if (itemNCodeID == "")
            {
                return result;
            }

            long itemID;
            long.TryParse(itemNCodeID, out itemID);

            dv = (DataView)nqc(1220600, " ItemNCodeID = " + itemID);

            if (dv.Count <= 0)
            {
                return result;
            }
            result = dv[0]["ProgramID"].ToString().Trim();
            return result;
        }

        private void SetFieldValue()
        {
            long itemNCodeID;
            DataView myDV;
            DataView dv1;
            DataView dv2;
            ItemInfoArgs args;

            nwr("开始SetFieldValue", enActionTime.Action);

            // In add mode, nothing is read. Otherwise every key is converted from nep, and
            // Convert.ToInt64 throws if a key holds a non-numeric value.
            if (nep["_PageStatus"] != "_Add")
            {
                nmb(nhp, true);

                nfk = Convert.ToInt64(nep["_PKeyValue"]);
                neq = Convert.ToInt64(nep["BOMDoorHeaderID"]);
                nfj = Convert.ToInt64(nep["BOMHeaderID"]);
                itemNCodeID = Convert.ToInt64(nep["ItemNCodeID"]);

                nwr("开始SetFieldValue_01", enActionTime.Action);

                myDV = (DataView)nqb(80400,
                    "\r\nCustomBrand,WPDoorStructSeriesID,InvoiceDetailWPDoorInfoID,DefaultDoorPricePolicy,DefaultDoorPricePolicy,InvoiceQty," +
                    "\r\nMeterialDiscountRate,DoorPricePolicy,DoorPriceQtyFormula,DoorComputePriceMinArea,DiscountRate,BillPrice,DoorPriceAddMinusDesc," +
                    "\r\nDoorPriceAddMinus,TotalAmount,Description,IsSpecial,DoorComputePriceQty,DoorPriceAdjust,UOM,RoundAmount,RoundPrice,RepairPrincipal,RepairResion," +
                    "\r\nRepairPrice,DoorComputePriceMethod,FactDoorComputePriceQty,MaterialAmount,DetailIndex", "InvoiceDetailID=" + nfk);

                nwr("开始SetFieldValue_02", enActionTime.Action);

                dv1 = (DataView)nqb(1001600,
                    "\r\n                ProjectID,DoorFanQty,ItemPropertyFullName,DoorComputePriceMethod,DoorPriceQtyFormula", "BOMDoorHeaderID=" +
                    neq);

                nwr("开始SetFieldValue_03", enActionTime.Action);

                // Controls are filled only when the detail row exists. The header row handed to
                // ItemInfoArgs is null when dv1 is empty.
                if (myDV.Count > 0)
                {
                    nwr("开始SetFieldValue_04", enActionTime.Action);
                    neo.ItemValue = itemNCodeID;
                    nwr("开始SetFieldValue_04_1", enActionTime.Action);
                    nhp.Text = myDV[0]["CustomBrand"].ToString().Trim();
                    nwr("开始SetFieldValue_05", enActionTime.Action);
                    nwr("开始SetFieldValue_06", enActionTime.Action);
                    nwr("开始SetFieldValue_07", enActionTime.Action);
                    nwr("开始SetFieldValue_07_1", enActionTime.Action);
                    args = new ItemInfoArgs(myDV[0].Row, dv1.Count > 0 ? dv1[0].Row : null);
                    nou(ngq, args);
                    nwr("开始SetFieldValue_07_2", enActionTime.Action);
                    nov(ngq, myDV[0].Row);
                    nwr("开始SetFieldValue_07_3", enActionTime.Action);
                    now(ngq, (object)itemNCodeID);
                    nwr("开始SetFieldValue_08", enActionTime.Action);
                    nwr("开始SetFieldValue_09", enActionTime.Action);

                    // Each subject row is appended as "name:price*qty=amount；", with SubjectPrice
                    // placed before SubjectPriceQty. For example, price 2, quantity 3 and amount 6
                    // give "A:2*3=6；". Values pass through float, so "2.50" is written as 2.5.
                    dv2 = (DataView)nws("\r\nselect WPSubjectName,SubjectPriceQty,SubjectPrice,SubjectAmount\r\nfrom SMInvoiceDetailWPSubject \r\nwhere \r\nInvoiceDetailID=" + nfk);
                    if (dv2.Count > 0)
                    {
                        int length = dv2.Count;
                        string definitions = "";
                        for (int i = 0; i < length; i++)
                        {
                            string definitionName1 = dv2[i]["WPSubjectName"].ToString();
                            string productQty1 = Convert.ToSingle(dv2[i]["SubjectPriceQty"].ToString()).ToString();
                            string priceQty1 = Convert.ToSingle(dv2[i]["SubjectPrice"].ToString()).ToString();
                            string amount1 = Convert.ToSingle(dv2[i]["SubjectAmount"].ToString()).ToString();
                            definitions += string.Format("{0}:{1}*{2}={3}；",
                                definitionName1,
                                priceQty1,
                                productQty1,
                                amount1
                                );
                        }
                        // The subject summary is written only when at least one subject row
                        // exists, otherwise ngq's text is left unchanged.
                        nwv(ngq, definitions);
                    }
                }
            }

            nwr("结束SetFieldValue", enActionTime.Action);
        }
        #endregion

        #region 图档相关
        private void ShowMatchedPicture(long detailID)
        {
            // When there are no candidate pictures, the method returns without clearing the
            // picture currently shown in nhd.
            DataTable pictureTable = (DataTable)nvf(nlo(nfp));
            if (pictureTable.Rows.Count == 0)
            {
                return;
            }

            DataTable parmValueTable = null;
            // The parameter values currently entered in nen are read before matching.
            nen.GetParmValueTable(out parmValueTable);
            nlq(parmValueTable);

            bool isMatched = true;
            int count = pictureTable.Rows.Count;
            // Returns on the first matching row. A picture matches only when every parameter row
            // in nfo has a value row and nlp accepts the comparison. If nfo has no rows, the first
            // picture matches.
            for (int i = 0; i < count; i++)
            {
                DataRow pictureRow = pictureTable.Rows[i];
                isMatched = true;

                foreach (DataRow parmRow in nfo.Rows)
                {
                    string parmID = (string)nwg(parmRow["BOMDoorParmID"].ToString());
                    // parmID is placed in the filter without quotes, so the expression only works
                    // when the id is numeric.
                    DataRow[] valueRows = parmValueTable.Select("BOMDoorParmID = " + parmID);
                    if (valueRows.Length == 0)
                    {
                        isMatched = false;
                        break;
                    }

                    DataRow valueRow = valueRows[0];
                    string columnName = (string)nwg(valueRow["ColumnName"].ToString());
                    string parmValue = (string)nwg(valueRow["BOMParmValue"].ToString());
                    int dbType = Convert.ToInt32(valueRow["DoorParmDBType"]);
                    // The comparison operator sits in a sibling column. For example, ColumnName
                    // "Width" reads both "Width" and "Width_Operator".
                    int operatorType = Convert.ToInt32(pictureRow[columnName + "_Operator"]);
                    string pictureValue = (string)nwg(pictureRow[columnName].ToString());

                    if (!nlp(operatorType, pictureValue, parmValue, dbType))
                    {
                        isMatched = false;
                        break;
                    }
                }

                if (isMatched)
                {
                    // The search stops at the first match. If the matching row has no image bytes,
                    // it is treated as no match.
                    byte[] data = pictureRow["WPPictureSerialize"] as byte[];
                    if (data != null)
                    {
                        noi(nhd, nwy(data, nfq, nfr, nfs, nft));
                    }
                    else
                    {
                        isMatched = false;
                    }
                    break;
                }
            }

            // When no row matched, or the match had no bytes, the picture in nhd is cleared by
            // passing an empty string to nnx.
            if (!isMatched)
            {
                nnx(nhd, "");
            }
        }
        #endregion
    }
}
