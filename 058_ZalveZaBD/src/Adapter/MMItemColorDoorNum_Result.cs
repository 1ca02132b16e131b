/*
 * Makes the whole result grid read-only after its data source is set, when the page parameter
 * "IsReadOnly" equals "1".
 */
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using TSBizObjExt = ZalveZa.BizObjExt;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Helper;

namespace ZalveZa.BD.Adapter
{
    public class MMItemColorDoorNum_Result : AdapterResultGrid
    {
        public MMItemColorDoorNum_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // PageParms must be a Dictionary<string, string> that contains "IsReadOnly". Values
            // other than "1" leave ReadOnly as it was; they do not set it back to false.
            if (((Dictionary<string, string>)PageParms)["IsReadOnly"].ToString() == "1")
            {
                this.grdMain.ReadOnly = true;
            }
        }
    }
}
