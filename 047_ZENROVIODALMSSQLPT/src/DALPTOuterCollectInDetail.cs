/*
 * Reads and writes rows of the dbo.PTOuterCollectInDetail table on SQL Server, and reads some
 * header data from dbo.PTOuterCollectInHeader. Each method puts named parameters in a
 * TSDbParameterCollection to match the @ placeholders in its inline SQL. Writes run through
 * DBHelper.ExecuteNonQuery and reads through DBHelper.ExecuteQueryUnCommitted. The three "select
 * 1" queries compare the item and six attribute columns with nulls turned into 0 or an empty
 * string, so a caller tests whether a match exists by checking whether the returned table has any
 * rows. Every method takes SessionID, but none of the shown SQL uses it.
 */
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryPT;

namespace ZENROVIO.DALMSSQLPT
{
    /// <summary>
    /// Has no fields: each call builds its own parameters and SQL text, so calls share no state
    /// through the instance.
    /// </summary>
    public class DALPTOuterCollectInDetail : IDALPT.IDALPTOuterCollectInDetail
    {
        /// <summary>
        /// Inserts one detail row and returns its new identity through OuterCollectInDetailID.
        /// ChangeTime and ChangedBy are not taken from the caller: they come from the server clock
        /// and the login in args. Duplicate checks are not run here; the GetDetail_Insert and
        /// GetPTOuterCollectIn queries are separate calls.
        /// </summary>
        public void Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID OuterCollectInDetailID, t_BigID OuterCollectInHeaderNo, t_BigID ItemNCodeID, t_ID UOMID, t_Qty PureQty, t_ID SndUOMID, t_Float SndUOMRate, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty SndPureQty, t_Bool IsLockRate, t_nDesc Description, t_Amount MachiningAmount, t_Price MachiningPrice, t_ID DetailIndex)
        {
            // The out argument must be assigned, and this same object also becomes the output
            // parameter's initial value before the real identity replaces it.
            OuterCollectInDetailID = new t_BigID();
            string sql = null;
            TSDbParameterCollection dbParas = new TSDbParameterCollection();

            dbParas.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
            dbParas.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParas.Add(new TSDbParameter("UOMID", UOMID));
            dbParas.Add(new TSDbParameter("PureQty", PureQty));
            dbParas.Add(new TSDbParameter("SndUOMID", SndUOMID));
            dbParas.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
            dbParas.Add(new TSDbParameter("SndPureQty", SndPureQty));
            dbParas.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            dbParas.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            dbParas.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            dbParas.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            dbParas.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            dbParas.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            dbParas.Add(new TSDbParameter("IsLockRate", IsLockRate));
            dbParas.Add(new TSDbParameter("Description", Description));
            dbParas.Add(new TSDbParameter("MachiningAmount", MachiningAmount));
            dbParas.Add(new TSDbParameter("MachiningPrice", MachiningPrice));
            dbParas.Add(new TSDbParameter("DetailIndex", DetailIndex));
            // The audit user comes from args.LoginName, so the row records whoever runs the call,
            // not a value the caller passes.
            dbParas.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
            // Passed with true and read back after execution, because the SQL sets
            // @OuterCollectInDetailID itself instead of reading it.
            dbParas.Add(new TSDbParameter("OuterCollectInDetailID", OuterCollectInDetailID, true));
            // scope_identity() returns the identity made by this insert statement's scope, so
            // identities made by triggers on other tables do not leak into the returned ID.
            // Parameters bind by name, so the order of the Add calls above need not match the
            // column list.
            sql = @"
insert dbo.PTOuterCollectInDetail
    (OuterCollectInHeaderNo,ItemNCodeID,UOMID,PureQty,SndUOMID,SndUOMRate,
    SndPureQty,ItemAttrib1,ItemAttrib2,ItemAttrib3,ItemAttrib4,ItemAttrib5,
    ItemAttrib6,IsLockRate,Description,ChangeTime,MachiningAmount,MachiningPrice,DetailIndex,ChangedBy)
values
    (@OuterCollectInHeaderNo,@ItemNCodeID,@UOMID,@PureQty,@SndUOMID,@SndUOMRate,@SndPureQty,
    @ItemAttrib1,@ItemAttrib2,@ItemAttrib3,@ItemAttrib4,@ItemAttrib5,@ItemAttrib6,@IsLockRate,
    @Description,Getdate(),@MachiningAmount,@MachiningPrice,@DetailIndex,@ChangedBy
)
set	@OuterCollectInDetailID = scope_identity()";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParas, true);
            // Turns the raw value the command wrote back into the t_BigID handed to the caller.
            OuterCollectInDetailID.SetValueWithObject(dbParas["OuterCollectInDetailID"].Value);
        }

