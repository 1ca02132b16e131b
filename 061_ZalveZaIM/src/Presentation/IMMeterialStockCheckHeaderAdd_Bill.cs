/*
 * Drives the add-submit step of the stock check page. BeforePerformAction checks the chosen
 * warehouse for unapproved bills dated before the end date and lets the user back out.
 * CustomAction then gathers the visible, non-blank NCodeName values from the first child
 * presentation's result grid, sends them with the bill number to a stored procedure, and reopens
 * the bill in an edit page. The btnStockUnApprove action only opens the unapproved stock bill list
 * dialog.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using ZalveZa.Presentation;
using ZalveZa.IM.Adapter;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.PageCommonHelper.PageListenerWork;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;


namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// 创建库存盘点表-生成盘点单页签
    /// </summary>
    public class IMMeterialStockCheckHeaderAdd_Bill : PresentationEdit
    {
        public IMMeterialStockCheckHeaderAdd_Bill(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);

            long nOptBillID = 0;
            // A missing StockCheckNo becomes bill number 0, and that 0 is both stored in the table
            // below and passed as the page key.
            if (this.AdapterField.GetEditorValue("StockCheckNo") == DBNull.Value)
            {
                nOptBillID = 0;
            }
            else
            {
                nOptBillID = Convert.ToInt64(this.AdapterField.GetEditorValue("StockCheckNo"));
            }

            if (this.AdapterField.GetEditorValue("StockCheckType") != DBNull.Value)
            {
                Convert.ToInt32(this.AdapterField.GetEditorValue("StockCheckType"));
            }

            if (strAction == "AddSubmit")
            {
                //生成盘点单据表头
                IMMeterialStockCheckHeaderAdd_Result result = this.PresentationChildren[0].AdapterResult as IMMeterialStockCheckHeaderAdd_Result;

                StringBuilder sb = new StringBuilder();
                // Builds a comma-terminated list of names, skipping DBNull or blank names and rows
                // whose Visible flag is false; TrimEnd with an empty array trims whitespace, so
                // visible "A " and "B" give "A,B,".
                foreach (DataRowView row in result.ReadDataSource())
                {
                    if (row["NCodeName"] == DBNull.Value)
                    {
                        continue;
                    }

                    if((row["NCodeName"].ToString().TrimEnd(new char[]{})!="" && Convert.ToBoolean(row["Visible"])))
                    {
                        sb.Append(row["NCodeName"].ToString().TrimEnd(new char[] { }) + ",");
                        continue;
                    }
                }

                // Set before the empty-list check, so it stays set even when the method returns
                // early below.
                result.IgnoreInputChanged = true;

                // With no usable name, the user is told a color must be set, and nothing is
                // submitted or opened.
                if (string.IsNullOrWhiteSpace(sb.ToString()))
                {
                    WinFunction.ShowNormalMessage("必须设置一个颜色!");
                    return;
                }
                
                DataTable dt = new DataTable();
                dt.Columns.Add("StockCheckNo", typeof(long));
                dt.Columns.Add("sbNCodeItem", typeof(string));

                DataRow dr = dt.NewRow();
                dr["StockCheckNo"] = nOptBillID;
                // Trimming commas drops the trailing separator, so "A,B," is stored as "A,B"; the
                // same trimmed text is passed as ColorName below.
                dr["sbNCodeItem"] = sb.ToString().Trim(new char[] { ',' });

                dt.Rows.Add(dr);
                dt.AcceptChanges();
                DataView view = null;
                DataSet ds = null;

                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1113600, dt, ref view, ref ds);
                
                IPageApp page = RequestPage.GetPageByURLParams("38022", "_BizObjID", "11135", "_PageStatus", "_Edit", "_PKeyValue", nOptBillID.ToString(), "ColorName", sb.ToString().Trim(new char[]{','}));
                // The edit page is built before this page closes, then shown as a dialog for the
                // same bill number.
                this.CloseUIPage();
                RequestPage.ShowDialogPage(page);
            }
            else if (strAction == "btnStockUnApprove")
            {
                string strStockBillType = "1";
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams("38004", "_BizObjID", "430", "_PageTitle", "未审核库存单据清单", "FiscalPeriodOperation", "true", "StockBillType", strStockBillType));
            }
           
        }
        
      
        /// <summary>
        /// 重写父类方法，盘点前校验是否有未审核的单据
        /// </summary>
        /// <param name="strAction"></param>
        /// <param name="IsCancel"></param>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            base.BeforePerformAction(strAction, out IsCancel);
            if (strAction == "AddSubmit")
            {
                string strWarehouseID;
                string strEndDate;
                // An empty warehouse value falls back to "0". So does any text that does not parse
                // as a plain signed decimal in invariant culture, such as "1,200", because
                // thousands separators are not allowed.
                if (this.AdapterField.GetEditorValue("WarehouseNCodeID").ToString()=="")
                {
                    strWarehouseID = "0";
                }
                else
                {
                    strWarehouseID = this.AdapterField.GetEditorValue("WarehouseNCodeID").ToString();
                }
                decimal warehouseIdValue;
                if (!decimal.TryParse(strWarehouseID, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out warehouseIdValue))
                {
                    strWarehouseID = "0";
                }
                // Doubling single quotes keeps the end date inside the quoted literal of the
                // filter string.
                strEndDate = this.AdapterField.GetEditorValue("EndDate").ToString().Replace("'", "''");

                if (PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(40104,
                                                            "WarehouseNCodeID=" + strWarehouseID + " and BillDate <'"
                                                          + strEndDate + "' and ApproveStatus<>2 and IsCanceled<>1").Count > 0)
                {
                    // Any answer other than Yes sets IsCancel. With Yes, or when no matching bills
                    // exist, IsCancel keeps the value the base method gave it.
                    if (WinFunction.ShowConfirmMessage("该仓库存在未审核单据，是否继续生成盘点表\n（若选\"是\"，盘点表数据不包含未审核单据）") != DialogResult.Yes)
                    {
                        IsCancel = true;
                        return;
                    }
                }

            }


        }
    }
}
