/*
 * iCloud data kinds numbered 0 to 5, Passcode last at 5.
 */
namespace CYSAREX.Foundation.Data.iCloud
{
    public enum iCloudType
    {
        Contacts = 0,
        Notes,
        Bookmarks,
        Calendars,
        FindMyIphone
        , Passcode
    }
}
