// The shipment-creation criteria from the stock-out notice (ShipmentCreateByPage_Criteria): its constructor, as the
// framework creates criteria adapters (AdapterCriteriaCreatorArgs), and the editors its designer piece finds once the
// editors are created (stock-out / allowed stock-out dates, not-yet-shipped only), lost with their fields.
using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{
    internal partial class ShipmentCreateByPage_Criteria
    {
        private ITSEditor chbAllowOutStockTime;
        private ITSEditor dtpAllowOutStockTimeTo;
        private ITSEditor chbOnlyOutStock;
        private ITSEditor chbOutStockTime;
        private ITSEditor dtpOutStockTimeTo;

        public ShipmentCreateByPage_Criteria(global::ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }
}
