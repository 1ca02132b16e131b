/*
 * Carries a prompt-button click to handlers: the click type and popup flag are fixed at
 * construction, and handlers may set Handled. Assigning a different prompt form wraps it in a
 * PromptPageCreatedArgs and passes that to the editor's OnPromptPageCreated.
 */
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public class PromptClickEventArgs
    {
        private ITSPromptForm promptForm;
        private enPromptButtonClickType promptButtonClickType = enPromptButtonClickType.Popup;
        private bool handled;
        private bool showPopup = true;
        private ICreatePromptPageControl editor;

        public PromptClickEventArgs(enPromptButtonClickType promptButtonClickType,
            bool bShowPopup, ICreatePromptPageControl editor)
        {
            // These assignments replace the field initializers, so the Popup and true defaults
            // never survive construction.
            this.promptButtonClickType = promptButtonClickType;
            this.showPopup = bShowPopup;
            this.editor = editor;
        }

        public ITSPromptForm PromptForm
        {
            get
            {
                return promptForm;
            }
            set
            {
                // Re-assigning the same form sends no second notification, and editor must be
                // non-null whenever a new form is set.
                if (promptForm != value)
                {
                    promptForm = value;
                    PromptPageCreatedArgs e = new PromptPageCreatedArgs(value);
                    editor.OnPromptPageCreated(e);
                }
            }
        }

        public enPromptButtonClickType PromptButtonClickType
        {
            get { return promptButtonClickType; }
        }

        public bool ShowPopup
        {
            get { return showPopup; } 
        }

        public bool Handled
        {
            get { return handled; }
            set { handled = value; }
        }
    }
}
