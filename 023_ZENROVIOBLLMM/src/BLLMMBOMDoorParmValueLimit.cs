/*
 * Replaces the allowed code items stored for one door parameter of a BOM door header. It deletes
 * the existing limit rows through the data-access object created in the constructor. Then it
 * inserts one row for each NCodeItemID in the supplied table.
 */
using System;
using ZENROVIO.DALFactoryMM;
using System.Data;
using ZENROVIO.IDALMM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLMM
{
    public class BLLMMBOMDoorParmValueLimit : ZENROVIO.BLLCommon.BLLObjectBase, ZENROVIO.IBLLMM.IBLLMMBOMDoorParmValueLimit
    {
        public IDALMMBOMDoorParmValueLimit mMMBOMDoorParmValueLimit;
        public BLLMMBOMDoorParmValueLimit()
        {
            this.mMMBOMDoorParmValueLimit = (IDALMMBOMDoorParmValueLimit)DataOpeartion.CreateMMBOMDoorParmValueLimit();
        }

        /// <summary>
        /// Maps the stored-procedure type code to a method name: 1002500 gives "Insert", and any
        /// other code gives an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strProc = "";
            switch (iSPType)
            {
                case 1002500:
                    strProc = "Insert";
                    break;
            }

            return strProc;
        }

        #region IBLLMMBOMDoorParmValueLimit 成员

        public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args, out t_BigID BOMDoorParmValueLimitID, t_BigID BOMDoorHeaderID, t_BigID BOMDoorParmID, t_Table DTNCodeItemID, t_ID NCodeClassID)
        {
            // The out ID must be assigned on every path. It stays at its default when the table is
            // null or has no NCodeItemID column.
            BOMDoorParmValueLimitID = default(t_BigID);
            if (DTNCodeItemID.Value != null)
            {
                if (DTNCodeItemID.Value.Columns.Contains("NCodeItemID"))
                {
                    t_BigID limitID = default(t_BigID);
                    t_nUser user = new t_nUser(args.LoginName);
                    // Deleting first makes the call replace the header/parameter pair's set rather
                    // than append to it.
                    this.mMMBOMDoorParmValueLimit.Delete(args,BOMDoorHeaderID, BOMDoorParmID);
                    foreach (DataRow row in DTNCodeItemID.Value.Rows)
                    {
                        t_BigID nCodeItemID = new t_BigID(row["NCodeItemID"]);
                        this.mMMBOMDoorParmValueLimit.Insert(args,out limitID, BOMDoorHeaderID, BOMDoorParmID,nCodeItemID);
                    }
                    // Only the ID of the last inserted row is returned; with zero rows, limitID
                    // keeps its default.
                    BOMDoorParmValueLimitID.Value = limitID.Value;
                }
            }
        }

        #endregion
    }
}
