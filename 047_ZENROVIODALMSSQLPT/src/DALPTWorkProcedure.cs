/*
 * Reads and writes work procedure rows in dbo.PTWorkProcedure and their device links in
 * dbo.PTWorkProcedureRefDevice. Each method fills a TSDbParameterCollection whose names match the
 * @ placeholders in an inline SQL batch, then runs it through DBHelper with the caller's
 * DALExecuteArgs. The same args also give the LoginName that is written into ChangedBy. Insert and
 * Update copy NCode, NCodeName and NCodeNameFull from dbo.BDNCode, so a row carries the coding
 * details of the BDNCode item it is keyed on. VerifyWorkProcessIsUsed and GetMaxCode return their
 * answers through parameters read back from the collection after the batch runs.
 */
using System.Data;
using System.Data.SqlClient;//ADO.NET命名空间

//公共资料数据访问类

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.DALMSSQLPT
{
    /// <summary>
    /// 工序设置数据访问类
    /// </summary>
    public class DALPTWorkProcedure:ZENROVIO.IDALPT.IDALPTWorkProcedure
    {
          /// <summary>
        /// 工序设置-新增
        /// </summary>
        /// <param name="args">数据上下文</param>
        /// <param name="WorkProcedureNCodeID"></param>
        /// <param name="WorkProcedureType"></param>
        /// <param name="WorkProcedureSN">工序流水码</param>
        public void Insert(DALExecuteArgs args,t_BigID WorkProcedureNCodeID,
                            t_Status WorkProcedureType,t_nDesc WorkProcedureSN)
        {
            TSDbParameterCollection prams=new TSDbParameterCollection();
            prams.Add(new TSDbParameter("WorkProcedureNCodeID",WorkProcedureNCodeID,true));
        
            if(true)
            {
                prams.Add(new TSDbParameter("WorkProcedureType",WorkProcedureType));
            }
            // The audit user comes from the execution context, not from a method argument, so
            // every write is stamped with whoever owns args.
            prams.Add(new TSDbParameter("ChangedBy",new t_nUser(args.LoginName)));
            prams.Add(new TSDbParameter("WorkProcedureSN",WorkProcedureSN));


            // INSERT ... SELECT takes the coding columns from BDNCode, so if no BDNCode row has
            // this NCodeItemID, nothing is inserted and no error is raised. DefaultWorHours always
            // starts at 0 and ChangeTime uses the server clock.
            string sql=@"
insert  dbo.PTWorkProcedure
    (WorkProcedureNCodeID, ChangedBy, ChangeTime,DefaultWorHours, WorkProcedureType,WorkProcedureSN,
     NCode, NCodeName, NCodeNameFull)
select  @WorkProcedureNCodeID, @ChangedBy,getdate(),0, @WorkProcedureType,@WorkProcedureSN,
        NCode, NCodeName, NCodeNameFull
from    dbo.BDNCode
where   NCodeItemID = @WorkProcedureNCodeID
";

            DBHelper.ExecuteNonQuery(args,System.Data.CommandType.Text,sql,prams,false);
        }

        /// <summary>
        /// 工序设置-修改
        /// </summary>
        /// <param name="args">数据上下文</param>
        /// <param name="WorkProcedureNCodeID"></param>
        /// <param name="WorkProcedureType"></param>
        public void Update(DALExecuteArgs args,t_BigID WorkProcedureNCodeID,
                            t_Status WorkProcedureType)
        {
            TSDbParameterCollection prams=new TSDbParameterCollection();
            prams.Add(new TSDbParameter("WorkProcedureNCodeID",WorkProcedureNCodeID));
        
            if(true)
            {
                prams.Add(new TSDbParameter("WorkProcedureType",WorkProcedureType));
            }
            prams.Add(new TSDbParameter("ChangedBy",new t_nUser(args.LoginName)));
            

            // Two statements run in one batch. The first sets the type and audit columns. The
            // second refreshes the copied BDNCode names, so later renames in BDNCode are picked
            // up. Because of the inner join, a missing BDNCode row leaves the old names in place.
            // A procedure id with no row affects nothing.
            string sql=@"
update dbo.PTWorkProcedure
set WorkProcedureType = @WorkProcedureType,
    ChangedBy = @ChangedBy,
    ChangeTime = getdate()
where WorkProcedureNCodeID = @WorkProcedureNCodeID

update	e
set	e.NCode = b.NCode,
	e.NCodeName = b.NCodeName,
	e.NCodeNameFull = b.NCodeNameFull
from	dbo.PTWorkProcedure e
	inner join dbo.BDNCode b on
		e.WorkProcedureNCodeID = b.NCodeItemID  
where   e.WorkProcedureNCodeID = @WorkProcedureNCodeID
";
            DBHelper.ExecuteNonQuery(args,System.Data.CommandType.Text,sql,prams,false);
        }

        /// <summary>
        /// 工序设置-修改工序流水码
        /// </summary>
        /// <param name="args">数据上下文</param>
        /// <param name="WorkProcedureNCodeID"></param>
        /// <param name="WorkProcedureSN">工序流水码</param>
        public void UpdateSNCode(DALExecuteArgs args,t_BigID WorkProcedureNCodeID,t_nDesc WorkProcedureSN)
        {
            TSDbParameterCollection prams=new TSDbParameterCollection();
            prams.Add(new TSDbParameter("WorkProcedureNCodeID",WorkProcedureNCodeID));
            if(true)
            {
                prams.Add(new TSDbParameter("WorkProcedureSN",WorkProcedureSN));
            }
            prams.Add(new TSDbParameter("ChangedBy",new t_nUser(args.LoginName)));


            // Only the serial code and audit columns change here. Unlike Update, the BDNCode names
            // are not refreshed.
            string sql=@"
update dbo.PTWorkProcedure
set WorkProcedureSN = @WorkProcedureSN,
    ChangedBy = @ChangedBy,
    ChangeTime = getdate()
where WorkProcedureNCodeID = @WorkProcedureNCodeID

";

            DBHelper.ExecuteNonQuery(args,System.Data.CommandType.Text,sql,prams,false);
        }

        /// <summary>
        /// 工序设置-删除
        /// </summary>
        /// <param name="args">数据上下文</param>
        /// <param name="WorkProcedureNCodeID"></param>
        public void Delete(DALExecuteArgs args,t_BigID WorkProcedureNCodeID)
        {
            TSDbParameterCollection prams=new TSDbParameterCollection();
            prams.Add(new TSDbParameter("WorkProcedureNCodeID",WorkProcedureNCodeID));


            // Removes only the PTWorkProcedure row. Links in PTWorkProcedureRefDevice and
            // references in route or production tables are not touched by this statement.
            string sql=@"
delete dbo.PTWorkProcedure
where WorkProcedureNCodeID = @WorkProcedureNCodeID
";

            DBHelper.ExecuteNonQuery(args,System.Data.CommandType.Text,sql,prams,false);
        }

		/// <summary>
		/// 验证工序是否被使用
		/// </summary>
		/// <param name="args">数据上下文</param>
		/// <param name="WorkProcedureNCodeID"></param>
		/// <param name="IsUserd">bit是否被引用</param>
		public void VerifyWorkProcessIsUsed(DALExecuteArgs args,t_BigID WorkProcedureNCodeID,out t_Bool IsUserd)
		{
            // The out value starts at 0, so it is defined before the batch assigns the parameter.
            IsUserd=new t_Bool((byte)0);
			TSDbParameterCollection prams=new TSDbParameterCollection();
			if(true)
			{
				prams.Add(new TSDbParameter("IsUserd",IsUserd,true));
			}
			prams.Add(new TSDbParameter("WorkProcedureNCodeID",WorkProcedureNCodeID));


			// Checks PTRouteDetail first and PTProductionProcess only if the first finds nothing.
			// A reference in either table gives 1, and no reference in either gives 0.
			string sql=@"
set @IsUserd = 0
if exists(select 1 from dbo.PTRouteDetail where WorkProcedureNCodeID = @WorkProcedureNCodeID)
begin
    set @IsUserd = 1
end
else if exists(select 1 from dbo.PTProductionProcess where WorkProcedureNCodeID = @WorkProcedureNCodeID)
begin
    set @IsUserd = 1
end
";
            DBHelper.ExecuteNonQuery(args,System.Data.CommandType.Text,sql,prams,false);
			if(true)
			{
                // The flag is taken from the parameter after execution, since the batch returns no
                // rows.
                IsUserd.SetValueWithObject(prams["IsUserd"].Value);
            }
		}

        /// <summary>
        /// 插入使用设备
        /// </summary>
        /// <param name="args"></param>
        /// <param name="WorkProcedureNCodeID"></param>
        /// <param name="DeviceType"></param>
        public void InsertDevice(DALExecuteArgs args,t_BigID WorkProcedureNCodeID,t_Status DeviceType)
        {
            TSDbParameterCollection prams=new TSDbParameterCollection();
            prams.Add(new TSDbParameter("WorkProcedureNCodeID",WorkProcedureNCodeID));
            prams.Add(new TSDbParameter("DeviceType",DeviceType));


            // Nothing checks for an existing pair, so calling twice with the same id and
            // DeviceType adds two rows unless a table constraint rejects it.
            string sql=@"
insert dbo.PTWorkProcedureRefDevice(WorkProcedureNCodeID,DeviceType)
values(@WorkProcedureNCodeID,@DeviceType)
";

            DBHelper.ExecuteNonQuery(args,System.Data.CommandType.Text,sql,prams,false);
        }

        /// <summary>
        /// Has no WHERE clause and takes no id, so it empties PTWorkProcedureRefDevice for every
        /// work procedure at once.
        /// </summary>
        public void DeleteAllDevice(DALExecuteArgs args)
        {
            TSDbParameterCollection prams=new TSDbParameterCollection();

            string sql=@"
delete dbo.PTWorkProcedureRefDevice
";

            DBHelper.ExecuteNonQuery(args,System.Data.CommandType.Text,sql,prams,false);
        }


 

		/// <summary>
		/// 获取当前字头的最大流水码
		/// </summary>
		/// <param name="args">数据上下文</param>
        /// <param name="HeaderFont"></param>
        /// <param name="MaxSNCode"></param>
        public void GetMaxCode(DALExecuteArgs args,t_Desc HeaderFont,out t_nDesc MaxSNCode)
		{
			// Starts as an empty string, which is the value handed back when nothing else is
			// assigned.
			MaxSNCode = new t_nDesc("");
			TSDbParameterCollection prams=new TSDbParameterCollection();
			prams.Add(new TSDbParameter("CurrentFont",HeaderFont));
			prams.Add(new TSDbParameter("MaxSNCode",MaxSNCode,true));


			// Matches codes starting with the prefix and takes the highest in descending string
			// order. For example, with prefix "A" and codes "A01", "A02" and "A10", the result is
			// "A10". The comparison is by characters, so "A9" would rank above "A10". Any % or _
			// in the prefix acts as a LIKE wildcard. If no code matches, the SELECT assigns
			// nothing and @MaxSNCode keeps its incoming value.
			string sql=@"

    select 	top 1 @MaxSNCode = WorkProcedureSN 
	from 	dbo.PTWorkProcedure
	where	WorkProcedureSN like @CurrentFont+'%'
	order by WorkProcedureSN desc

";
            // Uses ExecuteQueryUnCommitted rather than the ExecuteNonQuery call that the other
            // methods use.
            DBHelper.ExecuteQueryUnCommitted(args,sql,prams);
			if(true)
			{
                // Converted with ToString, so whatever the parameter holds after the query becomes
                // the returned string.
                MaxSNCode.Value=prams["MaxSNCode"].Value.ToString();
            }
		}


        /// <summary>
        /// 给派工看板设置参数
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        /// <param name="IsShowInWorkProcess"></param>
        /// <param name="ShowIndexInWorkProcess"></param>
        public void SetParmShowInWorkProcess(DALExecuteArgs args
            ,t_BigID NCodeItemID,t_Bool IsShowInWorkProcess,t_ID ShowIndexInWorkProcess)
        {
            TSDbParameterCollection prams=new TSDbParameterCollection();
            prams.Add(new TSDbParameter("NCodeItemID",NCodeItemID));
            if(true)
            {
                prams.Add(new TSDbParameter("IsShowInWorkProcess",IsShowInWorkProcess));
                prams.Add(new TSDbParameter("ShowIndexInWorkProcess",ShowIndexInWorkProcess));
            }
            // The id is matched against WorkProcedureNCodeID, which Insert fills from the BDNCode
            // NCodeItemID. An id with no procedure row updates nothing.
            string sql=@"
update PTWorkProcedure
    set IsShowInWorkProcess=@IsShowInWorkProcess,
        ShowIndexInWorkProcess=@ShowIndexInWorkProcess
where WorkProcedureNCodeID=@NCodeItemID
            ";
            // This call passes true as the last ExecuteNonQuery argument, where every other write
            // in the class passes false.
            DBHelper.ExecuteNonQuery(args,CommandType.Text,sql,prams,true);
        }
    }
}
