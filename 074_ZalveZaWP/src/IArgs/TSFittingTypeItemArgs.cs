/*
 * Wraps one WPFittingTypeItem in a public, writable field for event handlers.
 */
using ZalveZa.WP.Controls.WPFitting;

namespace ZalveZa.WP.IArgs
{
    public class TSFittingTypeItemArgs
    {
        public WPFittingTypeItem FittingTypeItem;
        public TSFittingTypeItemArgs(WPFittingTypeItem wpFittingTypeItem)
        {
            this.FittingTypeItem = wpFittingTypeItem;
        }
    }
}
