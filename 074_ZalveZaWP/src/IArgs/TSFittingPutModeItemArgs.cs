using ZalveZa.WP.Controls.WPFitting;

namespace ZalveZa.WP.IArgs
{
    /// <summary>
    /// Carries a single put-mode item as a public field.
    /// </summary>
    public class TSFittingPutModeItemArgs
    {
        public WPFittingPutModeItem FittingPutModeItem;
        public TSFittingPutModeItemArgs(WPFittingPutModeItem wpFittingPutModeItem)
        {
            this.FittingPutModeItem = wpFittingPutModeItem;
        }
    }
}
