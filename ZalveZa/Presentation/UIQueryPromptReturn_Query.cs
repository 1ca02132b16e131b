using System.Windows.Forms;
using ZalveZa.BaseType;

namespace ZalveZa.Presentation
{
    // The query presentation UIQueryPromptReturn names (PresentationQueryType) and no file declares:
    // the query presentation with the constructor UIQuery creates it by.
    public class UIQueryPromptReturn_Query : PresentationQuery
    {
        public UIQueryPromptReturn_Query(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
