/*
 * Writes lattice line series and their detail rows to the SQL Server tables
 * dbo.WPLatticeLineSeries and dbo.WPLatticeLineSeriesDetail. Each method packs its typed arguments
 * into a TSDbParameterCollection, sets a parameterized T-SQL batch and runs it through
 * DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs. The two insert methods hand the
 * server-generated ID back through their ref argument. Detail rows point at their series through
 * LatticeLineSeriesID, so a detail insert needs the ID that the series insert returned. Deleting a
 * series also removes its details in the same batch, and WPLatticeLineSeriesDetail_DeleteNotInID
 * trims one series' details down to a given list of IDs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Implements IDALWPLatticeLineSeries and holds no fields, so every call builds its own
    /// parameters and command text from its arguments alone.
    /// </summary>
    public class DALWPLatticeLineSeries : ZENROVIO.IDALWP.IDALWPLatticeLineSeries
    {
        /// <summary>
        /// Saves a new series row and writes its generated ID into LatticeLineSeriesID. The ID the
        /// caller passes in is sent as a parameter, but the insert leaves that column out, so the
        /// incoming value is never stored.
        /// </summary>
        public void WPLatticeLineSeries_Insert(ZENROVIO.DALProfile.DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_BigID LatticeLineSeriesID, CYSAREX.DWPUB.BLL.t_nDesc LatticeLineSeriesName, CYSAREX.DWPUB.BLL.t_BigID ChildItemNCodeID, CYSAREX.DWPUB.BLL.t_Float LatticeLineWidth, CYSAREX.DWPUB.BLL.t_Formula LatticeLineColorFormula, CYSAREX.DWPUB.BLL.t_Qty DetailCount, CYSAREX.DWPUB.BLL.t_nText Description)
        {
            ZENROVIO.DALProfile.TSDbParameterCollection parameters;
            string Command;
            
            try
            {
                parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
                // This is the only parameter given the extra true argument, and it is the one the
                // batch assigns and the code reads back after execution.
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeLineSeriesID", LatticeLineSeriesID , true));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeLineSeriesName", LatticeLineSeriesName));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeLineWidth", LatticeLineWidth));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeLineColorFormula", LatticeLineColorFormula));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("DetailCount", DetailCount));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("Description", Description));

                
                // scope_identity() returns the identity created by the insert in this same batch,
                // not one produced by a trigger in another scope. That keeps the returned ID tied
                // to the row just added.
                Command =
                    @"
insert dbo.WPLatticeLineSeries
(LatticeLineSeriesName,ChildItemNCodeID,LatticeLineWidth,LatticeLineColorFormula,DetailCount,Description)
values
(@LatticeLineSeriesName,@ChildItemNCodeID,@LatticeLineWidth,@LatticeLineColorFormula,@DetailCount,@Description)

set @LatticeLineSeriesID = scope_identity()
";
                
                // Execute the command
                DBHelper.ExecuteNonQuery(args, CommandType.Text, Command, parameters, true);
                
                // This read must come after the execute call, because only then does the parameter
                // hold the value the batch assigned. It is then copied into the caller's t_BigID.
                LatticeLineSeriesID.SetValueWithObject(parameters["LatticeLineSeriesID"].Value);
                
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
        /// Overwrites every editable column of the series row whose ID matches. If no row has that
        /// ID, nothing changes and the SQL raises no error.
        /// </summary>
        public void WPLatticeLineSeries_Update(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID LatticeLineSeriesID, CYSAREX.DWPUB.BLL.t_nDesc LatticeLineSeriesName, CYSAREX.DWPUB.BLL.t_BigID ChildItemNCodeID, CYSAREX.DWPUB.BLL.t_Float LatticeLineWidth, CYSAREX.DWPUB.BLL.t_Formula LatticeLineColorFormula, CYSAREX.DWPUB.BLL.t_Qty DetailCount, CYSAREX.DWPUB.BLL.t_nText Description)
        {
            ZENROVIO.DALProfile.TSDbParameterCollection parameters;
            string Command;
            
            try
            {
                parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
                // This ID only selects the row, so unlike the insert it carries no extra flag.
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeLineSeriesID", LatticeLineSeriesID));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeLineSeriesName", LatticeLineSeriesName));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeLineWidth", LatticeLineWidth));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeLineColorFormula", LatticeLineColorFormula));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("DetailCount", DetailCount));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("Description", Description));

                
                Command =
                    @"
update dbo.WPLatticeLineSeries set
    LatticeLineSeriesName = @LatticeLineSeriesName,
    ChildItemNCodeID = @ChildItemNCodeID,
    LatticeLineWidth = @LatticeLineWidth,
    LatticeLineColorFormula = @LatticeLineColorFormula,
    DetailCount = @DetailCount,
    Description = @Description
where LatticeLineSeriesID = @LatticeLineSeriesID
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
        /// Removes a series together with all of its detail rows in one batch.
        /// </summary>
        public void WPLatticeLineSeries_Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID LatticeLineSeriesID)
        {
            ZENROVIO.DALProfile.TSDbParameterCollection parameters;
            string Command;
            
            try
            {
                parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeLineSeriesID", LatticeLineSeriesID));

                
                // Details are deleted before the series so that no detail row is left pointing at
                // a series that no longer exists. Swapping the statements would leave such rows,
                // or make the second delete fail if a foreign key links the tables.
                Command =
                    @"
delete dbo.WPLatticeLineSeriesDetail where LatticeLineSeriesID = @LatticeLineSeriesID
delete dbo.WPLatticeLineSeries where LatticeLineSeriesID = @LatticeLineSeriesID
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
        /// Adds one detail row under an existing series and returns its generated ID through the
        /// ref argument, the same way WPLatticeLineSeries_Insert returns the series ID.
        /// </summary>
        public void WPLatticeLineSeriesDetail_Insert(ZENROVIO.DALProfile.DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_BigID LatticeLineSeriesDetailID, CYSAREX.DWPUB.BLL.t_BigID LatticeLineSeriesID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorStructNCodeID, CYSAREX.DWPUB.BLL.t_BigID ChildItemNCodeID, CYSAREX.DWPUB.BLL.t_Formula ChildItemColorFormula, CYSAREX.DWPUB.BLL.t_Formula ChildItemQtyFormula)
        {
            ZENROVIO.DALProfile.TSDbParameterCollection parameters;
            string Command;
            
            try
            {
                parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
                // Flagged like the series ID in WPLatticeLineSeries_Insert, because the batch
                // assigns it and it is read back afterwards.
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeLineSeriesDetailID", LatticeLineSeriesDetailID , true));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeLineSeriesID", LatticeLineSeriesID));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("BOMDoorStructNCodeID", BOMDoorStructNCodeID));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ChildItemColorFormula", ChildItemColorFormula));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ChildItemQtyFormula", ChildItemQtyFormula));

                
                Command =
                    @"
insert dbo.WPLatticeLineSeriesDetail
(LatticeLineSeriesID,BOMDoorStructNCodeID,ChildItemNCodeID,ChildItemColorFormula,ChildItemQtyFormula)
values
(@LatticeLineSeriesID,@BOMDoorStructNCodeID,@ChildItemNCodeID,@ChildItemColorFormula,@ChildItemQtyFormula)

set @LatticeLineSeriesDetailID = scope_identity()
";
                
                // Execute the command
                DBHelper.ExecuteNonQuery(args, CommandType.Text, Command, parameters, true);
                
                // Copies the scope_identity() result into the caller's object; this works only
                // after ExecuteNonQuery has run.
                LatticeLineSeriesDetailID.SetValueWithObject(parameters["LatticeLineSeriesDetailID"].Value);
                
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
        /// Rewrites all columns of one detail row, including LatticeLineSeriesID, so passing a
        /// different series ID moves the detail to that series.
        /// </summary>
        public void WPLatticeLineSeriesDetail_Update(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID LatticeLineSeriesDetailID, CYSAREX.DWPUB.BLL.t_BigID LatticeLineSeriesID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorStructNCodeID, CYSAREX.DWPUB.BLL.t_BigID ChildItemNCodeID, CYSAREX.DWPUB.BLL.t_Formula ChildItemColorFormula, CYSAREX.DWPUB.BLL.t_Formula ChildItemQtyFormula)
        {
            ZENROVIO.DALProfile.TSDbParameterCollection parameters;
            string Command;
            
            try
            {
                parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeLineSeriesDetailID", LatticeLineSeriesDetailID));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeLineSeriesID", LatticeLineSeriesID));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("BOMDoorStructNCodeID", BOMDoorStructNCodeID));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ChildItemColorFormula", ChildItemColorFormula));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("ChildItemQtyFormula", ChildItemQtyFormula));

                
                Command =
                    @"
update dbo.WPLatticeLineSeriesDetail set
LatticeLineSeriesID = @LatticeLineSeriesID,
BOMDoorStructNCodeID = @BOMDoorStructNCodeID,
ChildItemNCodeID = @ChildItemNCodeID,
ChildItemColorFormula = @ChildItemColorFormula,
ChildItemQtyFormula = @ChildItemQtyFormula
where LatticeLineSeriesDetailID = @LatticeLineSeriesDetailID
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
        /// Deletes those details of one series whose IDs are missing from a comma-separated list.
        /// It has no try block, so any exception from DBHelper goes straight to the caller.
        /// </summary>
        public void WPLatticeLineSeriesDetail_DeleteNotInID(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID LatticeLineSeriesID, CYSAREX.DWPUB.BLL.t_nDesc LatticeLineSeriesDetailIDs)
        {
            ZENROVIO.DALProfile.TSDbParameterCollection parameters = new ZENROVIO.DALProfile.TSDbParameterCollection();
            parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeLineSeriesDetailIDs", LatticeLineSeriesDetailIDs));
                parameters.Add(new ZENROVIO.DALProfile.TSDbParameter("LatticeLineSeriesID", LatticeLineSeriesID));

            
            // Both the list and each row ID are wrapped in commas, and spaces are stripped from
            // the list, so only whole IDs match. For example, '3, 7,12' becomes ',3,7,12,': row 7
            // gives ',7,', which is found, so it stays, while row 1 gives ',1,', where charindex
            // returns 0, so it is deleted even though '12' contains a 1. An empty list becomes
            // ',,', matches nothing, and every detail of that series is deleted.
            string Command =
                    @"
delete dbo.WPLatticeLineSeriesDetail 
where LatticeLineSeriesID = @LatticeLineSeriesID
and charindex(',' + cast(LatticeLineSeriesDetailID as nvarchar(20)) + ',', ',' + replace(@LatticeLineSeriesDetailIDs, ' ', '') + ',') = 0
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, Command, parameters, true);
        }

    }
}
