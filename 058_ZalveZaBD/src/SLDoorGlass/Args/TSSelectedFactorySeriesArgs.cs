/*
 * Holds one selected factory series: its id, name, leaf flag and the data row it came from. The
 * constructor sets all four public fields.
 */
using System;
using System.Data;

namespace ZalveZa.BD.SLDoorGlass.Args
{
    public class TSSelectedFactorySeriesArgs
    {
        public Int64 FactorySeriesID;
        public string FactorySeriesName;
        public bool FactorySeriesIsLeaf;
        /// <summary>
        /// The row is stored by reference, so later changes to it show through here.
        /// </summary>
        public DataRow DRSelected;

        public TSSelectedFactorySeriesArgs(Int64 FactorySeriesID, string FactorySeriesName, bool FactorySeriesIsLeaf, DataRow drSelected)
        {
            this.FactorySeriesID = FactorySeriesID;
            this.FactorySeriesName = FactorySeriesName;
            this.FactorySeriesIsLeaf = FactorySeriesIsLeaf;
            this.DRSelected = drSelected;
        }
    }
}
