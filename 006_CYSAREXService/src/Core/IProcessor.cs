/*
 * One unit of work: Type reports its ProcessorType kind, Weight its progress share, Process runs
 * it against an IProgressor returning an int, and Stop halts it.
 */
using System;

using CYSAREX.Service.Data;

namespace CYSAREX.Service.Core
{
    public interface IProcessor
    {
        ProcessorType Type();

        /// <summary>
        /// 该处理器处理时的weight值，用于show progress
        /// </summary>
        /// <returns></returns>
        UInt64 Weight();

        int Process(IProgressor progressor);

        void Stop();
    }
}
