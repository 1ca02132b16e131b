// Stock by warehouse and material series (page 30050, MMItemCompany_q): the page's (StringDict) constructor and the
// lost fields its pieces and adapters use, typed from their use. Its openers (SMInvoiceMaterialDetail_Edit) pass
// "_BizObjID", "_PromptMode" and "ItemType" in the page's parameters.
using System;
using System.ComponentModel;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.UIControl;
using ZalveZa.Controls;

namespace ZalveZa.SM.MaterialConfig
{
    public partial class MMItemCompany_q
    {
        /// <summary>The page's query, kept by OnGetPresentationQuery for the tree handler.</summary>
        private ZalveZa.SM.Presentation.MMItemCompany_Query adapterPresentationQuery;

        public MMItemCompany_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            // the series tree (designer name "tvList") selects the series the query lists
            nCodePage.tvList.AfterSelect += tvList_AfterSelect;
        }

        /// <summary>The item type (1 profiles, 2 glass, 3 fittings) the opener passes as "ItemType"; 0 without it.</summary>
        private int itemType
        {
            get { return PageParms != null && PageParms.ContainsKey("ItemType") ? Convert.ToInt32(PageParms["ItemType"]) : 0; }
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class MMItemCompany_Criteria
    {
        private ITSEditor editorCompany;
        private ITSEditor editorLocation;

        /// <summary>The page's "_PromptMode" parameter ("1" when opened as a picker), "" without it.</summary>
        private string promptMode
        {
            get { return PageParms != null && PageParms.ContainsKey("_PromptMode") ? Convert.ToString(PageParms["_PromptMode"]) : ""; }
        }
    }

    public partial class MMItemCompany_Result
    {
        /// <summary>The next tick order given to a row's Z_SelectIndex.</summary>
        private int _IndexSelect;
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class MMItemCompany_Query
    {
        /// <summary>Limits the list to items with a stock balance; nothing in the files sets it, so the query lists all.</summary>
        private bool filterByBalance = false;
    }
}
