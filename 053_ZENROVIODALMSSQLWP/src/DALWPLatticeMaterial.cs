/*
 * Inserts, updates and deletes rows of the WPLatticeMaterial table, which holds a width and depth
 * per item code along with who changed or created a row and when. Each method fills a
 * TSDbParameterCollection, sets a parameterized T-SQL statement and runs it through
 * DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs. Update and delete find their row by
 * LatticeMaterialID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Implements IDALWPLatticeMaterial and keeps no state between calls.
    /// </summary>
    public class DALWPLatticeMaterial : ZENROVIO.IDALWP.IDALWPLatticeMaterial
    {
        /// <summary>
        /// Adds one material row. This method does not return the new LatticeMaterialID.
        /// </summary>
        public void BLLWPLatticeMaterial_Insert(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_Float MaterialWidth, CYSAREX.DWPUB.BLL.t_Float MaterialDepth, CYSAREX.DWPUB.BLL.t_nUser ChangedBy, CYSAREX.DWPUB.BLL.t_DTSmall ChangeTime, CYSAREX.DWPUB.BLL.t_nUser CreatedBy, CYSAREX.DWPUB.BLL.t_DTSmall CreateTime)
        {
            ZENROVIO.DALProfile.TSDbParameterCollection parameters;
            string Command;
            
            try
            {
                parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ItemNCodeID", ItemNCodeID));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("MaterialWidth", MaterialWidth));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("MaterialDepth", MaterialDepth));
                // The audit user is taken from args.LoginName, the login that comes with the call.
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ChangedBy", new CYSAREX.DWPUB.BLL.t_nUser(args.LoginName)));

                
                // @ChangedBy fills both ChangedBy and CreatedBy, and getdate() stamps both time
                // columns from the database server's clock. A new row therefore shows the same
                // user and time for creation and last change.
                Command =
                    @"
insert WPLatticeMaterial
       (ItemNCodeID,MaterialWidth,MaterialDepth,ChangedBy,ChangeTime,CreatedBy,CreateTime) 
values (@ItemNCodeID,@MaterialWidth,@MaterialDepth,@ChangedBy,getdate(),@ChangedBy,getdate())
";

                // Execute the command
                DBHelper.ExecuteNonQuery(args, CommandType.Text, Command, parameters, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// The statement sets only MaterialWidth and MaterialDepth on the row matched by
        /// LatticeMaterialID. The ChangedBy and ChangeTime columns are left as they were.
        /// </summary>
        public void BLLWPLatticeMaterial_Update(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID LatticeMaterialID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_Float MaterialWidth, CYSAREX.DWPUB.BLL.t_Float MaterialDepth)
        {
            ZENROVIO.DALProfile.TSDbParameterCollection parameters;
            string Command;
            
            try
            {
                parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeMaterialID", LatticeMaterialID, true));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ItemNCodeID", ItemNCodeID));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("MaterialWidth", MaterialWidth));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("MaterialDepth", MaterialDepth));

                
                Command =
                    @"
update WPLatticeMaterial 
set MaterialWidth=@MaterialWidth,MaterialDepth=@MaterialDepth 
where LatticeMaterialID=@LatticeMaterialID
";
                // Execute the command
                DBHelper.ExecuteNonQuery(args, CommandType.Text, Command, parameters, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Removes the row with the given LatticeMaterialID. An ID with no matching row deletes
        /// nothing, and SQL Server raises no error for it.
        /// </summary>
        public void BLLWPLatticeMaterial_Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID LatticeMaterialID)
        {
            ZENROVIO.DALProfile.TSDbParameterCollection parameters;
            string Command;
            
            try
            {
                parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeMaterialID", LatticeMaterialID, true));

                
                Command =
                    @"
delete WPLatticeMaterial
where LatticeMaterialID = @LatticeMaterialID
";
                
                // Execute the command
                DBHelper.ExecuteNonQuery(args, CommandType.Text, Command, parameters, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        
    }
}
