/*
 * Wraps an ERPToolStrip through AdapterButtonToolStripPerm and reads GetAllButtons after the base
 * finishes creating buttons.
 */
using ZalveZa.Adapter;

namespace ZalveZa.SM.Adapter
{
    public class BDMaterialDetail_Button : AdapterButtonToolStripPerm
    {
        public BDMaterialDetail_Button(global::ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            // The value is discarded, so only what the getter itself does takes effect.
            _ = base.GetAllButtons;
        }
    }
}
