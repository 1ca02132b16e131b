/*
 * Adjusts the stock-balance result grid after the base class has built its columns, using the
 * "WarehouseItemType" value read from the query criteria. CreateGridColumn reads that value and
 * treats a missing or blank one as "0". It makes sure a fixed list of quantity, attribute and unit
 * column names is present. Then, for each listed column, a switch on "0", "1" or "2" decides the
 * header text, the upper header text and whether the column is visible.
 */
using System;
using System.Linq;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using CYSAREX.API.Im;
using CYSAREX.API;
using CYSAREX.API.AppShop;
using CYSAREX.API.Entity;
using CYSAREX.API.Entity.Im;
using CYSAREX.DWPUB.Contants;
using ZalveZa.UIControl;
using ZalveZa.AppShop.Presentation;
using System.Windows.Forms;
using ZalveZa.Nac;
using ZalveZa.Helper;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 货位库存结果类
    /// </summary>
    public partial class IMLocationBalStock_Result : ZalveZa.Adapter.ItemAttribQueryPage_PermResult
    {
        /// <summary>
        /// Only forwards the result grid to the base constructor.
        /// </summary>
        public IMLocationBalStock_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// 创建界面项目具体项目对应的属性列
        /// </summary>
        /// <param name="args"></param>
        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            // Base columns are created first, so the lookups by name below find existing columns
            // to adjust.
            base.CreateGridColumn(args);

            // The editor value is read twice. ModelClass stays null when the editor returns null,
            // and the blank check below turns that into "0", so having no selection is handled the
            // same as "0".
            string ModelClass = null;
            if (((PresentationQuery)this.Presentation).AdapterCriteria.GetEditorValue("WarehouseItemType") != null)
                ModelClass = ((PresentationQuery)this.Presentation).AdapterCriteria.GetEditorValue("WarehouseItemType").ToString();
            if (string.IsNullOrWhiteSpace(ModelClass))
                ModelClass = "0";

            #region 需要设置的列
            // When lstGridColumn holds no names, it is filled with fourteen fixed column names. A
            // list that already has names is used as it stands, so only those columns are
            // adjusted.
            if (lstGridColumn == null || lstGridColumn.Count() == 0)
            {
                lstGridColumn.Add("PureQtyBal");
                lstGridColumn.Add("SndPureQtyBal");
                lstGridColumn.Add("ItemAttrib1");
                lstGridColumn.Add("ItemAttrib2");
                lstGridColumn.Add("ItemAttrib3");
                lstGridColumn.Add("ItemAttrib4");
                lstGridColumn.Add("ItemAttrib5");
                lstGridColumn.Add("ItemAttrib6");
                lstGridColumn.Add("WallThickness");
                lstGridColumn.Add("ItemModel");
                lstGridColumn.Add("SndUOMRate");
                lstGridColumn.Add("ItemSndUOMRate");
                lstGridColumn.Add("UOM");
                lstGridColumn.Add("SndUOM");
            }
            #endregion

            #region  设置是否显示。
            foreach (string propItemName in lstGridColumn)
            {
                // Each listed name must match a grid column of type TSDataGridViewTextBoxColumn,
                // because the column's properties are read and set below without a check.
                TSDataGridViewTextBoxColumn column = this.grdMain.Columns[propItemName] as TSDataGridViewTextBoxColumn;

                string UpperHeaderText = "";
                string HeaderText = "";
                // Visibility starts from the column's current state, so a name that no case
                // matches keeps whatever visibility it already had.
                bool Visible = column.Visible;

                // For "0", the two quantity columns get new headers grouped under one shared upper
                // header, and seven attribute, unit and model columns are hidden.
                if (ModelClass == "0")
                {
                    switch (propItemName)
                    {
                        case "PureQtyBal":
                            HeaderText = "重量";
                            UpperHeaderText = "即时库存量";

                            break;

                        case "SndPureQtyBal":
                            HeaderText = "支数";
                            UpperHeaderText = "即时库存量";

                            break;

                        case "ItemAttrib2":
                        case "ItemAttrib3":
                        case "ItemAttrib5":
                        case "ItemAttrib6":
                        case "SndUOM":
                        case "UOM":
                        case "ItemModel":
                            Visible = false;

                            break;
                    }
                }
                else if (ModelClass == "1")
                {
                    // For "1", the two quantity columns get unit-based headers under the same
                    // shared upper header, the SndUOMRate column gets its own header, and four
                    // columns are hidden.
                    switch (propItemName)
                    {
                        case "PureQtyBal":
                            HeaderText = "主单位数量";
                            UpperHeaderText = "即时库存量";

                            break;

                        case "SndPureQtyBal":
                            HeaderText = "辅助单位数量";
                            UpperHeaderText = "即时库存量";

                            break;

                        case "SndUOMRate":
                            HeaderText = "换算率(主单位/辅助单位)";

                            break;

                        case "ItemAttrib4":
                        case "WallThickness":
                        case "ItemSndUOMRate":
                        case "ItemModel":
                            Visible = false;

                            break;
                    }
                }
                else if (ModelClass == "2")
                {
                    // For "2", PureQtyBal is the only quantity column left visible, and it has no
                    // upper header. SndPureQtyBal and the attribute, thickness, second-unit and
                    // rate columns are hidden.
                    switch (propItemName)
                    {
                        case "PureQtyBal":
                            HeaderText = "即时库存量";

                            break;

                        case "SndPureQtyBal":
                            HeaderText = "即时库存辅助量";
                            Visible = false;

                            break;

                        case "ItemAttrib1":
                        case "ItemAttrib2":
                        case "ItemAttrib3":
                        case "ItemAttrib4":
                        case "ItemAttrib5":
                        case "ItemAttrib6":
                        case "WallThickness":
                        case "SndUOM":
                        case "SndUOMRate":
                        case "ItemSndUOMRate":
                            Visible = false;

                            break;
                    }
                }

                // A blank HeaderText means no case set one, so the column keeps its existing
                // header.
                if (!string.IsNullOrWhiteSpace(HeaderText))
                    column.HeaderText = HeaderText;
                // UpperHeaderText is written even when it is empty, which clears the upper header
                // on every column not given one here. A ModelClass outside "0" to "2" therefore
                // only clears upper headers and leaves headers and visibility unchanged.
                column.UpperHeaderText = UpperHeaderText;
                column.Visible = Visible;
            }
            #endregion
        }

    }

}
