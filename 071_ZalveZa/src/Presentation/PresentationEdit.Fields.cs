// Fields of PresentationEdit that its pieces assign and read and no piece declares (obfuscated names), declared
// from their use (those PresentationEdit.cs declares under readable names are read under those).
using System.Collections.Generic;
using System.Data;
using ZalveZa.BaseType;

namespace ZalveZa.Presentation
{
    public partial class PresentationEdit
    {
        /// <summary>The handler lists behind the events with add/remove accessors (PresentationEdit.2).</summary>
        private ChildPresentationAddedEventHandler cuq;
        private BillStatus4DisplayChangedEventHandler cuv;
        private PrintTimes4DisplayChangedEventHandler cuw;
        private UIPerformActionShowMsgEventHandler cux;
        /// <summary>Page parameters, menu type and menu id (_MenuType, _MenuID).</summary>
        private StringDict ctq;
        private int cud;
        private int? cuc;
        /// <summary>Key field name, key value, page title, bill status text, bill number (BDBillNo).</summary>
        private string cts;
        private string ctt;
        private string ctw;
        private string cut;
        private long cty;
        /// <summary>OperationNCodeClassID.</summary>
        private int cub;
        /// <summary>The key values of the record sequence (_PKeyValueSeq split) and the position in it.</summary>
        private string[] ctu;
        private int ctv;
        /// <summary>Lock id of the record being edited.</summary>
        private long ctz;
        /// <summary>Approve steps of the current user (UserCurrentApproveStep, UserCurrentUnApproveStep).</summary>
        private int cvc;
        private int cvd;
        /// <summary>The maintenance configuration table and the bill-relation filter view.</summary>
        private DataTable cur;
        private DataView cus;
        /// <summary>Views by bill relation id, created with the page.</summary>
        private Dictionary<int, DataView> cuy;
        private Dictionary<int, DataView> cuz;
        private Dictionary<int, DataView> cva;
        private Dictionary<int, DataView> cvb;
        /// <summary>The bill relation of the last reference/generate action, its bill class and red-bill type.</summary>
        private int cvg;
        private int cvh;
        private byte cvi;
        /// <summary>Report template ids of the configure, print, order and query report actions and of the preview.</summary>
        private int cvn;
        private int cvo;
        private int cvp;
        private int cvq;
        private int cvr;
        /// <summary>Flags: page editable, set by the page, re-entry guards.</summary>
        private bool cua;
        private bool ctx;
        private bool cvf;
        private bool cvk;
    }
}
