/*
 * Supplies business-logic objects on request: constructing it attaches a handler to the shared
 * BLLHelper event, which maps an integer SPType code to a new object. The handler fills in the
 * event argument only when no other subscriber has done so.
 */
namespace ZENROVIO.BLLAM.Factory
{
    public class AssemblyStart
    {
        public AssemblyStart()
        {
            // The event is reached through the type name, so each new instance adds one more
            // subscription.
            ZENROVIO.BLLCommon.BLLHelper.GetBLLObjectEvent += new ZENROVIO.BLLCommon.GetBLLObjectEventHandler(BLLAMHelper_GetBLLObjectEvent);
        }

        private void BLLAMHelper_GetBLLObjectEvent(ZENROVIO.BLLCommon.GetBLLObjectEventArgs o)
        {
            int spType = o.SPType;
            if (spType == 0) return;
            // A zero code or an object already set leaves the argument unchanged.
            if (o.BLLObject != null) return;
            // Unlisted codes leave BLLObject null; 2009400, for example, yields a new
            // BLLAMSMMaterialHeaderAnalyse.
            switch (spType)
            {
                case 1004800:
                case 1110000:
                case 1110001:
                case 1110002:
                case 1110003:
                    o.BLLObject = new BLLRPCurrent();
                    break;
                case 1005200:
                case 2000100:
                case 2001800:
                case 2001900:
                case 2001901:
                case 2002000:
                case 2003700:
                case 2004700:
                case 2004900:
                case 2007100:
                    o.BLLObject = new BLLAMSMInvoiceHeaderAnalyse();
                    break;
                case 2009100:
                case 2009400:
                case 2009600:
                case 2009800:
                case 2010100:
                case 2010500:
                    o.BLLObject = new BLLAMSMMaterialHeaderAnalyse();
                    break;
            }
        }
    }
}
