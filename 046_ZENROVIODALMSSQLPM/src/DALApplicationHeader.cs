using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALPM;
using System.Data;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLPM
{
    /// <summary>
    /// The MS SQL Server implementation of the IDALApplicationHeader interface (the purchase applications, dbo.PMApplicationHeader).
    /// </summary>
	public class DALApplicationHeader : IDALApplicationHeader
	{
        /// <summary>
        /// 添加表PMApplicationHeader的数据。
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID ApplicationNo, t_nDesc BillCoding, t_Status ApplicationType, t_DTSmall BillDate, t_nDesc Description)
		{
			ApplicationNo = default(t_BigID);
			TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			string sqlCmd = @"
insert dbo.PMApplicationHeader ( BillCoding, ApplicationType, BillDate, Description, CreatedBy )
values ( @BillCoding, @ApplicationType, @BillDate, @Description, @LoginName )

set @ApplicationNo = scope_identity()
";
			dbParameters.Add(new TSDbParameter("ApplicationNo", ApplicationNo, true));
			dbParameters.Add(new TSDbParameter("BillCoding", BillCoding));
			dbParameters.Add(new TSDbParameter("ApplicationType", ApplicationType));
			dbParameters.Add(new TSDbParameter("BillDate", BillDate));
			dbParameters.Add(new TSDbParameter("Description", Description));
			dbParameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
			ApplicationNo.SetValueWithObject((dbParameters["ApplicationNo"]).Value);
		}

        /// <summary>
        /// 修改表PMApplicationHeader的数据。
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID ApplicationNo, t_nDesc BillCoding, t_DTSmall BillDate, t_nDesc Description)
		{
			TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			string sqlCmd = @"
update dbo.PMApplicationHeader
set BillCoding = @BillCoding,
    BillDate = @BillDate,
    Description = @Description
where ApplicationNo = @ApplicationNo
";
			dbParameters.Add(new TSDbParameter("BillCoding", BillCoding));
			dbParameters.Add(new TSDbParameter("BillDate", BillDate));
			dbParameters.Add(new TSDbParameter("Description", Description));
			dbParameters.Add(new TSDbParameter("ApplicationNo", ApplicationNo));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
		}

        /// <summary>
        /// 审核（2）或弃审（0）采购申请单。
        /// </summary>
        public void SetApproveStatus(DALExecuteArgs args, t_BigID ApplicationNo, t_Status ApproveStatus)
		{
			TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			string sqlCmd = @"
update dbo.PMApplicationHeader
set ApproveStatus = @ApproveStatus
where ApplicationNo = @ApplicationNo
";
			dbParameters.Add(new TSDbParameter("ApproveStatus", ApproveStatus));
			dbParameters.Add(new TSDbParameter("ApplicationNo", ApplicationNo));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
		}

        /// <summary>
        /// 结单（1）或反结单（0）采购申请单。
        /// </summary>
        public void SetCompleted(DALExecuteArgs args, t_BigID ApplicationNo, t_Bool IsCompleted)
		{
			TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			string sqlCmd = @"
update dbo.PMApplicationHeader
set IsCompleted = @IsCompleted
where ApplicationNo = @ApplicationNo
";
			dbParameters.Add(new TSDbParameter("IsCompleted", IsCompleted));
			dbParameters.Add(new TSDbParameter("ApplicationNo", ApplicationNo));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
		}

        /// <summary>
        /// 作废采购申请单。
        /// </summary>
        public void Cancel(DALExecuteArgs args, t_BigID ApplicationNo)
		{
			TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			string sqlCmd = @"
update dbo.PMApplicationHeader
set IsCanceled = 1
where ApplicationNo = @ApplicationNo
";
			dbParameters.Add(new TSDbParameter("ApplicationNo", ApplicationNo));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
		}

        /// <summary>
        /// 删除表PMApplicationHeader的数据。
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID ApplicationNo)
		{
			TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			string sqlCmd = @"
delete dbo.PMApplicationHeader
where ApplicationNo = @ApplicationNo
";
			dbParameters.Add(new TSDbParameter("ApplicationNo", ApplicationNo));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
		}
	}
}
