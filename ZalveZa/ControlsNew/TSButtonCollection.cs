// The tile panel of the newer buttons (TestControl holds TSButtonItems in one): a TSButtonPanel that a
// designer container owns, its caption under the TSPanelText name the designer sets.
using System.ComponentModel;

namespace ZalveZa.ControlsNew
{
    public class TSButtonCollection : ZalveZa.Controls.TSButtonPanel
    {
        public TSButtonCollection(IContainer container)
        {
            container.Add(this);
        }

        public string TSPanelText
        {
            get { return PanelText; }
            set { PanelText = value; }
        }
    }
}
