// Opens a page by its URL parameters (the page type, then name/value pairs, as RequestPage.GetPageByURLParams takes
// them) and gives its edit presentation: PresentationQuery.13 opens the resource and report-template configuration
// pages this way. Written from those callers.
using ZalveZa.BaseType;
using ZalveZa.UIBase;

namespace ZalveZa.Presentation
{
    internal static class PresentationWin
    {
        internal static PresentationEdit Create(params string[] urlParams)
        {
            UIBill page = RequestPage.GetPageByURLParams(urlParams) as UIBill;
            return page == null ? null : page.EditPresentation;
        }
    }
}
