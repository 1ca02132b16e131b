/*
 * Wraps one WPFittingPutModePictureItem in a public field so handlers receive the item an event
 * concerns.
 */
using ZalveZa.WP.Controls.WPFitting;

namespace ZalveZa.WP.IArgs
{
    public class TSFittingPutModePictureItemArgs
    {
        public WPFittingPutModePictureItem FittingPutModePictureItem;
        public TSFittingPutModePictureItemArgs(WPFittingPutModePictureItem wpFittingPutModePictureItem)
        {
            this.FittingPutModePictureItem = wpFittingPutModePictureItem;
        }
    }
}
