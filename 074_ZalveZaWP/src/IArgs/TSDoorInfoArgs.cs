/*
 * Pairs a dictionary of changed door info, keyed by enDoorInfoType, with a read-only door name.
 */
using System.Collections.Generic;

namespace ZalveZa.WP.IArgs
{
    public class TSDoorInfoArgs
    {
        private string _WPDoorName;
        /// <summary>
        /// Holds the caller's dictionary itself, not a copy, so entries a handler adds or changes
        /// are visible to the caller.
        /// </summary>
        public Dictionary<enDoorInfoType, string> DoorInfoChanged;
        public string WPDoorName
        {
            get { return _WPDoorName; }
        }
        public TSDoorInfoArgs(Dictionary<enDoorInfoType, string> _DoorInfoChanged, string strWPDoorName)
        {
            DoorInfoChanged = _DoorInfoChanged;
            _WPDoorName = strWPDoorName;
        }

    }
}
