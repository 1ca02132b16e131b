// DeviceDemo: what the host program does with 006, on the DeviceHost stand-in device.
//   mono bin/DeviceDemo.exe [device folder] [export folder]
using System;
using System.IO;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation.Data.iTunes;
using CYSAREX.Implement;
using CYSAREX.Service;
using CYSAREX.Service.Core;
using CYSAREX.Service.Processor.Contact;

namespace DeviceDemo
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length > 0) SystemContextImpl.DeviceFolder = args[0];
            string exportFolder = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "DeviceDemo");

            var aggregator = new HostEventAggregator();
            var context = new ApplicationContext("DeviceDemo", aggregator);
            // The host reports the level of the device components it found; the stand-in toolkit brings its own.
            context.VersionOfComponent = iTunesVersion.Highest;
            IoC.GetInstance = (type, key) => type == typeof(ApplicationContext) ? context : null;

            int init = context.iTunesToolInitializer();
            if (init != 0)
            {
                Console.WriteLine($"No device in {SystemContextImpl.DeviceFolder} (toolkit init {init}).");
                return 1;
            }

            var devices = context.GetDeviceService();
            devices.StartListeningDevice();
            var device = devices.ActiveDevice;
            if (device == null)
            {
                Console.WriteLine("No device detected.");
                return 2;
            }
            Console.WriteLine($"Device detected: {device.NameWithType}, iOS {device.Property.ProductVersion}, id {devices.GetDeviceID(device)}");

            var query = new ContactQueryProcessor(context);
            int ret = query.Process(null);
            var contacts = query.GetContacts();
            Console.WriteLine($"Contact query: {ret}, {contacts?.Count ?? 0} contacts");
            if (contacts != null)
                foreach (var c in contacts) Console.WriteLine($"  {c.FirstName} {c.LastName}");

            ret = new ContactBackupProcessor(context, exportFolder).Process(null);
            string file = Path.Combine(exportFolder, "Contacts", "Contacts.xml");
            Console.WriteLine($"Contact export: {ret}, {file} ({(File.Exists(file) ? new FileInfo(file).Length : 0)} bytes)");

            context.Dispose();
            return ret;
        }
    }
}
