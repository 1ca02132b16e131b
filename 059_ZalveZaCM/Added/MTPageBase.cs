// The base of the parameter setting pages (CM's CMParmSetting, SM's SMItemParmSetting): a page of the client
// framework. No file holds it; written from those pages, which use only what a page has.
using ZalveZa.UIBase;

namespace ZalveZa.WP.MTControl
{
    public class MTPageBase : UIPageBase
    {
    }
}
