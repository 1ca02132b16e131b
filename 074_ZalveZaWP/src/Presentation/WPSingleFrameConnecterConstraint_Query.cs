/*
 * Single-window connector constraint page that holds a caller-settable FactorySeriesID, while its
 * query hook does not read it and does no work.
 */
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.StyleResource;
using ZalveZa.BaseType;
using System.Windows.Forms;
using ZALDEFEN.ErrorMessage;
using ZalveZa.PageCommon;

namespace ZalveZa.WP.Presentation
{
    /// <summary>
    /// 单窗连接件约束表
    /// </summary>
    public partial class WPSingleFrameConnecterConstraint_Query : PresentationQuery
    {
        #region 页面设置使用方法
        // 产品型号本体键
        public  long FactorySeriesID { get; set; }
        #endregion

        /// <summary>
        /// FactorySeriesID is not used here, and nothing is queried.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
        }
    }
}
