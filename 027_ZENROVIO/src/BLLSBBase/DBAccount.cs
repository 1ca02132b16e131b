/*
 * Looks up connection details for target databases in a control database and builds SQL Server
 * connection strings. GetDBInfo and GetServerDBInfo each connect with the control connection
 * string and run a parameterized select on dbo.DBAccount or dbo.DBServersConnect. Each then maps
 * the first row into a DBInfo, decrypting the password only for rows not set to integrated login.
 * The two format strings are set once by the static constructor and shared by every
 * connection-string member. Most remaining members are thin typed wrappers over ADO.NET and DBInfo
 * calls.
 */
namespace ZENROVIO.BLLSBBase
{
	internal partial class DBAccount
	{
		
		/// <summary>
		/// Takes {0} server and {1} database, with Integrated Security and a 30-second timeout. It
		/// is assigned in the static constructor, so it is set before any static member runs.
		/// </summary>
		private static global::System.Object secureFormat;
		
		/// <summary>
		/// Like secureFormat but adds {2} user ID and {3} password for SQL Server login.
		/// </summary>
		private static global::System.Object sqlLoginFormat;
		
		public static Alarm.DBInfo GetDBInfo(global::System.Int32 dbAccountId)
		{
			// Always connects to the control database named in settings, never to the account's
			// own database.
			global::System.Data.SqlClient.SqlConnection connection = new global::System.Data.SqlClient.SqlConnection((global::System.String)GetControlConnectionString());
			try
			{
				global::System.Data.SqlClient.SqlCommand command = new global::System.Data.SqlClient.SqlCommand();
				SetConnection(command, connection);
				SetCommandText(command, "select * from dbo.DBAccount where DBAccountID=@DBAccountID");
				// The id goes in as a parameter, so it never becomes part of the SQL text.
				global::System.Data.SqlClient.SqlParameter[] parameters = new global::System.Data.SqlClient.SqlParameter[] { new global::System.Data.SqlClient.SqlParameter("DBAccountID", (global::System.Object)dbAccountId) };
				AddParameters(GetParameters(command), parameters);
				global::System.Data.SqlClient.SqlDataAdapter adapter = new global::System.Data.SqlClient.SqlDataAdapter(command);
				global::System.Data.DataTable table = new global::System.Data.DataTable();
				// Fill opens the closed connection for the query and closes it again. The finally
				// block still disposes it.
				FillTable(adapter, table);
				// No matching row returns null. When several rows match, only the first is used.
				if (GetCount(GetRows(table)) <= 0)
				{
					return null;
				}
				global::System.Object row = GetRow(GetRows(table), 0);
				Alarm.DBInfo info = new Alarm.DBInfo();
				// Each column is read with ToString and then Trim, so a DBNull value becomes an
				// empty string instead of throwing.
				SetDBName(info, TrimString(GetField(row, "DBName").ToString()));
				// Any nonzero integer, such as 1 or -1, means integrated login. An empty or
				// non-numeric value makes Int32.Parse throw.
				SetLoginSecure(info, ParseInt(GetField(row, "LoginSecure").ToString()) != 0);
				// The password is decrypted only for SQL-login rows. For integrated login it is
				// left unset.
				if (!IsLoginSecure(info))
				{
					SetPassword(info, Decrypt(TrimString(GetField(row, "Password").ToString())));
				}
				// A non-empty DataSource names an instance, joined to the server with a backslash.
				// For example, DBServer SRV01 and DataSource SQLEXPRESS give SRV01\SQLEXPRESS.
				global::System.String server = (global::System.String)TrimString(GetField(row, "DBServer").ToString());
				if (NotEqual(TrimString(GetField(row, "DataSource").ToString()), ""))
				{
					server = (global::System.String)Concat(server, "\\", TrimString(GetField(row, "DataSource").ToString()));
				}
				SetServer(info, server);
				SetUserID(info, TrimString(GetField(row, "UserID").ToString()));
				return info;
			}
			finally
			{
				// Dispose runs on every exit, including the early null return and any exception.
				if (connection != null)
				{
					DisposeObject(connection);
				}
			}
		}
		
