/*
 * Declares two argument classes for door structure series. One describes an add request by series
 * ID, parent series ID and a flag for adding new. The other describes a selection by level ID,
 * series ID, leaf flag and DataRow. Both expose public writable fields assigned in their
 * constructors.
 */
using System.Data;

namespace ZalveZa.WP.IArgs
{
    public class TSAddDoorStructSeriesArgs
    {
        public long DoorStructSeriesID = 0;
        public long ParentDoorStructSeriesID = 0;
        public bool IsAddNew = false;

        /// <summary>
        /// The parameters share the fields' names, so the this. qualifier is what makes each line
        /// assign the field rather than the parameter to itself.
        /// </summary>
        public TSAddDoorStructSeriesArgs(long DoorStructSeriesID, long ParentDoorStructSeriesID, bool IsAddNew)
        {
            this.DoorStructSeriesID = DoorStructSeriesID;
            this.ParentDoorStructSeriesID = ParentDoorStructSeriesID;
            this.IsAddNew = IsAddNew;
        }
    }

    public class TSSelectedDoorStructSeriesArgs
    {
        public long DoorStructSeriesLevelID = 0;
        public long DoorStructSeriesID = 0;
        public bool SeriesIsLeaf = false;
        public DataRow DRSelected = null;

        public TSSelectedDoorStructSeriesArgs(long DoorStructSeriesLevelID,long DoorStructSeriesID,bool SeriesIsLeaf,DataRow drSelected)
        {
            this.DoorStructSeriesLevelID = DoorStructSeriesLevelID;
            this.DoorStructSeriesID = DoorStructSeriesID;
            this.SeriesIsLeaf = SeriesIsLeaf;
            this.DRSelected = drSelected;
        }
    }
}
