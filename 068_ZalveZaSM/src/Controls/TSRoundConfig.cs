/*
 * A labeled combo box offering four rounding modes, next to a recalculate link label.
 */
using System.Windows.Forms;

namespace ZalveZa.SM.Controls
{
    public partial class TSRoundConfig : UserControl
    {
        public TSRoundConfig()
        {
            InitializeComponent();
        }
    }
}
