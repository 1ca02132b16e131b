// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.Calendar
{
    public class CalendarAncInfo
    {
    }
    public class CalendarDesInfo
    {
    }
    public interface ICalendarManager
    {
        int AddCalendarkInfo(string deviceID, global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.Calendar.CalendarDesInfo> calendarDesInfos, string pAncKey);
        int DeleteCalendark(string deviceID, string pKey);
        void FreeCalendarkInfo(global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.Calendar.CalendarAncInfo> calendarAncInfos);
        int GetCalendarkDataInfo(string deviceID, out global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.Calendar.CalendarAncInfo> calendarAncInfos);
    }
}
