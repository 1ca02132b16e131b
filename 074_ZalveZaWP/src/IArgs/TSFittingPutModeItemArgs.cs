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

        /// <summary>
        /// Args that carry only the view flag (the put-mode collection passes the tile as the sender).
        /// </summary>
        public TSFittingPutModeItemArgs()
        {
        }

        /// <summary>
        /// The tile these args carry, as the put-mode collection reads it.
        /// </summary>
        public WPFittingPutModeItem WPFittingPutModeItem
        {
            get { return this.FittingPutModeItem; }
        }

        /// <summary>
        /// Whether the collection that raised the event only shows its put modes.
        /// </summary>
        public bool IsView { get; set; }
    }
}
