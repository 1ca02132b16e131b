/*
 * Holds the connection details for one SQL Server database: server, database name, login mode,
 * user ID and password. The properties are plain get/set pairs with no checks. DBAccount fills
 * them from control-database rows or from settings and turns them back into connection strings.
 * BillInfoLoader uses DBName as its cache key.
 */
namespace ZENROVIO.BLLSBBase.Alarm
{
	public partial class DBInfo
	{
		private global::System.String dbServer;
		private global::System.String dbName;
		/// <summary>
		/// Backs LoginSecure. When true, DBAccount.GetConnectionString uses integrated security and
		/// leaves UserID and Password out of the string.
		/// </summary>
		private global::System.Boolean userdefaultPassword;
		private global::System.String userID;
		private global::System.String userPassword;
		
		/// <summary>
		/// Nothing is set here beyond InitializeRuntime and cjv, so the string fields keep their
		/// defaults until a caller assigns the properties.
		/// </summary>
		public DBInfo()
		{
			InitializeRuntime();
			cjv(this);
		}
		
		/// <summary>
		/// Maps each argument one-to-one onto a property. bLoginSecure becomes LoginSecure.
		/// </summary>
		public DBInfo(global::System.String strServer, global::System.String strDBName, global::System.Boolean bLoginSecure, global::System.String strUserID, global::System.String strPassword)
		{
			InitializeRuntime();
			cjv(this);
			dbServer = strServer;
			dbName = strDBName;
			userdefaultPassword = bLoginSecure;
			userID = strUserID;
			userPassword = strPassword;
		}
		
		public global::System.String DBName
		{
			get
			{
				return dbName;
			}

			set
			{
				dbName = value;
			}
		}
		
		public global::System.String Server
		{
			get
			{
				return dbServer;
			}

			set
			{
				dbServer = value;
			}
		}
		
		public global::System.Boolean LoginSecure
		{
			get
			{
				return userdefaultPassword;
			}

			set
			{
				userdefaultPassword = value;
			}
		}
		
		public global::System.String UserID
		{
			get
			{
				return userID;
			}

			set
			{
				userID = value;
			}
		}
		
		public global::System.String Password
		{
			get
			{
				return userPassword;
			}

			set
			{
				userPassword = value;
			}
		}

		/// <summary>
		/// Called first in both constructors, before any field is assigned.
		/// </summary>
		internal static void InitializeRuntime()
		{
			global::q.ap.cnl();
		}
	}
}
