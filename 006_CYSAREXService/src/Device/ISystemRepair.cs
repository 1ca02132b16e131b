/*
 * Contract for repairing a device's system from a firmware package. It exposes firmware info and
 * folder and package paths, plus Int32-returning calls for firmware info lookup, download, hash
 * check, extraction and repair, with Stop calls for download and repair. Progress goes to
 * callbacks set by the four Set...Callback methods. Its IHandle<> interfaces receive firmware
 * check, download, repair, repair check and extract messages, plus normal, Dfu and recovery
 * connect and disconnect messages.
 */
using System;
using System.Windows;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Message.Device;

namespace CYSAREX.Service.Device
{
    public interface ISystemRepair : IDisposable,
                                     IHandle<DeviceCheckFirmwareStartedMessage>, IHandle<DeviceCheckFirmwareInfoMessage>, IHandle<DeviceCheckFirmwareCompletedMessage>,
                                     IHandle<DeviceDownloadFirmwareStartedMessage>, IHandle<DeviceDownloadFirmwareProgressMessage>, IHandle<DeviceDownloadFirmwareCompletedMessage>,
                                     IHandle<DeviceRepairStartedMessage>, IHandle<DeviceRepairProgressMessage>, IHandle<DeviceRepairCompletedMessage>,
                                     IHandle<DeviceRepairCheckStartedMessage>, IHandle<DeviceRepairCheckProgressMessage>, IHandle<DeviceRepairCheckCompletedMessage>,
                                     IHandle<DeviceRepairExtractStartedMessage>, IHandle<DeviceRepairExtractProgressMessage>, IHandle<DeviceRepairExtractCompletedMessage>,
                                     IHandle<DeviceNormalConnectSuccessMessage>, IHandle<DeviceNormalDisconnectSuccessMessage>,
                                     IHandle<DeviceDfuConnectSuccessMessage>, IHandle<DeviceDfuDisconnectSuccessMessage>,
                                     IHandle<DeviceRecoveryConnectSuccessMessage>, IHandle<DeviceRecoveryDisconnectSuccessMessage>
    {
        /// <summary>
        /// Owner is a WPF Window from System.Windows.
        /// </summary>
        Window Owner { get; set; }

        IDeviceContext RepairDevice { get; }

        String DeviceID { get;}
        String FirmwareVersion { get; }
        String FirmwareURL { get; }

        String FirmwareFolder { get; set; }
        String FirmwarePackage { get; set; }

        /// <summary>
        /// Settable flags that a caller can read or change between repair calls.
        /// </summary>
        Boolean IsAdvanced { get; set; }
        Boolean IsWaitingForConnect { get; set; }

        Boolean IsDownload { get; set; }

        Int32 CheckFirmwareInfo();

        Int32 StartDownload();

        void StopDownload();

        Int32 CheckFirmwareHash();

        Int32 ExtractFirmware();

        Int32 StartRepair();
        
        void StopRepair();

        /// <summary>
        /// Each setter takes a single callback object, and the interface offers no way to register
        /// more than one per kind.
        /// </summary>
        void SetConnectionChangedCallback(IConnentionChangedProcessor objCallback);

        void SetCheckFirmwareCallback(IFirmwareChecker objCallback);

        void SetDownloadFirmwareCallback(IFirmwareDownloader objCallback);

        void SetRepairCallback(IRepairSystemProcessor objCallback);
    }
}
