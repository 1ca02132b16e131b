using System;
using ZalveZa.Adapter;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceRepairStep_Result : AdapterResultGrid
    {
        public SMInvoiceRepairStep_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            grdMain.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellValueChanged);
            try
            {
                string columnName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                decimal pvRepairPrice = grdMain["RepairPrice", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(grdMain["RepairPrice", e.RowIndex].Value);
                decimal pvRepairQty = grdMain["RepairQty", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(grdMain["RepairQty", e.RowIndex].Value);
                decimal pvRepairAmount = grdMain["RepairAmount", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(grdMain["RepairAmount", e.RowIndex].Value);

                decimal pvInvoiceQty = grdMain["InvoiceQty", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(grdMain["InvoiceQty", e.RowIndex].Value);

                if (columnName.Equals("RepairPrice"))
                {
                    if (pvRepairQty != 0)
                    { 
                        //返修数 不为空，取返修单价、返修数重新计算返修金额
                        grdMain["RepairAmount", e.RowIndex].Value = pvRepairPrice * pvRepairQty;
                    }
                    else if (pvRepairPrice !=0)
                    {
                        if (pvRepairAmount != 0)
                        {
                            //返修数 为空，取返修金额、返修不含税单价重新计算返修数
                            grdMain["RepairQty", e.RowIndex].Value = pvRepairAmount / pvRepairPrice;
                        }
                        else
                        {
                            grdMain["RepairQty", e.RowIndex].Value = 0;
                        }
                    }
                }

                else if (columnName.Equals("RepairQty"))
                {
                    if (pvRepairQty != 0)
                    {
                        //返修数 不为空，取返修单价、返修数重新计算返修金额
                        if (pvRepairPrice != 0)
                        {
                            grdMain["RepairAmount", e.RowIndex].Value = pvRepairPrice * pvRepairQty;
                        }
                        else
                        {
                            grdMain["RepairPrice", e.RowIndex].Value = pvRepairAmount / pvRepairQty;
                        }
                    }
                    else
                    {
                        grdMain["RepairPrice", e.RowIndex].Value = 0;
                    }

                }
                else if (columnName.Equals("RepairAmount"))
                {
                    if (pvRepairQty != 0)
                    {
                        //返修数 不为空，取返修金额、返修数重新计算返修单价
                        grdMain["RepairPrice", e.RowIndex].Value = pvRepairAmount / pvRepairQty;
                    }
                    else if (pvRepairPrice != 0)
                    {
                        //返修数 为空，取返修金额、返修不含税单价重新计算返修数
                            grdMain["RepairQty", e.RowIndex].Value = pvRepairAmount / pvRepairPrice;
                    }
                }
                //需要重新读取
                pvRepairQty = grdMain["RepairQty", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(grdMain["RepairQty", e.RowIndex].Value);

                if (pvRepairQty > pvInvoiceQty)
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("返修数不能大于原订货数！");
                    grdMain.Rows[e.RowIndex].ErrorText = "返修数不能大于原订货数！";
                }
                else
                {
                    grdMain.Rows[e.RowIndex].ErrorText = "";
                }

                //如果数据来自之前已存在的（InvoiceDetailID有值），那么就默认执行选择标记
                if (columnName.StartsWith("Repair") &&
                                grdMain["InvoiceDetailID", e.RowIndex].Value != DBNull.Value)
                {
                    grdMain["Z_Select", e.RowIndex].Value = 1;
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
            finally
            {
                grdMain.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellValueChanged);
            }
        }
    }
}
