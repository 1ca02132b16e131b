/*
 * Business-layer access to production work-team records, each of which links a work procedure, a
 * work team and a production process with an invoice quantity. The constructor takes a data-access
 * object from the factory, and Insert, Update and Delete pass their arguments unchanged to that
 * one shared field, with the caller's DALExecuteArgs. OnGetSPTypeMethod maps three numeric codes
 * to the names of these three methods.
 */
using ZENROVIO.DALFactoryPT;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALPT;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLPT
{
    public class BLLPTProductionWorkTeam : BLLObjectBase
    {
        public IDALPTProductionWorkTeam mPTProductionWorkTeam;

        public BLLPTProductionWorkTeam()
        { 
            // The cast throws InvalidCastException if the factory's object does not implement
            // IDALPTProductionWorkTeam, so construction fails instead of a later call.
            mPTProductionWorkTeam = (IDALPTProductionWorkTeam)DataOpeartion.CreatePTProductionWorkTeam();
        }

        /// <summary>
        /// Codes 1021200, 1021201 and 1021202 give "Insert", "Update" and "Delete"; any other code,
        /// such as 1021203, gives an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
	    {	
            string methodName = "";
		    switch (iSPType)
		    {
                case 1021200:
				    methodName = "Insert";
				    break;

                case 1021201:
				    methodName = "Update";
				    break;

                case 1021202:
				    methodName = "Delete";
				    break;
			    default:
				    methodName = "";
				    break;
		    }
		    return methodName;	    
	    }

        #region Method
        /// <summary>
        /// 添加班组顺序
        /// </summary>
        /// <param name="args"></param>
        /// <param name="PTProductionWorkTeamID"></param>
        /// <param name="WorkProcedureNCodeID"></param>
        /// <param name="WorkTeamNCodeID"></param>
        /// <param name="ProductionProcessID"></param>
        /// <param name="InvoiceQty"></param>
        public void Insert(DALExecuteArgs args, out t_BigID PTProductionWorkTeamID, t_BigID WorkProcedureNCodeID, t_BigID WorkTeamNCodeID, t_BigID ProductionProcessID, t_Qty InvoiceQty)
        {
            // The data-access Insert must assign its out parameter, so this value is always
            // replaced by the new record's ID.
            PTProductionWorkTeamID = new t_BigID();

            mPTProductionWorkTeam.Insert(args, out PTProductionWorkTeamID, WorkProcedureNCodeID, WorkTeamNCodeID, ProductionProcessID, InvoiceQty);
        }

        /// <summary>
        /// 更改班组数
        /// </summary>
        /// <param name="args"></param>
        /// <param name="PTProductionWorkTeamID"></param>
        /// <param name="WorkTeamNCodeID"></param>
        /// <param name="InvoiceQty"></param>
        public void Update(DALExecuteArgs args, t_BigID PTProductionWorkTeamID, t_BigID WorkTeamNCodeID, t_Qty InvoiceQty)
        {
            // Only the team and quantity can change here; the procedure and process IDs set at
            // Insert are not passed.
            mPTProductionWorkTeam.Update(args, PTProductionWorkTeamID, WorkTeamNCodeID, InvoiceQty);
        }

        /// <summary>
        /// 删除生产班组
        /// </summary>
        /// <param name="args"></param>
        /// <param name="PTProductionWorkTeamID"></param>
        public void Delete(DALExecuteArgs args, t_BigID PTProductionWorkTeamID)
        {
            mPTProductionWorkTeam.Delete(args, PTProductionWorkTeamID);
        }
        #endregion
    }
}
