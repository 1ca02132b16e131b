using System.Data;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// Carries the record whose bill status is being changed; the row itself is shared, not copied.
    /// </summary>
    public class ChangeBillStatusEventArgs
    {
        private DataRow _dataRecord;

        public ChangeBillStatusEventArgs(DataRow drRecord)
        {
            this._dataRecord = drRecord;
        }

        public DataRow DataRecord
        {
            get
            {
                return this._dataRecord;
            }
        }
    }
}
