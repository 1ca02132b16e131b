/*
 * Transfers through one processor or a list of processors, reports to an IProgressor, and offers
 * Stop.
 */
using System.Collections.Generic;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.Transfer
{
    public interface ITransferService
    {
        int Transfer(IProcessor objProcessor, IProgressor objProgressor);
        int Transfer(List<IProcessor> objProcessors, IProgressor objProgressor);

        void Stop();
    }
}
