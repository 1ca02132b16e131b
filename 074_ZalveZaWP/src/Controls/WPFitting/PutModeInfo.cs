/*
 * Holds one placement-mode read result: a data row and a place-data table, both fixed at
 * construction and exposed read-only, plus a byte array that callers may replace at any time.
 */
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.WP.Controls.WPFitting
{
	/// <summary>
	/// 用于保存FormAddWPFitting的摆放模式读取结果数据的实例
	/// </summary>
	public class PutModeInfo
	{
		/// <summary>
		/// Starts null, because only the setter assigns it and the constructor leaves it alone.
		/// </summary>
		private byte[] putModeFittingByte;

        private DataRow drPutModeData;

        private DataTable dtPutModePlaceData;

		public DataRow PutModeData
		{
			get
			{
				return this.drPutModeData;
			}
		}

		public DataTable PutModePlaceData
		{
			get
			{
				return this.dtPutModePlaceData;
			}
		}

		public byte[] PutModeFittingByte
		{
			get
			{
				return this.putModeFittingByte;
			}
			set
			{
				this.putModeFittingByte = value;
			}
		}

		/// <summary>
		/// 构造函数，申请一个新的PutModeInfo实例。
		/// </summary>
		public PutModeInfo(DataRow drPutModeData, DataTable dtPutModePlaceData)
		{
			// Stores the references as passed, so later edits to that row or table show through
			// the properties.
			this.drPutModeData = drPutModeData;
			this.dtPutModePlaceData = dtPutModePlaceData;
		}
	}
}
