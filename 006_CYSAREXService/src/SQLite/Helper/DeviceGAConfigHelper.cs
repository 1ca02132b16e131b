/*
 * Reads and appends device type strings in the tb_DeviceID table of iCareFone.db in the
 * application base directory. Each call opens its own connection and closes it in finally. When
 * the file is missing, both methods return at once without opening it: CompareType gives 0 and
 * WriteType gives -1. Any exception becomes -2.
 */
using System;
using System.IO;
using System.Data.SQLite;

namespace CYSAREX.Service.SQLite.Helper {
	public static class DeviceGAConfigHelper {
		/// <summary>
		/// 判断是否存在设备类型 
		/// </summary>
		/// <returns>-2:异常 0：数据库不存在或数据库中不存在此设备 1:存在此设备。</returns>
		public static int CompareType(string type) {
			int nRet = 0;
			if (!File.Exists(objDatabasePath)) {
				return nRet;
			}

			//不用使用SQLiteFactory，因为使用的话，如果数据库有表变更，需要更改一些东西。     
			SQLiteConnection objConnection = null;
			SQLiteDataReader objDataReader = null;
			// Every row is fetched and compared in C# rather than filtered in SQL.
			string sql = "SELECT * FROM tb_DeviceID";
			try {
				objConnection = new SQLiteConnection("data source=" + objDatabasePath);
				objConnection.Open();

				using (SQLiteCommand objCommand = new SQLiteCommand(sql)) {
					objCommand.CommandText = sql;
					objCommand.Connection = objConnection;
					objDataReader = objCommand.ExecuteReader();
					while (objDataReader.Read()) {
						// The DeviceID text must equal type exactly, with case counted. The first
						// match returns 1, and finally still closes the reader and the connection.
						if (objDataReader["DeviceID"].ToString() == type) {
							nRet = 1;
							return nRet;
						}
						else {
							nRet = 0;
						}
					}
				}
			}
			catch (Exception) {
				nRet = -2;
			}
			finally {
				if (objDataReader != null) {
					objDataReader.Close();
				}
				if (objConnection != null) {
					objConnection.Close();
				}
			}

			return nRet;
		}
      
		/// <summary>
		/// 写入在序列号文件中没有的设备类型
		/// </summary>
		public static int WriteType(string type) {
			int nRet = -1;
			if (!File.Exists(objDatabasePath)) {
				return nRet;
			}

			//不用使用SQLiteFactory，因为使用的话，如果数据库有表变更，需要更改一些东西。     
			SQLiteConnection objConnection = null;
			SQLiteDataReader objDataReader = null;
			// The insert gives one value with no column list, so tb_DeviceID must have exactly one
			// column for it to succeed.
			string sql = "INSERT into tb_DeviceID values(@type)";
			try {
				objConnection = new SQLiteConnection("data source=" + objDatabasePath);
				objConnection.Open();

				using (SQLiteCommand objCommand = new SQLiteCommand(sql)) {
					objCommand.CommandText = sql;
					// The value is bound as a parameter rather than joined into the SQL, and a
					// null type is stored as an empty string.
					objCommand.Parameters.AddWithValue("@type", type ?? string.Empty);
					objCommand.Connection = objConnection;
					// ExecuteNonQuery returns the rows affected, so a successful insert returns 1.
					nRet = objCommand.ExecuteNonQuery();
				}
			}
			catch (Exception) {
				nRet = -2;
			}
			finally {
				if (objDataReader != null) {
					objDataReader.Close();
				}
				if (objConnection != null) {
					objConnection.Close();
				}
			}
			return nRet;
		}

		/// <summary>
		/// 数据库路径
		/// </summary>
		private static string objDatabasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "iCareFone.db");
	}
}
