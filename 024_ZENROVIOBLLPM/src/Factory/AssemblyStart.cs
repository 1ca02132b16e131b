// PM's registry (no file held it): the SP codes the purchase-order and purchase-application classes name in OnGetSPTypeMethod, handed to
// them as the other parts' AssemblyStart classes hand out theirs; the server host creates it like the others.
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLPM.Factory
{
    public class AssemblyStart
    {
        public AssemblyStart()
        {
            BLLHelper.GetBLLObjectEvent += new GetBLLObjectEventHandler(BLLHelper_GetBLLObjectEvent);
        }

        private void BLLHelper_GetBLLObjectEvent(GetBLLObjectEventArgs e)
        {
            int spType = e.SPType;
            if (spType == 0 || e.BLLObject != null)
            {
                return;
            }

            if (spType >= 1016800 && spType <= 1016809) e.BLLObject = new BLLPurchaseOrderHeader();
            else if (spType >= 1016900 && spType <= 1016903) e.BLLObject = new BLLPurchaseOrderDetail();
            else if (spType >= 2010200 && spType <= 2010209) e.BLLObject = new BLLApplicationHeader();
            else if (spType >= 2010300 && spType <= 2010301) e.BLLObject = new BLLApplicationDetail();
        }
    }
}
