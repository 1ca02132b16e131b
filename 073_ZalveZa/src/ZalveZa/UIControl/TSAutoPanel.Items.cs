// The panel's item events: a click or double-click on one of its controls, which CM's bill parameter panel
// (TSBillParmPanelEx) handles on its movable editor panel.
using System;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public partial class TSAutoPanel
    {
        public event TSDesignControlEventHandler ItemClick;

        public event TSDesignControlEventHandler ItemDoubleClick;

        /// <summary>Whether dragging a control moves the panel's parent.</summary>
        public bool IsMoveParent { get; set; }

        private void HookItemEvents(Control ctrl)
        {
            ctrl.Click += delegate { if (ItemClick != null) ItemClick(this, new TSDesignControlEventArgs(ctrl)); };
            ctrl.DoubleClick += delegate { if (ItemDoubleClick != null) ItemDoubleClick(this, new TSDesignControlEventArgs(ctrl)); };
        }
    }
}
