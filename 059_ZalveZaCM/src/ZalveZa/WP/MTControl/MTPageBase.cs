// The base of the parameter setting pages (CM's CMParmSetting, SM's SMItemParmSetting): a page of the client
// framework. No file holds it; written from those pages, which use what a page has and its named actions.
using ZalveZa.UIBase;

namespace ZalveZa.WP.MTControl
{
    public class MTPageBase : UIPageBase
    {
        /// <summary>A named action of the page (SMItemParmSetting's "SaveItemInfo"); the base page has none.</summary>
        public virtual void CustomAction(string strActionName)
        {
        }
    }
}
