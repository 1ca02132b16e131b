/*
 * Defines a query presenter whose query and result-handling overrides are empty and whose private
 * loader yields an empty DataView.
 */
using ZalveZa.Presentation;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;
using CYSAREX.Data.Contants;
using ZalveZa.TD;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;

namespace ZalveZa.WP.Presentation
{
    /// <summary>
    /// WPBOMDoorStructConfig_Query 的查询器
    /// </summary>
    public partial class WPBOMDoorStructConfig_Query : PresentationQuery
    {
        /// <summary>
        /// The base query logic is not invoked.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
        }

        /// <summary>
        /// OnHandleQueryResult:完成数据查询事件
        /// </summary>
        /// <param name="args">查询结果信息</param>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
        }

        /// <summary>
        /// Returns a fresh DataView with no underlying table whatever p_strSheetWorkNo holds,
        /// because the parameter is not read.
        /// </summary>
        private DataView LoadWPBOMDoorStructConfig(string p_strSheetWorkNo)
        {
            DataView dvWPBOMDoorStructConfig = new DataView();
            return dvWPBOMDoorStructConfig;
        }
    }
}