		/// <summary>
		/// Same mapping as GetDBInfo but reads from dbo.DBServersConnect. DBServer is used as is,
		/// with no DataSource instance suffix.
		/// </summary>
		public static Alarm.DBInfo GetServerDBInfo(global::System.Int32 serversConnectId)
		{
			global::System.Data.SqlClient.SqlConnection connection = new global::System.Data.SqlClient.SqlConnection((global::System.String)GetControlConnectionString());
			try
			{
				global::System.Data.SqlClient.SqlCommand command = new global::System.Data.SqlClient.SqlCommand();
				SetConnection(command, connection);
				SetCommandText(command, "select  * from dbo.DBServersConnect where ServersConnectID=@ServersConnectID");
				global::System.Data.SqlClient.SqlParameter[] parameters = new global::System.Data.SqlClient.SqlParameter[] { new global::System.Data.SqlClient.SqlParameter("ServersConnectID", (global::System.Object)serversConnectId) };
				AddParameters(GetParameters(command), parameters);
				global::System.Data.SqlClient.SqlDataAdapter adapter = new global::System.Data.SqlClient.SqlDataAdapter(command);
				global::System.Data.DataTable table = new global::System.Data.DataTable();
				FillTable(adapter, table);
				if (GetCount(GetRows(table)) <= 0)
				{
					return null;
				}
				global::System.Object row = GetRow(GetRows(table), 0);
				Alarm.DBInfo info = new Alarm.DBInfo();
				SetDBName(info, TrimString(GetField(row, "DBName").ToString()));
				SetLoginSecure(info, ParseInt(GetField(row, "LoginSecure").ToString()) != 0);
				if (!IsLoginSecure(info))
				{
					SetPassword(info, Decrypt(TrimString(GetField(row, "Password").ToString())));
				}
				SetServer(info, TrimString(GetField(row, "DBServer").ToString()));
				SetUserID(info, TrimString(GetField(row, "UserID").ToString()));
				return info;
			}
			finally
			{
				if (connection != null)
				{
					DisposeObject(connection);
				}
			}
		}
		
		/// <summary>
		/// Rebuilt from settings on every read. SettingDBLink.LoginSecure picks the format, and
		/// SettingDBType.ControlDBName supplies the database.
		/// </summary>
		public static global::System.String ControlConnectionString
		{
			get
			{
				if (global::ZENROVIO.Setting.SettingDBLink.LoginSecure)
				{
					return (global::System.String)Format(secureFormat, global::ZENROVIO.Setting.SettingDBLink.DBServer, GetControlDBName());
				}
				return (global::System.String)FormatArgs(sqlLoginFormat, new global::System.Object[] { global::ZENROVIO.Setting.SettingDBLink.DBServer, GetControlDBName(), global::ZENROVIO.Setting.SettingDBLink.User, global::ZENROVIO.Setting.SettingDBLink.Password });
			}
		}
		
		/// <summary>
		/// Like ControlConnectionString, but the database is the caller's dbName, formatted through
		/// its ToString.
		/// </summary>
		public static global::System.String GetConnectionStringForDB(global::System.Object dbName)
		{
			if (global::ZENROVIO.Setting.SettingDBLink.LoginSecure)
			{
				return (global::System.String)Format(secureFormat, global::ZENROVIO.Setting.SettingDBLink.DBServer, dbName);
			}
			return (global::System.String)FormatArgs(sqlLoginFormat, new global::System.Object[] { global::ZENROVIO.Setting.SettingDBLink.DBServer, dbName, global::ZENROVIO.Setting.SettingDBLink.User, global::ZENROVIO.Setting.SettingDBLink.Password });
		}
		
		/// <summary>
		/// Uses the DBInfo's own values. For example, Server SRV01, DBName Sales and LoginSecure
		/// true give server=SRV01;database=Sales;Integrated Security=True;TimeOut=30;.
		/// </summary>
		public static global::System.String GetConnectionString(global::System.Object info)
		{
			if (IsLoginSecure(info))
			{
				return (global::System.String)Format(secureFormat, GetServer(info), GetDBName(info));
			}
			return (global::System.String)FormatArgs(sqlLoginFormat, new global::System.Object[] { GetServer(info), GetDBName(info), GetUserID(info), GetPassword(info) });
		}
		
		/// <summary>
		/// Pairs the given name with the server and login from settings, the same values
		/// GetConnectionStringForDB uses.
		/// </summary>
		public static Alarm.DBInfo CreateDBInfo(global::System.Object dbName)
		{
			return new Alarm.DBInfo(global::ZENROVIO.Setting.SettingDBLink.DBServer, (global::System.String)dbName, global::ZENROVIO.Setting.SettingDBLink.LoginSecure, global::ZENROVIO.Setting.SettingDBLink.User, global::ZENROVIO.Setting.SettingDBLink.Password);
		}
		
		public DBAccount()
		{
			InitializeRuntime();
			cjo(this);
		}

		static DBAccount()
		{
			InitializeRuntime();
			secureFormat = "server={0};database={1};Integrated Security=True;TimeOut=30;";
			sqlLoginFormat = "server={0};database={1};User ID={2};Password={3};TimeOut=30;";
		}

		internal static global::System.Object GetControlConnectionString()
		{
			return ControlConnectionString;
		}

		internal static void SetConnection(global::System.Object command, global::System.Object connection)
		{
			((global::System.Data.SqlClient.SqlCommand)command).Connection = (global::System.Data.SqlClient.SqlConnection)connection;
		}

		internal static void SetCommandText(global::System.Object command, global::System.Object text)
		{
			((global::System.Data.Common.DbCommand)command).CommandText = (global::System.String)text;
		}

		internal static global::System.Object GetParameters(global::System.Object command)
		{
			return ((global::System.Data.SqlClient.SqlCommand)command).Parameters;
		}

