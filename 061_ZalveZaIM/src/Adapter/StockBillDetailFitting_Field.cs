/*
 * Supplies the warehouse field of a stock bill detail editor when the items are fittings. Once the
 * base class has created the editors, the warehouse prompt is limited to warehouses whose
 * WarehouseItemType is 2. When the page enters "_Add" status and no warehouse is chosen, one
 * lookup query fills in a default warehouse. That default must be of item type 2, carry the name
 * given in the query, and have an NCode that is not forbidden.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIControl;


namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 配件入库字段简化后的适配器
    /// </summary>
    public class StockBillDetailFitting_Field : StockBillDetail_Field
    {
        public StockBillDetailFitting_Field(Panel panel) : base(panel)
        {
        }

        #region 接口方法
        /// <summary>
        /// 编辑框创建
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            if (this._tsWareHouse != null)
            {
                // The handler is attached only when the base class has created the warehouse
                // editor, so no prompt filter exists without it.
                this._tsWareHouse.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tsWareHouse_PromptBizObjCreated);
            }
        }
        private void tsWareHouse_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // This matches the item type in the default query, so the default is always a
                // warehouse the prompt itself could offer.
                e.CriteriaCustomer = "WarehouseItemType=2";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);

            // An existing choice or an edit page keeps its value, since a default is only set in
            // "_Add" status while the field still holds DBNull.
            if (e.PageStatus == "_Add" && this._tsWareHouse != null && this._tsWareHouse.Value4DB == DBNull.Value)
            {
                DataRowView dr = null;
                dr = initialConfigData();
                if (dr != null)
                {
                    this._tsWareHouse.Value4DB = dr["NCodeItemID"];
                    // Both the stored id and the displayed code and name are set, so the editor
                    // shows the default as if it had been picked.
                    this._tsWareHouse.InitSelectedValue(dr["NCodeItemID"], dr["NCode"], dr["NCodeName"]);
                }
            }
        }
        #endregion

        #region 私有方法
        private DataRowView initialConfigData()
        {
            int errCode = 0;
            enDataProxyError errorEnum = (CYSAREX.Data.Contants.enDataProxyError)0;
            string errorMessage = "";
            int outTime = 0;

            string sqlstr =
            @"
select iw.NCodeItemID,iw.NCode,iw.NCodeName 
from dbo.IMWarehouse iw 
inner join BDNCode nc on nc.NCodeItemID = iw.NCodeItemID
where iw.WarehouseItemType=2 and iw.NCodeName = '配件仓' and nc.NCodeForbidden = 0";
            DataView dv = WSSynCaller.DirectQuery(sqlstr,
                "", ref errCode, ref errorEnum, ref errorMessage, ref outTime);
            // The error outputs of the query go to ParseDBReturn before the view is read.
            WinFunction.ParseDBReturn(errCode, errorEnum, errorMessage);

            // If several warehouses match, the first row is used; if none match, null leaves the
            // field empty.
            if (dv.Count > 0)
            {
                return (DataRowView)dv[0];
            }
            return null;
        }
        #endregion
    }
}
