// A stand-in for TSCommon's TSUserCommon, which tells the vendor's services which product this install is
// (006's FeedbackService sends it with every report). The host sets the product id it was built as; until then
// it is 0, an id no product has.
namespace TSCommon.Common
{
    public class TSUserCommon
    {
        private static readonly TSUserCommon _instance = new TSUserCommon();

        public static TSUserCommon Instance()
        {
            return _instance;
        }

        /// <summary>The product id; set by the host.</summary>
        public int ProductId { get; set; }

        public int GetPID()
        {
            return ProductId;
        }
    }
}
