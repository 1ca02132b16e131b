/*
 * Holds a table name with its columns. Columns is created at construction, so it is not null
 * initially.
 */
namespace CYSAREX.Service.SQLite {
	public class SQLiteTable
	{
		public string TableName { get; set; }
		public SQLiteColumnList Columns = new SQLiteColumnList();
		/// <summary>
		/// 构造函数
		/// </summary>
		public SQLiteTable() { }
		/// <summary>
		/// 构造函数
		/// </summary>
		public SQLiteTable(string name)
		{
			this.TableName = name;
		}
	}
}
