// A stand-in for the device toolkit's CYSAREX.Implement.SystemContextImpl, the object ApplicationContext takes
// every device manager from. The toolkit, its helper programs and a real phone are not part of this project and
// are not rebuilt: here the device is a folder on this machine (SystemContextImpl.DeviceFolder), see
// StandInDevice. Managers for kinds of data the stand-in device does not hold come back null, which
// ApplicationContext's callers already treat as "no such manager".
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Calendar;
using CYSAREX.Foundation.Data.Contract;
using CYSAREX.Foundation.Service.iTunes;

namespace CYSAREX.Implement
{
    public class SystemContextImpl : ISystemContext
    {
        private static readonly ConcurrentDictionary<IEventAggregator, SystemContextImpl> _instances =
            new ConcurrentDictionary<IEventAggregator, SystemContextImpl>();

        /// <summary>The stand-in device's folder; by default the DEVICEHOST_DEVICE environment variable, else
        /// StandInDevice beside the program.</summary>
        public static string DeviceFolder { get; set; } =
            Environment.GetEnvironmentVariable("DEVICEHOST_DEVICE")
            ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInDevice");

        private readonly IEventAggregator _aggregator;
        private StandInDevice _device;
        private StandInDeviceManager _deviceManager;
        private StandInContactManager _contactManager;

        private SystemContextImpl(IEventAggregator aggregator)
        {
            _aggregator = aggregator;
        }

        public static SystemContextImpl GetInstance(IEventAggregator aggregator)
        {
            return _instances.GetOrAdd(aggregator, a => new SystemContextImpl(a));
        }

        /// <summary>0 when the device folder holds a device (device.json), else -1.</summary>
        public int iTunesToolInitializer()
        {
            if (!File.Exists(Path.Combine(DeviceFolder, StandInDevice.PropertiesFile))) return -1;
            _device = new StandInDevice(DeviceFolder);
            _deviceManager = new StandInDeviceManager(_device, _aggregator);
            _contactManager = new StandInContactManager(_device);
            return 0;
        }

        public int SimplestToolInitializer()
        {
            return 0;
        }

        public void WriteLog(string cformat)
        {
            Trace.WriteLine(cformat, "DeviceHost");
        }

        public void Dispose()
        {
            _deviceManager?.UnsubscribeNotification();
            _instances.TryRemove(_aggregator, out _);
        }

        public IDeviceManager GetDeviceManager() => _deviceManager;
        public IContactManager GetContactManager() => _contactManager;
        public IFileManager GetFileManager() => null;
        public IAppManager GetAppManager() => null;
        public iTunesBackupDecrypter GetBackupDecrypter() => null;
        public IBackupEditor GetBackupEditor() => null;
        public IBackupEditorEx GetBackupEditorEx() => null;
        public IBookManager GetBookManager() => null;
        public IBookmarkManager GetBookmarkManager() => null;
        public ICalendarManager GetCalendarManager() => null;
        public IDesktopManager GetDesktopManager() => null;
        public IDeviceMediaManager GetDeviceMediaManager() => null;
        public iTunesEnvManager GetEnvFitManager() => null;
        public IHeicConverter GetHeicConverter() => null;
        public ILocalMediaManager GetLocalMediaManager() => null;
        public IMediaAnalysizer GetMediaAnalysizer() => null;
        public IMediaConverter GetMediaConverter() => null;
        public IPackageManager GetPackageManager() => null;
        public IPhotoManager GetPhotoManager() => null;
        public IAppDataRestore GetAppDataRestore() => null; // no app-data (WhatsApp) merge engine stands in here
    }
}
