// The contact manager of DeviceHost (a stand-in for the device toolkit): the stand-in device's address book is
// its contacts.json. Queries read it, imports add to it. The stand-in device keeps no contact groups, no
// headshots and no per-contact keys, so the operations that need them answer -1 and change nothing.
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Contact;

namespace CYSAREX.Implement
{
    public class StandInContactManager : IContactManager
    {
        private const int NotHeld = -1;
        private readonly StandInDevice _device;

        public StandInContactManager(StandInDevice device)
        {
            _device = device;
        }

        private bool IsDevice(string handle) => handle == _device.DeviceID;

        /// <summary>0 with every contact of the device (and its groups: none), -2 for another device.</summary>
        public int QueryContactAndGroup(string handle, ref List<GroupInfoWrapper> groups, ref List<ContactInfoWrapper> contacts)
        {
            if (!IsDevice(handle)) return -2;
            groups = new List<GroupInfoWrapper>();
            contacts = _device.ReadContacts();
            return 0;
        }

        public int ImportContact(string handle, ref ContactInfoWrapper contact)
        {
            return ImportContacts(handle, new List<ContactInfoWrapper> { contact });
        }

        public int ImportContacts(string handle, List<ContactInfoWrapper> contacts)
        {
            if (!IsDevice(handle)) return -2;
            var all = _device.ReadContacts();
            all.AddRange(contacts);
            _device.WriteContacts(all);
            return 0;
        }

        public int BuildHeadshot(string handle, string localPath, ref byte[] headshot) => NotHeld;
        public int DeleteContact(string handle, string key) => NotHeld;
        public int DeleteContacts(string handle, List<string> keys) => NotHeld;
        public int DeleteGroup(string handle, string key) => NotHeld;
        public int ImportGroup(string handle, GroupInfoWrapper group) => NotHeld;
        public int InsertGroups(string handle, List<GroupInfoWrapper> groups) => NotHeld;
        public int ModifyContact(string handle, ref ContactInfoWrapper contact) => NotHeld;
        public int ModifyContacts(string handle, ref List<ContactInfoWrapper> contacts) => NotHeld;
        public int ModifyGroups(string handle, List<GroupInfoWrapper> groups) => NotHeld;
    }
}
