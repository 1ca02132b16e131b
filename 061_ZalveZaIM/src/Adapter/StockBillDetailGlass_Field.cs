/*
 * Field adapter for a stock-count form that limits the warehouse picker to warehouses with
 * WarehouseItemType 1. When a new bill opens with no warehouse chosen, it fills one in from a
 * direct SQL query. The query looks for an enabled type-1 warehouse named '玻璃仓'.
 */
using System;
using System.Data;
using System.Linq;
using CYSAREX.Data.Contants;
using System.Windows.Forms;
using ZalveZa.PageCommon.Adapter;
namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 玻璃库盘点单界面字段适配器
    /// </summary>
    public class StockBillDetailGlass_Field : StockBillDetail_Field
    {
        public StockBillDetailGlass_Field(Panel panel)
            : base(panel)
        {
        }
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            // The warehouse editor may be absent from this panel, so the handler is attached only
            // when it exists.
            if (this.txtWarehouse != null)
                this.txtWarehouse.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.txtWarehouse_PromptBizObjCreated);
        }

        private void txtWarehouse_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                e.CriteriaCustomer = "WarehouseItemType=1";
            }
            catch (Exception ex)
            {

                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }


        protected override void OnChangeFieldsStatus(ZalveZa.Presentation.ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);
            // Runs only in add mode while the warehouse is still empty, so a value already chosen
            // is not overwritten.
            if (e.PageStatus == "_Add" && this.txtWarehouse != null && this.txtWarehouse.Value4DB == DBNull.Value)
            {
                DataRowView dr = this.getFirstValueWarehouse();
                if (dr != null)
                {
                    this.txtWarehouse.Value4DB = dr["NCodeItemID"];
                    this.txtWarehouse.InitSelectedValue(dr["NCodeItemID"], dr["NCode"], dr["NCodeName"]);
                }
            }
        }

        /// <summary>
        /// 得到默认玻璃仓
        /// </summary>
        /// <returns></returns>
        private DataRowView getFirstValueWarehouse()
        {
            int iErrorCode = 0;
            enDataProxyError enError = default(enDataProxyError);
            string errMessage = "";
            int iProcPubResult = 0;
            DataView dvTemp;
            // If several warehouses match, only the first row is used. If none match, null is
            // returned and the field stays empty.
            dvTemp = ZalveZa.Data.WSSynCaller.DirectQuery(@"
select iw.NCodeItemID,iw.NCode,iw.NCodeName 
from dbo.IMWarehouse iw 
inner join BDNCode nc on nc.NCodeItemID = iw.NCodeItemID
where iw.WarehouseItemType=1 and iw.NCodeName = '玻璃仓' and nc.NCodeForbidden = 0", "", ref iErrorCode, ref enError, ref errMessage, ref iProcPubResult);
            // The error outputs go to ParseDBReturn before dvTemp is read.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iErrorCode, enError, errMessage);
            if (dvTemp.Count > 0)
                return (DataRowView)dvTemp[0];
            else
                return null;
        }
    }
}
