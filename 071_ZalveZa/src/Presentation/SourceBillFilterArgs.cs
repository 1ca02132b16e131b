/*
 * Carries filter input for picking source bills. It holds extra criteria text that a handler may
 * replace, plus a source bill class id and a bill relation id, which have no property setters.
 */
namespace ZalveZa.Presentation
{
    public class SourceBillFilterArgs
    {
        private string _strMoreCriteria;
        private int _iSourceBDBillClassID;
        public int _billRelationID;

        public SourceBillFilterArgs(string strMoreCriteria, int iSourceBDBillClassID,int iBillRelationID)
        {
            _strMoreCriteria = strMoreCriteria;
            _iSourceBDBillClassID = iSourceBDBillClassID;
            _billRelationID=iBillRelationID;
        }

        public string MoreCriteria
        {
            get
            {
                return this._strMoreCriteria;
            }
            set
            {
                this._strMoreCriteria = value;
            }
        }

        public int SourceBDBillClassID
        {
            get
            {
                return this._iSourceBDBillClassID;
            }
        }

        /// <summary>
        /// BillRelationID and ExWhere return the stored values as they stand; ExWhere gives
        /// MoreCriteria as last set, so it reflects any change a handler made through the setter.
        /// </summary>
        public int BillRelationID
        {
            get
            {
                return this._billRelationID;
            }
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public string ExWhere { get { return this.MoreCriteria; } }
    }
}
