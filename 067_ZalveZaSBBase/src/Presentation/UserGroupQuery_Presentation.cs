/*
 * Query presentation that caches its adapter result as a UserGroupQuery_Result and asks that
 * result to redisplay its current row on request.
 */
using System.Windows.Forms;

using ZalveZa.Controls;

using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.Service.Proxy.TS;

using ZalveZa.SBBase.Adapter;
using ZalveZa.SBBase.Presentation;
using ZalveZa.BaseType;
using ZalveZa.UIBaseCommon;
namespace ZalveZa.SBBase.Presentation
{
    public class UserGroupQuery_Presentation : PresentationQuery
    {
        UserGroupQuery_Result theUGQueryResult = null;

        public UserGroupQuery_Presentation(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }


        /// <summary>
        /// The cache is filled on the first call; if AdapterResult is missing or of another type,
        /// the method returns without action and tries the cast again next time.
        /// </summary>
        internal void RefreshDataGridViewRow()
        {
            if (this.theUGQueryResult == null)
            {
                this.theUGQueryResult = this.AdapterResult as UserGroupQuery_Result;
            }
            if (this.theUGQueryResult == null)
                return;
            theUGQueryResult.DisplayCurrentRow();
        }

    }
}
