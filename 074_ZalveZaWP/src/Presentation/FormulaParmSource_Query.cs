/*
 * Defines a query presenter that exposes HideForm and CloseForm events for a host form, while its
 * result-handling and custom-action overrides are empty.
 */
using System;
using ZalveZa.Presentation;
using System.Windows.Forms;

namespace ZalveZa.WP.Presentation
{
    /// <summary>
    /// FormulaParmSource_Query 的查询器
    /// </summary>
    public partial class FormulaParmSource_Query : PresentationQuery
    {
        /// <summary>
        /// 隐藏窗体
        /// </summary>
        public event EventHandler HideForm;

        /// <summary>
        /// 关闭窗体
        /// </summary>
        public event EventHandler CloseForm;

        /// <summary>
        /// The base result handling is not invoked here.
        /// </summary>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
        }

        protected override void CustomAction(string strAction)
        {
        }
    }
}
