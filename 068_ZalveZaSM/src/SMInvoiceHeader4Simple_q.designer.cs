using System;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4Simple_q : UIBase_Perm.UIQueryPerm
    {
        #region eventhandler

        //批量录入库存
        private void toolItemMInStockLog_Click(object sender, EventArgs e)
        {
            try
            {
                if (AppConfig.Settings.NeedWebRegister && !AppShop.ApplicationPermission.RENVATORGreen_StockBillManager)
                {
                    PageCommon.frmBuyPrompt frmbuy = new PageCommon.frmBuyPrompt("",
                        new System.Collections.Generic.List<DayOfWeek?>() { null },
                        AppShop.ApplicationPermission.RENVATORGreen_StockBillManager,
                        PageCommon.StartServer.eSoftWareType.ClinetRENVATORProduct, -30, "");
                    if (frmbuy.mbExpire)
                    {
                        ShowBuyPrompt(frmbuy);
                        if (!AppShop.ApplicationPermission.RENVATORGreen_StockBillManager)
                            return;
                    }
                }
                ExecuteSmartMsgAction(iActionPack, "btnInStock");
            }
            catch (Exception ex)
            {
                PubFun.ShowError(ex);
            }
        }

        //计划完工
        private void toolItemPlannedFinish_Click(object sender, EventArgs e)
        {
            try
            {
                if (AppConfig.Settings.NeedWebRegister && !AppShop.ApplicationPermission.RENVATORGreen_ProductWorkProcess)
                {
                    PageCommon.frmBuyPrompt frmbuy = new PageCommon.frmBuyPrompt("",
                        new System.Collections.Generic.List<DayOfWeek?>() { null },
                        AppShop.ApplicationPermission.RENVATORGreen_ProductWorkProcess,
                        PageCommon.StartServer.eSoftWareType.ClinetRENVATORProduct, -30, "");
                    if (frmbuy.mbExpire)
                    {
                        ShowBuyPrompt(frmbuy);
                        if (!AppShop.ApplicationPermission.RENVATORGreen_ProductWorkProcess)
                            return;
                    }
                }
                ExecuteSmartMsgAction(iActionPack, "btnPlannedFinish");
            }
            catch (Exception ex)
            {
                PubFun.ShowError(ex);
            }
        }

        //物料优化
        private void toolItemMeterialOptimize_Click(object sender, EventArgs e)
        {
            try
            {
                if (AppConfig.Settings.NeedWebRegister && !AppShop.ApplicationPermission.RENVATORGreen_AutoCalculate)
                {
                    PageCommon.frmBuyPrompt frmbuy = new PageCommon.frmBuyPrompt("",
                        new System.Collections.Generic.List<DayOfWeek?>() { null },
                        AppShop.ApplicationPermission.RENVATORGreen_AutoCalculate,
                        PageCommon.StartServer.eSoftWareType.ClinetRENVATORProduct, -30, "");
                    if (frmbuy.mbExpire)
                    {
                        ShowBuyPrompt(frmbuy);
                        if (!AppShop.ApplicationPermission.RENVATORGreen_AutoCalculate)
                            return;
                    }
                }
                ExecuteSmartMsgAction(iActionPack, "btnMeterialOptimize");
            }
            catch (Exception ex)
            {
                PubFun.ShowError(ex);
            }
        }

        //全部排程
        private void toolItemTimeTable_Click(object sender, EventArgs e)
        {
            try
            {
                if (AppConfig.Settings.NeedWebRegister && !AppShop.ApplicationPermission.RENVATORGreen_ProductWorkProcess)
                {
                    PageCommon.frmBuyPrompt frmbuy = new PageCommon.frmBuyPrompt("",
                        new System.Collections.Generic.List<DayOfWeek?>() { null },
                        AppShop.ApplicationPermission.RENVATORGreen_ProductWorkProcess,
                        PageCommon.StartServer.eSoftWareType.ClinetRENVATORProduct, -30, "");
                    if (frmbuy.mbExpire)
                    {
                        ShowBuyPrompt(frmbuy);
                        if (!AppShop.ApplicationPermission.RENVATORGreen_ProductWorkProcess)
                            return;
                    }
                }
                ExecuteSmartMsgAction(iActionPack, "btnUnPlanned");
            }
            catch (Exception ex)
            {
                PubFun.ShowError(ex);
            }
        }

        //反提交计算
        private void toolItemUnSubmitToCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteSmartMsgAction(iActionPack, "btnUnSubmitToCal");
            }
            catch (Exception ex)
            {
                PubFun.ShowError(ex);
            }
        }

        //安排生产
        private void toolItemPlan_Click(object sender, EventArgs e)
        {
            try
            {
                if (AppConfig.Settings.NeedWebRegister && !AppShop.ApplicationPermission.RENVATORGreen_ProductWorkProcess)
                {
                    PageCommon.frmBuyPrompt frmbuy = new PageCommon.frmBuyPrompt("",
                        new System.Collections.Generic.List<DayOfWeek?>() { null },
                        AppShop.ApplicationPermission.RENVATORGreen_ProductWorkProcess,
                        PageCommon.StartServer.eSoftWareType.ClinetRENVATORProduct, -30, "");
                    if (frmbuy.mbExpire)
                    {
                        ShowBuyPrompt(frmbuy);
                        if (!AppShop.ApplicationPermission.RENVATORGreen_ProductWorkProcess)
                            return;
                    }
                }
                ExecuteSmartMsgAction(iActionPack, "btnPlanned");
            }
            catch (Exception ex)
            {
                PubFun.ShowError(ex);
            }
        }

        //提交计算
        private void toolItemSubmitToCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                if (AppConfig.Settings.NeedWebRegister && !AppShop.ApplicationPermission.RENVATORGreen_AutoCalculate)
                {
                    ExecuteSmartMsgAction(iActionPack, "btnRENVATORConfirm");
                }
                else
                {
                    ExecuteSmartMsgAction(iActionPack, "btnSubmitToCal");
                }
            }
            catch (Exception ex)
            {
                PubFun.ShowError(ex);
            }
        }

        //生产报表模板2
        private void toolItemProduceReport2_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteSmartMsgAction(iActionPack, "ReportTemplateConfig2");
                this.ReloadReports();
            }
            catch (Exception ex)
            {
                PubFun.ShowError(ex);
            }
        }

        //生产报表模板1
        private void toolItemProduceReport1_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteSmartMsgAction(iActionPack, "ReportTemplateConfig1");
                this.ReloadReports();
            }
            catch (Exception ex)
            {
                PubFun.ShowError(ex);
            }
        }

        //原生产报表
        private void toolItemProduceReport_Click(object sender, EventArgs e)
        {
            try
            {
                PreviewProductReport(queryPanel);
            }
            catch (Exception ex)
            {
                PubFun.ShowError(ex);
            }
        }

        //生成报表模板
        private void btnGenReportTemp_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteSmartMsgAction(iActionPack, "GenReportTemp");
                this.ReloadReports();
            }
            catch (Exception ex)
            {
                PubFun.ShowError(ex);
            }
        }

        //重置
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                ResetBaseInput(queryPanel);
                LoadDataSource(queryPanel);
            }
            catch (Exception ex)
            {
                PubFun.ShowError(ex);
            }
        }

        //查询
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            string strDateField = null;
            try
            {
                SetBaseInputValue(iActionPack, "");

                if (txtCustomer.Text.Trim() != "")
                {
                    if (GetBaseInputValue(iActionPack) != "")
                        SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + " and ");
                    SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + " CustomerNCodeName like '%" + EscapeSqlText(txtCustomer.Text.Trim()) + "%'");
                }

                if (txtInvoiceName.Text.Trim() != "")
                {
                    if (GetBaseInputValue(iActionPack) != "")
                        SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + " and ");
                    SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + " InvoiceName like '%" + EscapeSqlText(txtInvoiceName.Text.Trim()) + "%'");
                }

                if (dtpFrom.Text != "" || dtpTo.Text != "")
                {
                    strDateField = cmbDateField.SelectedValue.ToString();
                    if (dtpFrom.Text != "")
                    {
                        if (GetBaseInputValue(iActionPack) != "")
                            SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + " and ");
                        SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + "( " + strDateField + " >= '" + EscapeSqlText(dtpFrom.Text) + " 00:00 ')");
                    }
                    if (dtpTo.Text != "")
                    {
                        if (GetBaseInputValue(iActionPack) != "")
                            SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + " and ");
                        SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + "( " + strDateField + "  <='" + EscapeSqlText(dtpTo.Text) + " 23:59 ')");
                    }
                }

                if (!string.IsNullOrEmpty(txtCustomBrand.Text))
                {
                    if (!string.IsNullOrEmpty(GetBaseInputValue(iActionPack)))
                        SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + " and ");
                    SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + " CustomBrand like '%" + EscapeSqlText(txtCustomBrand.Text.Trim()) + "%'");
                }

                string strStateCondition = null;
                if (rdoAllowProduce.Checked)
                    strStateCondition = "( IsAllowProduce = 1 )";
                else if (rdoNotGathered.Checked)
                    strStateCondition = "( GatheringStatus <> 2 )";
                else if (rdoGathered.Checked)
                    strStateCondition = "( GatheringStatus = 2 )";
                else if (rdoUnPlanned.Checked)
                    strStateCondition = "( IsPlanned <> 1 )";
                else if (rdoPlanned.Checked)
                    strStateCondition = "( IsPlanned = 1 )";
                else if (rdoProduceCompleted.Checked)
                    strStateCondition = "( ProduceCompleteTime is not null )";
                else if (rdoNotInStocked.Checked)
                    strStateCondition = "( InStockedQty/isnull(SNQty,1) <> 1.00 )";
                else if (rdoInStocked.Checked)
                    strStateCondition = "( InStockedQty/isnull(SNQty,1) = 1.00 )";
                else if (rdoOutStocked.Checked)
                    strStateCondition = "( OutStockedQty/isnull(SNQty,1) = 1.00 )";

                if (strStateCondition != null)
                {
                    if (GetBaseInputValue(iActionPack) != "")
                        SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + " and ");
                    SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + strStateCondition);
                }

                if (AppShop.ApplicationPermission.App_WebOrder)
                {
                    if (GetBaseInputValue(iActionPack) != "")
                        SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + " and ");
                    if (chkWebOrderStatus.Checked)
                        SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + "( WebOrderStatus = 1 )");
                    else
                        SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + "( isnull(WebOrderStatus,2) = 2 )");
                }

                if (chkExcludeSpecialItem.Checked)
                {
                    if (GetBaseInputValue(iActionPack) != "")
                        SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + " and ");
                    SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + "ItemType not in (30,40)");
                }

                if (chkOnlySpecialItem.Checked)
                {
                    if (GetBaseInputValue(iActionPack) != "")
                        SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + " and ");
                    SetBaseInputValue(iActionPack, GetBaseInputValue(iActionPack) + "ItemType in (30,40)");
                }

                ReloadData(iActionPack);
            }
            catch (Exception ex)
            {
                PubFun.ShowError(ex);
            }
        }

        //设计图
        private void btnProduceReportShow_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteSmartMsgAction(iActionPack, "PreviewReport");
            }
            catch (Exception ex)
            {
                PubFun.ShowError(ex);
            }
        }

        //直接打印
        private void btnProduceReportDirect_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteSmartMsgAction(iActionPack, "DirectPrint");
            }
            catch (Exception ex)
            {
                PubFun.ShowError(ex);
            }
        }

        private void SMInvoiceHeader4Simple_q_Click(object sender, EventArgs e)
        {

        }

        private static string EscapeSqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }


        #endregion
    }


}
