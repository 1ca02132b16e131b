/*
 * Registers a handler on a shared event that supplies a new business object for a requested SPType
 * code. The class is chosen by which numeric range the code falls in.
 */
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLRP.Factory
{
    public class AssemblyStart
    {
        /// <summary>
        /// Each constructed instance adds its own subscription to the event.
        /// </summary>
        public AssemblyStart()
        {
            BLLHelper.GetBLLObjectEvent += new GetBLLObjectEventHandler(BLLHelper_GetBLLObjectEvent);
        }

        private void BLLHelper_GetBLLObjectEvent(GetBLLObjectEventArgs e)
        {
            int spType = e.SPType;
            // Zero means no type was given, and a non-null object means another handler has
            // already answered, so neither case is overwritten.
            if (spType == 0 || e.BLLObject != null)
            {
                return;
            }

            //根据不同的SPType获取不同的业务实例
            if (spType >= 1020200 && spType <= 1020211) e.BLLObject = new BLLRPPaymentHeader();
            else if (spType >= 1020300 && spType <= 1020302) e.BLLObject = new BLLRPPaymentDetail();
            else if ((spType >= 1020600 && spType <= 1020604) || (spType >= 1020607 && spType <= 1020609)) e.BLLObject = new BLLRPInvoiceHeader();
            else if (spType >= 1020700 && spType <= 1020702) e.BLLObject = new BLLRPInvoiceDetail();
            else if (spType >= 1109500 && spType <= 1109504) e.BLLObject = new BLLRPOtherReceiveHeader();
            else if (spType >= 1109600 && spType <= 1109602) e.BLLObject = new BLLRPOtherReceiveDetail();
            else if (spType >= 1109700 && spType <= 1109704) e.BLLObject = new BLLRPOtherPaymentHeader();
            else if (spType >= 1109800 && spType <= 1109802) e.BLLObject = new BLLRPOtherPaymentDetail();
            else if (spType == 120044 || (spType >= 125500 && spType <= 125502)) e.BLLObject = new BLLCMFundBook();
        }
    }
}
