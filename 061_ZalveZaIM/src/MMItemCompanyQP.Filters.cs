// The lost piece of IM's company-items query (061 src/MMItemCompanyQP.cs): its (page parameters, controls)
// constructor, the filters its page sets before a query and the query sends as its procedure's parameters
// ("" = no filter), the query view and flag its accessors wrap, and its result adapter (MMItemCompanyAdapterResult,
// in no file), an item-attribute result as the part's other item results are.
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.IM
{
    partial class MMItemCompanyQP
    {
        public MMItemCompanyQP(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        private DataView queryView;
        private bool queryFlag;
        private MMItemCompanyAdapterResult adapterResult;

        public string itemType = "";
        public string itemNCodeNameFilter = "";
        public string itemNCodeFilter = "";
        public string itemAttrib1Filter = "";
        public string itemAttrib2Filter = "";
        public string itemAttrib3Filter = "";
        public string itemAttrib4Filter = "";
        public string itemAttrib6Filter = "";
        public string itemModelFilter = "";
        public string meterialSeriesNCodeNameFilter = "";
    }

    internal class MMItemCompanyAdapterResult : ItemAttribQueryPage_Result
    {
        public MMItemCompanyAdapterResult(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