        /// <summary>
        /// Finds rows under the same header that already carry this item with the same six
        /// attribute values. An empty table means the combination is new. Example: a stored row
        /// with ItemAttrib1 NULL and a new value of 0 both become 0 through isnull, so they count
        /// as a match. Likewise, a NULL ItemAttrib4 matches an empty string.
        /// </summary>
        public DataTable GetDetail_Insert(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            string sql = null;
            TSDbParameterCollection dbParas = new TSDbParameterCollection();
            dbParas.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
            dbParas.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParas.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            dbParas.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            dbParas.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            dbParas.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            dbParas.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            dbParas.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            sql = @"select 1 from 
dbo.PTOuterCollectInDetail 
where 
    OuterCollectInHeaderNo=@OuterCollectInHeaderNo and
    ItemNCodeID=@ItemNCodeID and
    isnull(ItemAttrib1,0) = isnull(@ItemAttrib1,0) and
    isnull(ItemAttrib2,0) = isnull(@ItemAttrib2,0) and
    isnull(ItemAttrib3,0) = isnull(@ItemAttrib3,0) and
    isnull(ItemAttrib4,'') = isnull(@ItemAttrib4,'') and
    isnull(ItemAttrib5,'') = isnull(@ItemAttrib5,'') and
    isnull(ItemAttrib6,'') = isnull(@ItemAttrib6,'')";
            return DBHelper.ExecuteQueryUnCommitted(args, sql, dbParas);
        }

        public DataTable GetDetail_Update(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo, t_BigID OuterCollectInDetailID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            string sql = null;
            TSDbParameterCollection dbParas = new TSDbParameterCollection();
            dbParas.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
            dbParas.Add(new TSDbParameter("OuterCollectInDetailID", OuterCollectInDetailID));
            dbParas.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParas.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            dbParas.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            dbParas.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            dbParas.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            dbParas.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            dbParas.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            sql = @"select 1 from 
dbo.PTOuterCollectInDetail 
where 
    OuterCollectInHeaderNo=@OuterCollectInHeaderNo and
    OuterCollectInDetailID<>@OuterCollectInDetailID and
    ItemNCodeID=@ItemNCodeID and
    isnull(ItemAttrib1,0) = isnull(@ItemAttrib1,0) and
    isnull(ItemAttrib2,0) = isnull(@ItemAttrib2,0) and
    isnull(ItemAttrib3,0) = isnull(@ItemAttrib3,0) and
    isnull(ItemAttrib4,'') = isnull(@ItemAttrib4,'') and
    isnull(ItemAttrib5,'') = isnull(@ItemAttrib5,'') and
    isnull(ItemAttrib6,'') = isnull(@ItemAttrib6,'')";
            return DBHelper.ExecuteQueryUnCommitted(args, sql, dbParas);
        }

