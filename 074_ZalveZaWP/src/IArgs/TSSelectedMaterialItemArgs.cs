/*
 * Wraps one TSMaterialItem from the WPFactorySeries controls namespace in a public field that the
 * constructor sets and receivers may reassign.
 */
using ZalveZa.WP.Controls.WPFactorySeries;

namespace ZalveZa.WP.IArgs
{
    public class TSSelectedMaterialItemArgs
    {
        public TSMaterialItem MaterialItem = null;

        public TSSelectedMaterialItemArgs(TSMaterialItem tsMaterialItem)
        {
            this.MaterialItem = tsMaterialItem;
        }
    }
}
