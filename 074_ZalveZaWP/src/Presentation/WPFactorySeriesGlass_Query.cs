/*
 * Subclasses PresentationQuery, overriding a custom-action dispatcher and the perform step;
 * neither override changes any state.
 */
using ZalveZa.BaseType;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    public partial class WPFactorySeriesGlass_Query : PresentationQuery
    {
        /// <summary>
        /// The "ToogleEnabled" case and any unmatched action string both leave the method without
        /// effect.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            switch (strAction)
            {
                case "ToogleEnabled":

                    break;

            }
        }

        //操作执行时计算执行的方法
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {

            #region 重新绑定玻璃的信息，供玻璃表格显示及五金表格显示正确的明细信息
            #endregion
        }
    }
}