        /// <summary>
        /// Returns the header's SupplierNCodeID as a one-column table. If no header has that
        /// number, the table is empty, so callers must check the row count before reading a row.
        /// </summary>
        public DataTable GetSupplierNCodeID(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo)
        {
            string sql = null;
            TSDbParameterCollection dbParas = new TSDbParameterCollection();

            sql = @"
select SupplierNCodeID 
from dbo.PTOuterCollectInHeader 
where OuterCollectInHeaderNo=@OuterCollectInHeaderNo";
            dbParas.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
            
            return DBHelper.ExecuteQueryUnCommitted(args, sql, dbParas);
        }

        /// <summary>
        /// Looks for other headers of the same supplier with ApproveStatus=0 whose details hold the
        /// same item and attribute values. The current header is left out by the &lt;&gt; test. The
        /// join is written as left outer, but the where clause needs detail values to equal the
        /// parameters, so a header with no details never yields a row. As with the other checks,
        /// nulls in the attributes match 0 or an empty string.
        /// </summary>
        public DataTable GetPTOuterCollectIn(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo, t_BigID SupplierNCodeID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            string sql = null;
            TSDbParameterCollection dbParas = new TSDbParameterCollection();
            dbParas.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
            dbParas.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            dbParas.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParas.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            dbParas.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            dbParas.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            dbParas.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            dbParas.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            dbParas.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            sql = @"
select 1 from 
    dbo.PTOuterCollectInHeader dbheader
	left outer join dbo.PTOuterCollectInDetail dbdetail on
		dbheader.OuterCollectInHeaderNo = dbdetail.OuterCollectInHeaderNo
where 
    dbheader.SupplierNCodeID=@SupplierNCodeID and 
    dbdetail.ItemNCodeID=@ItemNCodeID and
    dbdetail.OuterCollectInHeaderNo<>@OuterCollectInHeaderNo and
    isnull(dbdetail.ItemAttrib1,0) = isnull(@ItemAttrib1,0) and
    isnull(dbdetail.ItemAttrib2,0) = isnull(@ItemAttrib2,0) and
    isnull(dbdetail.ItemAttrib3,0) = isnull(@ItemAttrib3,0) and
    isnull(dbdetail.ItemAttrib4,'') = isnull(@ItemAttrib4,'') and
    isnull(dbdetail.ItemAttrib5,'') = isnull(@ItemAttrib5,'') and
    isnull(dbdetail.ItemAttrib6,'') = isnull(@ItemAttrib6,'') and
    dbheader.ApproveStatus=0";
            return DBHelper.ExecuteQueryUnCommitted(args, sql, dbParas);
        }

        /// <summary>
        /// Overwrites every editable column of the row named by OuterCollectInDetailID, including
        /// its header number, so a detail can be moved to another header. ChangeTime is reset to
        /// the server time. If no row has that ID, nothing changes and the shown code raises no
        /// error.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInDetailID, t_BigID OuterCollectInHeaderNo, t_BigID ItemNCodeID, t_ID UOMID, t_Qty PureQty, t_ID SndUOMID, t_Float SndUOMRate, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty SndPureQty, t_Bool IsLockRate, t_nDesc Description, t_Amount MachiningAmount, t_Price MachiningPrice, t_ID DetailIndex)
        {
            string sql = null;
            TSDbParameterCollection dbParas = new TSDbParameterCollection();

            dbParas.Add(new TSDbParameter("OuterCollectInDetailID", OuterCollectInDetailID));
            dbParas.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
            dbParas.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParas.Add(new TSDbParameter("UOMID", UOMID));
            dbParas.Add(new TSDbParameter("PureQty", PureQty));
            dbParas.Add(new TSDbParameter("SndUOMID", SndUOMID));
            dbParas.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
            dbParas.Add(new TSDbParameter("SndPureQty", SndPureQty));
            dbParas.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            dbParas.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            dbParas.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            dbParas.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            dbParas.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            dbParas.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            dbParas.Add(new TSDbParameter("IsLockRate", IsLockRate));
            dbParas.Add(new TSDbParameter("Description", Description));
            dbParas.Add(new TSDbParameter("MachiningAmount", MachiningAmount));
            dbParas.Add(new TSDbParameter("MachiningPrice", MachiningPrice));
            dbParas.Add(new TSDbParameter("DetailIndex", DetailIndex));
            // The audit user is replaced with the current login on every update.
            dbParas.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
            sql = @"
update dbo.PTOuterCollectInDetail 
set OuterCollectInHeaderNo=@OuterCollectInHeaderNo,
    ItemNCodeID=@ItemNCodeID,
    UOMID=@UOMID,
    PureQty=@PureQty,
    SndUOMID=@SndUOMID,
    SndUOMRate=@SndUOMRate,
    SndPureQty=@SndPureQty,
    ItemAttrib1=@ItemAttrib1,
    ItemAttrib2=@ItemAttrib2,
    ItemAttrib3=@ItemAttrib3,
    ItemAttrib4=@ItemAttrib4,
    ItemAttrib5=@ItemAttrib5,
    ItemAttrib6=@ItemAttrib6,
    IsLockRate=@IsLockRate,
    Description=@Description,
    MachiningAmount=@MachiningAmount,
    MachiningPrice=@MachiningPrice,
    DetailIndex=@DetailIndex,
    ChangedBy=@ChangedBy,
    ChangeTime=getdate()
where OuterCollectInDetailID=@OuterCollectInDetailID";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParas, true);
        }

