/*
 * Shows glass frames through the multi-UOM item page result adapter; its one override passes every
 * argument of the data source call to the base unchanged and adds nothing of its own.
 */
using System.Collections.Generic;
using System.Data;
using ZalveZa;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.Helper;

namespace ZalveZa.SM.Adapter
{
    public partial class SMGlassFrame_Result : ZalveZa.PageCommon.Adapter.ItemWithMultiUOMPage_Result
    {
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
    }
}
