using ZalveZa.DoorDesign;

namespace ZalveZa.WP.Controls.WPMachining
{
	/// <summary>
	/// 生产打单信息
	/// </summary>
	public class WPProduceInfo
	{
		/// <summary>
		/// 门名称
		/// </summary>
		public string DoorName;

		/// <summary>
		/// 门视图类型
		/// </summary>
		public enDrawViewType DrawViewType;

		/// <summary>
		/// 工厂系列物料id
		/// </summary>
		public long FactorySeriesMaterialID;

		/// <summary>
		/// 材料名
		/// </summary>
		public string MaterialName;

		/// <summary>
		/// 左角度
		/// </summary>
		public float LeftAngle;

		/// <summary>
		/// 右角度
		/// </summary>
		public float RightAngle;

		/// <summary>
		/// 开始角度
		/// </summary>
		public float StartAngle;

		/// <summary>
		/// 结束角度
		/// </summary>
		public float EndAngle;

		/// <summary>
		/// 结构类型
		/// </summary>
		public int StructType;

		/// <summary>
		/// Empty constructor: all fields keep their defaults, so strings stay null and angles, ID
		/// and StructType stay zero until the caller sets each one.
		/// </summary>
		public WPProduceInfo() { }
	}
}