        /// <summary>
        /// Removes one detail row by its identity. An ID that does not exist simply deletes
        /// nothing.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInDetailID)
        {
            string sql = null;
            TSDbParameterCollection dbParas = new TSDbParameterCollection();

            dbParas.Add(new TSDbParameter("OuterCollectInDetailID", OuterCollectInDetailID));
            sql = @"
delete dbo.PTOuterCollectInDetail 
where OuterCollectInDetailID=@OuterCollectInDetailID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParas, true);

        }

        /// <summary>
        /// Removes all detail rows of one header in a single statement. The header row itself is
        /// not touched here, so a caller that deletes the header must also make this call for the
        /// details.
        /// </summary>
        public void DeletebyHeader(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo)
        {
            string sql = null;
            TSDbParameterCollection dbParas = new TSDbParameterCollection();

            dbParas.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
            sql = @"
delete dbo.PTOuterCollectInDetail 
where OuterCollectInHeaderNo=@OuterCollectInHeaderNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParas, true);

        }

        /// <summary>
        /// Lists the details of one header, each with the header's SupplierNCodeID attached.
        /// Because of the left outer join, a detail whose header row is missing still appears, with
        /// a null supplier. GenedInStockQty and GenedSndInStockQty are read here, but Insert and
        /// Update never write them, so their values come from elsewhere.
        /// </summary>
        public DataTable GetPTOuterCollectInDetailInfo(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo)
        {
            string sql = null;
            TSDbParameterCollection dbParas = new TSDbParameterCollection();

            dbParas.Add(new TSDbParameter("OuterCollectInHeaderNo", OuterCollectInHeaderNo));
            sql = @"
select dbodetail.OuterCollectInDetailID,dboheader.SupplierNCodeID,dbodetail.ItemNCodeID,dbodetail.SndPureQty,dbodetail.ItemAttrib1,
    dbodetail.ItemAttrib2,dbodetail.ItemAttrib3,dbodetail.ItemAttrib4,dbodetail.ItemAttrib5,
    dbodetail.ItemAttrib6, dbodetail.GenedInStockQty,dbodetail.GenedSndInStockQty,dbodetail.SndUOMRate
from dbo.PTOuterCollectInDetail dbodetail
left outer join dbo.PTOuterCollectInHeader dboheader on
    dbodetail.OuterCollectInHeaderNo=dboheader.OuterCollectInHeaderNo
where dbodetail.OuterCollectInHeaderNo=@OuterCollectInHeaderNo
";
            return DBHelper.ExecuteQueryUnCommitted(args, sql, dbParas);
        }
    }
}
