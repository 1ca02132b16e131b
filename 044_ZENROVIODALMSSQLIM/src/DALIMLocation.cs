using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALIM;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.DALMSSQLIM
{
    /// <summary>
    /// 货位基础档案: a location is a code row (dbo.BDNCode) with its dbo.IMLocation row naming the
    /// warehouse it belongs to.
    /// </summary>
    public class DALIMLocation : IDALIMLocation
    {
        /// <summary>
        /// Inserts the code row and the location row; an empty code is made from the name, and a code
        /// the class already holds gets '1' appended until it is free. The ID and code come back.
        /// </summary>
        public void DALIMLocation_Insert(DALExecuteArgs args, out t_BigID NCodeItemID
            , t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description
            , t_BigID WarehouseItemID)
        {
            NCodeItemID = new t_BigID();
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID, true));
            parameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            parameters.Add(new TSDbParameter("NCode", NCode, true));
            parameters.Add(new TSDbParameter("NCodeName", NCodeName));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("WarehouseItemID", WarehouseItemID));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            string sql = @"
if	not exists(	
		select	1
		from	dbo.BDNCodeClass
		where	NCodeClassID = @NCodeClassID )
begin
	-- 编码项目类型不存在，操作被取消。
	raiserror( 80000, 11, 1, 63220 )
	return
end

if isnull(@NCode,'')=''
begin
    select @NCode = dbo.FN_BDNCode_PY(rtrim(@NCodeName))
end

while exists(select 1 from dbo.BDNCode where NCodeClassID = @NCodeClassID and rtrim(NCode) = rtrim(@NCode))
begin
    set	@NCode = rtrim(@NCode) + '1'
end

insert dbo.BDNCode
(	NCodeClassID, NCode, NCodeName, NCodeFull, NCodeNameFull, Description, 
	NCodeCurrent, ChangedBy, ChangeTime, CreatedBy, CreateTime)
values(	@NCodeClassID, @NCode, @NCodeName, @NCode, @NCodeName, @Description,
	@NCode, @LoginName, getdate(), @LoginName, getdate() )

set	@NCodeItemID = scope_identity()

insert dbo.IMLocation ( NCodeItemID, WarehouseItemID, ChangedBy, ChangeTime )
values ( @NCodeItemID, @WarehouseItemID, @LoginName, getdate() )
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);

            NCodeItemID.SetValueWithObject(parameters["NCodeItemID"].Value);
            NCode.SetValueWithObject(parameters["NCode"].Value);
        }

        /// <summary>
        /// Renames the location's code row; an empty code keeps the stored one, which comes back.
        /// </summary>
        public void DALIMLocation_Update(DALExecuteArgs args, t_BigID NCodeItemID
            , t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            parameters.Add(new TSDbParameter("NCode", NCode, true));
            parameters.Add(new TSDbParameter("NCodeName", NCodeName));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            string sql = @"
if isnull(@NCode,'')=''
begin
    select @NCode = NCode from dbo.BDNCode where NCodeItemID = @NCodeItemID
end

update dbo.BDNCode
set NCode = @NCode, NCodeName = @NCodeName, NCodeFull = @NCode, NCodeNameFull = @NCodeName,
	NCodeCurrent = @NCode, Description = @Description, ChangedBy = @LoginName, ChangeTime = getdate()
where NCodeItemID = @NCodeItemID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
            NCode.SetValueWithObject(parameters["NCode"].Value);
        }

        /// <summary>Deletes the code row and the location row; checks nothing itself.</summary>
        public void DALIMLocation_Delete(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            string sql = @"
delete dbo.BDNCode
where NCodeItemID = @NCodeItemID

delete dbo.IMLocation
where NCodeItemID = @NCodeItemID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// A location that uncanceled stock bills use is not deleted (as DALIMWarehouse_VerifyBeforeDelete
        /// keeps a warehouse with such bills).
        /// </summary>
        public void DALIMLocation_VerifyBeforeDelete(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            parameters.Add(new TSDbParameter("Msg", new t_nDesc("当前仓位已经生成过相关的业务单据，无法删除。")));
            string sql = @"
if exists(	select	StockBillDetailID
		from	dbo.IMStockBillDetail d
			inner join dbo.IMStockBillHeader h on
				d.StockBillNo = h.StockBillNo
		where	d.LocationNCodeID = @NCodeItemID	and
			h.IsCanceled = 0			)
begin
	raiserror( 80001, 11, 1, 60004, @Msg ) with seterror
	return
end
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters);
        }
    }
}
