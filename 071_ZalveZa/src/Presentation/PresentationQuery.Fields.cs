// Fields of PresentationQuery that its pieces assign and read and no piece declares (obfuscated names), declared
// from their use: what each is assigned from, the property that returns it, or how it is read (those that
// PresentationQuery.cs declares under readable names are read under those).
using System.Collections.Generic;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Plugin;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.Presentation
{
    public partial class PresentationQuery
    {
        /// <summary>The page parameters and the business object id (_BizObjID).</summary>
        private StringDict dli;
        private int dmh;
        /// <summary>Page title, key field, record-log key field (PageTitle, PKey, RecordLogKeyFieldName).</summary>
        private string dlu;
        private string dls;
        private string dlt;
        /// <summary>Bill object, child object and its parent object (IsBillObject, IsChildBizObj, ParentBizObjID).</summary>
        private bool dmb;
        private bool dmc;
        private int dmd;
        /// <summary>Menu type, menu id (BizObjPackage) and the menu row of a type-2 menu.</summary>
        private int dmj;
        private int? dmi;
        private DataRow dmk;
        /// <summary>Rows a page, scroll-bar paging mode, the retrieved column data.</summary>
        private int dlx;
        private bool dly;
        private string dna;
        /// <summary>The button adapter (AdapterButton).</summary>
        private IAdapterButton dml;
        /// <summary>The criteria, grid criteria and page the last query ran with.</summary>
        private string dlm;
        private string dll;
        private int dlq;
        /// <summary>Quick filter text and its field names; set while a quick filter runs; quick-filter switches.</summary>
        private string dln;
        private string dlo;
        private bool dlp;
        /// <summary>The criteria page's "clear the quick filter" and "no quick filter" switches (AdapterCriteriaGridBase sets them).</summary>
        internal bool dmt;
        internal bool dmu;
        private bool dmz;
        /// <summary>Sum style and first string field of the last aggregated result.</summary>
        private string dnv;
        private string dnw;
        /// <summary>Seconds a directly matched query may take before the page jumps.</summary>
        private int dlh;
        /// <summary>Query run once; report grid mode; re-entry guards; tree view of the object.</summary>
        private bool dma;
        private bool dmv;
        private bool dlw;
        private bool dnx;
        private bool dlr;
        /// <summary>The result configuration table.</summary>
        private DataTable dlk;
        /// <summary>BuildConfigCriteria (on: the criteria go with the view query, as with the scroll-paging one), HideAllQuery, OperationNCodeClassID.</summary>
        private bool dme = true;
        private bool dmf;
        private int dmg;
    
        /// <summary>A view handed to the page to show in place of a query (063 LimitPriceVerify); read by the presentations that show it.</summary>
        protected DataView RegisteredPresentationData;

        public void RegisterPresentationData(DataView dvData)
        {
            RegisteredPresentationData = dvData;
        }
    }
}
