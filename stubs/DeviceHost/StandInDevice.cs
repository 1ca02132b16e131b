// The stand-in device of DeviceHost (a stand-in for the device toolkit): a folder that holds what a phone would.
//   device.json    the device's properties (a DeviceProperty: UniqueDeviceID, DeviceName, ProductType,
//                  ProductVersion, BuildVersion, SerialNumber ...) plus TotalDiskCapacity, Locked, Encrypted
//   contacts.json  its address book: a list of ContactInfoWrapper
// Changes the toolkit would make on the phone (a rename, contacts written or deleted) are written back here.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CYSAREX.Foundation.Data.Contact;
using CYSAREX.Foundation.Data.Device;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CYSAREX.Implement
{
    public class StandInDevice
    {
        public const string PropertiesFile = "device.json";
        public const string ContactsFile = "contacts.json";
        private readonly object _lock = new object();

        public StandInDevice(string folder)
        {
            Folder = folder;
        }

        public string Folder { get; }

        private JObject ReadProperties()
        {
            return JObject.Parse(File.ReadAllText(Path.Combine(Folder, PropertiesFile)));
        }

        public string DeviceID => Properties.UniqueDeviceID;

        public DeviceProperty Properties
        {
            get { lock (_lock) return ReadProperties().ToObject<DeviceProperty>(); }
        }

        public bool Locked => (bool?)ReadProperties()["Locked"] ?? false;

        public bool Encrypted => (bool?)ReadProperties()["Encrypted"] ?? false;

        public long TotalDiskCapacity => (long?)ReadProperties()["TotalDiskCapacity"] ?? 0;

        /// <summary>The bytes the device's data takes: every file in its folder.</summary>
        public long UsedSpace => new DirectoryInfo(Folder).EnumerateFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);

        public void SetProperty(string name, string value)
        {
            lock (_lock)
            {
                var props = ReadProperties();
                props[name] = value;
                File.WriteAllText(Path.Combine(Folder, PropertiesFile), props.ToString());
            }
        }

        public List<ContactInfoWrapper> ReadContacts()
        {
            lock (_lock)
            {
                string file = Path.Combine(Folder, ContactsFile);
                return File.Exists(file)
                    ? JsonConvert.DeserializeObject<List<ContactInfoWrapper>>(File.ReadAllText(file)) ?? new List<ContactInfoWrapper>()
                    : new List<ContactInfoWrapper>();
            }
        }

        public void WriteContacts(List<ContactInfoWrapper> contacts)
        {
            lock (_lock)
            {
                File.WriteAllText(Path.Combine(Folder, ContactsFile), JsonConvert.SerializeObject(contacts, Formatting.Indented));
            }
        }
    }
}
