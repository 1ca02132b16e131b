/*
 * Supplies BLLInvoiceSN objects through BLLHelper's lookup event for a range of SP type codes.
 */
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLSN.Factory
{
    public class AssemblyStart
    {
		public AssemblyStart() {
            BLLHelper.GetBLLObjectEvent += new GetBLLObjectEventHandler(AssemblyStart_GetBLLObjectEvent);
        }

        private void AssemblyStart_GetBLLObjectEvent(GetBLLObjectEventArgs e)
        {
            int spType = e.SPType;
            if (spType == 0)
                return;
            // An object already supplied by another handler is never replaced.
            if (e.BLLObject != null)
                return;

            // Both bounds are inclusive, so 1013300 and 1013320 both match.
            if (spType >= 1013300 && spType <= 1013320)
            {
                e.BLLObject = new BLLInvoiceSN();
            }
        }
    }
}
