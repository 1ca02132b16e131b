using System.Data;
using ZalveZa.IUI;
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
	/// <summary>
	/// 查询业务对象的插件,不能被继承
	/// </summary>
	public sealed partial class PluginQuery
		: IPlugin
	{
	}

	#region 事件参数及委托

	/// <summary>
	/// 提供执行查询准备的事件数据
	/// </summary>
	public class PrepareCriteriaEventArgs
	{
		#region Constructor

		/// <summary>
		/// 创建一个新的 PrepareCriteriaEventArgs 类实例，以提供查询条件数据。
		/// </summary>
		/// <param name="gridCriteria"></param>
		/// <param name="fieldsCriteria"></param>
		public PrepareCriteriaEventArgs(string gridCriteria, string fieldsCriteria)
		{
			// Both criteria are stored as given, without trimming or null checks, so handlers must
			// accept null or empty strings.
			this.gridCriteria = gridCriteria;
			this.fieldsCriteria = fieldsCriteria;
		}

		#endregion

		#region Property

		/// <summary>
		/// The "" initializer never takes effect, because the only constructor always overwrites it
		/// with the argument, so a null argument leaves GridCriteria null.
		/// </summary>
		private string gridCriteria = "";
		/// <summary>
		/// 当选用"表格条件"时，该属性提供即时用于SQL语句的WHERE条件，该值不是UI界面上的原始条件
		/// </summary>
		public string GridCriteria
		{
			get { return this.gridCriteria; }
			set { this.gridCriteria = value; }
		}

		/// <summary>
		/// Unlike gridCriteria there is no initializer, but both fields end up holding exactly what
		/// the constructor was given.
		/// </summary>
		private string fieldsCriteria;
		/// <summary>
		/// 当选用"字段条件"时，该属性提供即时用于SQL语句的WHERE条件，该值不是UI界面上的原始条件
		/// </summary>
		public string FieldsCriteria
		{
			get { return this.fieldsCriteria; }
			set { this.fieldsCriteria = value; }
		}

		#endregion
	}

	/// <summary>
	/// 提供字段查询前编辑字段条件属性的事件数据
	/// </summary>
	public class PrepareGridCriteriaFieldEventArgs
	{
		#region Constructor

		/// <summary>
		/// 创建一个新的 PrepareGridCriteriaFieldEventArgs 类实例，以提供字段查询前编辑字段条件属性时用到的事件数据
		/// </summary>
		/// <param name="dtFieldList"></param>
		public PrepareGridCriteriaFieldEventArgs(DataTable dtFieldList)
		{
			// The table is stored by reference, so rows a handler edits in FieldListData are the
			// same rows the caller holds.
			this.fieldListData = dtFieldList;
		}

		#endregion

		#region Property

		private DataTable fieldListData;
		/// <summary>
		/// 创建表格针对的领域数组，其中包括JOIN字段
		/// </summary>
		public DataTable FieldListData
		{
			get { return this.fieldListData; }
			set { this.fieldListData = value; }
		}

		/// <summary>
		/// Defaults to false, so a handler that does nothing leaves Handled false.
		/// </summary>
		private bool handled;
		/// <summary>
		/// 是否会用TS框架的原生方式进行填充，true时不被插件处理，false被插件处理，默认值为false
		/// </summary>
		public bool Handled
		{
			get { return this.handled; }
			set { this.handled = value; }
		}

		#endregion
	}

	/// <summary>
	/// 提供读取字段值的插件事件数据
	/// </summary>
	public class PlgReadFieldsValueEventArgs : ReadFieldsValueEventArgs
	{
		public PlgReadFieldsValueEventArgs(DataRow drRecord, ReadFieldsValueMethod baseMethod) : base(drRecord)
		{
			this.baseMethod = baseMethod;
		}

		#region Property

		/// <summary>
		/// The framework's own read method, given by the field adapter that raises the event.
		/// </summary>
		private ReadFieldsValueMethod baseMethod;
		///<summary>
		///TS框架中的原生读取字段值的方法，当插件在自定义的代码处理Handled之外同时调用该字段值方法，以补充插件处理时没有处理的内容方法
		///</summary>
		public ReadFieldsValueMethod BaseMethod
		{
			get { return this.baseMethod; }
		}

		private bool handled;
		///<summary>
		///是否在插件中处理数据读取的过程，true时不再调用插件自定义的数据读取方法
		///</summary>
		public bool Handled
		{
			get { return this.handled; }
			set { this.handled = value; }
		}

		#endregion
	}

	/// <summary>
	/// 提供写入字段值的插件事件数据
	/// </summary>
	public class PlgSetFieldsValueEventArgs : SetFieldsValueEventArgs
	{
		public PlgSetFieldsValueEventArgs(DataRow drRecord, SetFieldsValueMethod baseMethod) : base(drRecord)
		{
			this.baseMethod = baseMethod;
		}

		#region Property

		/// <summary>
		/// The framework's own write method, given by the field adapter that raises the event.
		/// </summary>
		private SetFieldsValueMethod baseMethod;
		///<summary>
		///TS框架中的原生写入字段值的方法，当插件在自定义的代码处理Handled之外同时调用该字段值方法，以补充插件处理时没有处理的内容方法
		///</summary>
		public SetFieldsValueMethod BaseMethod
		{
			get { return this.baseMethod; }
		}

		private bool handled;
		///<summary>
		///是否在插件中处理数据写入的过程，true时不再调用插件自定义的数据写入方法
		///</summary>
		public bool Handled
		{
			get { return this.handled; }
			set { this.handled = value; }
		}

		#endregion
	}

	/// <summary>
	/// 提供字段验证的插件事件数据
	/// </summary>
	public class PlgValidateFieldsEventArgs : ValidateFieldsEventArgs
	{
		public PlgValidateFieldsEventArgs(bool passValidation, ValidateFieldsMethod baseMethod) : base(passValidation)
		{
			this.baseMethod = baseMethod;
		}

		#region Property

		/// <summary>
		/// The framework's own validation method, given by the field adapter that raises the event.
		/// </summary>
		private ValidateFieldsMethod baseMethod;
		///<summary>
		///TS框架中的原生字段验证的方法，当插件在自定义的代码处理Handled之外同时调用该字段验证方法，以补充插件处理时没有处理的内容方法
		///</summary>
		public ValidateFieldsMethod BaseMethod
		{
			get { return this.baseMethod; }
		}

		private bool handled;
		///<summary>
		///是否在插件中处理字段验证的过程，true时不再调用插件自定义的字段验证方法
		///</summary>
		public bool Handled
		{
			get { return this.handled; }
			set { this.handled = value; }
		}

		#endregion
	}

	/// <summary>
	/// 为查询执行后的结果验证提供数据。
	/// </summary>
	public class ValidateCriteriaEventArgs
	{
		#region Constructor

		/// <summary>
		/// 创建一个新的 ValidateCriteriaEventArgs 类实例，以提供查询条件验证结果的数据。
		/// </summary>
		/// <param name="passValidation"></param>
		public ValidateCriteriaEventArgs(bool passValidation)
		{
			this.passValidation = passValidation;
		}

		#endregion

		#region Property

		/// <summary>
		/// The true initializer is always overwritten by the constructor argument.
		/// </summary>
		private bool passValidation = true;
		/// <summary>
		/// 是否通过验证
		/// </summary>
		public bool PassValidation
		{
			get { return this.passValidation; }
			set { this.passValidation = value; }
		}

		#endregion
	}

	/// <summary>
	/// 用于多个输入框查询时验证条件以及解析
	/// </summary>
	public class ValidateMultiInputEventArgs
	{
		#region Constructor

		/// <summary>
		/// 初始新的ValidateMultiInputEventArgs 实例
		/// </summary>
		public ValidateMultiInputEventArgs()
		{
		}

		#endregion

		#region Property

		/// <summary>
		/// 是否验证成功 默认值为true
		/// </summary>
		private bool valid = true;
		/// <summary>
		/// 验证是否成功
		/// </summary>
		public bool IsValid
		{
			get { return this.valid; }
			set { this.valid = value; }
		}
		public bool Valid
		{
			get { return this.valid; }
			set { this.valid = value; }
		}

		/// <summary>
		/// 输入的条件是否非空，非空则继续执行插件，为空则由基础方法继续解析
		/// </summary>
		private bool inputNotEmpty;
		/// <summary>
		/// 输入的条件是否非空
		/// </summary>
		public bool InputNotEmpty
		{
			// Defaults to false until a handler sets it.
			get { return this.inputNotEmpty; }
			set { this.inputNotEmpty = value; }
		}

		/// <summary>
		/// 是否已处理 默认值为false
		/// </summary>
		private bool handled;
		/// <summary>
		/// 是否已经处理
		/// </summary>
		public bool Handled
		{
			get { return this.handled; }
			set { this.handled = value; }
		}

		#endregion
	}

	#endregion
}
