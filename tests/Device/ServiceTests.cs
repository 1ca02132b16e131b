// The device jobs of 006 (CYSAREX.Service) as the host joins them: ApplicationContext with the host's message
// bus (examples/DeviceDemo) on the DeviceHost stand-in, whose device is a folder each test writes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml.Serialization;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Backup;
using CYSAREX.Foundation.Data.Book;
using CYSAREX.Foundation.Data.Contact;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Data.iTunes;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Implement;
using CYSAREX.Service;
using CYSAREX.Service.Backup;
using CYSAREX.Service.Database;
using CYSAREX.Service.ManagerEncaps;
using CYSAREX.Service.Processor.Book;
using CYSAREX.Service.Processor.Contact;
using DeviceDemo;
using Newtonsoft.Json;
using Xunit;

namespace Tests.Device
{
    public class ServiceTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ServiceTests_" + Guid.NewGuid().ToString("N"));
        private ApplicationContext _context;

        private string DeviceFolder => Path.Combine(_dir, "device");
        private string ExportFolder => Path.Combine(_dir, "export");

        private void WriteDevice(string productType, List<ContactInfoWrapper> contacts)
        {
            Directory.CreateDirectory(DeviceFolder);
            File.WriteAllText(Path.Combine(DeviceFolder, "device.json"), JsonConvert.SerializeObject(new
            {
                UniqueDeviceID = "udid-1", DeviceName = "Lab Phone", ProductType = productType, ProductVersion = "15.1", TotalDiskCapacity = 1L << 30
            }));
            if (contacts != null)
                File.WriteAllText(Path.Combine(DeviceFolder, "contacts.json"), JsonConvert.SerializeObject(contacts));
        }

        private ApplicationContext Start(iTunesVersion components = iTunesVersion.Highest)
        {
            SystemContextImpl.DeviceFolder = DeviceFolder;
            _context = new ApplicationContext("Tests", new HostEventAggregator());
            _context.VersionOfComponent = components;
            var ctx = _context;
            IoC.GetInstance = (type, key) => type == typeof(ApplicationContext) ? ctx : null;
            Assert.Equal(0, _context.iTunesToolInitializer());
            _context.GetDeviceService().StartListeningDevice();
            return _context;
        }

        private static List<ContactInfoWrapper> TwoContacts() => new List<ContactInfoWrapper>
        {
            new ContactInfoWrapper { FirstName = "Ada", LastName = "Lovelace",
                PhoneNumbers = new List<PhoneNumberInfoWrapper> { new PhoneNumberInfoWrapper { Label = "mobile", Number = "555-0101" } } },
            new ContactInfoWrapper { FirstName = "Alan", LastName = "Turing" },
        };

        public void Dispose()
        {
            _context?.Dispose();
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
        }

        [Fact]
        public void Device_is_detected_and_becomes_active()
        {
            WriteDevice("iPhone12,1", null);
            var devices = Start().GetDeviceService();

            Assert.NotNull(devices.ActiveDevice);
            Assert.Equal("Lab Phone(iPhone)", devices.ActiveDevice.NameWithType);
            Assert.Equal("udid-1", devices.GetDeviceID(devices.ActiveDevice));
            Assert.True(devices.IsDeviceConnected("udid-1"));
        }

        [Fact]
        public void Device_needing_newer_components_is_not_made_active()
        {
            // DeviceService filters an iPhone 11 or later when the host's components are below Enough.
            WriteDevice("iPhone12,1", null);
            var devices = Start(iTunesVersion.Middle).GetDeviceService();

            Assert.Null(devices.ActiveDevice);
        }

        [Fact]
        public void Contact_query_returns_the_device_contacts()
        {
            WriteDevice("iPhone9,1", TwoContacts());
            var query = new ContactQueryProcessor(Start());

            Assert.Equal(0, query.Process(null));
            var contacts = query.GetContacts();
            Assert.Equal(new[] { "Ada", "Alan" }, contacts.ConvertAll(c => c.FirstName));
            Assert.Equal("555-0101", contacts[0].PhoneNumbers[0].Number);
        }

        [Fact]
        public void Contact_export_writes_the_device_contacts_to_xml()
        {
            WriteDevice("iPhone9,1", TwoContacts());

            Assert.Equal(0, new ContactBackupProcessor(Start(), ExportFolder).Process(null));
            using (var stream = File.OpenRead(Path.Combine(ExportFolder, "Contacts", "Contacts.xml")))
            {
                var saved = (List<ContactInfoWrapper>)new XmlSerializer(typeof(List<ContactInfoWrapper>)).Deserialize(stream);
                Assert.Equal(new[] { "Lovelace", "Turing" }, saved.ConvertAll(c => c.LastName));
            }
        }

