/*
 * Business-layer wrapper for export-file records that forwards Insert, Update and Delete to an
 * IDALBDExportFile created by DataOpeartion. SetExcelFile builds on these methods. It looks up a
 * record by a fixed description and updates it, or inserts one when none is found, so repeated
 * calls rewrite the same record rather than adding new ones.
 */
using System.Data;
using System.Runtime.Remoting.Channels;
using CYSAREX.DWPUB.BLL;
using ZENROVIO;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IDALBD;
using ZENROVIO.DALProfile;
namespace ZENROVIO.BLLBD
{
    public class BLLBDExportFile : BLLCommon.BLLObjectBase
    {
        /// <summary>
        /// Null unless IfUseDALFactory was true when the object was built; every method below
        /// depends on it.
        /// </summary>
        public IDALBDExportFile mBDExportFile;

        public BLLBDExportFile()
        {
            if (BLLCommon.BLLCommonHelper.IfUseDALFactory)
            {
                mBDExportFile = (IDALBDExportFile)DataOpeartion.CreateBDExportFile();
                this.SetCommonProperty(this);
            }
        }

        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPUsed = "";
            // Codes 1109300 to 1109303 map in order to Insert, Update, Delete and SetExcelFile;
            // any other code returns the empty string.
            switch (iSPType)
            {
                case 1109300:
                    strSPUsed = "Insert";
                    break;

                case 1109301:
                    strSPUsed = "Update";
                    break;

                case 1109302:
                    strSPUsed = "Delete";
                    break;
                case 1109303:
                    strSPUsed = "SetExcelFile";
                    break;
                default:
                    break;
            }
            return strSPUsed;
        }

        public void Insert(
            DALExecuteArgs args,
            out t_BigID BDExportID,
            t_nText BDExportData,
            t_nDesc Description
            )
        {
            mBDExportFile.Insert(args, out BDExportID, BDExportData, Description);

        }

        public void Update(
            DALExecuteArgs args,
            t_BigID BDExportID,
            t_nText BDExportData,
            t_nDesc Description
            )
        {
            mBDExportFile.Update(args, BDExportID, BDExportData, Description);            
        }

        public void Delete(
            DALExecuteArgs args,
            t_BigID BDExportID
            )
        {
            mBDExportFile.Delete(args, BDExportID);
        }

        public void SetExcelFile(
            DALExecuteArgs args,
            t_nText BDExportData
            )
        {
            // Searches by the same fixed description that both branches below write, so the record
            // inserted on a first call is the one found on later calls.
            DataTable oDataTable = (DataTable)mBDExportFile.GetBDExportFileByDescription(args, new t_nDesc("原材料导入Excel模板"));
            if (oDataTable != null && oDataTable.Rows.Count > 0)
            {
                // If several rows share that description, only the first row's BDExportID is
                // updated.
                DataRow oDataRow = oDataTable.Rows[0];
                this.Update(args, new t_BigID(oDataRow["BDExportID"]), BDExportData, new t_nDesc("原材料导入Excel模板"));
            }
            else
            {
                t_BigID aBDExportID;
                // The new ID is discarded; later calls find the record by its description instead.
                this.Insert(args, out aBDExportID, BDExportData, new t_nDesc("原材料导入Excel模板"));
            }

        }
    }
}
