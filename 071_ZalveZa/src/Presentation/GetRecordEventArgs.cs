using System.Data;

namespace ZalveZa.Presentation
{
    /// <summary>The page's own handling that a plug-in may run or replace.</summary>
    public delegate void GetRecordMethod(GetRecordEventArgs e);

    /// <summary>
    /// Request for one record, optionally with a lock; the handler fills in DataRecord and
    /// LockerID.
    /// </summary>
    public class GetRecordEventArgs
    {
        private bool _bIsWithLock;
        /// <summary>
        /// Stays 0 unless a handler sets it, so 0 means no locker ID was returned.
        /// </summary>
        private long _iLockerID;
        private DataRow _dataRecord;

        public GetRecordEventArgs(bool bIsWithLock)
        {
            this._bIsWithLock = bIsWithLock;
        }

        public bool IsWithLock
        {
            get
            {
                return this._bIsWithLock;
            }
        }

        public long LockerID
        {
            get
            {
                return this._iLockerID;
            }
            set
            {
                this._iLockerID = value;
            }
        }

        public DataRow DataRecord
        {
            get
            {
                return this._dataRecord;
            }
            set
            {
                this._dataRecord = value;
            }
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public DataRow RecordRow { get { return this.DataRecord; } set { this.DataRecord = value; } }
        public long UserID { get { return this.LockerID; } set { this.LockerID = value; } }
        public bool NeedLock { get { return this.IsWithLock; } }
    }
}
