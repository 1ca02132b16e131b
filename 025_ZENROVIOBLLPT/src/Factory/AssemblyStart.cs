/*
 * Supplies business-logic objects on request by attaching a handler to the static
 * GetBLLObjectEvent on BLLHelper when an AssemblyStart is constructed. Whoever raises that event
 * passes a GetBLLObjectEventArgs carrying an SPType code, and the handler answers by storing a new
 * object chosen by that code in e.BLLObject. Codes it does not recognise leave the argument
 * untouched, so another subscriber may still answer them.
 */
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLPT.Factory
{
    public class AssemblyStart
    {
        public AssemblyStart()
        {
            // The subscription is made per instance, so each AssemblyStart constructed adds one
            // more handler to the static event. The event then holds a reference to the instance,
            // keeping it alive while the subscription remains.
            BLLHelper.GetBLLObjectEvent += new GetBLLObjectEventHandler(BLLHelper_GetBLLObjectEvent);
        }

        /// <summary>
        /// Handles one lookup by picking the object type from e.SPType and assigning a fresh
        /// instance, so every answered request receives its own object.
        /// </summary>
        void BLLHelper_GetBLLObjectEvent(GetBLLObjectEventArgs e)
        {
            // A code of zero is left unanswered, and e.BLLObject is not changed.
            if (e.SPType == 0)
                return;
            // If an earlier subscriber has already filled in an object, it is kept and this
            // handler does not replace it, so the first handler to answer decides the result.
            if (e.BLLObject != null)
                return;
            // Codes are matched one by one, not by range. For example, 247200 to 247202 map to
            // BLLPTPutMeterialHeader, but 247203 falls to the default case and stays unanswered.
            switch (e.SPType)
            {
                case 98200:
                case 98201:
                case 98202:
                case 98203:
                case 98204:
                case 98205:
                    e.BLLObject = new BLLPTRouteDetail();
                    return;
                case 247200:
                case 247201:
                case 247202:
                    e.BLLObject = new BLLPTPutMeterialHeader();
                    return;
                case 247300:
                case 247301:
                case 247302:
                    e.BLLObject = new BLLPTPutMeterialDetail();
                    return;
                // The listed codes skip 248802 to 248804, which therefore get no object here. The
                // same class is also returned for 2003200 to 2003204.
                case 248800:
                case 248801:
                case 248805:
                case 248806:
                case 248807:
                case 248808:
                    e.BLLObject = new BLLPTOuterOrdeOutStockDetail();
                    return;
                // Code 1012310 is missing from this list even though it sits between 1012309 and
                // 1012311. It has its own case below.
                case 1012300:
                case 1012301:
                case 1012302:
                case 1012303:
                case 1012304:
                case 1012305:
                case 1012306:
                case 1012307:
                case 1012308:
                case 1012309:
                case 1012311:
                case 1012312:
                case 1012313:
                case 1012314:
                    e.BLLObject = new BLLPTProductionProcess();
                    return;
                // This single code gets BLLPTProductionInProcess, while its neighbours 1012309 and
                // 1012311 get BLLPTProductionProcess.
                case 1012310:
                    e.BLLObject = new BLLPTProductionInProcess();
                    return;
                case 1012400:
                case 1012401:
                case 1012402:
                case 1012403:
                case 1012404:
                    e.BLLObject = new BLLPTWorkProcedure();
                    return;
                case 1021101:
                case 1021102:
                    e.BLLObject = new BLLPTProductProcessProjectInvoice();
                    return;
                case 1021200:
                case 1021201:
                case 1021202:
                    e.BLLObject = new BLLPTProductionWorkTeam();
                    return;
                // Shares the BLLPTWorkProcedure type with the 1012400 to 1012404 group above.
                case 1027301:
                    e.BLLObject = new BLLPTWorkProcedure();
                    return;
                case 2003100:
                case 2003101:
                case 2003102:
                case 2003103:
                case 2003104:
                case 2003105:
                case 2003106:
                case 2003107:
                case 2003108:
                case 2003109:
                case 2003110:
                case 2003111:
                case 2003112:
                case 2003113:
                case 2003114:
                    e.BLLObject = new BLLPTOuterOrderHeader();
                    return;
                case 2003200:
                case 2003201:
                case 2003202:
                case 2003203:
                case 2003204:
                    e.BLLObject = new BLLPTOuterOrdeOutStockDetail();
                    return;
                case 2003300:
                    e.BLLObject = new BLLPTOuterOrderColorConfig();
                    return;
                case 2003301:
                case 2003302:
                case 2003303:
                case 2003304:
                    e.BLLObject = new BLLPTOuterOrderColorConfigProject();
                    return;
                case 2003600:
                case 2003601:
                case 2003602:
                case 2003603:
                    e.BLLObject = new BLLPTOuterOrdeInStockDetail();
                    return;
                case 2004100:
                case 2004101:
                case 2004102:
                case 2004103:
                case 2004104:
                    e.BLLObject = new BLLPTOuterFlowHeader();
                    return;
                case 2006000:
                case 2006001:
                case 2006002:
                case 2006003:
                case 2006004:
                case 2006005:
                case 2006006:
                case 2006007:
                    e.BLLObject = new BLLPTOuterCollectInHeader();
                    return;
                case 2006100:
                case 2006101:
                case 2006102:
                    e.BLLObject = new BLLPTOuterCollectInDetail();
                    return;
                case 2006600:
                case 2006601:
                case 2006602:
                    e.BLLObject = new BLLPTOuterFlowDetail();
                    return;
                case 2007700:
                case 2007701:
                case 2007702:
                    e.BLLObject = new BLLPTPutMeterial();
                    return;
                case 2007800:
                    e.BLLObject = new BLLPTPutMeterialOtherCost();
                    return;
                case 2008000:
                case 2008001:
                case 2008002:
                case 2008003:
                case 2008004:
                case 2008005:
                case 2008006:
                case 2008007:
                case 2008008:
                case 2008009:
                    e.BLLObject = new BLLPTProductionTask();
                    return;
                // Shares the BLLPTProductProcessProjectInvoice type with codes 1021101 and
                // 1021102.
                case 2008200:
                case 2008201:
                case 2008202:
                    e.BLLObject = new BLLPTProductProcessProjectInvoice();
                    return;
                // Unrecognised codes leave e.BLLObject null, so the caller must handle the case
                // where no subscriber answers.
                default:
                    return;
            }
        }
    }
}
