/*
 * Implements the toolbar actions of the door detail page: saving, running and rerunning the
 * material calculation, switching the formula tab's mode, stepping through the detail rows and
 * matching a door picture to the current parameters. Save and calculate both log the parameter
 * values on a background thread and then write the door detail through SaveBOMDoorInfo; save also
 * stores the auto-calculate flag, submits the formula details, stores the drawing and calls
 * ShowDoorPicture. Navigation copies keys from a chosen row of m_lstDetail into m_PageParm and
 * reruns InitForm. ShowDoorPicture calls GetPictureParm, GetPictureDetail, SetPictureSize,
 * CheckParmCondition and SavePicture in that order.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using CYSAREX.Data.Contants;
using TS.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.SM.CommonFunction;
using ZalveZa.SM.Controls;
using ZalveZa.SM.ParmModule;
using ZalveZa.Styles;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.WP;
using TSBillParmPanelEx = ZalveZa.CM.ParmModule.TSBillParmPanelEx;

namespace ZalveZa.SM
{
    public partial class SMBOMDoorDetailCustomer
    {
        /// <summary>
        /// 页面开始显示前的处理
        /// </summary>
        public override void PreShowPage()
        {
            // Runs the base preparation, then raises the page-ready event with fresh arguments.
            base.PreShowPage();

            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }

        /// <summary>
        /// 主题颜色改变触发的事件
        /// </summary>
        public override void TSStyleChanged()
        {
            // The constructor also calls this, so the toolbar and page colours are set before the
            // page is shown.
            base.TSStyleChanged();

            Color currcolor = CustomStyle.ColorAppBack;//获取当前设置的主题颜色

            this.toolStrip1.BackColor = currcolor; //工具栏的颜色

            this.BackColor = currcolor;
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The logging and SaveBOMDoorInfo run only when the parameter panel exists; the
                // auto-calculate flag, formula submit and picture steps below run either way.
                if (m_TSPnlParm != null)
                {
                    DataView dvParm = (DataView)m_TSPnlParm.GetParmValues2Dataview();
                    // Logging is skipped when the panel returns no parameter rows, but the door
                    // info is still saved.
                    if (dvParm.Count != 0)
                    {
                        string customBrand = string.Empty;
                        string invoiceName = string.Empty;
                        //客户和单据编码
                        long lngInvoiceDetailID = 0;
                        // An unparsable key leaves the detail id at 0 for the lookup.
                        long.TryParse(this.m_PageParm["_PKeyValue"], out lngInvoiceDetailID);
                        DataView tmpDvParm = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceName,CustomBrand", "InvoiceDetailID=" + lngInvoiceDetailID);
                        if (tmpDvParm.Count != 0)
                        {
                            customBrand = tmpDvParm[0].Row["CustomBrand"].ToString();
                            invoiceName = tmpDvParm[0].Row["InvoiceName"].ToString();
                        }

                        // When the lookup finds no row or blank values, the invoice number key and
                        // the detail key are logged instead.
                        if (string.IsNullOrWhiteSpace(invoiceName))
                            invoiceName = this.m_PageParm["_ParentPKeyValue"];

                        if (string.IsNullOrWhiteSpace(customBrand))
                            customBrand = this.m_PageParm["_PKeyValue"];

                        // The log is written on a separate thread so the click handler goes on
                        // without waiting for it; the thread runs SaveLog4ParmInfo on its own
                        // SMSaveLog instance holding these values.
                        System.Threading.Thread th = new System.Threading.Thread(new ZalveZa.SM.CommonFunction.SMSaveLog
                        {
                            strCustomBrand = customBrand,
                            strInvoiceName = invoiceName,
                            dvParm = dvParm,
                            strModule = this.m_PageParm.ContainsKey("_ModuleLog") ? m_PageParm["_ModuleLog"] : "公式算料",
                            strLogDescription = "保存参数值"
                        }.SaveLog4ParmInfo);
                        th.Start();
                    }

                    this.SaveBOMDoorInfo();
                }

                // One-row table with the header id and the checkbox state, passed to ExecuteSP
                // with the number 1001804.
                DataTable dtAutoCalculate = new DataTable();
                dtAutoCalculate.Columns.Add("BOMDoorHeaderID", typeof(long));
                dtAutoCalculate.Columns.Add("ApproveAutoCalculate", typeof(bool));
                DataRow drAutoCalculate = dtAutoCalculate.NewRow();
                drAutoCalculate["BOMDoorHeaderID"] = this.m_PageParm["BOMDoorHeaderID"];
                drAutoCalculate["ApproveAutoCalculate"] = this.cbIsAutoCalculate.Checked;
                dtAutoCalculate.Rows.Add(drAutoCalculate);
                dtAutoCalculate.AcceptChanges();

                DataView dvResult = null;
                DataSet dsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001804, dtAutoCalculate, ref dvResult, ref dsResult);

                //保存明细
                m_TSTabFormula4Bill.MultiSubmitDetail();
                // Rebuilds the calculation after the details have been submitted.
                m_TSTabFormula4Bill.ReBuildCaculate();

                // The drawing is stored only when the control exists and returns an image, as
                // zipped bytes with type "4" under the detail key; Convert.ToInt64 throws on a
                // non-numeric key.
                if (m_ucSLDrawItemDisplay != null)
                {
                    Image imgDraw = m_ucSLDrawItemDisplay.GetDrawImage();
                    if (imgDraw != null)
                    {
                        byte[] bytDraw = CommonFuntion.GetZippedBytesFromImage(imgDraw);
                        CommonHelper.SaveImageByNCodeID(Convert.ToInt64(this.m_PageParm["_PKeyValue"]), bytDraw, "4", true);
                    }
                }

                // Matches and stores the door picture from the panel's current parameter values.
                this.ShowDoorPicture(this.m_NCodeItemID);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 保存门的明细信息
        /// </summary>
        private void SaveBOMDoorInfo()
        {
            DataRowView drvDetail = null;
            long lngInvoiceDetailID = 0;
            long.TryParse(this.m_PageParm["_PKeyValue"], out lngInvoiceDetailID);
            // Only the first detail row is used, and when there is none nothing is saved.
            DataView dvDetail = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(80400, "InvoiceDetailID=" + lngInvoiceDetailID);
            if (dvDetail.Count <= 0)
                return;

            drvDetail = dvDetail[0];

            string strParmCode = "";
            string strParmValue = "";
            string strParmIsVerify = "";
            // The panel supplies the parameter codes, values and verify flags as strings.
            m_TSPnlParm.GetParmValuesStr(out strParmCode, out strParmValue, out strParmIsVerify);

            // SessionID, LoginName and FactDoorComputePriceQty are declared but not set in this
            // method, so they reach the procedure as DBNull.
            DataTable dtDoor = new DataTable();
            dtDoor.Columns.Add("SessionID", typeof(long));
            dtDoor.Columns.Add("LoginName", typeof(string));
            dtDoor.Columns.Add("InvoiceNo", typeof(long));
            dtDoor.Columns.Add("InvoiceDetailID", typeof(long));
            dtDoor.Columns.Add("BOMHeaderID", typeof(long));
            dtDoor.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtDoor.Columns.Add("ItemNCodeID", typeof(long));
            dtDoor.Columns.Add("InvoiceQty", typeof(decimal));
            dtDoor.Columns.Add("DoorPricePolicy", typeof(decimal));
            dtDoor.Columns.Add("DoorComputePriceQty", typeof(decimal));
            dtDoor.Columns.Add("DoorPriceAddMinus", typeof(decimal));
            dtDoor.Columns.Add("DiscountRate", typeof(decimal));
            dtDoor.Columns.Add("OriginalBillPrice", typeof(decimal));
            dtDoor.Columns.Add("OriginalTotalAmount", typeof(decimal));
            dtDoor.Columns.Add("OriginalDiscountAmount", typeof(decimal));
            dtDoor.Columns.Add("Description", typeof(string));
            dtDoor.Columns.Add("DoorPriceAddMinusDesc", typeof(string));
            dtDoor.Columns.Add("BOMParmCode", typeof(string));
            dtDoor.Columns.Add("BOMDoorParmValue", typeof(string));
            dtDoor.Columns.Add("BOMDoorParmIsVerifyStr", typeof(string));
            dtDoor.Columns.Add("IsNeedUpdateBOMDoor", typeof(bool));
            dtDoor.Columns.Add("IsSpecial", typeof(bool));
            dtDoor.Columns.Add("DoorPriceAdjust", typeof(decimal));
            dtDoor.Columns.Add("FactDoorComputePriceQty", typeof(decimal));

            DataRow drDoor = dtDoor.NewRow();
            drDoor["InvoiceNo"] = this.m_PageParm["_ParentPKeyValue"];
            // Empty ids are left DBNull, since an empty string can't be stored in a long column.
            if (this.m_PageParm["_PKeyValue"] != "")
                drDoor["InvoiceDetailID"] = this.m_PageParm["_PKeyValue"];
            if (this.m_PageParm["BOMHeaderID"] != "")
                drDoor["BOMHeaderID"] = this.m_PageParm["BOMHeaderID"];
            if (this.m_PageParm["BOMDoorHeaderID"] != "")
                drDoor["BOMDoorHeaderID"] = this.m_PageParm["BOMDoorHeaderID"];
            drDoor["ItemNCodeID"] = this.m_PageParm["ItemNCodeID"];
            // Price, quantity and description fields are copied unchanged from the stored detail
            // row.
            drDoor["InvoiceQty"] = drvDetail["InvoiceQty"];
            drDoor["DoorPricePolicy"] = drvDetail["DoorPricePolicy"];
            drDoor["DoorComputePriceQty"] = drvDetail["DoorComputePriceQty"];
            drDoor["DoorPriceAddMinus"] = drvDetail["DoorPriceAddMinus"];
            drDoor["DiscountRate"] = drvDetail["DiscountRate"];
            drDoor["OriginalBillPrice"] = drvDetail["OriginalBillPrice"];
            drDoor["OriginalTotalAmount"] = drvDetail["OriginalTotalAmount"];
            drDoor["OriginalDiscountAmount"] = drvDetail["OriginalDiscountAmount"];
            drDoor["Description"] = drvDetail["Description"];
            drDoor["DoorPriceAddMinusDesc"] = drvDetail["DoorPriceAddMinusDesc"];
            drDoor["BOMParmCode"] = strParmCode;
            drDoor["BOMDoorParmValue"] = strParmValue;
            drDoor["BOMDoorParmIsVerifyStr"] = strParmIsVerify;
            // Always asks the procedure to update the BOM door.
            drDoor["IsNeedUpdateBOMDoor"] = 1;
            drDoor["IsSpecial"] = drvDetail["IsSpecial"];
            drDoor["DoorPriceAdjust"] = drvDetail["DoorPriceAdjust"];
            dtDoor.Rows.Add(drDoor);
            dtDoor.AcceptChanges();

            DataView dvResult = null;
            DataSet dsResult = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000117, dtDoor, ref dvResult, ref dsResult);
        }

        /// <summary>
        /// 重新算料
        /// </summary>
        private void btnReCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                // The details are submitted and the calculation rebuilt before the recalculation
                // request, and the tab is queried again afterwards to show the result.
                m_TSTabFormula4Bill.MultiSubmitDetail();
                m_TSTabFormula4Bill.ReBuildCaculate();

                DataTable dtReCal = new DataTable();
                dtReCal.Columns.Add("InvoiceDetailID", typeof(long));
                dtReCal.Columns.Add("BOMHeaderID", typeof(long));
                dtReCal.Columns.Add("IsReCal", typeof(bool));
                dtReCal.Columns.Add("SessionID", typeof(long));
                dtReCal.Columns.Add("LoginName", typeof(string));
                DataRow drReCal = dtReCal.NewRow();
                // The DataRow converts the string keys to the long columns; a non-numeric value
                // throws and is reported by the catch.
                drReCal["InvoiceDetailID"] = this.m_PageParm["_PKeyValue"];
                drReCal["BOMHeaderID"] = this.m_PageParm["BOMHeaderID"];
                // IsReCal is set to 1, while SessionID and LoginName stay DBNull.
                drReCal["IsReCal"] = 1;
                dtReCal.Rows.Add(drReCal);
                dtReCal.AcceptChanges();

                DataView dvResult = null;
                DataSet dsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(271506, dtReCal, ref dvResult, ref dsResult);

                m_TSTabFormula4Bill.PerformAllQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 执行算料
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_TSPnlParm != null)
                {
                    // Same logging and fallbacks as btnSave_Click with a different log
                    // description; unlike save, no auto-calculate flag, formula submit or picture
                    // step follows.
                    DataView dvParm = (DataView)m_TSPnlParm.GetParmValues2Dataview();
                    if (dvParm.Count != 0)
                    {
                        string customBrand = string.Empty;
                        string invoiceName = string.Empty;
                        //客户和单据编码
                        long lngInvoiceDetailID = 0;
                        long.TryParse(this.m_PageParm["_PKeyValue"], out lngInvoiceDetailID);
                        DataView tmpDvParm = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceName,CustomBrand", "InvoiceDetailID=" + lngInvoiceDetailID);
                        if (tmpDvParm.Count != 0)
                        {
                            customBrand = tmpDvParm[0].Row["CustomBrand"].ToString();
                            invoiceName = tmpDvParm[0].Row["InvoiceName"].ToString();
                        }

                        if (string.IsNullOrWhiteSpace(invoiceName))
                            invoiceName = this.m_PageParm["_ParentPKeyValue"];

                        if (string.IsNullOrWhiteSpace(customBrand))
                            customBrand = this.m_PageParm["_PKeyValue"];

                        System.Threading.Thread th = new System.Threading.Thread(new ZalveZa.SM.CommonFunction.SMSaveLog
                        {
                            strCustomBrand = customBrand,
                            strInvoiceName = invoiceName,
                            dvParm = dvParm,
                            strModule = this.m_PageParm.ContainsKey("_ModuleLog") ? m_PageParm["_ModuleLog"] : "公式算料",
                            strLogDescription = "执行算料"
                        }.SaveLog4ParmInfo);
                        th.Start();
                    }

                    this.SaveBOMDoorInfo();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnEditMode_Click(object sender, EventArgs e)
        {
            try
            {
                // In formula mode the tab comes to the front, the mode buttons swap and the
                // parameter area is shown.
                m_TSTabFormula4Bill.M_FormulaPageMode = FormulaPageMode.FormulaMode;
                m_TSTabFormula4Bill.BringToFront();
                m_TSTabFormula4Bill.SwitchPageMode();

                btnEditMode.Visible = false;
                btnItemMode.Visible = true;
                m_pnlRef.Visible = true;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void btnItemMode_Click(object sender, EventArgs e)
        {
            try
            {
                // Item mode only swaps the buttons and switches the tab; the parameter area keeps
                // its current visibility.
                m_TSTabFormula4Bill.M_FormulaPageMode = FormulaPageMode.EditItemMode;

                btnEditMode.Visible = true;
                btnItemMode.Visible = false;

                m_TSTabFormula4Bill.SwitchPageMode();
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        //第一张
        private void btnFirst_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty list and the first row being current show the same message.
                if (m_lstDetail.Count == 0)
                {
                    WinFunction.ShowNormalMessage("已经是第一张");
                    return;
                }

                if (m_lstDetail[0]["InvoiceDetailID"].ToString() == m_PageParm["_PKeyValue"])
                {
                    WinFunction.ShowNormalMessage("已经是第一张");
                    return;
                }

                // Copies the row's keys into m_PageParm, which InitForm and the save handlers read
                // afterwards.
                string strInvoiceNo = m_lstDetail[0]["InvoiceNo"].ToString();
                string strInvoiceDetailID = m_lstDetail[0]["InvoiceDetailID"].ToString();
                string strBOMHeaderID = m_lstDetail[0]["BOMHeaderID"].ToString();
                string strBOMDoorHeaderID = m_lstDetail[0]["BOMDoorHeaderID"].ToString();
                string strItemNCodeID = m_lstDetail[0]["ItemNCodeID"].ToString();

                m_PageParm["_ParentPKeyValue"] = strInvoiceNo;
                m_PageParm["_PKeyValue"] = strInvoiceDetailID;
                m_PageParm["ItemNCodeID"] = strItemNCodeID;
                m_PageParm["BOMHeaderID"] = strBOMHeaderID;
                m_PageParm["BOMDoorHeaderID"] = strBOMDoorHeaderID;

                // The door info id is copied only when the column exists and holds a value above
                // 0; otherwise an earlier value in m_PageParm stays.
                if (m_lstDetail.Count > 0 && m_lstDetail[0].Table.Columns.Contains("InvoiceDetailWPDoorInfoID"))
                {
                    Int64 lngWPDWInfoID = m_lstDetail[0]["InvoiceDetailWPDoorInfoID"] == System.DBNull.Value ? 0 : Convert.ToInt64(m_lstDetail[0]["InvoiceDetailWPDoorInfoID"]);
                    if (lngWPDWInfoID > 0)
                    {
                        if (m_PageParm.ContainsKey("InvoiceDetailWPDoorInfoID"))
                            m_PageParm["InvoiceDetailWPDoorInfoID"] = lngWPDWInfoID.ToString();
                        else
                            m_PageParm.Add("InvoiceDetailWPDoorInfoID", lngWPDWInfoID.ToString());
                    }
                }

                // Reloads the page for the newly selected row.
                this.InitForm();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        //上一张
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_lstDetail.Count == 0)
                {
                    WinFunction.ShowNormalMessage("已经是第一张");
                    return;
                }

                if (m_lstDetail[0]["InvoiceDetailID"].ToString() == m_PageParm["_PKeyValue"])
                {
                    WinFunction.ShowNormalMessage("已经是第一张");
                    return;
                }

                int intIndex = 0;
                // Finds the current row's position minus one, and with duplicate keys the last
                // match wins; if the current key isn't in the list, intIndex stays 0 and the first
                // row loads. Example: ids 11, 12, 13 with 13 current give index 1, the row for 12.
                for (int i = 0; i < m_lstDetail.Count; i++)
                {
                    if (m_lstDetail[i]["InvoiceDetailID"].ToString() == m_PageParm["_PKeyValue"])
                        intIndex = i - 1;
                }

                string strInvoiceNo = m_lstDetail[intIndex]["InvoiceNo"].ToString();
                string strInvoiceDetailID = m_lstDetail[intIndex]["InvoiceDetailID"].ToString();
                string strBOMHeaderID = m_lstDetail[intIndex]["BOMHeaderID"].ToString();
                string strBOMDoorHeaderID = m_lstDetail[intIndex]["BOMDoorHeaderID"].ToString();
                string strItemNCodeID = m_lstDetail[intIndex]["ItemNCodeID"].ToString();

                m_PageParm["_ParentPKeyValue"] = strInvoiceNo;
                m_PageParm["_PKeyValue"] = strInvoiceDetailID;
                m_PageParm["ItemNCodeID"] = strItemNCodeID;
                m_PageParm["BOMHeaderID"] = strBOMHeaderID;
                m_PageParm["BOMDoorHeaderID"] = strBOMDoorHeaderID;

                if (m_lstDetail.Count > 0 && m_lstDetail[intIndex].Table.Columns.Contains("InvoiceDetailWPDoorInfoID"))
                {
                    // As in btnFirst_Click, a missing or zero door info id keeps any earlier value
                    // in m_PageParm.
                    Int64 lngWPDWInfoID = m_lstDetail[intIndex]["InvoiceDetailWPDoorInfoID"] == System.DBNull.Value ? 0 : Convert.ToInt64(m_lstDetail[intIndex]["InvoiceDetailWPDoorInfoID"]);
                    if (lngWPDWInfoID > 0)
                    {
                        if (m_PageParm.ContainsKey("InvoiceDetailWPDoorInfoID"))
                            m_PageParm["InvoiceDetailWPDoorInfoID"] = lngWPDWInfoID.ToString();
                        else
                            m_PageParm.Add("InvoiceDetailWPDoorInfoID", lngWPDWInfoID.ToString());
                    }
                }

                this.InitForm();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        //下一张
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_lstDetail.Count == 0)
                {
                    WinFunction.ShowNormalMessage("已经是最后一张");
                    return;
                }

                // Index of the last row, e.g. a list of 3 rows gives 2.
                int lstCount = m_lstDetail.Count - 1;
                if (m_lstDetail[lstCount]["InvoiceDetailID"].ToString() == m_PageParm["_PKeyValue"])
                {
                    WinFunction.ShowNormalMessage("已经是最后一张");
                    return;
                }

                int intIndex = 0;
                // Same search as btnPrevious_Click but one row ahead: ids 11, 12, 13 with 11
                // current give index 1; a key not in the list loads the first row.
                for (int i = 0; i < m_lstDetail.Count; i++)
                {
                    if (m_lstDetail[i]["InvoiceDetailID"].ToString() == m_PageParm["_PKeyValue"])
                        intIndex = i + 1;
                }

                string strInvoiceNo = m_lstDetail[intIndex]["InvoiceNo"].ToString();
                string strInvoiceDetailID = m_lstDetail[intIndex]["InvoiceDetailID"].ToString();
                string strBOMHeaderID = m_lstDetail[intIndex]["BOMHeaderID"].ToString();
                string strBOMDoorHeaderID = m_lstDetail[intIndex]["BOMDoorHeaderID"].ToString();
                string strItemNCodeID = m_lstDetail[intIndex]["ItemNCodeID"].ToString();

                m_PageParm["_ParentPKeyValue"] = strInvoiceNo;
                m_PageParm["_PKeyValue"] = strInvoiceDetailID;
                m_PageParm["ItemNCodeID"] = strItemNCodeID;
                m_PageParm["BOMHeaderID"] = strBOMHeaderID;
                m_PageParm["BOMDoorHeaderID"] = strBOMDoorHeaderID;

                if (m_lstDetail.Count > 0 && m_lstDetail[intIndex].Table.Columns.Contains("InvoiceDetailWPDoorInfoID"))
                {
                    Int64 lngWPDWInfoID = m_lstDetail[intIndex]["InvoiceDetailWPDoorInfoID"] == System.DBNull.Value ? 0 : Convert.ToInt64(m_lstDetail[intIndex]["InvoiceDetailWPDoorInfoID"]);
                    if (lngWPDWInfoID > 0)
                    {
                        if (m_PageParm.ContainsKey("InvoiceDetailWPDoorInfoID"))
                            m_PageParm["InvoiceDetailWPDoorInfoID"] = lngWPDWInfoID.ToString();
                        else
                            m_PageParm.Add("InvoiceDetailWPDoorInfoID", lngWPDWInfoID.ToString());
                    }
                }

                this.InitForm();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        //最后一张
        private void btnLast_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_lstDetail.Count == 0)
                {
                    WinFunction.ShowNormalMessage("已经是最后一张");
                    return;
                }

                int lstCount = m_lstDetail.Count - 1;
                if (m_lstDetail[lstCount]["InvoiceDetailID"].ToString() == m_PageParm["_PKeyValue"])
                {
                    WinFunction.ShowNormalMessage("已经是最后一张");
                    return;
                }

                // Jumps straight to the last row without searching for the current one.
                string strInvoiceNo = m_lstDetail[lstCount]["InvoiceNo"].ToString();
                string strInvoiceDetailID = m_lstDetail[lstCount]["InvoiceDetailID"].ToString();
                string strBOMHeaderID = m_lstDetail[lstCount]["BOMHeaderID"].ToString();
                string strBOMDoorHeaderID = m_lstDetail[lstCount]["BOMDoorHeaderID"].ToString();
                string strItemNCodeID = m_lstDetail[lstCount]["ItemNCodeID"].ToString();

                m_PageParm["_ParentPKeyValue"] = strInvoiceNo;
                m_PageParm["_PKeyValue"] = strInvoiceDetailID;
                m_PageParm["ItemNCodeID"] = strItemNCodeID;
                m_PageParm["BOMHeaderID"] = strBOMHeaderID;
                m_PageParm["BOMDoorHeaderID"] = strBOMDoorHeaderID;

                if (m_lstDetail.Count > 0 && m_lstDetail[lstCount].Table.Columns.Contains("InvoiceDetailWPDoorInfoID"))
                {
                    Int64 lngWPDWInfoID = m_lstDetail[lstCount]["InvoiceDetailWPDoorInfoID"] == System.DBNull.Value ? 0 : Convert.ToInt64(m_lstDetail[lstCount]["InvoiceDetailWPDoorInfoID"]);
                    if (lngWPDWInfoID > 0)
                    {
                        if (m_PageParm.ContainsKey("InvoiceDetailWPDoorInfoID"))
                            m_PageParm["InvoiceDetailWPDoorInfoID"] = lngWPDWInfoID.ToString();
                        else
                            m_PageParm.Add("InvoiceDetailWPDoorInfoID", lngWPDWInfoID.ToString());
                    }
                }

                this.InitForm();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        private void btnOpenCalculator_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts the Windows calculator minimized; a failure to start it is reported
                // through DealWithError.
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo("calc.exe");
                startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Minimized;
                System.Diagnostics.Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region 门图片

        /// <summary>
        /// 按参数条件匹配门图片并保存
        /// </summary>
        private void ShowDoorPicture(long lngItemNCodeID)
        {
            string strPictureID;
            // The picture id comes from the first parameter row, or is "0" when there is none.
            DataTable dtPictureParm = this.GetPictureParm(lngItemNCodeID, out strPictureID);
            DataTable dtPictureDetail = this.GetPictureDetail(strPictureID).Table;
            // With no condition rows, m_pic keeps its previous content and nothing is saved.
            if (dtPictureDetail.Rows.Count == 0)
                return;

            DataTable dtParmValue = null;
            m_TSPnlParm.GetParmValueTable(out dtParmValue);
            // Width, height and position must be read before any picture is built.
            this.SetPictureSize(dtParmValue);

            bool blnMatched = true;
            // Detail rows are tried in order and the first whose every condition holds wins; when
            // the picture has no parameters, the first row matches at once.
            for (int i = 0; i < dtPictureDetail.Rows.Count; i++)
            {
                DataRow drDetail = dtPictureDetail.Rows[i];
                blnMatched = true;

                foreach (DataRow drPictureParm in dtPictureParm.Rows)
                {
                    string strParmID = drPictureParm["BOMDoorParmID"].ToString().Trim();
                    // A picture parameter missing from the current values rules the row out.
                    DataRow[] arrParm = dtParmValue.Select("BOMDoorParmID = " + strParmID);
                    if (arrParm.Length == 0)
                    {
                        blnMatched = false;
                        break;
                    }

                    DataRow drParm = arrParm[0];
                    // ColumnName names the detail column holding the condition value, and the same
                    // name with _Operator names the column holding the operator code.
                    string strColumnName = drParm["ColumnName"].ToString().Trim();
                    string strParmValue = drParm["BOMParmValue"].ToString().Trim();
                    // Convert.ToUInt16 throws on a negative or too large value, which ends the
                    // whole search in the calling handler's catch.
                    int intDBType = Convert.ToUInt16(drParm["DoorParmDBType"]);
                    int intOperator = Convert.ToUInt16(drDetail[strColumnName + "_Operator"]);
                    string strConditionValue = drDetail[strColumnName].ToString().Trim();

                    if (!this.CheckParmCondition(intOperator, strConditionValue, strParmValue, intDBType))
                    {
                        blnMatched = false;
                        break;
                    }
                }

                if (blnMatched)
                {
                    byte[] bytPicture = drDetail["WPPictureSerialize"] as byte[];
                    m_pic.Image = WPCommonHelper.GetDoorImage(bytPicture, m_fWidth, m_fHeight, m_fLeft, m_fTop);
                    // Stored under m_lngRCodeID through SavePicture, and the search stops.
                    this.SavePicture(m_lngRCodeID);
                    return;
                }
            }

            // No row matched, so the picture is cleared without saving.
            m_pic.Value4DBSet("");
        }

        /// <summary>
        /// 取产品图片的参数
        /// </summary>
        private DataTable GetPictureParm(long lngItemNCodeID, out string strPictureID)
        {
            // Default picture id when the query returns no rows.
            strPictureID = "0";
            int intReturn = 0;
            enDataProxyError enError = default(enDataProxyError);
            string strErrorMsg = "";
            int intCount = 0;
            // Selects the parameter ids of the picture linked to the door header with this item
            // id, together with each parameter's code.
            DataView dvParm = WSSynCaller.DirectQuery("             \r\nselect pp.BOMDoorParmID, pp.BOMDoorWPPictureID, dp.BOMParmCode\r\nfrom MMBOMDoorWPPictureParm pp\r\ninner join MMBOMDoorWPPicture p on\r\n\tpp.BOMDoorWPPictureID=p.BOMDoorWPPictureID\r\nleft join MMBOMDoorParm dp on\r\n    dp.BOMDoorParmID = pp.BOMDoorParmID\r\nleft join MMBOMDoorHeader h on\r\n\th.BOMDoorWPPictureID=p.BOMDoorWPPictureID\r\nwhere   ItemNCodeID = " + lngItemNCodeID, "", ref intReturn, ref enError, ref strErrorMsg, ref intCount);
            // The return code and error message go to ParseDBReturn before the result is read.
            WinFunction.ParseDBReturn(intReturn, enError, strErrorMsg);
            DataTable dtParm = dvParm.Table;
            if (dtParm.Rows.Count > 0)
                strPictureID = dtParm.Rows[0]["BOMDoorWPPictureID"].ToString().Trim();

            return dtParm;
        }

        /// <summary>
        /// 取产品图片明细
        /// </summary>
        private DataView GetPictureDetail(string strPictureID)
        {
            int intReturn = 0;
            enDataProxyError enError = default(enDataProxyError);
            string strErrorMsg = "";
            int intCount = 0;
            long lngPictureID = 0;
            // An unparsable id becomes 0 for the query.
            long.TryParse(strPictureID, out lngPictureID);
            DataView dvDetail = WSSynCaller.DirectQuery("             \r\nselect * from MMBOMDoorWPPictureDetail\r\nwhere   BOMDoorWPPictureID = " + lngPictureID, "", ref intReturn, ref enError, ref strErrorMsg, ref intCount);
            WinFunction.ParseDBReturn(intReturn, enError, strErrorMsg);
            return dvDetail;
        }

        /// <summary>
        /// 判断参数值是否满足条件
        /// </summary>
        private bool CheckParmCondition(int intOperator, string strConditionValue, string strParmValue, int intDBType)
        {
            try
            {
                bool blnResult = false;
                decimal decCondition = 0;
                decimal decParm = 0;
                // DB types 2 and 3 are compared as numbers; for other types the ordering operators
                // 0, 1, 4 and 5 always give false.
                bool blnNumeric = intDBType == 2 || intDBType == 3;

                switch (intOperator)
                {
                    // 0 is greater than, 1 greater or equal, 4 less or equal and 5 less than; text
                    // that does not parse compares as 0.
                    case 0:
                        if (blnNumeric)
                        {
                            decimal.TryParse(strConditionValue, out decCondition);
                            decimal.TryParse(strParmValue, out decParm);
                            blnResult = decParm > decCondition;
                        }
                        break;
                    case 1:
                        if (blnNumeric)
                        {
                            decimal.TryParse(strConditionValue, out decCondition);
                            decimal.TryParse(strParmValue, out decParm);
                            blnResult = decParm >= decCondition;
                        }
                        break;
                    case 2:
                        // 2 and 6 compare the trimmed strings exactly, case included, whatever the
                        // DB type.
                        blnResult = strConditionValue == strParmValue;
                        break;
                    case 3:
                        // 3 is a range: "800-1200" with 1000 gives true, while a condition without
                        // a dash must equal the parameter text; parts after the second are
                        // ignored.
                        string[] arrRange = strConditionValue.Split(new char[] { '-' });
                        if (arrRange.Length <= 1)
                        {
                            blnResult = arrRange[0] == strParmValue;
                        }
                        else
                        {
                            decimal decMin = 0;
                            decimal decMax = 0;
                            decimal.TryParse(arrRange[0], out decMin);
                            decimal.TryParse(arrRange[1], out decMax);
                            decimal.TryParse(strParmValue, out decParm);
                            blnResult = decMin <= decParm && decParm <= decMax;
                        }
                        break;
                    case 4:
                        if (blnNumeric)
                        {
                            decimal.TryParse(strConditionValue, out decCondition);
                            decimal.TryParse(strParmValue, out decParm);
                            blnResult = decParm <= decCondition;
                        }
                        break;
                    case 5:
                        if (blnNumeric)
                        {
                            decimal.TryParse(strConditionValue, out decCondition);
                            decimal.TryParse(strParmValue, out decParm);
                            blnResult = decParm < decCondition;
                        }
                        break;
                    case 6:
                        blnResult = strConditionValue != strParmValue;
                        break;
                    case 7:
                        // 7 and 8 test whether the parameter text contains the condition text; an
                        // empty condition is contained in every string.
                        blnResult = strParmValue.Contains(strConditionValue);
                        break;
                    case 8:
                        blnResult = !strParmValue.Contains(strConditionValue);
                        break;
                }

                // Any other operator code gives false.
                return blnResult;
            }
            catch (Exception)
            {
                // Any exception is reported with the parameter value and counts as no match.
                WinFunction.ShowNormalMessage("参数值[" + strParmValue + "]格式不正确");
                return false;
            }
        }

        /// <summary>
        /// 取图片的宽高和位置
        /// </summary>
        private void SetPictureSize(DataTable dtParmValue)
        {
            // Content codes 1, 2, 11 and 17 feed width, height, top and left.
            DataRow[] arrParm = dtParmValue.Select("ParmCodeContent in (1,2,11,17)");
            for (int i = 0; i < arrParm.Length; i++)
            {
                DataRow drParm = arrParm[i];
                int intContent = Convert.ToInt16(drParm["ParmCodeContent"]);
                string strValue = drParm["BOMParmValue"].ToString();

                switch (intContent)
                {
                    case 1:
                        // A failed parse sets the field to 0; a code absent from the table keeps
                        // the value from the previous call, and with repeated codes the last row
                        // wins.
                        float.TryParse(strValue, out m_fWidth);
                        break;
                    case 2:
                        float.TryParse(strValue, out m_fHeight);
                        break;
                    case 11:
                        float.TryParse(strValue, out m_fTop);
                        break;
                    case 17:
                        float.TryParse(strValue, out m_fLeft);
                        break;
                }
            }
        }

        /// <summary>
        /// 保存图片
        /// </summary>
        private void SavePicture(long lngNCodeID)
        {
            string strImage = m_pic.Value4DBGet();
            // Images stored as strings longer than 307200 characters are decoded, shrunk to width
            // 500 and encoded again; shorter or empty values are saved as they are.
            if (strImage != "" && strImage.Length > 307200)
                strImage = CommonFuntion.GetValue4DBFromImage(ZalveZa.PageCommon.PageCommonHelper.DealWithImage.GetCompressedImageWithWidth(CommonFuntion.GetImageFromValue4DB(strImage), 500));

            // Saved with type "2", unlike the drawing, which btnSave_Click stores as type "4".
            CommonHelper.SaveImageByNCodeID(lngNCodeID, strImage, "2", true);
        }

        #endregion
    }
}
