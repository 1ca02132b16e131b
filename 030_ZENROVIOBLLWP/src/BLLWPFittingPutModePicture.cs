/*
 * Business-layer logic for pictures of a fitting put mode and the placement rows tied to each
 * picture. The constructor creates two data-access objects, one for pictures and one for
 * placements. Insert and update put the picture write and every placement write inside one
 * delegate passed to DBHelper.ExecInTrans, and each call inside uses the delegate's own args e.
 * Once ExecInTrans returns, generated keys are written back to the caller through the ref ID and
 * the ref DataTable. Delete goes to the picture data access only.
 */
using System;
using System.Data; 
using System.Text;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DBWork;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.BLLWP
{
	/// <summary>
	/// WPFittingPutModePicture的摘要说明
	/// </summary>
	public class BLLWPFittingPutModePicture:BLLObjectBase
	{
		public IDALWPFittingPutModePicture mWPFittingPutModePicture;
		public IDALWPFittingPutModePicturePlace mWPFittingPutModePicturePlace;
		public BLLWPFittingPutModePicture()
		{
			mWPFittingPutModePicture =(IDALWPFittingPutModePicture)DataOpeartion.CreateWPFittingPutModePicture ();
			mWPFittingPutModePicturePlace =(IDALWPFittingPutModePicturePlace)DataOpeartion.CreateWPFittingPutModePicturePlace ();
		}
		/// <summary>
		/// Maps a type code to a name: 1233410 gives insert, 1233411 update and 1233412 delete. Any
		/// other code returns an empty string.
		/// </summary>
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			string sSP;
			switch (iSPType)
			{
				case 1233410 :  //添加
					sSP="WPFittingPutModePicture_Insert";
					break;
				case 1233411 :  //更新
					sSP="WPFittingPutModePicture_Update";
					break;
				case 1233412 :  //删除
					sSP="WPFittingPutModePicture_Delete";
					break;
				default:
					sSP="";
					break;
			}
			return sSP;
		}
		#region 方法
		/// <summary>    
		/// 配饰放置方式图片添加保存方法
		/// </summary> 
		/// <param name="args">数据库执行参数</param>
		/// <param name="FittingPutModePictureID">配饰放置方式图片明细</param>
		/// <param name="FittingPutModeID">配饰放置方式</param>
		/// <param name="PutModePictureUnitID">配饰方式图片类型</param>
		/// <param name="PlaceTable">配饰放置位置列表</param>
		public void WPFittingPutModePicture_Insert(DALExecuteArgs args,ref t_BigID FittingPutModePictureID,t_BigID FittingPutModeID,t_ID PutModePictureUnitID,ref t_Table PlaceTable)
		{
			// The picture insert fills this local key inside the delegate. It is copied to the ref
			// parameter only after ExecInTrans returns without throwing.
			t_BigID iFittingPutModePictureID =new t_BigID ();
			DataTable dtPlace =PlaceTable .Value;
			// One key object is shared by all placement inserts. Each insert overwrites it, and
			// its value is copied into the current row at once.
			t_BigID FittingPutModePicturePlaceID =new t_BigID ();
			DBHelper.ExecInTransDelegate sOthers=delegate(DALExecuteArgs e)
			{
				// The picture is inserted first because its new key is passed to every placement
				// insert below.
				mWPFittingPutModePicture.WPFittingPutModePicture_Insert(e,ref iFittingPutModePictureID,FittingPutModeID,PutModePictureUnitID);
				foreach(DataRow rRow in dtPlace .Rows)
				{
					mWPFittingPutModePicturePlace.WPFittingPutModePicturePlace_Insert (e,ref FittingPutModePicturePlaceID,FittingPutModeID,iFittingPutModePictureID,new t_BigID (rRow ["FittingPutModePlaceID"]),new t_ID (rRow ["PicturePlaceX"]),new t_ID (rRow ["PicturePlaceY"]));
					// Stores the generated placement key in the row. The returned table then
					// carries keys that the update path treats as existing rows.
					rRow["FittingPutModePicturePlaceID"]=FittingPutModePicturePlaceID.Value;
				}
				// Marks the rows as unchanged once their keys have been written.
				dtPlace.AcceptChanges ();
			};
			DBHelper.ExecInTrans(args,sOthers);		
			FittingPutModePictureID.SetValueWithObject (iFittingPutModePictureID.Value );
			PlaceTable.SetValueWithObject (dtPlace );
		}
		/// <summary>    
		/// 配饰放置方式图片修改保存方法
		/// </summary> 
		/// <param name="args">数据库执行参数</param>
		/// <param name="FittingPutModePictureID">配饰放置方式图片明细</param>
		/// <param name="FittingPutModeID">配饰放置方式</param>
		/// <param name="PutModePictureUnitID">配饰方式图片类型</param>
		/// <param name="PlaceTable">配饰放置位置列表</param>
		public void WPFittingPutModePicture_Update(DALExecuteArgs args,t_BigID FittingPutModePictureID,t_BigID FittingPutModeID,t_ID PutModePictureUnitID,ref t_Table PlaceTable)
		{
			DataTable dtPlace =PlaceTable .Value;
			// Builds a comma list of placement keys already in the table, starting with "0" so the
			// list is never empty. For example, rows with keys 5, null and 8 give "0,5,8".
			StringBuilder strPutModePicturePlace=new StringBuilder ();
			t_BigID FittingPutModePicturePlaceID;
			strPutModePicturePlace.Append ("0");
			foreach(DataRow rRow in dtPlace .Rows)
			{
				if(rRow ["FittingPutModePicturePlaceID"] == DBNull.Value )
					continue;
				strPutModePicturePlace.AppendFormat (",{0}",rRow ["FittingPutModePicturePlaceID"]);
			}
			DBHelper.ExecInTransDelegate sOthers=delegate(DALExecuteArgs e)
			{
				mWPFittingPutModePicture.WPFittingPutModePicture_Update(e,FittingPutModePictureID,FittingPutModeID,PutModePictureUnitID);
				// Runs after the picture update and before any placement insert or save. It
				// receives the picture key and the list built earlier, so keys inserted in this
				// call are never in that list.
				mWPFittingPutModePicturePlace.WPFittingPutModePicturePlace_Delete (e,FittingPutModePictureID,strPutModePicturePlace.ToString ());
				foreach(DataRow rRow in dtPlace .Rows)
				{
					// A null or "0" key marks a new row to insert. Any other key, such as 8, is
					// saved under that existing key.
					if(rRow ["FittingPutModePicturePlaceID"] == DBNull.Value || rRow ["FittingPutModePicturePlaceID"].ToString () == "0")
					{
						// A fresh key object for each new row, so an earlier row's key is not
						// passed into the insert.
						FittingPutModePicturePlaceID =new t_BigID ();
						mWPFittingPutModePicturePlace.WPFittingPutModePicturePlace_Insert (e,ref FittingPutModePicturePlaceID,FittingPutModeID,FittingPutModePictureID,new t_BigID (rRow ["FittingPutModePlaceID"]),new t_ID (rRow ["PicturePlaceX"]),new t_ID (rRow ["PicturePlaceY"]));
					}
					else
					{
						FittingPutModePicturePlaceID =new t_BigID (rRow ["FittingPutModePicturePlaceID"]);
						mWPFittingPutModePicturePlace.WPFittingPutModePicturePlace_Save (e,ref FittingPutModePicturePlaceID,FittingPutModeID,FittingPutModePictureID,new t_BigID (rRow ["FittingPutModePlaceID"]),new t_ID (rRow ["PicturePlaceX"]),new t_ID (rRow ["PicturePlaceY"]));
					}
					// Writes the inserted or saved key back to the row, so the caller's table
					// matches what was written.
					rRow ["FittingPutModePicturePlaceID"] = FittingPutModePicturePlaceID.Value;
				}
				dtPlace.AcceptChanges ();
			};		
			DBHelper.ExecInTrans(args,sOthers);		
			PlaceTable .SetValueWithObject (dtPlace );
		}
		/// <summary>    
		/// 配饰放置方式图片删除方法
		/// </summary> 
		/// <param name="args">数据库执行参数</param>    
		/// <param name="FittingPutModePictureID">配饰放置方式图片明细</param>
		public void WPFittingPutModePicture_Delete(DALExecuteArgs args,t_BigID FittingPutModePictureID)
		{
			// Calls only the picture data access, with the caller's args and no transaction
			// delegate.
			mWPFittingPutModePicture.WPFittingPutModePicture_Delete(args,FittingPutModePictureID);
		}    
		#endregion
	}
}
