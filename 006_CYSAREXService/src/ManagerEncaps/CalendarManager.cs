/*
 * Takes the calendar manager from the system context and forwards each call to it with the same
 * arguments, returning its results.
 */
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Calendar;

namespace CYSAREX.Service.ManagerEncaps
{
    public class CalendarManager : ManagerBase, ICalendarManager
    {
        ICalendarManager _iCalendarManager;

        public CalendarManager()
        {
            this._iCalendarManager = _AppContext.GetSystemContext().GetCalendarManager();
        }

        /// <summary>
        /// The out list comes straight from the implementation; this wrapper adds no check on
        /// deviceID or on the result.
        /// </summary>
        public int GetCalendarkDataInfo(string deviceID, out List<CalendarAncInfo> calendarAncInfos)
        {
            return _iCalendarManager.GetCalendarkDataInfo(deviceID, out calendarAncInfos);
        }

        public void FreeCalendarkInfo(List<CalendarAncInfo> calendarAncInfos)
        {
            _iCalendarManager.FreeCalendarkInfo(calendarAncInfos);
        }

        public int AddCalendarkInfo(string deviceID, List<CalendarDesInfo> calendarDesInfos, string pAncKey)
        {
            return _iCalendarManager.AddCalendarkInfo(deviceID, calendarDesInfos, pAncKey);
        }

        public int DeleteCalendark(string deviceID, string pKey)
        {
            return _iCalendarManager.DeleteCalendark(deviceID, pKey);
        }
    }

}
