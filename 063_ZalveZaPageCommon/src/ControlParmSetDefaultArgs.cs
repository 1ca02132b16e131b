/*
 * Holds a control parameter ID and value, an item code and two header IDs as public fields.
 */
namespace ZalveZa.PageCommon
{
    public class ControlParmSetDefaultArgs
    {
        public ControlParmSetDefaultArgs()
        {
            // Strings start empty, not null; numeric IDs stay zero.
            ControlParmValue = "";
            ItemNCode = "";
            strBOMDoorHeaderID = "";
            strDoorParmGroupHeaderID = "";
        }
        public int ControlParmID;
        public string ControlParmValue;
        public long ItemNCodeID;
        public string ItemNCode;
        public string strBOMDoorHeaderID;
        public string strDoorParmGroupHeaderID;
    }
}
