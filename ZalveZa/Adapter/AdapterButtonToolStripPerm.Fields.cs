using System.Collections.Generic;
using System.Data;
using FastReport.DevComponents.DotNetBar;
using ZalveZa.IAdapter;

namespace ZalveZa.Adapter
{
    // The fields AdapterButtonToolStripPerm.cs uses and no file declares, typed from their use there.
    // The files show no values for the spacing widths; they start at 0.
    public partial class AdapterButtonToolStripPerm
    {
        // The two constructors of AdapterButtonToolStrip: the query and define pages create their
        // toolbar adapter with the page's command toolbar (UIQuery/UIDefine.AdapterButtonType).
        public AdapterButtonToolStripPerm()
        {
        }

        public AdapterButtonToolStripPerm(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        private IAdapterButtonInitArgs m_btnArgs;
        private RibbonPanel m_pnl;
        private List<RibbonBar> m_memoryGroupRibbon;
        private List<ButtonItem> m_reportButtons;
        private List<ButtonItem> m_fastButtons;
        private DataTable m_printContinuouslyTemplate;
        private int fontMaxWidth;
        private int m_buttonSpacing;
        private int m_minButtonWidth;
        private int m_containerPadding;
    }
}
