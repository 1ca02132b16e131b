/*
 * Carries a returned name string, a selected DataTable, a delete flag and an integer parameter ID,
 * all stored by the constructor in public fields.
 */
using System.Data;

namespace ZalveZa.WP
{
    public class PopReturnParmValueArgs
    {
        public PopReturnParmValueArgs(string strNameString, DataTable dt, bool _bIsDelete, int iBOMDoorParmID)
        {
            NameStringReturn = strNameString;
            DTSelect = dt;
            bIsDelete = _bIsDelete;
            miBOMDoorParmID = iBOMDoorParmID;
        }

        public string NameStringReturn;
        public DataTable DTSelect;
        public bool bIsDelete;
        public int miBOMDoorParmID;
    }
}
