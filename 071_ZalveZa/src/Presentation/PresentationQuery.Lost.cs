// Fields of PresentationQuery that its pieces assign and read and no piece declares (obfuscated names), declared
// from their use: what each is assigned from, the property that returns it, or how it is read. Pending with the
// rest of PresentationQuery until the class compiles.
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
        /// <summary>The page's business object (created from _BizObjID) and the page parameters.</summary>
        private ERPBizObjBase dlj;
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
        /// <summary>Rows a page, scroll-bar paging mode and its retriever, the retrieved column data.</summary>
        private int dlx;
        private bool dly;
        private TSDataPageRetrieve dlz;
        private string dna;
        /// <summary>The adapters: criteria, result grid, buttons; the plug-in; the filter page and its load arguments.</summary>
        private IAdapterCriteria dmm;
        private IAdapterResult dmn;
        private IAdapterButton dml;
        private PluginQuery dmr;
        private IPageCriteria dmo;
        private UICriteriaOnLoadArgs dnb;
        /// <summary>The parameters of the last query run, and the criteria, grid criteria and page it ran with.</summary>
        private QueryMethodParms dlv;
        private string dlm;
        private string dll;
        private int dlq;
        /// <summary>Quick filter text and its field names; set while a quick filter runs; quick-filter switches.</summary>
        private string dln;
        private string dlo;
        private bool dlp;
        private bool dmt;
        private bool dmu;
        private bool dmz;
        /// <summary>Column data the grid asked for, kept by data property name.</summary>
        private Dictionary<string, DataTable> dmw = new Dictionary<string, DataTable>();
        private Dictionary<string, bool> dmx = new Dictionary<string, bool>();
        private Dictionary<string, object> dmy = new Dictionary<string, object>();
        /// <summary>Group-row styles, sum style and first string field of the last aggregated result.</summary>
        private Dictionary<GroupFieldType, int> dnu;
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
        /// <summary>The detail page opened for viewing, the result-config window and the query result info.</summary>
        private IPageApp dmq;
        private UIResultConfigSeries dny;
        private QueryResultInfo dnz;
        /// <summary>The result configuration table.</summary>
        private DataTable dlk;
        /// <summary>Parent edit presentation; BuildConfigCriteria, HideAllQuery, OperationNCodeClassID.</summary>
        private PresentationEdit dmp;
        private bool dme;
        private bool dmf;
        private int dmg;
    }
}