        [Fact]
        public void Contact_jobs_fail_without_a_folder_or_an_active_device()
        {
            WriteDevice("iPhone12,1", TwoContacts());
            var context = Start(iTunesVersion.Middle);   // the device is filtered: nothing is active

            Assert.Equal(-1, new ContactBackupProcessor(context, "").Process(null));
            Assert.Equal(-4, new ContactBackupProcessor(context, ExportFolder).Process(null));
            Assert.False(Directory.Exists(ExportFolder));
        }

        [Fact]
        public void Contact_export_of_an_empty_address_book_writes_no_file()
        {
            WriteDevice("iPhone9,1", new List<ContactInfoWrapper>());

            Assert.Equal(0, new ContactBackupProcessor(Start(), ExportFolder).Process(null));
            Assert.False(File.Exists(Path.Combine(ExportFolder, "Contacts", "Contacts.xml")));
        }

        [Fact]
        public void Backup_info_written_for_a_device_is_read_back_and_its_options_rewritten()
        {
            WriteDevice("iPhone9,1", null);
            var context = Start();
            var props = context.GetDeviceManager().GetDeviceProperties("udid-1");
            string backup = Path.Combine(_dir, "backup");
            Directory.CreateDirectory(backup);
            var writer = new BackupConstructService(context);
            var date = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);

            writer.WriteBackupInfo(props, backup, date, 5);
            var info = new BackupInfoAnalysis();
            Assert.True(info.Parse(backup));
            Assert.Equal("Lab Phone", info.GetName());
            Assert.Equal("iPhone9,1", info.GetProductType());
            Assert.Equal(5u, info.GetOptions());
            Assert.Equal(date, info.GetDate().ToUniversalTime());
            Assert.True(info.IsCustomized());

            // A second backup into the same folder keeps the device details and rewrites the options.
            writer.WriteBackupInfo(props, backup, date.AddDays(1), 9);
            Assert.True(info.Parse(backup));
            Assert.Equal("Lab Phone", info.GetName());
            Assert.Equal(9u, info.GetOptions());
            Assert.Equal(date, info.GetDate().ToUniversalTime());
        }

        [Fact]
        public void Backup_info_for_a_missing_folder_fails_to_the_caller()
        {
            WriteDevice("iPhone9,1", null);
            var context = Start();
            var props = context.GetDeviceManager().GetDeviceProperties("udid-1");
            var writer = new BackupConstructService(context);

            Assert.Throws<DirectoryNotFoundException>(() => writer.WriteBackupInfo(props, Path.Combine(_dir, "nobackup"), DateTime.UtcNow, 5));
        }

        [Fact]
        public void WhatsApp_backup_record_written_again_with_the_same_date_is_stored_once()
        {
            WriteDevice("iPhone9,1", null);
            var records = new WhatsAppSerializerToJson(Start()) { JsonPath = Path.Combine(_dir, "WhatsAppBackupInfo.json") };
            File.WriteAllText(records.JsonPath, "{}");
            var info = new BackupFileInfo { Date = "2024-05-06 07:08:09", Name = "Lab Phone", Path = "backup" };

            Assert.Equal(0, records.WriteBackupFileInfo(info));
            Assert.Equal(0, records.WriteBackupFileInfo(info));
            var infos = new List<BackupFileInfo>();
            Assert.Equal(0, records.LoadBackupFileInfos(ref infos));
            Assert.Equal(new[] { "2024-05-06 07:08:09" }, infos.ConvertAll(i => i.Date));
        }

        // The stand-in device holds no books or media: a manager for them answers every call with call(name).
        private class Manager<T> : RealProxy
        {
            private readonly Func<string, object> _call;
            public Manager(Func<string, object> call) : base(typeof(T)) { _call = call; }
            public T Get() => (T)GetTransparentProxy();
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(_call(call.MethodName), null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void Book_restore_stopped_during_the_ebooks_sends_no_audiobooks()
        {
            WriteDevice("iPhone9,1", null);
            var context = Start();
            string ebook = Path.Combine(_dir, "Doors.pdf"), audiobook = Path.Combine(_dir, "Windows.m4b");
            File.WriteAllText(ebook, "pdf");
            File.WriteAllText(audiobook, "m4b");
            var restore = new BooksRestoreProcessor(context, new List<BookInfoWrapper> { new BookInfoWrapper { File = ebook } },
                new List<DeviceMediaItem> { new DeviceMediaItem { FilePath = audiobook } });
            int audiobookCalls = 0;
            // Stop is pressed while the e-book is being imported.
            typeof(BooksRestoreProcessor).GetField("_bookManager", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(restore, new Manager<IBookManager>(name => { restore.Stop(); return 0; }).Get());
            typeof(BooksRestoreProcessor).GetField("_mediaManager", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(restore, new Manager<IDeviceMediaManager>(name => { audiobookCalls++; return 0; }).Get());

            Assert.Equal(-6, restore.Process(null));
            Assert.Equal(0, audiobookCalls);
        }
    }
}
