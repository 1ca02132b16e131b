/*
 * Stamps a door BOM header ID onto each row that a multi-row input grid is about to insert. The
 * caller must set BOMDoorHeaderID first. The write-only property keeps the ID in a field, and
 * OnReadMultiInput copies it into every row of the insert table after the base class has read the
 * input.
 */
using System;
using System.Data;
using System.Linq;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.SM.Adapter
{
    public class TSParmValueLimit_Result : AdapterResultGrid
    {
        public TSParmValueLimit_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        /// <summary>
        /// Stays 0 if the property is never set, so inserted rows would then get 0.
        /// </summary>
        private long bomDoorHeaderID;

        public long BOMDoorHeaderID
        {
            set
            {
                bomDoorHeaderID = value;
            }
        }

        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            base.OnReadMultiInput(args);

            // If the dataset has no insert table, no rows are changed.
            if(args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                foreach(DataRow drNewRow in args.DSMultiInput.Tables[args.InsertTableName].Rows)
                {
                    drNewRow["BOMDoorHeaderID"] = bomDoorHeaderID; 
                }
            }
        }
    }
}
