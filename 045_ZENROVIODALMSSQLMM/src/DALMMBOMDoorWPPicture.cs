/*
 * Reads and writes rows of the MMBOMDoorWPPicture table through four operations: insert, update,
 * delete, and a check for whether a picture is still referenced. Each method builds a fixed
 * parameterized SQL text and its own TSDbParameterCollection, then passes both with the caller's
 * DALExecuteArgs to DBHelper. Insert and update take ChangedBy from args.LoginName and ChangeTime
 * from the database server's getDate(). Deleting does not call the usage check, so callers that
 * must keep referenced pictures should call MMBOMDoorWPPicture_VerifyIfUsed before
 * MMBOMDoorWPPicture_Delete.
 */
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

using TSDALMM             = ZENROVIO.IDALMM;
using TSDALProfile        = ZENROVIO.DALProfile;
using TSBLL               = CYSAREX.DWPUB.BLL;
using TSDALFactoryMM      = ZENROVIO.DALFactoryMM;

namespace ZENROVIO.DALMSSQLMM
{
    #region Table : MMBOMDoorWPPicture 's DAL Methods
    /// <summary>
    /// Implements IDALMMBOMDoorWPPicture and has no fields, so each call depends only on its
    /// arguments and the database.
    /// </summary>
    public class DALMMBOMDoorWPPicture : TSDALMM.IDALMMBOMDoorWPPicture
    {
        #region Method MMBOMDoorWPPicture_Insert
        /// <summary>
        /// Method function: insert MMBOMDoorWPPicture
        /// </summary>
        ///<param name="args">
        ///DataBase args.we can get DBtype,connectionstring,loginname etc from args.
		///</param>       
        ///<param name="BOMDoorWPPictureID">related column is BOMDoorWPPictureID and pk parameter</param>
        ///<param name="BOMDoorWPPictureName">related column is BOMDoorWPPictureName</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void MMBOMDoorWPPicture_Insert(TSDALProfile.DALExecuteArgs args,
				out TSBLL.t_BigID BOMDoorWPPictureID,
				TSBLL.t_Desc BOMDoorWPPictureName)
        {
			#region Parameters prepare and Getting
			TSDALProfile.TSDbParameterCollection parameters = null;			
			string BOMDoorWPPicture_Insert = null;

            if (true)
            {
				// The out parameter has to be assigned before it can be read, and this default
				// value becomes the starting value of the BOMDoorWPPictureID parameter added
				// below.
				BOMDoorWPPictureID = default(TSBLL.t_BigID);

				#region Init parameters.
				parameters = new TSDALProfile.TSDbParameterCollection();
				
				#region Prepare the Sql and Add tsApplicationParameters.
				// The key column is not inserted; the table generates it, and scope_identity()
				// hands it back through @BOMDoorWPPictureID within this same batch. New rows
				// always start with IsApproved = 0 and a server-side ChangeTime.
				BOMDoorWPPicture_Insert		=  @"	
insert MMBOMDoorWPPicture
(BOMDoorWPPictureName, ChangedBy, ChangeTime, IsApproved)
values
(@BOMDoorWPPictureName, @ChangedBy, getDate(), 0)

set @BOMDoorWPPictureID = scope_identity()
";
				
				// The audit user comes from the execution context, not from the method arguments,
				// so the caller cannot set ChangedBy.
				parameters.Add(new TSDALProfile.TSDbParameter( "ChangedBy", new TSBLL.t_nUser(args.LoginName))); 
				parameters.Add(new TSDALProfile.TSDbParameter( "BOMDoorWPPictureName", (TSBLL.ITSDbType)(BOMDoorWPPictureName))); 
				
                #endregion
				#endregion
			}
			#endregion	
							

			#region Prepare parameters return value.	
			// The extra true marks this as the parameter the SQL writes back. It must be present
			// before execution because the batch assigns @BOMDoorWPPictureID.
			parameters.Add(new TSDALProfile.TSDbParameter("BOMDoorWPPictureID",(TSBLL.ITSDbType)(BOMDoorWPPictureID), true)); 
			#endregion

            #region Execute insert and return.
			// Execute insert.
			int iExecuteNonQuery = TSDALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text,BOMDoorWPPicture_Insert,parameters,true);
			// Reads the value the batch assigned after execution and converts it into the caller's
			// t_BigID. For example, if the table issues identity 42, the parameter's Value is 42
			// and the out argument becomes 42.
			BOMDoorWPPictureID.SetValueWithObject(parameters["BOMDoorWPPictureID"].Value);
			#endregion
        }
		#endregion

        #region Method MMBOMDoorWPPicture_Update
        /// <summary>
        /// Method function: update MMBOMDoorWPPicture
        /// </summary>
        ///<param name="args">
        ///DataBase args.we can get DBtype,connectionstring,loginname etc from args.
		///</param>        
        /// <param name="BOMDoorWPPictureID">related column is BOMDoorWPPictureID and pk parameter</param>        
        ///<param name="BOMDoorWPPictureName">related column is BOMDoorWPPictureName</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void MMBOMDoorWPPicture_Update(TSDALProfile.DALExecuteArgs args,
				TSBLL.t_BigID BOMDoorWPPictureID,
				TSBLL.t_Desc BOMDoorWPPictureName)
		{
			#region Parameters prepare and Getting
			TSDALProfile.TSDbParameterCollection parameters = null;			
			string BOMDoorWPPicture_Update = null;

            if (true)
            {
				#region Init parameters.
				parameters = new TSDALProfile.TSDbParameterCollection();
				
				#region Prepare the Sql and Add tsApplicationParameters.
				// Only the name and the audit columns change. IsApproved keeps its stored value,
				// and an ID with no matching row changes nothing.
				BOMDoorWPPicture_Update		=  @"	
Update MMBOMDoorWPPicture
set BOMDoorWPPictureName = @BOMDoorWPPictureName,
    ChangedBy = @ChangedBy,
    ChangeTime = getDate()
where BOMDoorWPPictureID = @BOMDoorWPPictureID
";
				
				// Audit user again taken from args.LoginName, so each update records who changed
				// the row last.
				parameters.Add(new TSDALProfile.TSDbParameter( "ChangedBy", new TSBLL.t_nUser(args.LoginName))); 
				parameters.Add(new TSDALProfile.TSDbParameter( "BOMDoorWPPictureName", (TSBLL.ITSDbType)(BOMDoorWPPictureName))); 
				// The key selects the single row to change; it is never written itself.
				parameters.Add(new TSDALProfile.TSDbParameter( "BOMDoorWPPictureID", (TSBLL.ITSDbType)(BOMDoorWPPictureID))); 
				
                #endregion
				#endregion
			}			
			#endregion			
			

            #region Execute update and return.
			// Execute update.
			int iExecuteNonQuery = TSDALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text,BOMDoorWPPicture_Update ,parameters,true);
			#endregion
        }
		#endregion

        #region Method MMBOMDoorWPPicture_Delete
        /// <summary>
        /// Method function: delete MMBOMDoorWPPicture
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorWPPictureID">related column is BOMDoorWPPictureID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void MMBOMDoorWPPicture_Delete(TSDALProfile.DALExecuteArgs args,TSBLL.t_BigID BOMDoorWPPictureID)
		{	
			#region Parameters prepare and Getting
			TSDALProfile.TSDbParameterCollection parameters = null;			
			string BOMDoorWPPicture_Delete = null;

            if (true)
            {
				#region Init parameters.
				parameters = new TSDALProfile.TSDbParameterCollection();
			
				#region Prepare the Sql and Add tsApplicationParameters.
				// Removes the row without consulting MMBOMDoorHeader; any guard against deleting a
				// referenced picture has to happen before this call.
				BOMDoorWPPicture_Delete		=  @"	
Delete MMBOMDoorWPPicture
where BOMDoorWPPictureID = @BOMDoorWPPictureID
";
				
				parameters.Add(new TSDALProfile.TSDbParameter( "BOMDoorWPPictureID", (TSBLL.ITSDbType)BOMDoorWPPictureID));
				
                #endregion
				#endregion
			}		
			#endregion			
			
			#region Execute and return result.
			// The row count is stored but this method does not examine it, so an ID that matches
			// no row completes without an error from this code.
			int iExecuteNonQuery = TSDALProfile.DBHelper.ExecuteNonQuery(args, CommandType.Text,BOMDoorWPPicture_Delete,parameters,true);
			#endregion
        }
		#endregion

        #region Method MMBOMDoorWPPicture_VerifyIfUsed
        /// <summary>
        /// Verify if the BOMDoorWPPicture is used by other tables.
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorWPPictureID">related column is BOMDoorWPPictureID</param>
        /// <returns>return true if the BOMDoorWPPicture is used by other tables. if the BOMDoorWPPicture is not used by other tables return false.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MMBOMDoorWPPicture_VerifyIfUsed(TSDALProfile.DALExecuteArgs args, TSBLL.t_BigID BOMDoorWPPictureID)
        {
			#region Parameters prepare and Getting
			TSDALProfile.TSDbParameterCollection parameters = null;			
			string BOMDoorWPPicture_VerifyIfUsed = null;
            #endregion
			
			if (true)
            {
                #region Init parameters.
				parameters = new TSDALProfile.TSDbParameterCollection();

                #region Prepare the Sql and Add BOMDoorWPPictureParameters.
// Only MMBOMDoorHeader is searched. References from any other table do not make this method return
// true.
BOMDoorWPPicture_VerifyIfUsed  =  @"		
select 1 from dbo.MMBOMDoorHeader
where BOMDoorWPPictureID = @BOMDoorWPPictureID
";
				
				parameters.Add(new TSDALProfile.TSDbParameter( "BOMDoorWPPictureID", (TSBLL.ITSDbType)BOMDoorWPPictureID));
				
                #endregion
				#endregion
                // Any returned row means the picture is in use. For example, two headers pointing
                // at ID 7 give two rows and true, while none give zero rows and false.
                if (TSDALProfile.DBHelper.ExecuteQueryUnCommitted(args,BOMDoorWPPicture_VerifyIfUsed, parameters).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
		#endregion
    }
    #endregion
}
