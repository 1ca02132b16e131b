/*
 * Reads and writes SMInvoiceAdjustPriceItem rows, the adjustment lines tied to one invoice detail
 * row through InvoiceDetailID. Select returns a detail's adjustment rows as a DataTable. Insert
 * adds one row and hands back its new identity through an output parameter, and Update rewrites
 * one row by its key. The two delete methods remove either one row or every row of a detail. Each
 * call builds its own SQL and parameter collection and keeps no state between calls.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;

namespace ZENROVIO.DALMSSQLSM
{
    public class DALSMInvoiceAdjustPriceItem : IDALSMInvoiceAdjustPriceItem
    {
        /// <summary>
        /// The ID's Value is formatted straight into the SQL text instead of being passed as a
        /// parameter. A detail with no adjustments yields an empty table.
        /// </summary>
        public System.Data.DataTable Select(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            string sql;

            sql = string.Format
               (@"
Select * 
from SMInvoiceAdjustPriceItem 
where InvoiceDetailID= {0}", InvoiceDetailID.Value);

            // The explicit cast throws InvalidCastException if ExecuteQueryUnCommitted returns an
            // object that is not a DataTable.
            return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args,sql);

        }

        /// <summary>
        /// Only this method writes ItemAttrib1 to ItemAttrib4 and InvoiceAdjusUOM; Update leaves
        /// them alone.
        /// </summary>
        public void Insert(DALExecuteArgs args, 
out CYSAREX.DWPUB.BLL.t_BigID InvoiceAdjustPriceItemID,
            CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, 
            CYSAREX.DWPUB.BLL.t_nDesc AdjustProjectName, 
            CYSAREX.DWPUB.BLL.t_Amount InvoiceAdjusPrice,
            CYSAREX.DWPUB.BLL.t_Qty InvoiceAdjusNum,
            CYSAREX.DWPUB.BLL.t_Float DiscountRate, 
            CYSAREX.DWPUB.BLL.t_Amount DiscountAmount, 
            CYSAREX.DWPUB.BLL.t_nText Despriction,
            CYSAREX.DWPUB.BLL.t_BigID AdjustNCodeItemID,
            CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1,
            CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2,
            CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3,
            CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4,
            CYSAREX.DWPUB.BLL.t_nDesc InvoiceAdjusUOM
            )
        {
            TSDbParameterCollection p1 = null;
            string sql;


            // The column list and the values list pair up by position, so a column added to one
            // must go in the same slot of the other. Every @name must match a parameter added
            // below. The trailing set copies scope_identity(), the identity created by this insert
            // in the same scope, into the output parameter.
            sql = @"
Insert into SMInvoiceAdjustPriceItem
(InvoiceDetailID, AdjustProjectName, InvoiceAdjusPrice, InvoiceAdjusNum, DiscountRate, DiscountAmount, Despriction,AdjustNCodeItemID,
 ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, InvoiceAdjusUOM)
values
(@InvoiceDetailID, @AdjustProjectName, @InvoiceAdjusPrice, @InvoiceAdjusNum, @DiscountRate, @DiscountAmount, @Despriction,@AdjustNCodeItemID,
@ItemAttrib1, @ItemAttrib2, @ItemAttrib3, @ItemAttrib4, @InvoiceAdjusUOM)
set	@InvoiceAdjustPriceItemID = scope_identity()
";
            // An out argument must be assigned before the method returns. This default only seeds
            // the parameter that is created with the extra true argument and read back after
            // execution.
            InvoiceAdjustPriceItemID = default(CYSAREX.DWPUB.BLL.t_BigID);
            p1=new TSDbParameterCollection();
            p1.Add(new TSDbParameter("InvoiceAdjustPriceItemID", InvoiceAdjustPriceItemID, true));
            p1.Add(new TSDbParameter("InvoiceDetailID",  InvoiceDetailID ));
            p1.Add(new TSDbParameter("AdjustProjectName",AdjustProjectName ));
            p1.Add(new TSDbParameter("InvoiceAdjusPrice", InvoiceAdjusPrice));
            p1.Add(new TSDbParameter("InvoiceAdjusNum",InvoiceAdjusNum ));
            p1.Add(new TSDbParameter("DiscountRate", DiscountRate));
            p1.Add(new TSDbParameter("DiscountAmount",DiscountAmount ));
            p1.Add(new TSDbParameter("Despriction", Despriction));

            p1.Add(new TSDbParameter("AdjustNCodeItemID",AdjustNCodeItemID));

            p1.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            p1.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            p1.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            p1.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));           

            p1.Add(new TSDbParameter("InvoiceAdjusUOM", InvoiceAdjusUOM));

            DBHelper.ExecuteNonQuery(args,CommandType.Text ,sql ,p1,false ) ;
           
            // The key generated by the insert is available only after ExecuteNonQuery has run.
            // Reading p1 by this name before then would return the default seed instead.
            InvoiceAdjustPriceItemID.SetValueWithObject( p1[ "InvoiceAdjustPriceItemID"].Value  );            

        }
     
        /// <summary>
        /// Removes at most one row by primary key; an unknown key deletes nothing and raises no
        /// error here.
        /// </summary>
        public void Delete(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceAdjustPriceItemID)
        {
            TSDbParameterCollection p1 = null;
            string sql;
               sql = @"
Delete from SMInvoiceAdjustPriceItem 
where InvoiceAdjustPriceItemID=@InvoiceAdjustPriceItemID
";              
               p1 = new TSDbParameterCollection();

                p1.Add(new TSDbParameter("InvoiceAdjustPriceItemID", InvoiceAdjustPriceItemID));

                DBHelper.ExecuteNonQuery(args,CommandType.Text ,sql ,p1,true ) ;
        }

        /// <summary>
        /// Removes every adjustment of the given detail row at once. If the detail has none, zero
        /// rows are affected.
        /// </summary>
        public void DeleteByInvoiceDetailID(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection p1 = null;
            string sql;
           sql = @"
Delete from SMInvoiceAdjustPriceItem
where InvoiceDetailID=@InvoiceDetailID
";        
                p1 = new TSDbParameterCollection();

                p1.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

                DBHelper.ExecuteNonQuery(args,CommandType.Text ,sql ,p1,true) ; 
        }

        /// <summary>
        /// Rewrites InvoiceDetailID together with the other fields, so passing a different detail's
        /// ID moves the row to that detail. ItemAttrib1 to ItemAttrib4 and InvoiceAdjusUOM are not
        /// in the SET list and keep the values set by Insert.
        /// </summary>
        public void Update(DALExecuteArgs args,  CYSAREX.DWPUB.BLL.t_BigID InvoiceAdjustPriceItemID, 
            CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, 
            CYSAREX.DWPUB.BLL.t_nDesc AdjustProjectName,
            CYSAREX.DWPUB.BLL.t_Amount InvoiceAdjusPrice,
            CYSAREX.DWPUB.BLL.t_Qty InvoiceAdjusNum, 
            CYSAREX.DWPUB.BLL.t_Float DiscountRate,
            CYSAREX.DWPUB.BLL.t_Amount DiscountAmount,
            CYSAREX.DWPUB.BLL.t_nText Despriction,
            CYSAREX.DWPUB.BLL.t_BigID AdjustNCodeItemID)
        {
            TSDbParameterCollection p1 = null;
            string sql;
            sql = @"
Update SMInvoiceAdjustPriceItem 
set InvoiceDetailID=@InvoiceDetailID, 
    AdjustProjectName=@AdjustProjectName,   
    InvoiceAdjusPrice=@InvoiceAdjusPrice, 
    InvoiceAdjusNum=@InvoiceAdjusNum, 
    DiscountRate=@DiscountRate, 
    DiscountAmount=@DiscountAmount,     
    Despriction=@Despriction,
    AdjustNCodeItemID=@AdjustNCodeItemID
where InvoiceAdjustPriceItemID=@InvoiceAdjustPriceItemID
";           
                p1 = new TSDbParameterCollection();

                p1.Add(new TSDbParameter("InvoiceAdjustPriceItemID",  InvoiceAdjustPriceItemID));
                p1.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
                p1.Add(new TSDbParameter("AdjustProjectName", AdjustProjectName));
                p1.Add(new TSDbParameter("InvoiceAdjusPrice",  InvoiceAdjusPrice));
                p1.Add(new TSDbParameter("InvoiceAdjusNum", InvoiceAdjusNum));
                p1.Add(new TSDbParameter("DiscountRate", DiscountRate));
                p1.Add(new TSDbParameter("DiscountAmount", DiscountAmount));
                p1.Add(new TSDbParameter("Despriction", Despriction));

                p1.Add(new TSDbParameter("AdjustNCodeItemID", AdjustNCodeItemID));

                DBHelper.ExecuteNonQuery(args,CommandType.Text ,sql ,p1,true ) ;
        }
    }
}
