/*
 * Describes one column of a SQLite table: name, data type, primary key, autoincrement, not-null
 * and default value. The named constructors default to a Text column with no key and an empty
 * default.
 */
namespace CYSAREX.Service.SQLite {
	public class SQLiteColumn
	{
		public string ColumnName { get; set; }
		public bool PrimaryKey { get; set; }
		public ColType ColDataType { get; set; }
		public bool AutoIncrement { get; set; }
		public bool NotNull { get; set; }
		public string DefaultValue { get; set; }
		/// <summary>
		/// 构造函数
		/// </summary>
		public SQLiteColumn() { }

		/// <summary>
		/// 构造函数
		/// </summary>
		public SQLiteColumn(string colName)
		{
			this.ColumnName = colName;
			this.PrimaryKey = false;
			// None of the shorter constructors set NotNull, so it stays false.
			this.ColDataType = ColType.Text;
			this.AutoIncrement = false;
			this.DefaultValue = string.Empty;
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		public SQLiteColumn(string colName, ColType colDataType)
		{
			this.ColumnName = colName;
			this.PrimaryKey = false;
			this.ColDataType = colDataType;
			this.AutoIncrement = false;
			this.DefaultValue = string.Empty;
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		public SQLiteColumn(string colName, bool autoIncrement)
		{
			this.ColumnName = colName;
			// Asking for autoincrement also forces a primary key of type Integer. Otherwise the
			// column is plain Text.
			if (autoIncrement)
			{
				this.PrimaryKey = true;
				this.ColDataType = ColType.Integer;
				this.AutoIncrement = true;
			}
			else
			{
				this.PrimaryKey = false;
				this.ColDataType = ColType.Text;
				this.AutoIncrement = false;
			}
			this.DefaultValue = string.Empty;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public SQLiteColumn(string colName, ColType colDataType, bool primaryKey, bool autoIncrement, bool notNull, string defaultValue)
		{
			this.ColumnName = colName;
			// When autoIncrement is true, the primaryKey, colDataType, notNull and defaultValue
			// arguments are ignored. NotNull then stays false and DefaultValue stays null, unlike
			// the empty string the other constructors set.
			if (autoIncrement)
			{
				this.PrimaryKey = true;
				this.ColDataType = ColType.Integer;
				this.AutoIncrement = true;
			}
			else
			{
				this.PrimaryKey = primaryKey;
				this.ColDataType = colDataType;
				this.AutoIncrement = false;
				this.NotNull = notNull;
				this.DefaultValue = defaultValue;
			}
		}
	}
}
