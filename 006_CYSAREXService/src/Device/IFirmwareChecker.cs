/*
 * Registered through SetCheckFirmwareCallback; it receives a start notice, the firmware info
 * strings and an Int32 completion code.
 */
using System;

namespace CYSAREX.Service.Device
{
    public interface IFirmwareChecker
    {
        void OnStart();
        void OnFirmwareInfo(String strBuildVersion, String strProductVersion, String strFirmwareURL, String strFirmwareSHA1);
        void OnCompleted(Int32 iError);
    }
}
