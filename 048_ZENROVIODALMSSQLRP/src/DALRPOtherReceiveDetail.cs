/*
 * Stores and removes rows of dbo.RPOtherReceiveDetail in SQL Server by running parameterized T-SQL
 * text. There is one method each to insert a row, update a row, delete one row by its key, and
 * delete every row that shares an OtherReceiveNo. Each method builds a fresh
 * TSDbParameterCollection whose names match the @ placeholders in its statement, then passes the
 * statement, the caller's args and the parameters to DBHelper.ExecuteNonQuery. The class has no
 * fields, so calls share no state and need no particular order. Insert is the only method that
 * reads a value back: the key the database generates for the new row.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ZENROVIO.IDALRP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLRP
{
    /// <summary>
    /// Has no fields, so all inputs to a call come from that call's arguments.
    /// </summary>
    public class DALRPOtherReceiveDetail:IDALRPOtherReceiveDetail
    {
        /// <summary>
        /// Inserts one detail row from the eighteen column values and returns the
        /// database-generated key through the out parameter. The caller never supplies the key,
        /// because it is not in the insert column list.
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID OtherReceiveDetailID, t_BigID OtherReceiveNo,
            t_BigID NCodeItemID, t_nDesc UOM, t_Qty OtherReceiveQty, t_Price OtherReceivePrice,
            t_Amount OtherReceiveAmount, t_nDesc Description,
             t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_Qty MeterLong, t_Qty Weight, t_Qty OtherReceiveSndQty, t_nDesc SndUOM, t_nDesc OtherReceiveName)
        {

            TSDbParameterCollection  parameters = null;
            // An out parameter must be assigned before it is read, and its value is used right
            // away as the starting value of the key parameter.
            OtherReceiveDetailID = default(t_BigID);
            try
            {
                parameters = new TSDbParameterCollection ();

                // Marked apart from the input parameters with the extra true flag. The statement
                // assigns @OtherReceiveDetailID, and the method reads that value back after
                // execution.
                parameters.Add(new TSDbParameter ("OtherReceiveDetailID",  OtherReceiveDetailID, true));

                parameters.Add(new TSDbParameter("OtherReceiveNo", OtherReceiveNo));                
                parameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
                parameters.Add(new TSDbParameter("UOM", UOM));

                parameters.Add(new TSDbParameter("OtherReceiveQty", OtherReceiveQty));
                parameters.Add(new TSDbParameter("OtherReceivePrice", OtherReceivePrice));

                parameters.Add(new TSDbParameter("OtherReceiveAmount", OtherReceiveAmount));
                parameters.Add(new TSDbParameter("Description", Description));


                parameters.Add(new TSDbParameter("ItemAttrib1",  ItemAttrib1));
                parameters.Add(new TSDbParameter("ItemAttrib2",  ItemAttrib2));
                parameters.Add(new TSDbParameter("ItemAttrib3",  ItemAttrib3));
                parameters.Add(new TSDbParameter("ItemAttrib4",  ItemAttrib4));
                parameters.Add(new TSDbParameter("ItemAttrib5",  ItemAttrib5));
                parameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
                parameters.Add(new TSDbParameter("MeterLong",  MeterLong));
                parameters.Add(new TSDbParameter("Weight",  Weight));
                parameters.Add(new TSDbParameter("OtherReceiveSndQty",  OtherReceiveSndQty));
                parameters.Add(new TSDbParameter("SndUOM",  SndUOM));                                                
                parameters.Add(new TSDbParameter("OtherReceiveName",  OtherReceiveName));                                                

                // scope_identity() returns the last identity value created in the current scope. A
                // row that a trigger inserts into another table does not replace the new detail
                // key. The column list and the values list must stay in the same order, or values
                // land in the wrong columns.
                string  stmt = @"
            insert into dbo.RPOtherReceiveDetail(OtherReceiveNo,NCodeItemID,UOM,
                    OtherReceiveQty,OtherReceivePrice,OtherReceiveAmount,Description,
                    ItemAttrib1,ItemAttrib2,ItemAttrib3,ItemAttrib4,ItemAttrib5,ItemAttrib6,MeterLong,Weight,
                    OtherReceiveSndQty,SndUOM, OtherReceiveName)
            values(@OtherReceiveNo,@NCodeItemID,@UOM,@OtherReceiveQty,@OtherReceivePrice,@OtherReceiveAmount,@Description,
                    @ItemAttrib1,@ItemAttrib2,@ItemAttrib3,@ItemAttrib4,@ItemAttrib5,@ItemAttrib6,@MeterLong,@Weight,
                    @OtherReceiveSndQty,@SndUOM, @OtherReceiveName)

            set @OtherReceiveDetailID = scope_identity()
";

                DBHelper.ExecuteNonQuery(args, CommandType.Text, stmt, parameters, true);

                // Converts the raw value from the output parameter into the t_BigID. If the insert
                // throws, this line is not reached and the out parameter keeps its default.
                OtherReceiveDetailID.SetValueWithObject(parameters["OtherReceiveDetailID"].Value);

            }
            catch (Exception e)
            {
                // A bare throw rethrows the same exception with its original stack trace, so the
                // caller sees the database failure unchanged.
                throw;
            }
        }

        /// <summary>
        /// Overwrites all eighteen data columns of the row whose OtherReceiveDetailID matches.
        /// Callers must pass the current values for any fields they do not mean to change, because
        /// every column is set. If no row has that key, the statement changes nothing and raises no
        /// error itself.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID OtherReceiveDetailID, t_BigID OtherReceiveNo,
            t_BigID NCodeItemID, t_nDesc UOM, t_Qty OtherReceiveQty, t_Price OtherReceivePrice,
            t_Amount OtherReceiveAmount, t_nDesc Description, 
            t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_Qty MeterLong, t_Qty Weight, t_Qty OtherReceiveSndQty, t_nDesc SndUOM, t_nDesc OtherReceiveName)
        {            
            // This method has no try block, so exceptions propagate exactly as the rethrow in the
            // other methods lets them.
            TSDbParameterCollection  parameters = new TSDbParameterCollection ();
                parameters.Add(new TSDbParameter("OtherReceiveDetailID",  OtherReceiveDetailID));
                parameters.Add(new TSDbParameter("OtherReceiveNo",  OtherReceiveNo));
                parameters.Add(new TSDbParameter("NCodeItemID",  NCodeItemID));
                parameters.Add(new TSDbParameter("UOM",  UOM));
                parameters.Add(new TSDbParameter("OtherReceiveQty",  OtherReceiveQty));
                parameters.Add(new TSDbParameter("OtherReceivePrice",  OtherReceivePrice));
                parameters.Add(new TSDbParameter("OtherReceiveAmount",  OtherReceiveAmount));
                parameters.Add(new TSDbParameter("Description",  Description));
                parameters.Add(new TSDbParameter("ItemAttrib1",  ItemAttrib1));
                parameters.Add(new TSDbParameter("ItemAttrib2",  ItemAttrib2));
                parameters.Add(new TSDbParameter("ItemAttrib3",  ItemAttrib3));                
                parameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
                parameters.Add(new TSDbParameter("ItemAttrib5",  ItemAttrib5));
                parameters.Add(new TSDbParameter("ItemAttrib6",  ItemAttrib6));
                parameters.Add(new TSDbParameter("MeterLong",  MeterLong));
                parameters.Add(new TSDbParameter("Weight",  Weight));
                parameters.Add(new TSDbParameter("OtherReceiveSndQty",  OtherReceiveSndQty));
                parameters.Add(new TSDbParameter("SndUOM", SndUOM));                
                parameters.Add(new TSDbParameter("OtherReceiveName", OtherReceiveName));                                

                // The key appears only in the where clause and is never assigned, so a row's
                // identity does not change on update.
                string stmt =@"
            update dbo.RPOtherReceiveDetail
            set OtherReceiveNo = @OtherReceiveNo,
                NCodeItemID = @NCodeItemID,
                UOM = @UOM,
                OtherReceiveQty = @OtherReceiveQty,
                OtherReceivePrice = @OtherReceivePrice,
                OtherReceiveAmount = @OtherReceiveAmount,
                Description = @Description,
                ItemAttrib1 = @ItemAttrib1,
                ItemAttrib2 = @ItemAttrib2,
                ItemAttrib3 = @ItemAttrib3,
                ItemAttrib4 = @ItemAttrib4,
                ItemAttrib5 = @ItemAttrib5,
                ItemAttrib6 = @ItemAttrib6,
                MeterLong = @MeterLong,
                Weight = @Weight,
                OtherReceiveSndQty = @OtherReceiveSndQty,
                SndUOM = @SndUOM,
                OtherReceiveName = @OtherReceiveName
            where OtherReceiveDetailID = @OtherReceiveDetailID
";

                DBHelper.ExecuteNonQuery(args, CommandType.Text, stmt, parameters, true);
        }

        /// <summary>
        /// Deletes the row or rows whose key equals the given OtherReceiveDetailID. A key that
        /// matches nothing deletes nothing, and the statement itself does not fail.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID OtherReceiveDetailID)
        {
            TSDbParameterCollection  parameters = null;
            try
            {
                parameters = new TSDbParameterCollection (); 
                parameters.Add(new TSDbParameter("OtherReceiveDetailID",  OtherReceiveDetailID));
                // The delete has no other filter, so the key alone decides which rows go.
                string stmt = @"
            delete dbo.RPOtherReceiveDetail
            where OtherReceiveDetailID = @OtherReceiveDetailID
";

                DBHelper.ExecuteNonQuery(args, CommandType.Text, stmt, parameters, true);

            }
            catch (Exception e)
            {
                throw;
            }            
        }

        /// <summary>
        /// Deletes every detail row that carries the given OtherReceiveNo. For example, if three
        /// rows share OtherReceiveNo 5, one call with 5 removes all three, and a number with no
        /// rows removes none.
        /// </summary>
        public void DeleteByOtherReceiveNo(DALExecuteArgs args, t_BigID OtherReceiveNo)
        {
            TSDbParameterCollection  parameters = null;
            try
            {
                parameters = new TSDbParameterCollection (); 
                parameters.Add(new TSDbParameter("OtherReceiveNo",  OtherReceiveNo));                
                string stmt = @"
            delete dbo.RPOtherReceiveDetail
            where OtherReceiveNo = @OtherReceiveNo
";

                // Runs as a single statement, so all matching rows are removed together rather
                // than one call per row.
                DBHelper.ExecuteNonQuery(args, CommandType.Text, stmt, parameters, true);                
            }
            catch (Exception e)
            {
                throw;
            }
        }        
    }
}
