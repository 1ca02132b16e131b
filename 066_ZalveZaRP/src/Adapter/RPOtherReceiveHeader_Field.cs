#region namespace
// ***********************************
// * 单据字段处理
// ***********************************

using System;
using System.Windows.Forms;

using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.UIControl;
using CYSAREX.DWPUB.Contants;

using ZalveZa.Adapter;
#endregion

namespace ZalveZa.RP.Adapter
{
    /// <summary>
    /// RPOtherReceiveHeader 的适配器
    /// </summary>
    public class RPOtherReceiveHeader_Field : BillCodingPage_Field
    {
        /// <summary>
        /// Hands the panel to the base page class; this class adds no setup of its own.
        /// </summary>
        public RPOtherReceiveHeader_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

        /// <summary>
        /// The three editors are looked up by field name in OnEditorCreated once the page has built
        /// its editors.
        /// </summary>
        private ITSEditor refStockBillNo;
        private ITSEditor customerNcodeID;
        private ITSEditor refStockBillType;
        /// <summary>
        /// Grid adapter for the detail rows, whose column visibility follows the source bill type;
        /// it is fetched on first use in OnChangeFieldsStatus.
        /// </summary>
        private RPOtherReceiveHeader_Result rpOtherReceiveHeader_Result;

        #region 初始化设置
        /// <summary>
        /// 适配器初始化
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            // The explicit casts assume each named editor implements ITSEditor; an editor of
            // another type throws InvalidCastException here.
            customerNcodeID = (ITSEditor)GetEditor("CustomerNCodeID");
            refStockBillNo = (ITSEditor)GetEditor("RefStockBillNo");//单据编号
            refStockBillType = (ITSEditor)GetEditor("RefStockBillType");
        }
        #endregion

        #region 字段联动
        /// <summary>
        /// 字段联动
        /// </summary>
        /// <param name="e"></param>
        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);
            // Prefilling runs only in "_Add" status with a non-empty "HeaderInfo" parameter, and
            // again on each such status change, so the four fields are rewritten every time.
            if (PageParms.ContainsKey("HeaderInfo") && PageParms["HeaderInfo"] != "" && e.PageStatus.Equals("_Add"))
            {
                #region 来源销售出库单
                // HeaderInfo is tab-separated and must hold at least four parts: customer, source
                // bill number, source bill type and source code; fewer parts throw
                // IndexOutOfRangeException. For example "C01\tR09\t2\tS77" sets RefStockBillType
                // to "2" and Description to the prefix plus "S77".
                string[] headerInfo = PageParms["HeaderInfo"].Split('\t');
                SetEditorValue("CustomerNCodeID", headerInfo[0]);
                SetEditorValue("RefStockBillNo", headerInfo[1]);
                SetEditorValue("RefStockBillType", headerInfo[2]);
                // The source code goes into Description with a fixed Chinese prefix rather than
                // into a field of its own.
                SetEditorValue("Description", "源销售出库单编码：" + headerInfo[3]);
                #endregion
            }

            // The grid adapter is taken from the first child presentation and cached, so the casts
            // run only once per page.
            if (rpOtherReceiveHeader_Result == null)
            {
                rpOtherReceiveHeader_Result = ((PresentationQuery)((PresentationEdit)Presentation).PresentationChildren[0]).AdapterResult as RPOtherReceiveHeader_Result;
            }

            // A DBNull bill type keeps refType at 0, which falls to the default branch and hides
            // every optional column.
            int refType = 0;
            if (GetEditorValue("RefStockBillType") != System.DBNull.Value)
            {
                // Convert.ToInt32 accepts numeric strings, so a value "2" set from HeaderInfo
                // yields case 2.
                refType = Convert.ToInt32(GetEditorValue("RefStockBillType"));
            }

            // Every branch sets all ten columns, so switching the bill type never leaves columns
            // from the previous type visible.
            switch (refType)
            {
                // Type 1 shows MeterLong, Weight, ItemAttrib1 and ItemAttrib4 and hides the
                // secondary quantity and unit.
                case 1:
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("MeterLong", true);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("Weight", true);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("OtherReceiveSndQty", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("SndUOM", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib1", true);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib2", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib3", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib4", true);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib5", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib6", false);
                    break;
                // Type 2 shows the secondary quantity and unit plus ItemAttrib1, 2, 3, 5 and 6,
                // and hides MeterLong, Weight and ItemAttrib4.
                case 2:
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("MeterLong", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("Weight", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("OtherReceiveSndQty", true);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("SndUOM", true);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib1", true);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib2", true);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib3", true);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib4", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib5", true);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib6", true);
                    break;
                // Type 3 hides all ten columns, the same as the default branch.
                case 3:
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("MeterLong", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("Weight", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("OtherReceiveSndQty", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("SndUOM", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib1", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib2", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib3", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib4", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib5", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib6", false);
                    break;
                // Any other value, including 0 from an empty bill type, hides all ten columns.
                default:
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("MeterLong", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("Weight", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("OtherReceiveSndQty", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("SndUOM", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib1", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib2", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib3", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib4", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib5", false);
                    rpOtherReceiveHeader_Result.SetColumnNameVisible("ItemAttrib6", false);
                    break;
            }
            return;
        }
        #endregion
    }
}
