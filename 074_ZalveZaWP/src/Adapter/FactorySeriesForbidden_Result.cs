/*
 * Keeps factory series codes in the grid tied to an exclusive-type form number held by the server.
 * It also starts quotation setup for a series when that series is checked. On binding,
 * OnGridSetDataSource saves every code whose form number the API check rejects under a newly
 * obtained form number, then queries again before showing rows. CheckedOrUnChecked acts on the
 * grid's selected row: it saves or deletes that series on the server and updates the row's cells.
 * It then either reports that quotation rows already exist or calls a stored procedure to create
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;

using ZalveZa.ControlBase;
using ZalveZa.PageCommon.BasePageCommon;
using ZalveZa.ControlBase.CommonControl;
using ZalveZa.ControlBase.PopupList;
using ZalveZa.PageCommon.Adapter;
using CYSAREX.DBAccess;
using ZalveZa.LOG;
using System.Threading;
using ZalveZa.DoorDesign;

namespace ZalveZa.WP.Adapter
{
    public class FactorySeriesForbidden_Result : ItemAttribQueryPage_Result
    {
        /// <summary>
        /// Scans every row of the underlying table, not just the rows the view exposes. Example: if
        /// three rows arrive and one has a form number the API check rejects, that one code is
        /// saved, the thread waits three seconds, and the grid shows a fresh query result. With
        /// zero rejected rows, the incoming view is shown unchanged.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            System.Collections.ArrayList listCode = new System.Collections.ArrayList();
            foreach(DataRow draCurr in dvResult.Table.Rows)
            {
                if (APIClientAdapter.CheckIfSLS_SERIES_EXCLUSIVE_TYPE_FormNO(draCurr["SLS_SERIES_EXCLUSIVE_TYPE_FormNO"].ToString()) == false)
                {
                    listCode.Add(draCurr["FactorySeriesCode"].ToString());
                }
            }
            
            if (listCode.Count > 0)
            {
                if (listCode.Count>0)
                {
                    string strFormNO = APIClientAdapter.GetSLS_SERIES_EXCLUSIVE_TYPE_FormNO();
                    // All collected codes are saved in one call under the single form number
                    // fetched just above.
                    var response = APIClientAdapter.SaveMeasurementCodeForCurrDealerIDBySLS_MEASUREMENT_CODE_FormNO(strFormNO, listCode);
                    if (response.Status != true)
                    {
                        // If the save fails, the incoming rows are shown as they are and the
                        // method returns without querying again.
                        base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
                        return;
                    } 
               }

                // Blocks the calling thread for three seconds before the query is repeated.
                System.Threading.Thread.Sleep(3000); ;

                // Repeats the current query with the stored item code, where-clause code and
                // search text. The page index and page count passed to the base are still the ones
                // from the original call.
                dvResult = base.OnGridSetDataSourceDataView1929(DWPUBConstant.bIsPaging, strCurrQueryItemAttribCode, strCurrWhereClauseAttribCode,strCurrSearchText);
                base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            }
            else
            {
                base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            }
        }
        /// <summary>
        /// Works only on gridResult.SelectedRow, so a row must be selected. The type and
        /// form-number cells are cleared first. After a check they hold only the new form number;
        /// after an uncheck both stay empty, and this decides the lookup branch below. When bfalg
        /// is true and the save fails, the method returns with the cells cleared and bIsMyGridData
        /// already set to 1.
        /// </summary>
        public void CheckedOrUnChecked(bool bfalg)
        {
            string strOldFormNO = gridResult.SelectedRow.Cells["SLS_SERIES_EXCLUSIVE_TYPE_FormNO"].Value.ToString();
            gridResult.SelectedRow.Cells["SLS_SERIES_EXCLUSIVE_TYPE"].Value = "";
            gridResult.SelectedRow.Cells["SLS_SERIES_EXCLUSIVE_TYPE_FormNO"].Value = "";
            if (bfalg)
            {
                gridResult.SelectedRow.Cells["bIsMyGridData"].Value = 1;
                string strFormNO = APIClientAdapter.GetSLS_SERIES_EXCLUSIVE_TYPE_FormNO();
                var saveResponse = APIClientAdapter.SaveMeasurementCodeForCurrDealerIDBySLS_MEASUREMENT_CODE_FormNO(strFormNO, gridResult.SelectedRow.Cells["FactorySeriesCode"].Value.ToString());
                if (saveResponse.Status != true)
                {
                    return;
                }
                gridResult.SelectedRow.Cells["SLS_SERIES_EXCLUSIVE_TYPE_FormNO"].Value = strFormNO;
            }
            else
            {
                gridResult.SelectedRow.Cells["bIsMyGridData"].Value = 0;
                // The delete uses the form number read before the cells were cleared. Its result
                // is not checked, so the method continues either way.
                APIClientAdapter.OnToolStripButtonClickDeleteRowAndSaveToServerBySLS_SERIES_EXCLUSIVE_TYPE_FormNO(strOldFormNO, gridResult.SelectedRow.Cells["FactorySeriesCode"].Value.ToString());
            }

            #region 1046111030 
            //1046019001
            {
                List<string> listCode = new List<string>();
                // A non-empty form number here means the check path saved successfully. The type
                // cell still holds the empty string written at the start, and that value is passed
                // along with the form number.
                if (gridResult.SelectedRow.Cells["SLS_SERIES_EXCLUSIVE_TYPE_FormNO"].Value.ToString() != "")
                {
                    var response = APIClientAdapter.GetSLSQUOTE_ESTIMATE_ModelCodes_BySLSQUOTE_ESTIMATE_ID(gridResult.SelectedRow.Cells["SLS_SERIES_EXCLUSIVE_TYPE"].Value.ToString(), gridResult.SelectedRow.Cells["SLS_SERIES_EXCLUSIVE_TYPE_FormNO"].Value.ToString());
                    if ((Boolean)response.Response.ResultField.DataItemIdentifier.Value == true)
                    {
                        listCode = response.Response.ResultField.DataItemIdentifier.ValueCollection.Cast<string>().ToList();
                    }
                }
                else
                {
                    var response = APIClientAdapter.GetSLSQUOTE_ESTIMATE_ModelCodes_ByFactorySeriesID(gridResult.SelectedRow.Cells["FactorySeriesID"].Value.ToString());
                    if ((Boolean)response.Response.ResultField.DataItemIdentifier.Value == true)
                    {
                        listCode = response.Response.ResultField.DataItemIdentifier.ValueCollection.Cast<string>().ToList();
                    }
                }

                // If the lookup did not report success, listCode stays empty and this query runs
                // with no model codes.
                var resultEstimateQuotePriceID = APIClientAdapter.QueryRowset("SLSQUOTE_ESTIMATE", "ModelCode", listCode);
                if ((Boolean)resultEstimateQuotePriceID.Response.ResultField.DataItemIdentifier.Value == true)
                {
                    DataTable dt = resultEstimateQuotePriceID.Response.ResultField.TableCollection[0];
                    // Existing quotation rows only produce a message. With none, the initializing
                    // stored procedure is invoked, keyed by the form number when the row has one
                    // and by FactorySeriesID otherwise.
                    if (dt.Rows.Count > 0)
                    {
                        this.queryPage.ShowAffirmMessage("Quotation and quote table for this series have been created", ZalveZa.PageCommon.QueryYN.Query.Affirm);
                    }
                    else
                    {
                        ActionParas actionParas = new ActionParas();
                        actionParas.Add(ActionParasConst.SPName, "InitializingSalesEstimateQuotePrice1047");
                        actionParas.Add("P_EstimateQuotePriceGradeName", "NODATAGrade");
                        if (gridResult.SelectedRow.Cells["SLS_SERIES_EXCLUSIVE_TYPE_FormNO"].Value.ToString() != "")
                        {
                            actionParas.Add("SLS_SERIES_EXCLUSIVE_TYPE_FormNO", gridResult.SelectedRow.Cells["SLS_SERIES_EXCLUSIVE_TYPE_FormNO"].Value.ToString());
                        }
                        else
                        {
                            actionParas.Add("FactorySeriesID", gridResult.SelectedRow.Cells["FactorySeriesID"].Value.ToString());
                        }
                        actionParas.Add(ActionParasConst.SPResult, true);
                        var response = CurrPageFrame.PageSite.AdapterService.Invoke(actionParas);
                    }
                }
            } 
            #endregion

        }
        public string GetFactorySeriesID()
        {
            return gridResult.SelectedRow.Cells["FactorySeriesID"].Value.ToString();
        }
    }
}
