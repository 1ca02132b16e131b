using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALPM;
using System.Data;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLPM
{
    /// <summary>
    /// The MS SQL Server implementation of the IDALApplicationDetail interface (the purchase applications' lines, dbo.PMApplicationDetail).
    /// </summary>
	public class DALApplicationDetail : IDALApplicationDetail
	{
        /// <summary>
        /// 添加表PMApplicationDetail的数据。
        /// </summary>
        public void Insert(DALExecuteArgs args, t_BigID ApplicationNo, out t_BigID ApplicationDetialID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3,
                           t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty ApplyQty, t_Qty SndApplyQty, t_Float SndUOMRate)
		{
			ApplicationDetialID = default(t_BigID);
			TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			string sqlCmd = @"
insert dbo.PMApplicationDetail ( ApplicationNo, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6,
	ApplyQty, SndApplyQty, SndUOMRate )
values ( @ApplicationNo, @ItemNCodeID, @ItemAttrib1, @ItemAttrib2, @ItemAttrib3, @ItemAttrib4, @ItemAttrib5, @ItemAttrib6,
	@ApplyQty, @SndApplyQty, @SndUOMRate )

set @ApplicationDetialID = scope_identity()
";
			dbParameters.Add(new TSDbParameter("ApplicationDetialID", ApplicationDetialID, true));
			dbParameters.Add(new TSDbParameter("ApplicationNo", ApplicationNo));
			dbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
			dbParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
			dbParameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
			dbParameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
			dbParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
			dbParameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
			dbParameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
			dbParameters.Add(new TSDbParameter("ApplyQty", ApplyQty));
			dbParameters.Add(new TSDbParameter("SndApplyQty", SndApplyQty));
			dbParameters.Add(new TSDbParameter("SndUOMRate", SndUOMRate));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
			ApplicationDetialID.SetValueWithObject((dbParameters["ApplicationDetialID"]).Value);
		}

        /// <summary>
        /// 修改表PMApplicationDetail的数据。
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID ApplicationDetialID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3,
                           t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty ApplyQty, t_Qty SndApplyQty, t_Float SndUOMRate)
		{
			TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			string sqlCmd = @"
update dbo.PMApplicationDetail
set ItemNCodeID = @ItemNCodeID,
    ItemAttrib1 = @ItemAttrib1,
    ItemAttrib2 = @ItemAttrib2,
    ItemAttrib3 = @ItemAttrib3,
    ItemAttrib4 = @ItemAttrib4,
    ItemAttrib5 = @ItemAttrib5,
    ItemAttrib6 = @ItemAttrib6,
    ApplyQty = @ApplyQty,
    SndApplyQty = @SndApplyQty,
    SndUOMRate = @SndUOMRate
where ApplicationDetialID = @ApplicationDetialID
";
			dbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
			dbParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
			dbParameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
			dbParameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
			dbParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
			dbParameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
			dbParameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
			dbParameters.Add(new TSDbParameter("ApplyQty", ApplyQty));
			dbParameters.Add(new TSDbParameter("SndApplyQty", SndApplyQty));
			dbParameters.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
			dbParameters.Add(new TSDbParameter("ApplicationDetialID", ApplicationDetialID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
		}

        /// <summary>
        /// 行关闭（1）或反行关闭（0）申请单的一行明细。
        /// </summary>
        public void SetLineClosed(DALExecuteArgs args, t_BigID ApplicationNo, t_BigID ApplicationDetialID, t_Bool IsLineClosed, t_nDesc LineClosedReason)
		{
			TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			string sqlCmd = @"
update dbo.PMApplicationDetail
set IsLineClosed = @IsLineClosed,
    LineClosedReason = @LineClosedReason
where ApplicationNo = @ApplicationNo and ApplicationDetialID = @ApplicationDetialID
";
			dbParameters.Add(new TSDbParameter("IsLineClosed", IsLineClosed));
			dbParameters.Add(new TSDbParameter("LineClosedReason", LineClosedReason));
			dbParameters.Add(new TSDbParameter("ApplicationNo", ApplicationNo));
			dbParameters.Add(new TSDbParameter("ApplicationDetialID", ApplicationDetialID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
		}

        /// <summary>
        /// 删除一张申请单的全部明细。
        /// </summary>
        public void DeleteByHeader(DALExecuteArgs args, t_BigID ApplicationNo)
		{
			TSDbParameterCollection dbParameters = new TSDbParameterCollection();
			string sqlCmd = @"
delete dbo.PMApplicationDetail
where ApplicationNo = @ApplicationNo
";
			dbParameters.Add(new TSDbParameter("ApplicationNo", ApplicationNo));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, dbParameters, true);
		}
	}
}
