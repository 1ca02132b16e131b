// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.Contact
{
    public class AddressInfoWrapper
    {
        public string City { get; set; }
        public string CountryCode { get; set; }
        public string Country { get; set; }
        public string PostalCode { get; set; }
        public string State { get; set; }
        public string Street { get; set; }
        public string Type { get; set; }
    }
    public class ContactInfoWrapper
    {
        public List<AddressInfoWrapper> Addresses { get; set; }
        public string Birthday { get; set; }
        public string Company { get; set; }
        public List<DateInfoWrapper> Dates { get; set; }
        public string Department { get; set; }
        public List<EmailInfoWrapper> Emails { get; set; }
        public string FirstName { get; set; }
        public string FirstNameYomi { get; set; }
        public byte[] Headshot { get; set; }
        public List<IMInfoWrapper> IMs { get; set; }
        public string Job { get; set; }
        public string LastName { get; set; }
        public string LastNameYomi { get; set; }
        public string MiddleName { get; set; }
        public string MiddleNameYomi { get; set; }
        public string NickName { get; set; }
        public string Note { get; set; }
        public List<PhoneNumberInfoWrapper> PhoneNumbers { get; set; }
        public string Prefix { get; set; }
        public List<RelatedInfoWrapper> Relateds { get; set; }
        public string Suffix { get; set; }
        public List<UrlInfoWrapper> Urls { get; set; }
    }
    public class DateInfoWrapper
    {
        public string Date { get; set; }
        public string Label { get; set; }
        public string Type { get; set; }
    }
    public class EmailInfoWrapper
    {
        public string Email { get; set; }
        public string Label { get; set; }
        public string Type { get; set; }
    }
    public class GroupInfoWrapper
    {
    }
    public class IMInfoWrapper
    {
        public string Label { get; set; }
        public string Service { get; set; }
        public string Type { get; set; }
        public string User { get; set; }
    }
    public class PhoneNumberInfoWrapper
    {
        public string Label { get; set; }
        public string Number { get; set; }
        public string Type { get; set; }
    }
    public class RelatedInfoWrapper
    {
        public string Label { get; set; }
        public string Related { get; set; }
        public string Type { get; set; }
    }
    public class UrlInfoWrapper
    {
        public string Label { get; set; }
        public string Type { get; set; }
        public string Url { get; set; }
    }
}
