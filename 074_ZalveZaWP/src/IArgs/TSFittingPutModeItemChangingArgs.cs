/*
 * Offers handlers the previous and the new put-mode item of a pending change, along with a Cancel
 * flag that starts false.
 */
using ZalveZa.WP.Controls.WPFitting;

namespace ZalveZa.WP.IArgs
{
    public class TSFittingPutModeItemChangingArgs
    {
        public WPFittingPutModeItem LastFittingPutModeItem;
        public WPFittingPutModeItem ThisFittingPutModeItem;
        /// <summary>
        /// This class only stores the flag; what true means is up to the code that raised the
        /// event.
        /// </summary>
        public bool Cancel;
        public TSFittingPutModeItemChangingArgs(WPFittingPutModeItem _LastFittingPutModeItem, WPFittingPutModeItem _ThisFittingPutModeItem)
        {
            LastFittingPutModeItem = _LastFittingPutModeItem;
            ThisFittingPutModeItem = _ThisFittingPutModeItem;
            Cancel = false;
        }
    }
}
