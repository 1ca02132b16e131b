/*
 * Wraps the contact manager from the application context, forwarding contact and group operations
 * keyed by a handle and returning the implementation's integer results untouched. Single-item and
 * batch forms exist side by side, such as ImportContact and ImportContacts. Several methods take
 * ref arguments so the implementation can hand back updated objects. Notifications about queries,
 * imports and deletes arrive as objects in the overridden BasementCallBack, which hands each one
 * to the Action field registered for its type.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Contact;
using CYSAREX.Foundation.Data.Contact;

namespace CYSAREX.Service.ManagerEncaps
{
    public class ContactManager : ManagerBase, IContactManager
    {
        /// <summary>
        /// Set once in the constructor; every public method below delegates to it.
        /// </summary>
        IContactManager _iContactManager;

        /// <summary>
        /// Seven optional subscribers. Each is called only for its own message type, and a null one
        /// just drops that message.
        /// </summary>
        public Action<ContactAndGroupQueryMessage> ActionContactAndGroupQuery;
        public Action<ContactAndGroupQueryCompletedMessage> ActionContactAndGroupQueryCompleted;
        public Action<ImportContactBegin> ActionImportContactBegin;
        public Action<ImportContactMessage> ActionImportContact;
        public Action<ImportContactEnd> ActionImportContactEnd;
        public Action<DeleteContactBegin> ActionDeleteContactBegin;
        public Action<DeleteContactEnd> ActionDeleteContactEnd;

        public ContactManager()
        {
            this._iContactManager = _AppContext.GetContactManager();
        }

        /// <summary>
        /// Both lists are passed by ref so the implementation can fill or replace them in one call;
        /// nothing is cleared or checked here first.
        /// </summary>
        public int QueryContactAndGroup(string handle, ref List<GroupInfoWrapper> groups, ref List<ContactInfoWrapper> contacts)
        {
            return this._iContactManager.QueryContactAndGroup(handle, ref groups, ref contacts);
        }
        /// <summary>
        /// The contact is passed by ref, unlike the batch ImportContacts, so this single-item call
        /// can return an updated wrapper to the caller.
        /// </summary>
        public int ImportContact(string handle, ref ContactInfoWrapper contact)
        {
            return this._iContactManager.ImportContact(handle, ref contact);
        }
        public int ImportContacts(string handle, List<ContactInfoWrapper> contacts)
        {
            return this._iContactManager.ImportContacts(handle,contacts);
        }
        public int ModifyContact(string handle, ref ContactInfoWrapper contact)
        {
            return this._iContactManager.ModifyContact(handle, ref contact);
        }
        public int DeleteContact(string handle, string key)
        {
            return this._iContactManager.DeleteContact(handle, key);
        }
        public int DeleteContacts(string handle, List<string> keys)
        {
            return this._iContactManager.DeleteContacts(handle, keys);
        }

        public int ImportGroup(string handle, GroupInfoWrapper group)
        {
            return this._iContactManager.ImportGroup(handle, group);
        }
        public int DeleteGroup(string handle, string key)
        {
            return this._iContactManager.DeleteGroup(handle, key);
        }
        public int ModifyGroups(string handle, List<GroupInfoWrapper> groups)
        {
            return this._iContactManager.ModifyGroups(handle, groups);
        }
        /// <summary>
        /// headshot is a ref byte array, so the implementation can supply the bytes it builds from
        /// localPath.
        /// </summary>
        public int BuildHeadshot(string handle, string localPath, ref byte[] headshot)
        {
            return this._iContactManager.BuildHeadshot(handle, localPath, ref headshot);
        }
        /// <summary>
        /// Unlike ModifyGroups, which takes its list by value, this passes the contact list by ref,
        /// so it can be replaced.
        /// </summary>
        public int ModifyContacts(string handle, ref List<ContactInfoWrapper> contacts)
        {
            return this._iContactManager.ModifyContacts(handle, ref contacts);
        }
        public int InsertGroups(string handle, List<GroupInfoWrapper> groups)
        {
            return this._iContactManager.InsertGroups(handle, groups);
        }

        /// <summary>
        /// An else-if chain tested in a fixed order. The first matching type wins, so at most one
        /// action runs per object, and anything unmatched, including null, is ignored.
        /// </summary>
        protected override void BasementCallBack(object obj)
        {
            if (obj is ContactAndGroupQueryMessage)
            {
                if (this.ActionContactAndGroupQuery != null)
                {
                    this.ActionContactAndGroupQuery(obj as ContactAndGroupQueryMessage);
                }
            }
            else if (obj is ContactAndGroupQueryCompletedMessage)
            {
                if (this.ActionContactAndGroupQueryCompleted != null)
                {
                    this.ActionContactAndGroupQueryCompleted((ContactAndGroupQueryCompletedMessage)obj);
                }
            }
            else if (obj is ImportContactBegin)
            {
                if (this.ActionImportContactBegin != null)
                {
                    this.ActionImportContactBegin((ImportContactBegin)obj);
                }
            }
            else if (obj is ImportContactMessage)
            {
                if (this.ActionImportContact != null)
                {
                    this.ActionImportContact((ImportContactMessage)obj);
                }
            }
            else if (obj is ImportContactEnd)
            {
                if (this.ActionImportContactEnd != null)
                {
                    this.ActionImportContactEnd((ImportContactEnd)obj);
                }
            }
            else if (obj is DeleteContactBegin)
            {
                if (this.ActionDeleteContactBegin != null)
                {
                    this.ActionDeleteContactBegin((DeleteContactBegin)obj);
                }
            }
            else if (obj is DeleteContactEnd)
            {
                if (this.ActionDeleteContactEnd != null)
                {
                    this.ActionDeleteContactEnd((DeleteContactEnd)obj);
                }
            }
        }
    }

}
