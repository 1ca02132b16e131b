/*
 * Carries the inputs for one database action as a single object: a class ID, a log key, extra log
 * text, an input DataRow, a button-action string and a locker ID. The constructor sets all six
 * fields once, and five of them are read-only afterward.
 */
namespace ZalveZa.UIBase
{
    using System.Data;

    public class MultiDBActionParms
    {
        private int operationNCodeClassID;
        private string operationRecordLogKey;
        private string logMoreInfo;
        /// <summary>
        /// Holds a reference to the caller's DataRow, so changes made to that row elsewhere show
        /// through DRIN.
        /// </summary>
        private DataRow drIN;
        private string mtButtonAction;
        private long lockerID;

        public int OperationNCodeClassID
        {
            get
            {
                return this.operationNCodeClassID;
            }
        }

        public string OperationRecordLogKey
        {
            get
            {
                return this.operationRecordLogKey;
            }
        }

        public string LogMoreInfo
        {
            get
            {
                return this.logMoreInfo;
            }
        }

        public DataRow DRIN
        {
            get
            {
                return this.drIN;
            }
        }

        public string MTButtonAction
        {
            get
            {
                return this.mtButtonAction;
            }
            // This is the class's only setter, so the action string can be changed after
            // construction while the other five values stay fixed.
            set
            {
                this.mtButtonAction = value;
            }
        }

        public long LockerID
        {
            get
            {
                return this.lockerID;
            }
        }

        /// <summary>
        /// Stores each argument unchanged, with no null or range checks, so a null row or string
        /// stays null.
        /// </summary>
        public MultiDBActionParms(int iOperationNCodeClassID, string strOperationRecordLogKey, string strLogMoreInfo, DataRow drIN, string strMTButtonAction, long iLockerID)
        {
            this.operationNCodeClassID = iOperationNCodeClassID;
            this.operationRecordLogKey = strOperationRecordLogKey;
            this.logMoreInfo = strLogMoreInfo;
            this.drIN = drIN;
            this.mtButtonAction = strMTButtonAction;
            this.lockerID = iLockerID;
        }
    }
}
