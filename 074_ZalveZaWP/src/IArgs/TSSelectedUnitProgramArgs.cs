/*
 * Pairs a selected DataRow with an int giving the unit program type. The constructor stores both
 * without checks, and properties let receivers replace either.
 */
using System.Data;
using ZalveZa.PERef.Facade;

namespace ZalveZa.WP.IArgs
{
    public class TSSelectedUnitProgramArgs
    {
        DataRow mdrSelectedItem = null;
        int miWPUnitProgramType = 0;

        public DataRow SelectedItemRow
        {
            get { return mdrSelectedItem; }
            set { mdrSelectedItem = value; }
        }

        /// <summary>
        /// This type is held as an int here, while TSSeriesUnitImageArgs keeps a property of the
        /// same name as a byte, so passing this value there needs an explicit cast.
        /// </summary>
        public int WPUnitProgramType
        {
            get { return miWPUnitProgramType; }
            set { miWPUnitProgramType = value; }
        }

        public TSSelectedUnitProgramArgs(DataRow drSelectedItem,int iWPUnitProgramType)
        {
            this.mdrSelectedItem = drSelectedItem;
            this.miWPUnitProgramType = iWPUnitProgramType;
        }
    }
}
