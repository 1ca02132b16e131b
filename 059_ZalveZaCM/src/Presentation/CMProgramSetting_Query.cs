/*
 * Handles the add and edit actions of a program-setting query page by opening frmProgramSetting
 * modally and re-running the query once it closes. Add passes the checked product's ID; edit
 * requires exactly one checked product, rejects it when its price ID is blank, loads that price's
 * rows and hands them to the dialog in edit mode.
 */
using System;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.CM.Adapter;
using System.Windows.Forms;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM.Presentation
{
    /// <summary>
    /// 查询页面接口。
    /// </summary>
    public partial class CMProgramSetting_Query : PresentationQuery
    {
        /// <summary>
        /// Refreshed from AdapterResult on every action, before the action name is checked.
        /// </summary>
        private CMProgramSetting_Result result;
        private string productionPriceID;
        private string itemNCodeID;

        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            result = this.AdapterResult as CMProgramSetting_Result;

            if (strAction == "btnAdd")
            {
                ((AdapterResultGrid)result).ReadSelectedLine();
                itemNCodeID = (string)result.GetItemNCodeID();//得到勾选的产品
                long addItemID;
                // A failed parse leaves 0, which is passed to the dialog as the product ID.
                long.TryParse(itemNCodeID, out addItemID);
                frmProgramSetting frmEdit = new frmProgramSetting();
                frmEdit.GetItemNCodeID = addItemID;//传入产品ID
                frmEdit.ShowDialog();
                // Runs only after the modal dialog returns, so the grid reflects changes made in
                // it.
                this.PerformQuery();
            }
            else if (strAction == "btnEdit")
            {
                productionPriceID = (string)result.GetProductionPriceID();//得到选择的产品价格ID
                itemNCodeID = (string)result.GetItemNCodeID();//得到勾选的产品

                if (itemNCodeID == "")
                {
                    WinFunction.ShowNormalMessage("请勾选选择行。");
                    return;
                }
                // Several checked products come back comma-separated, e.g. "12,15"; edit handles
                // one.
                if (itemNCodeID.Contains(","))
                {
                    WinFunction.ShowNormalMessage("请选择一行进行编辑计价设置！");
                    return;
                }

                long itemID;
                long.TryParse(itemNCodeID, out itemID);
                DataView productionPriceView = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(126100, "ProductionPriceID", string.Format("ItemNCodeID = {0}", itemID)) as DataView;
                // If the product lookup returns no rows, the blank-price check is skipped and
                // editing continues.
                if (productionPriceView.Table.Rows.Count > 0)
                {
                    if (productionPriceView.Table.Rows[0]["ProductionPriceID"].ToString().Trim() == "")
                    {
                        WinFunction.ShowNormalMessage("当前产品还没设置计价！");
                        return;
                    }
                }

                long priceID;
                long.TryParse(productionPriceID, out priceID);
                DataTable dt = (PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(126100, string.Format("ProductionPriceID = {0}", priceID)) as DataView).Table;
                // With no rows for the price ID the action ends silently.
                if (dt.Rows.Count > 0)
                {
                    frmProgramSetting frmEdit = new frmProgramSetting();
                    frmEdit.GetProductionPriceID = Convert.ToInt64(productionPriceID);
                    frmEdit.BIsEdit = true;
                    frmEdit.DTProgram = dt;
                    // Fields are filled before ShowDialog, since ShowDialog blocks until the form
                    // closes.
                    frmEdit.SetFieldValue();//为界面赋值
                    frmEdit.ShowDialog();
                    frmEdit.BIsEdit = false;
                    this.PerformQuery();
                }
            }
        }
    }
}
