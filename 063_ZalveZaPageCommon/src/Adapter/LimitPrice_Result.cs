#region script
/* 描述: 目前在采购系统中适用的限价表功能
*/
#endregion

using System.Collections.Generic;
using System.Data;

using ZalveZa.Adapter;
using ZalveZa.Controls;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;

using ZalveZa.DBProxy;
using ZalveZa.Data;
using ZalveZa.UIBase;
using ZalveZa.Constants;
using NPOI.HSSF.Util;
using ZalveZa.PageBusiness.ExcelOutPut;
using ZalveZa.Helper;
using ZalveZa.PERef;

namespace ZalveZa.PageCommon.Adapter
{
    /// <summary>
    /// 限价表
    /// </summary>
    public class LimitPrice_Result : ItemAttribQueryPage_Result
    {
        public LimitPrice_Result(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {

        }

        /// <summary>
        /// Ignores the dvResult it is given and binds the view from the presentation's
        /// GetResultView instead. The page index, page count and aggregate columns pass through
        /// unchanged. Presentation must be a LimitPrice_Presentation, or the cast throws
        /// InvalidCastException.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(((LimitPrice_Presentation)Presentation).GetResultView(), iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
    }
}
