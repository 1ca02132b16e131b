/*
 * Exposes progress hooks as settable delegates instead of methods, so a caller can plug in lambdas
 * for the start check, update (Double plus payload) and cancel check.
 */
using System;

namespace CYSAREX.Service.Core
{
    public interface IEventProgressor
    {
        Func<Object, Boolean> FuncProcessStarted { get; set; }
        Action<Double, Object> ActionProgressUpdated { get; set; }
        Func<Boolean> FuncProcessCancelled { get; set; }
    }
}
