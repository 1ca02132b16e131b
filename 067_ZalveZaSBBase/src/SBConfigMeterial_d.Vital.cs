/*
 * Saves the checked material codes. It rebuilds the comma-joined ID list from the tree, sends it
 * as the single ItemNCodeIDStr value of an "IN" table, and records in OBJCT_CATGRY whether
 * anything was selected.
 */
namespace ZalveZa.SBBase
{
    using System.Data;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.AppShop;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.PageCommon;
    using ZalveZa.Styles;
    using ZalveZa.UIBase;

    /// <summary>
    /// 类名：SBConfigMeterial_d
    /// </summary>
    public partial class SBConfigMeterial_d : UIQuery
    {
        /// <summary>
        /// 保存已勾选的物料编码
        /// </summary>
        public void SubmitData4PutMeterialConfig()
        {
            // Unlike BuildSelectString, this does not substitute "0", so an empty selection is
            // sent as an empty string.
            _strSelect = "";
            CollectCheckedItemIDs(tvMeterial.Nodes[0]);

            DataTable dtIn = new DataTable("IN");
            dtIn.Columns.Add("ItemNCodeIDStr", typeof(string));
            DataRow drIn = dtIn.NewRow();
            drIn["ItemNCodeIDStr"] = _strSelect;
            dtIn.Rows.Add(drIn);
            dtIn.AcceptChanges();

            int iRtn = 0;
            enDataProxyError emError = enDataProxyError.None;
            string strError = "";
            int iRecord = 0;
            DataView dvOut = null;
            DataSet dsOut = null;
            ZalveZa.Data.WSSynCaller.Execute_ByUIBase(0, 0, "ItemNCodeID", false, 245400, dtIn, 0L, "", ref dvOut, ref dsOut, ref iRtn, ref emError, ref strError, ref iRecord);
            WinFunction.ParseDBReturn(iRtn, emError, strError);

            // This is reached only after ParseDBReturn has handled the call's result. It stores 1
            // when at least one ID was sent and 0 otherwise.
            if (_strSelect != "")
            {
                OBJCT_CATGRY = 1;
                return;
            }
            OBJCT_CATGRY = 0;
        }
    }
}
