using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using CYSAREX.Data.Contants;

namespace ZalveZa.WP.Adapter
{
    public class SMInvoiceDetailWPSubject_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        protected override void OnReadMultiInput(ZalveZa.Presentation.ReadMultiInputArgs args)
        {
            base.OnReadMultiInput(args);
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            //输出Summary字段
            if (dvResult.Table.Columns.Contains("Price"))
            {
                decimal decFooterSummaryValue = 0.00M;
                decimal decNumberAmount = 0.00M;
                decimal decOriginalBillPriceAmount = 0.00M;
                decimal decDiscount = 0.00M;//折数
                decimal decDiscountPrice = 0.00M;
                decimal decDiscountAmount = 0.00M;
                decimal decKickStrip = 0.00M; //踢脚线扣
                decimal decKickStripAmount = 0.00M;//扣踢脚线金额
                decimal decAddition = 0.00M; //生产附加
                decimal decAdditionAmount = 0.00M;
                decimal decProfitShare = 0.00M;//加价方案
                decimal decProfitShareAmount = 0.00M;

                foreach (DataRowView row in dvResult)
                {
                    decOriginalBillPriceAmount += CommonMethod.ConvertObjectToDecimal(row["OriginalBillPrice"]) * CommonMethod.ConvertObjectToDecimal(row["Number"]);
                    decNumberAmount += CommonMethod.ConvertObjectToDecimal(row["Number"]);

                    decDiscount = CommonMethod.ConvertObjectToDecimal(row["Discount"])/100;
                    decDiscountPrice +=  Math.Round((CommonMethod.ConvertObjectToDecimal(row["OriginalBillPrice"])) * decDiscount * CommonMethod.ConvertObjectToDecimal(row["Number"]),MidpointRounding.AwayFromZero);
                    //是否有踢脚线扣减
                    decKickStrip = CommonMethod.ConvertObjectToBool(row["IsKickStrip"]) ? 1 : 0;
                    decKickStripAmount += decKickStrip * CommonMethod.ConvertObjectToDecimal(row["KickStripPrice"]) *
                                          CommonMethod.ConvertObjectToDecimal(row["Number"]);

                    //生产附加
                    decAddition = CommonMethod.ConvertObjectToDecimal(row["ProductAdditionValue"]);
                    decAdditionAmount += decAddition * CommonMethod.ConvertObjectToDecimal(row["Number"]);

                    //加价方案
                    decProfitShare = CommonMethod.ConvertObjectToDecimal(row["ProfitShare"]);
                    decProfitShareAmount += decProfitShare * CommonMethod.ConvertObjectToDecimal(row["Number"]);
                }

                decDiscountAmount = ((decDiscountPrice) - (decKickStripAmount));

                lstAggregateAddColumns.Add(dvResult.Table.Columns.Add("DiscountPrice", typeof (decimal), decDiscountAmount.ToString()));//折扣后总计
                lstAggregateAddColumns.Add(dvResult.Table.Columns.Add("NumberAmount", typeof (decimal), decNumberAmount.ToString()));//数量
                lstAggregateAddColumns.Add(dvResult.Table.Columns.Add("OriginalBillPriceAmount", typeof (decimal), decOriginalBillPriceAmount.ToString()));//原销售开单金额
                lstAggregateAddColumns.Add(dvResult.Table.Columns.Add("DiscountAmount", typeof (decimal), decDiscountPrice.ToString()));//折扣合计金额
                lstAggregateAddColumns.Add(dvResult.Table.Columns.Add("KickStripAmount", typeof (decimal), decKickStripAmount.ToString()));//扣踢脚线金额
                lstAggregateAddColumns.Add(dvResult.Table.Columns.Add("ProductionAppendAmount", typeof (decimal), decAdditionAmount.ToString()));//生产附加合计
                lstAggregateAddColumns.Add(dvResult.Table.Columns.Add("AdditionAmount", typeof (decimal), decProfitShareAmount.ToString()));//加价方案金额

                decFooterSummaryValue += decKickStripAmount;
                decFooterSummaryValue += decProfitShareAmount;
                decFooterSummaryValue += decAdditionAmount;

                foreach (DataView row in PageControl1.ResultGrid.FooterSpaceDataView)
                {
                    if (row.Table.Columns.Contains("ProductionAppendAmount"))
                    {
                        row[0]["ProductionAppendAmount"] = decAdditionAmount;
                    }
                    if (row.Table.Columns.Contains("FooterSummaryValue"))
                    {
                        row[0]["FooterSummaryValue"] = decFooterSummaryValue;
                        if (!string.IsNullOrWhiteSpace(ProjectID) && !GetMainResult().IsStep)
                        {
                            var lstTableInfo = ZalveZa.DWPub.Middle.GetEvent<ZalveZa.DWPub.Middle.Method.GetSales>().Invoke(new CYSAREX.DWPUB.Contants.SalesSO()
                                            {
                                                IDs = new string[] { ProjectID },
                                                Type = 0
                                            });
                            if (lstTableInfo.Count > 0)
                            {
                                DataSet ds = lstTableInfo[0].Value;
                                if (null != ds)
                                {
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        DataRow dr = ds.Tables[0].Rows[0];
                                        decimal decAmount = CommonMethod.ConvertObjectToDecimal(dr["Price"]);
                                        if (decDiscountAmount > 0 && decAmount > 0)
                                        {
                                            SetRCPIsMaxMin(decDiscountAmount, decAmount);
                                        }
                                        else
                                        {
                                            SetRCPIsMaxMin(decAmount, decDiscountAmount);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (row.Table.Columns.Contains("NumberAmount"))
                    {
                        row[0]["NumberAmount"] = decNumberAmount;
                    }
                    if (row.Table.Columns.Contains("OriginalBillPriceAmount"))
                    {
                        row[0]["OriginalBillPriceAmount"] = decOriginalBillPriceAmount;
                    }
                    if (row.Table.Columns.Contains("DiscountAmount"))
                    {
                        row[0]["DiscountAmount"] = decDiscountPrice;
                    }
                    if (row.Table.Columns.Contains("KickStripAmount"))
                    {
                        row[0]["KickStripAmount"] = decKickStripAmount;
                    }
                    if (row.Table.Columns.Contains("DiscountPrice"))
                    {
                        row[0]["DiscountPrice"] = decDiscountAmount;
                    }
                    if (row.Table.Columns.Contains("AdditionAmount"))
                    {
                        row[0]["AdditionAmount"] = decProfitShareAmount;
                    }
                }
            }
        }

        private string InvoiceHeaderType
        {
            get
            {
                return "";
            }
        }

        private List<string> lstMessage
        {
            get
            {
                return null;
            }
        }

        public void InitPageControl(ZalveZa.UIControl.TSMovePanel _tsMovePanel)
        {
            base.InitPageControl(_tsMovePanel);
        }

        internal void ShowDoorParmValue()
        {
        }

        protected override void OnChangeStatusByParent(ZalveZa.Presentation.ChangeStatusByParentEventArgs args)
        {

            base.OnChangeStatusByParent(args);
        }
    }
}
