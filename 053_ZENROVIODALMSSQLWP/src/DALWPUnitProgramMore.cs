/*
 * Writes door details for a unit program to dbo.WPUnitProgramMore: whether an inner frame is
 * included, two view images and a door fold type, with each row tied to a UnitProgramID. Insert
 * neither takes nor returns a UnitProgramMoreID, yet Update and Delete find their row only by that
 * ID, so callers must obtain it elsewhere. Each method builds named parameters and passes them,
 * with literal SQL and the caller's args, to DBHelper.ExecuteNonQuery, ignoring its result.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLWP
{
	public class DALWPUnitProgramMore:IDALWPUnitProgramMore 
	{
		/// <summary>
		/// There is no existence check here, unlike the customer Save. Repeated calls for the same
		/// UnitProgramID add further rows unless the table forbids them. UnitProgramMoreID is
		/// absent from the column list, so its value is left to the table.
		/// </summary>
		public void Insert(DALExecuteArgs args
				,t_BigID UnitProgramID  //组件单元尺寸ID
				,t_Bool IsContainScreen //是否包含内框
                ,t_Image DoorUnitImg  //门体单元视图
                ,t_Image DoorOverViewkImg  //门立面视图
                ,t_Status DoorFoldType    //门体折叠类型
			)
		{
		    TSDbParameterCollection dbParameters = null;
			string sSQL = @"
Insert dbo.WPUnitProgramMore
(UnitProgramID,IsContainScreen,DoorUnitImg,DoorOverViewkImg,DoorFoldType)
values 
(@UnitProgramID,@IsContainScreen,@DoorUnitImg,@DoorOverViewkImg,@DoorFoldType)

";
			#region 初始化参数
			dbParameters = new TSDbParameterCollection();
			dbParameters.Add(new TSDbParameter("UnitProgramID",UnitProgramID));
			dbParameters.Add(new TSDbParameter("IsContainScreen",IsContainScreen));
			dbParameters.Add(new TSDbParameter("DoorUnitImg",DoorUnitImg));
            dbParameters.Add(new TSDbParameter("DoorOverViewkImg", DoorOverViewkImg));
            dbParameters.Add(new TSDbParameter("DoorFoldType", DoorFoldType));
			#endregion
			#region 调用数据处理方法
			DBHelper.ExecuteNonQuery(args,CommandType.Text,sSQL,dbParameters,false);
			#endregion
		}
		/// <summary>
		/// Every column, including UnitProgramID and both images, is overwritten. Callers must pass
		/// the current values for any fields they do not mean to change. A UnitProgramMoreID that
		/// matches no row updates nothing and raises no error in this code.
		/// </summary>
		public void Update(DALExecuteArgs args
				,t_BigID UnitProgramMoreID
				,t_BigID UnitProgramID  //组件单元尺寸ID
				,t_Bool IsContainScreen //是否包含内框
                , t_Image DoorUnitImg  //门体单元视图
                , t_Image DoorOverViewkImg  //门立面视图
                , t_Status DoorFoldType    //门体折叠类型
			)
		{
		    TSDbParameterCollection dbParameters = null;
			string sSQL = @"
update dbo.WPUnitProgramMore
set	UnitProgramID=@UnitProgramID,
	IsContainScreen=@IsContainScreen,
	DoorUnitImg=@DoorUnitImg,
	DoorOverViewkImg=@DoorOverViewkImg,
    DoorFoldType=@DoorFoldType
where UnitProgramMoreID=@UnitProgramMoreID

";
			#region 初始化参数
			dbParameters = new TSDbParameterCollection();
			// UnitProgramMoreID is used only in the WHERE clause to pick the row, while the
			// remaining parameters fill the SET list.
			dbParameters.Add(new TSDbParameter("UnitProgramMoreID",UnitProgramMoreID));
			dbParameters.Add(new TSDbParameter("UnitProgramID",UnitProgramID));
			dbParameters.Add(new TSDbParameter("IsContainScreen",IsContainScreen));
			dbParameters.Add(new TSDbParameter("DoorUnitImg",DoorUnitImg));
			dbParameters.Add(new TSDbParameter("DoorOverViewkImg",DoorOverViewkImg));
            dbParameters.Add(new TSDbParameter("DoorFoldType", DoorFoldType));
			#endregion
			#region 调用数据处理方法
			DBHelper.ExecuteNonQuery(args,CommandType.Text,sSQL,dbParameters,false);
			#endregion
		}
		/// <summary>
		/// Removes only the row with the given UnitProgramMoreID. Other rows for the same
		/// UnitProgramID stay in place.
		/// </summary>
		public void Delete(DALExecuteArgs args
				,t_BigID UnitProgramMoreID
			){
			
		    TSDbParameterCollection dbParameters = null;
			string sSQL = @"
delete dbo.WPUnitProgramMore 
where  UnitProgramMoreID=@UnitProgramMoreID
";
			#region 初始化参数
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("UnitProgramMoreID", UnitProgramMoreID, true));
			#endregion
			#region 调用数据处理方法
			DBHelper.ExecuteNonQuery(args,CommandType.Text,sSQL,dbParameters,false);
			#endregion
		}
	}
}
