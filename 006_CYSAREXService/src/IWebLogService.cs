/*
 * Contract for product and user identifiers; implementers must be disposable.
 */
using System;

namespace CYSAREX.Service
{
    public interface IWebLogService : IDisposable
    {
        int GetProductID();

        String GetUserGUID();

        String GetUserID();
    }
}
