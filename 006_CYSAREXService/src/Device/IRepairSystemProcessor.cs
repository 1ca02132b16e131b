/*
 * Set through SetRepairCallback, with started, progress and completed calls for three stages:
 * check, extract and repair. Check and extract finish with a Boolean, while repair finishes with
 * an Int32 code and its progress adds an operation number and a message.
 */
using System;

namespace CYSAREX.Service.Device
{
    public interface IRepairSystemProcessor
    {
        void OnCheckStarted();
        void OnCheckProgress(Int32 iCurrent, Int32 iTotal);
        void OnCheckCompleted(Boolean isSucceed);

        void OnExtractStarted();
        void OnExtractProgress(Int32 iCurrent, Int32 iTotal);
        void OnExtractCompleted(Boolean isSucceed);

        void OnRepairStarted();
        void OnRepairProgress(Int32 iOperation, Int32 iCurrent, Int32 iTotal, String strMessage);
        void OnRepairCompleted(Int32 iError);
    }
}
