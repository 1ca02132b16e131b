/*
 * Carries a grid column name and a data row to the code that handles a grid prompt, and carries a
 * criteria limit string back from that code.
 */
using System;
using System.Data;

namespace ZalveZa.WP.Controls.DrawWindow
{
    public class SettingGridPromptArgs
    {
        private String mstrColumnName;
        private DataRow mdrDistrictRow;
        private String mstrCriteriaLimit;

        public String ColumnName
        {
            get { return mstrColumnName; }
        }

        public String CriteriaLimit
        {
            get { return mstrCriteriaLimit; }
            set { mstrCriteriaLimit = value; }
        }

        /// <summary>
        /// ColumnName and DistrictRow can be set only here, because neither property has a setter.
        /// CriteriaLimit stays null until a handler assigns it.
        /// </summary>
        public SettingGridPromptArgs(String strColumnName, DataRow drDistrictRow)
        {
            mstrColumnName = strColumnName;
            mdrDistrictRow = drDistrictRow;
        }
        public DataRow DistrictRow
        {
            get { return this.mdrDistrictRow; }
        }
    }
}
