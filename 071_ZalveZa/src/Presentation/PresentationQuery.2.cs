using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using CYSAREX.DWPUB.Contants;
using System.Security;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// 查询视图
    /// </summary>
    public partial class PresentationQuery
    {
        /// <summary>
        /// Name of the unapprove button; falls back to "btnUnApprove" when AdapterButton is null,
        /// is not an AdapterButtonBase, or leaves MC_strButtonUnApprove4Query null or empty.
        /// </summary>
        private string unapprovebtn
        {
            get
            {
                if (AdapterButton != null && AdapterButton is ZalveZa.Adapter.AdapterButtonBase && !string.IsNullOrEmpty((AdapterButton as ZalveZa.Adapter.AdapterButtonBase).MC_strButtonUnApprove4Query))
                {
                    return (AdapterButton as ZalveZa.Adapter.AdapterButtonBase).MC_strButtonUnApprove4Query;
                }
                else
                {
                    return "btnUnApprove";
                }
            }
        }
        /// <summary>
        /// Name of the approve button; falls back to "btnApprove" when AdapterButton is null, is
        /// not an AdapterButtonBase, or leaves MC_strButtonApprove4Query null or empty.
        /// </summary>
        private string approvebtn
        {
            get
            {
                if (AdapterButton != null && AdapterButton is ZalveZa.Adapter.AdapterButtonBase && !string.IsNullOrEmpty((AdapterButton as ZalveZa.Adapter.AdapterButtonBase).MC_strButtonApprove4Query))
                {
                    return (AdapterButton as ZalveZa.Adapter.AdapterButtonBase).MC_strButtonApprove4Query;
                }
                else
                {
                    return "btnApprove";
                }
            }
        }

        /// <summary>
        /// Raising any of these with no subscriber throws NullReferenceException, so callers must
        /// check for null first.
        /// </summary>
        public event EventHandler UIClose;
        public event PromptReturnEventHandler UIPromptReturn;
        public event KeyEventHandler ShortcutEvent;
        public event QueryInThreadEventHandler QueryInThreadEvent;
    }
}
