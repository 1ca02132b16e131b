/*
 * Pairs a selected DataRow with an int naming the custom unit program type. Both are set by the
 * constructor and stay writable through properties, so a receiver may change either after
 * construction.
 */
using System.Data;
using ZalveZa.PERef.Facade;

namespace ZalveZa.WP.IArgs
{
    public class TSSelectedCustomUnitProgramArgs
    {
        DataRow mdrSelectedItem = null;
        int miUnitProgramCustomType = 0;

        public DataRow SelectedItemRow
        {
            get { return mdrSelectedItem; }
            set { mdrSelectedItem = value; }
        }

        public int UnitProgramCustomType
        {
            get { return miUnitProgramCustomType; }
            set { miUnitProgramCustomType = value; }
        }

        /// <summary>
        /// Neither argument is checked, so a null row is stored and SelectedItemRow returns it as
        /// is.
        /// </summary>
        public TSSelectedCustomUnitProgramArgs(DataRow drSelectedItem,int iUnitProgramCustomType)
        {
            this.mdrSelectedItem = drSelectedItem;
            this.miUnitProgramCustomType = iUnitProgramCustomType;
        }
    }
}
