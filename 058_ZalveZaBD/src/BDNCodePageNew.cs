/*
 * Builds a page from a parameter dictionary: the parameters are stored, the designer layout
 * (toolbar panels above a tree with a splitter and result panel) is created, then the style hook
 * runs.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Controls;

namespace ZalveZa.BD
{
    public partial class BDNCodePageNew : UIPageBase
    {
        #region    定义

        StringDict pageParms;

        private Dictionary<int, IUI.IPageApp> pageApps = new Dictionary<int, IUI.IPageApp>();
        #endregion

        #region    构造函数
        public BDNCodePageNew(StringDict pageParms)
        {
            // Stored before InitializeComponent so the parameters are already set once the
            // controls exist.
            this.pageParms = pageParms;
            InitializeComponent();
            TSStyleChanged();
        }

        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
        }

        #endregion

        #region Dispose 资源
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
