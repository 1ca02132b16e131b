// Contracts of a control or grid that opens a prompt (look-up) page, and the event data telling it the
// page was created. Written from their implementers (TSCheckBox, TSRichTextBox, TSDataGridView).
using System;

namespace ZalveZa.UIControl
{
    public interface ICreatePromptPageControl
    {
        void OnPromptPageCreated(PromptPageCreatedArgs args);
        event PromptPageCreatedEventHandler PromptPageCreated;
        event PromptReturnEventHandler PromptReturn;
    }

    public interface ICreatePromptPageCell
    {
        void OnPromptPageCreated(CellPromptPageCreatedArgs args);
        event PromptReturnEventHandler PromptReturn;
    }

    public class PromptPageCreatedArgs : EventArgs
    {
        private readonly ITSPromptForm m_PromptPage;

        public PromptPageCreatedArgs(ITSPromptForm ipage)
        {
            m_PromptPage = ipage;
        }

        public ITSPromptForm PromptPage
        {
            get { return m_PromptPage; }
        }
    }
}
