/*
 * Writes per-item window settings to the WPItemWindowSetting table using parameterized SQL run
 * through DBHelper.ExecuteNonQuery. One method saves the three flags along with audit columns. The
 * other sets only the version column, so it changes nothing until a row for that item exists.
 */
using System.Data;


using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLWP
{
	public class DALWPItemWindowSetting :IDALWPItemWindowSetting 
	{
		public void WPItemWindowSetting_Save(DALExecuteArgs args, t_BigID ItemNCodeID, t_Bool IsUsed, t_Bool IsForbiddenDrawNew, t_Bool IsForbiddenCommon)
		{
			TSDbParameterCollection parms = null;
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder();

			parms = new TSDbParameterCollection();
			parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
			parms.Add(new TSDbParameter("IsUsed", IsUsed));
			parms.Add(new TSDbParameter("IsForbiddenDrawNew", IsForbiddenDrawNew));
			parms.Add(new TSDbParameter("IsForbiddenCommon", IsForbiddenCommon));
			// The caller's login name from args is stored in ChangedBy.
			parms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

			// Tries an update first; if it touches no row (@@rowcount = 0), it inserts one
			// instead. So the first save creates the row and later saves overwrite it, with
			// ChangeTime taken from the server clock.
			strSQL.Append("\r\n\r\nupdate	dbo.WPItemWindowSetting\r\nset	IsUsed = @IsUsed,\r\n	IsForbiddenDrawNew = @IsForbiddenDrawNew,\r\n	IsForbiddenCommon = @IsForbiddenCommon,\r\n	ChangedBy = @LoginName,\r\n	ChangeTime = getdate()\r\nwhere	ItemNCodeID = @ItemNCodeID\r\n\r\nif  @@rowcount = 0\r\nbegin\r\n    insert	dbo.WPItemWindowSetting\r\n    (	ItemNCodeID, IsUsed, IsForbiddenDrawNew, IsForbiddenCommon, ChangedBy, ChangeTime )\r\n    values(	@ItemNCodeID, @IsUsed, @IsForbiddenDrawNew, @IsForbiddenCommon, @LoginName, getdate() )\r\nend\r\n");

			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL.ToString(), parms, false);
		}
		
		public void UpdateWPItemWindowSettingVersion(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigID WPItemWindowVersion)
		{
			TSDbParameterCollection parms = null;
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder();

			parms = new TSDbParameterCollection();
			parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
			parms.Add(new TSDbParameter("WPItemWindowVersion", WPItemWindowVersion));
			
			// Leaves ChangedBy and ChangeTime untouched, and silently affects zero rows when no
			// row for ItemNCodeID exists.
			strSQL.Append("\r\nupdate dbo.WPItemWindowSetting\r\nset WPItemWindowVersion = @WPItemWindowVersion\r\nwhere ItemNCodeID = @ItemNCodeID\r\n");

			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL.ToString(), parms, false);
		}
		
    }
}
