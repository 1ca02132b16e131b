/*
 * Restores app data through one processor or a list of processors, reports to an IProgressor, and
 * offers Stop.
 */
using System.Collections.Generic;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.Service.Restore
{
    public interface IAppDataRestoreService
    {
        int Restore(IProcessor objProcessor, IProgressor objProgressor);
        int Restore(List<IProcessor> objProcessors, IProgressor objProgressor);
        void Stop();
    }
}