		internal static void AddParameters(global::System.Object collection, global::System.Object parameters)
		{
			((global::System.Data.SqlClient.SqlParameterCollection)collection).AddRange((global::System.Data.SqlClient.SqlParameter[])parameters);
		}

		internal static global::System.Int32 FillTable(global::System.Object adapter, global::System.Object table)
		{
			return ((global::System.Data.Common.DbDataAdapter)adapter).Fill((global::System.Data.DataTable)table);
		}

		internal static global::System.Object GetRows(global::System.Object table)
		{
			return ((global::System.Data.DataTable)table).Rows;
		}

		/// <summary>
		/// DataRowCollection derives from InternalDataCollectionBase, so this cast reads the row
		/// count.
		/// </summary>
		internal static global::System.Int32 GetCount(global::System.Object collection)
		{
			return ((global::System.Data.InternalDataCollectionBase)collection).Count;
		}

		internal static global::System.Object GetRow(global::System.Object rows, global::System.Int32 index)
		{
			return ((global::System.Data.DataRowCollection)rows)[index];
		}

		/// <summary>
		/// A column name missing from the row makes the DataRow indexer throw ArgumentException.
		/// </summary>
		internal static global::System.Object GetField(global::System.Object row, global::System.Object column)
		{
			return ((global::System.Data.DataRow)row)[(global::System.String)column];
		}

		internal static global::System.Object TrimString(global::System.Object text)
		{
			return ((global::System.String)text).Trim();
		}

		internal static void SetDBName(global::System.Object info, global::System.Object value)
		{
			((Alarm.DBInfo)info).DBName = (global::System.String)value;
		}

		/// <summary>
		/// Throws FormatException on empty or non-numeric text. Callers do no checking first.
		/// </summary>
		internal static global::System.Int32 ParseInt(global::System.Object text)
		{
			return global::System.Int32.Parse((global::System.String)text);
		}

		internal static void SetLoginSecure(global::System.Object info, global::System.Boolean value)
		{
			((Alarm.DBInfo)info).LoginSecure = value;
		}

		internal static global::System.Boolean IsLoginSecure(global::System.Object info)
		{
			return ((Alarm.DBInfo)info).LoginSecure;
		}

		/// <summary>
		/// Passes the trimmed stored text to the external decryptor and returns its result
		/// unchanged.
		/// </summary>
		internal static global::System.Object Decrypt(global::System.Object text)
		{
			return global::CYSAREX.RMT.Encryptor.DecryptString.GetDecryptString((global::System.String)text);
		}

		internal static void SetPassword(global::System.Object info, global::System.Object value)
		{
			((Alarm.DBInfo)info).Password = (global::System.String)value;
		}

		internal static global::System.Boolean NotEqual(global::System.Object left, global::System.Object right)
		{
			// Compares string contents, not references, so a DataSource of all spaces counts as
			// empty once trimmed.
			return (global::System.String)left != (global::System.String)right;
		}

		internal static global::System.Object Concat(global::System.Object first, global::System.Object second, global::System.Object third)
		{
			return global::System.String.Concat((global::System.String)first, (global::System.String)second, (global::System.String)third);
		}

		internal static void SetServer(global::System.Object info, global::System.Object value)
		{
			((Alarm.DBInfo)info).Server = (global::System.String)value;
		}

		internal static void SetUserID(global::System.Object info, global::System.Object value)
		{
			((Alarm.DBInfo)info).UserID = (global::System.String)value;
		}

		internal static void DisposeObject(global::System.Object target)
		{
			((global::System.IDisposable)target).Dispose();
		}

		internal static global::System.Object GetControlDBName()
		{
			return global::ZENROVIO.Setting.SettingDBType.ControlDBName;
		}

		/// <summary>
		/// Fills only {0} and {1}, matching secureFormat.
		/// </summary>
		internal static global::System.Object Format(global::System.Object format, global::System.Object first, global::System.Object second)
		{
			return global::System.String.Format((global::System.String)format, first, second);
		}

		/// <summary>
		/// Fills as many placeholders as the array holds. The SQL-login format needs four.
		/// </summary>
		internal static global::System.Object FormatArgs(global::System.Object format, global::System.Object args)
		{
			return global::System.String.Format((global::System.String)format, (global::System.Object[])args);
		}

		internal static global::System.Object GetServer(global::System.Object info)
		{
			return ((Alarm.DBInfo)info).Server;
		}

		internal static global::System.Object GetDBName(global::System.Object info)
		{
			return ((Alarm.DBInfo)info).DBName;
		}

		internal static global::System.Object GetUserID(global::System.Object info)
		{
			return ((Alarm.DBInfo)info).UserID;
		}

		internal static global::System.Object GetPassword(global::System.Object info)
		{
			return ((Alarm.DBInfo)info).Password;
		}

		internal static void InitializeRuntime()
		{
			global::q.ap.cnl();
		}
	}
}
