/*
 * Writes and prunes rows of dbo.SBSysLog by sending inline T-SQL batches through
 * DBHelper.ExecuteNonQuery with named parameters. Both insert methods send the same batch, which
 * looks up the session's ClientIP in dbo.SBSession, splits it into a machine IP and a machine
 * name, and stamps the row with the database server's time. SBSysLog_Insert takes the login name
 * from its caller, while Insert takes it from args.LoginName. Clear deletes a whole range of rows
 * rather than a single one.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSBBase;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLSBBase {
	/// <summary>
	/// Implements IDALSBSysLog and keeps no state, so each call builds its own parameter collection
	/// and runs on its own.
	/// </summary>
	public class DALSBSysLog: IDALSBSysLog {
//----------------------------------------------------------
		public
		void	SBSysLog_Insert( DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_Desc LogModule, t_Desc LogStatusName, t_nDesc LogDescription, t_nText LogMoreInfo, t_nDesc LogMoreInfoPlain ) {

			TSDbParameterCollection	paraColle	= null;

			string	cmdText;

			if ( true ) {
				cmdText	= "\r\n\r\ndeclare\t@LogTime\tt_DT\r\ndeclare\t@LogMachineName\tt_Desc\r\ndeclare\t@LogMachineIP\tt_Desc\r\ndeclare\t@ClientIP\tt_Desc\r\n\r\nselect\t@ClientIP = ClientIP\r\nfrom\tdbo.SBSession\r\nwhere\tSessionID = @SessionID\r\n\r\nif\tcharindex( ':', @ClientIP ) > 0\r\nbegin\r\n\tset\t@LogMachineIP = substring( @ClientIP, 1, charindex( ':', @ClientIP ) - 1 )\r\n\tset\t@LogMachineName = substring( @ClientIP, charindex( ':', @ClientIP ) + 1, len(@ClientIP) - charindex( ':', @ClientIP ) )\r\nend\r\nelse\r\nbegin\r\n\tset\t@LogMachineName = isnull( @ClientIP, '' )\r\n\tset\t@LogMachineIP = ''\r\nend\r\n\r\nset\t@LogTime = getdate()\r\nset\t@LogMoreInfoPlain = isnull( @LogMoreInfoPlain, '' )\r\n\r\ninsert\tdbo.SBSysLog\r\n(\tSessionID, LoginName, LogTime, LogMachineName, LogMachineIP, \r\n\tLogModule, LogStatusName, LogDescription, LogMoreInfo, LogMoreInfoPlain )\r\nvalues(\t@SessionID, @LoginName, @LogTime, @LogMachineName, @LogMachineIP, \r\n\t@LogModule, @LogStatusName, @LogDescription, @LogMoreInfo, @LogMoreInfoPlain )\r\n\r\n";

				paraColle	= new TSDbParameterCollection();
				// Each parameter name matches a variable in the batch without its "@" prefix, so
				// renaming either one alone breaks the binding.
				paraColle.Add( new	TSDbParameter( "SessionID", SessionID ) 			);
				paraColle.Add( new	TSDbParameter( "LoginName", LoginName ) 			);
				paraColle.Add( new	TSDbParameter( "LogModule", LogModule ) 			);
				paraColle.Add( new	TSDbParameter( "LogStatusName", LogStatusName ) 			);
				paraColle.Add( new	TSDbParameter( "LogDescription", LogDescription ) 			);
				paraColle.Add( new	TSDbParameter( "LogMoreInfo", LogMoreInfo ) 			);
				paraColle.Add( new	TSDbParameter( "LogMoreInfoPlain", LogMoreInfoPlain ) 			);

				DBHelper.ExecuteNonQuery( args, CommandType.Text, cmdText, paraColle, false );
				return;
			}
		}
//----------------------------------------------------------
		public
		void	Insert( DALExecuteArgs args, t_BigID SessionID, t_Desc LogModule, t_Desc LogStatusName, t_nDesc LogDescription, t_nText LogMoreInfo, t_nDesc LogMoreInfoPlain ) {

			TSDbParameterCollection	paraColle	= null;

			string	cmdText;

			if ( true ) {
				// The batch is the same text as in SBSysLog_Insert, so the IP split and the
				// empty-string defaults apply here in the same way.
				cmdText	= "\r\n\r\ndeclare\t@LogTime\tt_DT\r\ndeclare\t@LogMachineName\tt_Desc\r\ndeclare\t@LogMachineIP\tt_Desc\r\ndeclare\t@ClientIP\tt_Desc\r\n\r\nselect\t@ClientIP = ClientIP\r\nfrom\tdbo.SBSession\r\nwhere\tSessionID = @SessionID\r\n\r\nif\tcharindex( ':', @ClientIP ) > 0\r\nbegin\r\n\tset\t@LogMachineIP = substring( @ClientIP, 1, charindex( ':', @ClientIP ) - 1 )\r\n\tset\t@LogMachineName = substring( @ClientIP, charindex( ':', @ClientIP ) + 1, len(@ClientIP) - charindex( ':', @ClientIP ) )\r\nend\r\nelse\r\nbegin\r\n\tset\t@LogMachineName = isnull( @ClientIP, '' )\r\n\tset\t@LogMachineIP = ''\r\nend\r\n\r\nset\t@LogTime = getdate()\r\nset\t@LogMoreInfoPlain = isnull( @LogMoreInfoPlain, '' )\r\n\r\ninsert\tdbo.SBSysLog\r\n(\tSessionID, LoginName, LogTime, LogMachineName, LogMachineIP, \r\n\tLogModule, LogStatusName, LogDescription, LogMoreInfo, LogMoreInfoPlain )\r\nvalues(\t@SessionID, @LoginName, @LogTime, @LogMachineName, @LogMachineIP, \r\n\t@LogModule, @LogStatusName, @LogDescription, @LogMoreInfo, @LogMoreInfoPlain )\r\n\r\n";

				paraColle	= new TSDbParameterCollection();
				paraColle.Add( new TSDbParameter( "SessionID", SessionID ) 			);
				// The login name comes from the execution arguments rather than from a method
				// parameter, so the log records whoever the args identify as the caller.
				paraColle.Add( new TSDbParameter( "LoginName", new t_nUser( args.LoginName )  ) );
				paraColle.Add( new	TSDbParameter( "LogModule", LogModule ) 			);
				paraColle.Add( new	TSDbParameter( "LogStatusName", LogStatusName ) 			);
				paraColle.Add( new	TSDbParameter( "LogDescription", LogDescription ) 			);
				paraColle.Add( new	TSDbParameter( "LogMoreInfo", LogMoreInfo ) 			);
				paraColle.Add( new	TSDbParameter( "LogMoreInfoPlain", LogMoreInfoPlain ) 			);

				DBHelper.ExecuteNonQuery( args, CommandType.Text, cmdText, paraColle, false );
				return;
			}
		}
//----------------------------------------------------------
		public
		void	Clear( DALExecuteArgs args, t_BigID SysLogID ) {

			TSDbParameterCollection	paraColle	= null;

			string	cmdText;

			if ( true ) {
				// The comparison is "<=", so every row whose SysLogID is at or below the given
				// value is removed. For example, passing 500 deletes rows 1 through 500, not only
				// row 500.
				cmdText	= "\r\n\r\ndelete\tdbo.SBSysLog\r\nwhere\tSysLogID <= @SysLogID\r\n\r\n";

				paraColle	= new TSDbParameterCollection();
				paraColle.Add( new TSDbParameter( "LoginName", new t_nUser( args.LoginName )  ) );
				paraColle.Add( new TSDbParameter( "SysLogID", SysLogID ) 			);

				DBHelper.ExecuteNonQuery( args, CommandType.Text, cmdText, paraColle, false );
				return;
			}
		}
	}
}
