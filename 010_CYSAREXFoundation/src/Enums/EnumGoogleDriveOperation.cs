/*
 * Google Drive operations numbered implicitly from 0 in declared order, OPERATION_GET_GPSOAUTH at
 * 0 and OPERATION_QUERY_LINE at 19, so inserting a member renumbers every one after it.
 */
namespace CYSAREX.Foundation.Enums
{
    public enum EnumGoogleDriveOperation
    {
        OPERATION_GET_GPSOAUTH,
        OPERATION_QUERY_WHATSAPPBACKUPLIST,
        OPERATION_QUERY_WHATSAPPFILESLIST,
        OPERATION_DOWNLOAD_WHATSAPPBACKUPFILE,
        OPERATION_QUERY_BACKUP,
        OPERATION_QUERY_USERINFO,
        OPERATION_QUERY_GMAIL,
        OPERATION_QUERY_CONTACTS,
        OPERATION_QUERY_KEEP,
        OPERATION_QUERY_CALENDAR,
        OPERATION_QUERY_CALLS,
        OPERATION_QUERY_WIFI,
        OPERATION_QUERY_CHROME,
        OPERATION_QUERY_DASHBOARD,
        OPERATION_QUERY_FIT,
        OPERATION_QUERY_MESSAGES,
        OPERATION_QUERY_HISTORY,
        OPERATION_QUERY_CHATS,
        OPERATION_QUERY_LOCATION,
        OPERATION_QUERY_LINE
    }
}
