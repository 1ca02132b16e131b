// The system settings page's (31015) lost pieces: the category tree its result adapters read and fill (tv, the
// categories without permission, the current category), the constructors that join the adapters to the page's
// grid and tree and wire their handlers, and the query's criteria fields (the category and its keys).
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Controls;

namespace ZalveZa.BD.Adapter
{
    public abstract partial class SBConfig_ResultBase
    {
        protected TreeView tv;
        private readonly List<string> m_listLeafID = new List<string>();
        private int m_nCurrentConfigCategoryID;

        protected SBConfig_ResultBase(TSDataGridViewExt dataGrid, TreeView tree)
            : this(dataGrid)
        {
            tv = tree;
            tv.AfterSelect += tv_AfterSelect;
            grdMain.DataBindingComplete += grdMain_DataBindingComplete;
            grdMain.CellValueChanged += grdMain_CellValueChanged;
            grdMain.CellEndEdit += grdMain_CellEndEdit;
        }
    }

    public partial class SBConfig_ResultType
    {
        public SBConfig_ResultType(TSDataGridViewExt dataGrid, TreeView tree)
            : base(dataGrid, tree)
        {
        }

        /// <summary>Save: the value being edited is committed, and so saved as each edit is (CellEndEdit).</summary>
        internal void ControlHandler()
        {
            grdMain.EndEdit();
        }
    }

    public partial class SBConfig_Result
    {
        public SBConfig_Result(TSDataGridViewExt dataGrid, TreeView tree)
            : base(dataGrid, tree)
        {
            grdMain.TSGridCellButtonClick += grdMain_TSGridButtonClick;
            grdMain.CellBeginEdit += grdMain_CellBeginEdit;
            grdMain.BoolCellBeginEdit += grdMain_BoolCellBeginEdit;
            grdMain.CellPromptReturn += grdMain_CellPromptReturn;
        }
    }
}

namespace ZalveZa.BD.Presentation
{
    public partial class SBConfig_Query
    {
        private string strTag = string.Empty;
        private string strConfigKeys = string.Empty;

        internal bool IsAccurateQuery { get; set; }
    }
}
