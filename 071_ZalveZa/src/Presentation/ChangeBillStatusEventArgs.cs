using System.Data;

namespace ZalveZa.Presentation
{
    /// <summary>The page's own handling that a plug-in may run or replace.</summary>
    public delegate void ChangeBillStatusMethod(ChangeBillStatusEventArgs e);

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
