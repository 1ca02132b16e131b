using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.CM;

namespace ZalveZa.CM.Factory
{
    /// <summary>
    /// 程序集启动类
    /// </summary>
    public class AssemblyStart
    {
        /// <summary>
        /// Subscribes the static handler to a static event, so every new AssemblyStart adds another
        /// subscription; the PageResult check makes repeats harmless.
        /// </summary>
        public AssemblyStart()
        {
            // 添加获取页面
            RequestPage.GetPageEvent += new RequestPage.GetPageEventHandle(getCommonPage);
        }

        #region [private function]

        /// <summary>
        /// 获取页面
        /// </summary>
        /// <param name="e"></param>
        private static void getCommonPage(GetPageEventArgs e)
        {
            // 未指定页面类型或已获取到页面时不处理
            if (e.PageType == 0 || e.PageResult != null)
            {
                // Handlers share one event args object, so the first handler that sets PageResult
                // wins and later ones must not overwrite it.
                return;
            }

            // Each case creates a new page instance per request; cases that cast PageParams to
            // StringDict throw InvalidCastException when a different parameter type is passed.
            // Unlisted page types leave PageResult null for other handlers.
            switch (e.PageType)
            {
                // 获取皮肤页面
                case (int)OpenPageTypeConstant.CMReportTemplate:
                    e.PageResult = new CMReportTemplateFactory_b(false);
                    break;

                // 获取下载皮肤页面
                case (int)OpenPageTypeConstant.CMReportTemplateDownload:
                    e.PageResult = new CMReportTemplateDownload_q();
                    break;

#if CM_PAGES_PENDING // pages whose files are still in build/pending or are lost: each case comes back out with its page
                // 获取工程编号列表页面
                case (int)OpenPageTypeConstant.CMSaleOrderList:
					e.PageResult = new CMSaleOrderList_q();
					break;
#endif

#if CM_PAGES_PENDING
				// 获取订单配置信息窗体
                case (int)OpenPageTypeConstant.CMSaleOrder:
                    e.PageResult = new CMSaleOrder_b();
                    break;
#endif

#if CM_PAGES_PENDING
                // 获取订单配置信息非玻璃部分窗体
                case (int)OpenPageTypeConstant.CMSaleOrderWindow:
                    e.PageResult = new CMSaleOrderWindow_b();
                    break;
#endif

#if CM_PAGES_PENDING
                // 获取订单配置信息页面
                case (int)OpenPageTypeConstant.CMSaleOrderGlass:
                    e.PageResult = new CMSaleOrderGlass_b();
                    break;
#endif

                // 获取过程设置页面
                case (int)OpenPageTypeConstant.CMProgramSetting:
                    // Null PageParams passes the cast and reaches the page constructor as null.
                    e.PageResult = new CMProgramSetting_b((StringDict)e.PageParams);
                    break;

                // 获取过程设置页面
                case (int)OpenPageTypeConstant.CMProgramSetting_q:
                    e.PageResult = new CMProgramSetting_q((StringDict)e.PageParams);
                    break;

                // 获取自定义设置页面
                case (int)OpenPageTypeConstant.CMParmSetting:
                    e.PageResult = new CMParmSetting((StringDict)e.PageParams);
                    break;

#if CM_PAGES_PENDING
                // 获取编码展开编辑框
                case (int)OpenPageTypeConstant.CMEditItem:
                    e.PageResult = new CMEditItem((StringDict)e.PageParams);
                    break;
#endif

                // 获取公司名称更换功能窗口
                case (int)OpenPageTypeConstant.CMCompanyNameUpdate:
                    e.PageResult = new CMCompanyNameUpdate();
                    break;

                // 获取批量更新功能窗口
                case (int)OpenPageTypeConstant.BDFactory_q:
                    e.PageResult = new ZalveZa.CM.SeriesUpdate.BDFactory_q((StringDict)e.PageParams);
                    break;

#if CM_PAGES_PENDING
                // 获取编码表单页面
                case (int)OpenPageTypeConstant.CMNCodePage:
                    e.PageResult = new CMNCodePage((StringDict)e.PageParams);
                    break;
#endif

                // 获取系统设置页面
                case (int)OpenPageTypeConstant.CMSystemSetting:
                    e.PageResult = new CMSystemSetting();
                    break;

                // 获取选配列表页面
                case (int)OpenPageTypeConstant.CMMaterialList4SOLRELIA_q:
                    e.PageResult = new CMMaterialList4SOLRELIA_q((StringDict)e.PageParams);
                    break;

#if CM_PAGES_PENDING
                // 获取WebBrowser页面
                case (int)OpenPageTypeConstant.CMWebBrowser:
                    e.PageResult = new CMWebBrowser((StringDict)e.PageParams);
                    break;
#endif
            }


        }

        #endregion
    }
}
