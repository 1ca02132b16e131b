/*
 * Carries a request for a page and the answer to it. The constructor fixes the page type and
 * parameter dictionary, which stay read-only. Whoever handles the request fills in PageResult or
 * sets NoPage.
 */
using ZalveZa.IUI;
using System.Runtime.CompilerServices;


namespace ZalveZa.BaseType
{
    public class GetPageEventArgs
    {
        // 内部变量
        private int _iPageType;
        private StringDict _dictParams;
        private IPageApp _page;
        /// <summary>
        /// False by default; nothing here links it to PageResult, so a handler may set both or
        /// neither.
        /// </summary>
        private bool _NoPage = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GetPageEventArgs(int iPageType, StringDict dictParams)
        {
            this._iPageType = iPageType;
            this._dictParams = dictParams;
        }

        public int PageType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _iPageType; }
        }

        public StringDict PageParams
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dictParams; }
        }

        /// <summary>
        /// Null until a handler assigns it, so a caller checking after the handler runs must expect
        /// null.
        /// </summary>
        public IPageApp PageResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _page; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _page = value; }
        }

        public bool NoPage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _NoPage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _NoPage = value; }
        }
    }
}
