/*
 * Sets up the detail fields of a stock bill so that its NCode picker deals with warehouses of
 * WarehouseItemType 0. When a page enters "_Add" with no NCode chosen, a default warehouse row is
 * fetched by a direct SQL query and written into the picker. GetDefaultRow supplies that row, or
 * null when nothing matches.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.Presentation;
using System.Data;
using ZalveZa.Service;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.IM.Adapter
{
    public class StockBillDetailMeterial_Field : StockBillDetail_Field
    {
        public StockBillDetailMeterial_Field(Panel panel)
            : base(panel)
        {
        }

        /// <summary>
        /// 物料编码的列，设置默认属性
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            // The picker may be absent, so the handler is attached only when the control exists.
            if (this.ctlNCode != null)
            {
                this.ctlNCode.PromptBizObjCreated += (sender, args) =>
                {
                    try
                    {
                        // Each time the picker builds its prompt object, this criteria string
                        // limits the lookup to warehouse type 0.
                        args.CriteriaCustomer = "WarehouseItemType=0";
                    }
                    catch (Exception ex)
                    {
                        // Errors are handed to DealWithError so that they do not leave the event
                        // handler.
                        WinFunction.DealWithError(ex);
                    }
                };
            }
        }

        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);
            // Only a new bill whose NCode field is still empty gets the default, so a value
            // already chosen is never overwritten.
            if (e.PageStatus == "_Add" && ctlNCode != null)
            {
                if (ctlNCode.Value4DB == DBNull.Value)
                {
                    DataRowView drv = GetDefaultRow();
                    if (drv != null)
                    {
                        // The stored value is set, and then the ID, code and name are set so the
                        // picker can also show the choice.
                        ctlNCode.Value4DB = drv["NCodeItemID"];
                        ctlNCode.InitSelectedValue(drv["NCodeItemID"], drv["NCode"], drv["NCodeName"]);
                    }
                }
            }
        }

        /// <summary>
        /// 获取型材仓的行
        /// </summary>
        /// <returns></returns>
        private DataRowView GetDefaultRow()
        {
            int iResultCode = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = 0;
            string szErrorString = "";
            int fromIndex = 0;
            DataView taskResult = null;
            // Selects enabled (NCodeForbidden = 0) type-0 warehouses named 型材仓. There is no ORDER
            // BY, so when several match, which one comes first is not fixed.
            taskResult = ZalveZa.Data.WSSynCaller.DirectQuery(@"
select iw.NCodeItemID,iw.NCode,iw.NCodeName 
from dbo.IMWarehouse iw 
inner join BDNCode nc on nc.NCodeItemID = iw.NCodeItemID
where iw.WarehouseItemType=0 and iw.NCodeName = '型材仓' and nc.NCodeForbidden = 0", string.Empty,
                ref iResultCode, ref enDataProxyError, ref szErrorString, ref fromIndex);
            // The result codes are checked before the returned view is used.
            WinFunction.ParseDBReturn(iResultCode, enDataProxyError, szErrorString);
            if (taskResult == null || taskResult.Count == 0)
            {
                return null;
            }
            else
            {
                // Only the first matching row is used as the default.
                return ((DataRowView)(taskResult[0]));
            }
        }

    }
}
