using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;

namespace ZalveZa.UIBase_Perm
{
    // The fields and constructors UIQueryPerm.cs uses and no file declares, typed from their use there.
    // The files show no values for the spacing widths; they start at 0.
    public partial class UIQueryPerm
    {
        private TSSpeedQuery speedQuery;
        private bool bolIsCurrentPage;
        private string defaultSearchText = "";
        private DataGridViewCell lastHighlightedCell;
        private Panel pnlButtonNew;
        private int buttonSpacing;
        private int horizontalSpacing;
        private int verticalSpacing;
        protected AdapterButtonToolStrip mButton;
        private Dictionary<string, List<IERPButton>> printButtonMap = new Dictionary<string, List<IERPButton>>();
        private PresentationQuery presentationQuery;
        private IDisposable pendingDisposable;

        public UIQueryPerm() : this((StringDict)null)
        {
        }

        public UIQueryPerm(StringDict pageParms) : base(pageParms)
        {
            InitializeComponent();
        }
    }
}
