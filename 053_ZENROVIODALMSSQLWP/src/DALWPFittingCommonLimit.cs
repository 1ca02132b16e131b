/*
 * Saves rows of dbo.WPFittingCommonLimit: insert, update by key, delete by key, and a check for a
 * duplicate of the (ItemNCodeID, FittingInstallType, FactorySeriesID) combination. Each method
 * builds fixed parameterized SQL, adds its values to a TSDbParameterCollection and passes it, with
 * the caller's DALExecuteArgs, to DBHelper. The class holds no state. Nothing here calls the check
 * before Insert or Update, so it is a separate call.
 */
using System.Data;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
	/// <summary>
	/// 文件功能描述： 配件公共限制
	/// </summary>
	public class DALWPFittingCommonLimit : IDALWPFittingCommonLimit
	{
		#region 构造函数
		public DALWPFittingCommonLimit()
		{}
		#endregion
		
		#region Insert
		/// <summary>
		/// 配件公共限制Insert
		/// </summary>
		public void Insert(DALExecuteArgs args, t_BigID FactorySeriesID, t_Status FittingInstallType, 
		t_BigID ItemNCodeID, t_Bool UseInGlassFan, t_Bool UseInScreenFan)
		{
			// ChangeTime is set by getDate() on the database server, so it takes no parameter and
			// does not use the client clock.
			const string strSql=@"
Insert dbo.WPFittingCommonLimit
(FactorySeriesID,FittingInstallType,ItemNCodeID,
UseInGlassFan,UseInScreenFan,ChangedBy,ChangeTime)
values 
(@FactorySeriesID,@FittingInstallType,@ItemNCodeID,
@UseInGlassFan,@UseInScreenFan,@ChangedBy,getDate())
";
			TSDbParameterCollection color = new TSDbParameterCollection();
            color.Add(new TSDbParameter("FactorySeriesID",FactorySeriesID));
            color.Add(new TSDbParameter("FittingInstallType",FittingInstallType));
            color.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));
            color.Add(new TSDbParameter("UseInGlassFan",UseInGlassFan));
            color.Add(new TSDbParameter("UseInScreenFan",UseInScreenFan));
            // ChangedBy wraps args.LoginName, so args must carry the user making the change.
            color.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));


            DBHelper.ExecuteNonQuery(args,CommandType.Text, strSql, color);
		}
		#endregion
		
		#region Update
		public void Update(DALExecuteArgs args, t_BigID FittingCommonLimitID, t_BigID FactorySeriesID, 
		t_Status FittingInstallType, t_BigID ItemNCodeID, t_Bool UseInGlassFan, t_Bool UseInScreenFan)
		{
			// Every column except the key is overwritten. If no row has this key, no row changes,
			// and the result of the call is not checked here.
			const string strSql=@"
update dbo.WPFittingCommonLimit
set	FactorySeriesID=@FactorySeriesID,
	FittingInstallType=@FittingInstallType,
	ItemNCodeID=@ItemNCodeID,
	UseInGlassFan=@UseInGlassFan,
	UseInScreenFan=@UseInScreenFan,
	ChangedBy=@ChangedBy,
	ChangeTime=getDate()
where FittingCommonLimitID=@FittingCommonLimitID

";
			TSDbParameterCollection color = new TSDbParameterCollection();
            color.Add(new TSDbParameter("FittingCommonLimitID",FittingCommonLimitID));
            color.Add(new TSDbParameter("FactorySeriesID",FactorySeriesID));
            color.Add(new TSDbParameter("FittingInstallType",FittingInstallType));
            color.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));
            color.Add(new TSDbParameter("UseInGlassFan",UseInGlassFan));
            color.Add(new TSDbParameter("UseInScreenFan",UseInScreenFan));
            color.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));


            DBHelper.ExecuteNonQuery(args,CommandType.Text, strSql, color);
		}
		#endregion
		
		#region Delete
		public void Delete(DALExecuteArgs args, t_BigID FittingCommonLimitID)
		{
			// The affected-row count is discarded, so a key that does not exist passes without
			// notice.
			const string strSql=@"
delete dbo.WPFittingCommonLimit 
where  FittingCommonLimitID=@FittingCommonLimitID
";
			TSDbParameterCollection color = new TSDbParameterCollection();
            color.Add(new TSDbParameter("FittingCommonLimitID",FittingCommonLimitID,true));


            DBHelper.ExecuteNonQuery(args,CommandType.Text, strSql, color);
		}
		#endregion
		
		#region  Verify
        /// <summary>
        /// 插入或更新的检查返回True则成功
        /// </summary>
        public bool VerifyBeForeInsertUpdate(DALExecuteArgs args, t_BigID ItemNCodeID, t_Status FittingInstallType, t_BigID FactorySeriesID)
        {
			// Only existence is tested, and the row being edited is not excluded. An update that
			// keeps its own three values still finds its own row.
			const string strSql=@"
Select 1 from dbo.WPFittingCommonLimit 
where	ItemNCodeID=@ItemNCodeID and
		FittingInstallType=@FittingInstallType and
		FactorySeriesID=@FactorySeriesID 
";
			TSDbParameterCollection color = new TSDbParameterCollection();
            color.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID,true));
            color.Add(new TSDbParameter("FittingInstallType",FittingInstallType));
            color.Add(new TSDbParameter("FactorySeriesID",FactorySeriesID));


            // Returns true only when no row matches. For example, if a row (ItemNCodeID 5, type 2,
            // series 9) exists, checking 5, 2, 9 returns false.
            return DBHelper.ExecuteQueryUnCommitted(args,strSql, color).Rows.Count==0;
        }
		#endregion

	}
}
