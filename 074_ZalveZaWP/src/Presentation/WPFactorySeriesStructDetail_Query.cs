/*
 * Presentation query page for base model structure parameters: a caller passes a DataTable to
 * setDataSource, which binds it to the grid for display. getResult, the query hook and the custom
 * action hook do no work, and the page always reports its input as changed.
 */
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZENROVIO.Base;
using ZalveZa.StyleResource;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using TSMessageBox = ZalveZa.PageCommon.PageCommonHelper.TSMessageBox;
using System.Data;
using ZalveZa.TD.MO;
using TD.BaseType.MO;
using TD.BaseType.Query;
using ZalveZa.TD.Adapters;
using ZalveZa.PERef;

namespace ZalveZa.WP.Presentation
{
    /// <summary>
    /// 基准型号结构参数页面
    /// </summary>
    public partial class WPFactorySeriesStructDetail_Query : PresentationQuery
    {
        #region 产品结构参数设置使用方法
        public void setDataSource(DataTable dtSource)
        {
            // The caller's table is bound as is, with no copy, so the grid shows and edits that
            // same instance.
            dataGridView1.DataSource = dtSource;
        }
        /// <summary>
        /// 获取装车的全部数据集
        /// </summary>
        /// <returns></returns>
        public DataTable getResult()
        {
            // Always returns null, so callers must handle a null result.
            return null;
        }
        #endregion

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
        }

        /// <summary>
        /// Any action string is ignored.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
        }

        public override bool IsInputChanged()
        {
            // Always true, whatever was or was not edited.
            return true;
        }
    }
}
