#region Using directives

using System;
using System.IO;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

using ZalveZa.RdlReport;
using ZalveZa.Report.Util;

using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


#endregion

namespace ZalveZa.Report
{
	#region Class Report

	/// <summary>
	///  The Rdl.net report class. All member order and name, type is same with
	/// RDL-2003.
	/// </summary>
	[Serializable()]
	public partial class Report : UndoUnitItem, IReportNode, IChinesize, ISerializable
	{
		#region Properties

		private static int _CurrentVersion = 2;

		private int _Version;
		///<summary>The version of the file format.</summary>
		public int Version
		{
			get { return _Version; }
			set { _Version = value; }
		}

		///<summary>Undo the change.</summary>
		///<param name="action"></param>
		public override void Undo(ChangeAction action)
		{
			base.Undo(action);
			switch (action.MemberName)
			{
				case "Width":
					_Width = (Unit)action.LastMember;
					break;
				case "PageHeader":
					_PageHeader = (PageHeaderFooterType)action.LastMember;
					break;
				case "PageFooter":
					_PageFooter = (PageHeaderFooterType)action.LastMember;
					break;
			}
		}

		///<summary>Report undo engine.</summary>
		public override UndoEngine UndoEngine
		{
			get { return base.UndoEngine; }
			set
			{
				base.UndoEngine = value;
				if(_Body != null)
					_Body.UndoEngine = value;
				if(_PageFooter != null)
					_PageFooter.UndoEngine = value;
				if(_PageHeader != null)
					_PageHeader.UndoEngine = value;
			}
		}

		///<summary>Text describing the report.</summary>
		/// <remarks>Writes the RDL.Net Description Element.</remarks>
		private string _Description;
		///<summary>Report description.</summary>
		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		private IReportNode _ParentNode;
		///<summary>Parent node of this node</summary>
		public IReportNode ParentNode
		{
			get { return _ParentNode; }
			set { _ParentNode = value; }
		}

		///<summary>Child nodes.</summary>
		public List<IReportNode> ChildNodes
		{
			get
			{
				List<IReportNode> childNodes = new List<IReportNode>();
				if(this.PageFooter != null)childNodes.Add(this.PageFooter);
				if(this.PageHeader != null)childNodes.Add(this.PageHeader);
				if(this.Body != null)childNodes.Add(this.Body);
				return childNodes;
			}
		}

		/// <summary>
		/// This describes the report body contents.
		/// </summary>
		/// <remarks>Writes the RDL.Net Body Element.</remarks>
		private BodyType _Body;
		///<summary>Report body.</summary>
		public BodyType Body
		{
			get { return _Body; }
			set
			{
				_Body = value;
				if(_Body != null)
				{
					_Body.ParentNode = this;
					_Body.Report = this;
					_Body.UndoEngine = UndoEngine;
				}
			}
		}

		/// <summary>
		/// Indicates the size of the bottom margin.
		/// </summary>
		/// <remarks>Writes the RDL.Net BottomMargin Element.</remarks>
		private Unit _BottomMargin;
		///<summary>Size of bottom margin</summary>
		public Unit BottomMargin
		{
			get { return _BottomMargin; }
			set { _BottomMargin = value; }
		}

		/// <summary>
		/// Indicates the size of the left margin.
		/// </summary>
		/// <remarks>Writes the RDL.Net LeftMargin Element.</remarks>
		private Unit _LeftMargin;
		///<summary>Size of left margin</summary>
		public Unit LeftMargin
		{
			get { return _LeftMargin; }
			set { _LeftMargin = value; }
		}

		/// <summary>
		/// This describes the report body footer contents.
		/// </summary>
		/// <remarks>Writes the RDL.Net PageFooter Element.</remarks>
		private PageHeaderFooterType _PageFooter;
		///<summary>Report page footer</summary>
		public PageHeaderFooterType PageFooter
		{
			get { return _PageFooter; }
			set
			{
				this.AddEvaluateUndoUnit("PageFooter", value, _PageFooter);
				_PageFooter = value;
				if(_PageFooter != null)
				{
					_PageFooter.ParentNode = this;
					_PageFooter.Report = this;
					_PageFooter.UndoEngine = UndoEngine;
				}
			}
		}

		/// <summary>
		/// This describes the report body header contents.
		/// </summary>
		/// <remarks>Writes the RDL.Net PageHeader Element.</remarks>
		private PageHeaderFooterType _PageHeader;
		///<summary>Report page header</summary>
		public PageHeaderFooterType PageHeader
		{
			get { return _PageHeader; }
			set
			{
				this.AddEvaluateUndoUnit("PageHeader", value, _PageHeader);
				_PageHeader = value;
				if(_PageHeader != null)
				{
					_PageHeader.ParentNode = this;
					_PageHeader.Report = this;
					_PageHeader.UndoEngine = UndoEngine;
				}
			}
		}

		/// <summary>
		/// Specifies the page height.
		/// </summary>
		/// <remarks>Writes the RDL.Net PageHeight Element.</remarks>
		private Unit _PageHeight;
		///<summary>Report page height</summary>
		/// <returns>The page height of the report. if its value less than 0, will return empty unit.</returns>
		public Unit PageHeight
		{
			get
			{
				if(_PageHeight.Value < 0)
				{
					return Unit.Empty;
				}
				return _PageHeight;
			}
			set { _PageHeight = value; }
		}

		/// <summary>
		/// Specifies the page width.
		/// </summary>
		/// <remarks>Writes the RDL.Net PageWidth Element.</remarks>
		private Unit _PageWidth;
		///<summary>Report page width</summary>
		/// <returns>The page width of the report. if its value less than 0, will return empty unit.</returns>
		public Unit PageWidth
		{
			get
			{
				if(_PageWidth.Value < 0)
				{
					return Unit.Empty;
				}
				return _PageWidth;
			}
			set { _PageWidth = value; }
		}

		/// <summary>
		/// Indicates the size of the right margin.
		/// </summary>
		/// <remarks>Writes the RDL.Net RightMargin Element.</remarks>
		private Unit _RightMargin;
		///<summary>Size of right margin</summary>
		/// <returns>The right margin of the report. if its value less than 0, will return empty unit.</returns>
		public Unit RightMargin
		{
			get
			{
				if(_RightMargin.Value < 0)
				{
					return Unit.Empty;
				}
				return _RightMargin;
			}
			set { _RightMargin = value; }
		}

		/// <summary>
		///  Indicates the size of the top margin.
		/// </summary>
		/// <remarks>Writes the RDL.Net TopMargin Element.</remarks>
		private Unit _TopMargin;
		///<summary>Size of top margin</summary>
		/// <returns>The top margin of the report. if its value less than 0, will return empty unit.</returns>
		public Unit TopMargin
		{
			get
			{
				if(_TopMargin.Value < 0)
				{
					return Unit.Empty;
				}
				return _TopMargin;
			}
			set { _TopMargin = value; }
		}

		///<summary>Expression translate object.</summary>
		public ExpressionTranslate ExpressionTranslate
		{
			get { return new ExpressionTranslate(this); }
		}

		/// <summary>
		/// Indicates the default width of the report (page).
		/// </summary>
		/// <remarks>Writes the RDL.Net Width Element.</remarks>
		private Unit _Width;
		///<summary>Report page width</summary>
		/// <returns>The width of the report. if its value less than 0, will return empty unit.</returns>
		public Unit Width
		{
			get
			{
				if(_Width.Value < 0)
				{
					return Unit.Empty;
				}
				return _Width;
			}
			set
			{
				this.AddEvaluateUndoUnit("Width", value, _Width);
				_Width = UnitUtil.ConvertToCm(value);
			}
		}

		/// <summary>
		/// Indicates the document author.
		/// </summary>
		/// <remarks>Writes the RDL.Net Author Element.</remarks>
		private string _Author = null;
		///<summary>Author of the report.</summary>
		public string Author
		{
			get {return _Author;}
			set {_Author = value;}
		}

		/// <summary>
		///  Indicates the number of seconds between automatic refreshes of report data.
		/// An unsignedInt, anything other than positive integer results in no refresh.
		/// </summary>
		/// <remarks>Writes the RDL.Net AutoRefresh Element.</remarks>
		private uint _AutoRefresh = 0;
		///<summary>Seconds to refresh the report again.</summary>
		public uint AutoRefresh
		{
			get {return _AutoRefresh;}
			set {_AutoRefresh = value;}
		}

		/// <summary>
		///  Custom defined code.
		/// </summary>
		/// <remarks>Writes the RDL.Net Code Element.</remarks>
		private string _Code = null;
		///<summary>Custom code.</summary>
		public string Code
		{
			get {return _Code;}
			set {_Code = value;}
		}

		/// <summary>
		/// A list of specific versions of modules implementing the extension, for example
		/// from an external assembly, that you want the renderer of this report to use.
		/// If a module specified is not available, the renderer will issue a warning but
		/// may still proceed to render the report. If more than one module is specified
		/// with the same LocalName, the version of the FIRST module that is loaded will
		/// be used. The value is out of the local name.
		/// </summary>
		/// <remarks>Writes the RDL.Net CodeModules Element.</remarks>
		private CodeModulesType _CodeModules = null;
		///<summary>Code modules.</summary>
		public CodeModulesType CodeModules
		{
			get {return _CodeModules;}
			set {_CodeModules = value;}
		}

		/// <summary>
		/// Custom defined assemblies. </summary>
		/// <remarks>Writes the RDL.Net Classes Element.</remarks>
		private ClassesType _Classes = null;
		///<summary>Custom defined class.</summary>
		public ClassesType Classes
		{
			get {return _Classes;}
			set {_Classes = value;}
		}

		/// <summary>
		/// Custom defined collections of name-value pairs. </summary>
		/// <remarks>Writes the RDL.Net CustomProperties Element.</remarks>
		private CustomPropertiesType _CustomProperties = null;
		///<summary>Custom defined poperties.</summary>
		public CustomPropertiesType CustomProperties
		{
			get {return _CustomProperties;}
			set {_CustomProperties = value;}
		}

		/// <summary>
		/// Specifies the XML element name under which each row of data appears when the
		/// data source is an XML document.
		/// </summary>
		/// <remarks>Writes the RDL.Net DataElementName Element.</remarks>
		private string _DataElementName = null;
		///<summary>Name of XML data element.</summary>
		public string DataElementName
		{
			get {return _DataElementName;}
			set {_DataElementName = value;}
		}

		/// <summary>
		/// Specifies the style of XML data element layout when used in an export mode to
		/// render an XML file dynamically from an RDL file. When the data source is an
		/// XML document, specifies whether or not the data is hierarchically structured.
		/// If set to Attribute, this attribute does not apply. </summary>
		/// <remarks>Writes the RDL.Net DataElementStyle Element.</remarks>
		private ReportDataElementStyle _DataElementStyle = ReportDataElementStyle.AttributeNormal;
		///<summary>Style of xml data. element atribute, element node, and attribute
		/// normal,</summary>
		public ReportDataElementStyle DataElementStyle
		{
			get {return _DataElementStyle;}
			set {_DataElementStyle = value;}
		}

		/// <summary>
		/// Specifies the location of the XML schema to use with the data in the report
		/// </summary>
		/// <remarks>Writes the RDL.Net DataSchema Element.</remarks>
		private string _DataSchema = null;
		///<summary>Store the data schema uri</summary>
		public string DataSchema
		{
			get {return _DataSchema;}
			set {_DataSchema = value;}
		}

		/// <summary>
		/// an xsl file to apply to the data before processing. </summary>
		/// <remarks>Writes the RDL.Net DataTransform Element.</remarks>
		private string _DataTransform = null;
		///<summary>Store the xsl file name.</summary>
		public string DataTransform
		{
			get {return _DataTransform;}
			set {_DataTransform = value;}
		}

		/// <summary>
		/// A list of images to be embedded into the report.
		/// </summary>
		/// <remarks>Writes the RDL.Net EmbeddedImages Element.</remarks>
		private EmbeddedImagesType _EmbeddedImages = null;
		///<summary>Embeded images</summary>
		public EmbeddedImagesType EmbeddedImages
		{
			get
			{
				if(_EmbeddedImages == null)
				{
					_EmbeddedImages = new EmbeddedImagesType();
				}
				return _EmbeddedImages;
			}
			set {_EmbeddedImages = value;}
		}

		/// <summary>
		///  Specifies a desired height used when rendering the report in an interactive mode.
		/// When empty, the rendering device determines an appropriate height. Report
		/// renderers are expected to use the two interactive size values when rendering
		/// the report on output media other than printed paper.
		/// </summary>
		/// <remarks>Writes the RDL.Net InteractiveHeight Element.</remarks>
		private Unit _InteractiveHeight;
		///<summary>Report interaective height</summary>
		/// <returns>The interactive height of the report. if its value less than 0, will return empty unit.</returns>
		public Unit InteractiveHeight
		{
			get
			{
				if(_InteractiveHeight.Value < 0)
				{
					return Unit.Empty;
				}
				return _InteractiveHeight;
			}
			set {_InteractiveHeight = value;}
		}

		/// <summary>
		/// Specifies a desired width used when rendering the report in an interactive mode.
		/// When empty, the rendering device determines an appropriate width.
		/// </summary>
		/// <remarks>Writes the RDL.Net InteractiveWidth Element.</remarks>
		private Unit _InteractiveWidth;
		///<summary>Report interactive height</summary>
		/// <returns>The interactive width of the report. if its value less than 0, will return empty unit.</returns>
		public Unit InteractiveWidth
		{
			get
			{
				if(_InteractiveWidth.Value < 0)
				{
					return Unit.Empty;
				}
				return _InteractiveWidth;
			}
			set {_InteractiveWidth = value;}
		}

		/// <summary>
		/// Used to communicate the actual language of the report text
		///
		/// Type: xsd:language
		/// </summary>
		/// <remarks>Writes the RDL.Net Language Element.</remarks>
		private string _Language = null;
		///<summary>Report language</summary>
		public string Language
		{
			get {return _Language;}
			set {_Language = value;}
		}

		/// <summary>
		/// Collection containing descriptions of the available data sets.
		/// </summary>
		/// <remarks>Writes the RDL.Net DataSets Element.</remarks>
		private DataSetsType _DataSets = null;
		///<summary>Report data sets</summary>
		public DataSetsType DataSets
		{
			get
			{
				if(_DataSets == null)
				{
					_DataSets = new DataSetsType();
				}
				return _DataSets;
			}
			set {_DataSets = value;}
		}

		/// <summary>
		/// Collection of data source definitions.
		/// </summary>
		/// <remarks>Writes the RDL.Net DataSources Element.</remarks>
		private DataSourcesType _DataSources = null;
		///<summary>Report data sources</summary>
		public DataSourcesType DataSources
		{
			get {return _DataSources;}
			set {_DataSources = value;}
		}

		/// <summary>
		/// A list of parameters associated with the report. These parameters can be inserted
		/// into the QueryParameters portion of queries, can have their prompt and valid
		/// values set by the user and are shown to the user at run time, and may be accessed
		/// from expressions within the report. They may be defined as single-valued (Enum;
		/// String; Boolean; DateTime; Integer; Float) or multi-valued (null-delimited list
		/// of above definitions).
		///
		/// Contains a collection with one ore more ReportParameters elements.
		/// </summary>
		/// <remarks>Writes the RDL.Net ReportParameters Element.</remarks>
		private ReportParametersType _ReportParameters = null;
		///<summary>Report parameters.</summary>
		public ReportParametersType ReportParameters
		{
			get {return _ReportParameters;}
			set {_ReportParameters = value;}
		}

		private int miBizObjID;
		///<summary>得到相关联的业务对象的ID</summary>
		public int BizObjID
		{
			get
			{
				return miBizObjID;
			}
			set
			{
				miBizObjID = value;
			}
		}

		private bool mbReportIsFromEditPage = false;
		///<summary>在报表预览时，标记预览的报表是来自编辑界面（在线设计）</summary>
		public bool ReportIsFromEditPage
		{
			get
			{
				return mbReportIsFromEditPage;
			}
			set
			{
				mbReportIsFromEditPage = value;
			}
		}

		private int miReportTemplateTypeID;
		///<summary>报表模板类型ID</summary>
		public int ReportTemplateTypeID
		{
			get
			{
				return miReportTemplateTypeID;
			}
			set
			{
				miReportTemplateTypeID = value;
			}
		}
		#endregion

		#region Construction

		///<summary>Create the report.</summary>
		public Report() : this(null)
		{
		}

		///<summary>Create the report with the rdl report object.</summary>
		///<param name="rdlReport">The rdl.net report object.</param>
		public Report(ZalveZa.RdlReport.Report rdlReport)
		{
			_Version = 2;
			_Created = false;
			if (rdlReport != null)
			{
				if (rdlReport.Items != null)
				{
					for (int iorder = 0; iorder < rdlReport.ItemsElementName.Length; iorder++)
					{
						object ob = ((object[])rdlReport.Items)[iorder];
						switch (rdlReport.ItemsElementName[iorder])
						{
							default:
								break;
							case ItemsChoiceType37.Author:
								this.Author = (string)ob;
								break;

							case ItemsChoiceType37.AutoRefresh:
								this.AutoRefresh = (uint)ob;
								break;

							case ItemsChoiceType37.Body:
								this.Body = new BodyType(this, (ZalveZa.RdlReport.BodyType)ob);
								break;

							case ItemsChoiceType37.BottomMargin:
								this.BottomMargin = new Unit((string)ob);
								break;

							case ItemsChoiceType37.Classes:
								this.Classes = new ClassesType((ZalveZa.RdlReport.ClassesType)ob);
								break;

							case ItemsChoiceType37.Code:
								this.Code = (string)ob;
								break;

							case ItemsChoiceType37.CodeModules:
								this.CodeModules = new CodeModulesType((ZalveZa.RdlReport.CodeModulesType)ob);
								break;

							case ItemsChoiceType37.CustomProperties:
								this.CustomProperties = new CustomPropertiesType((ZalveZa.RdlReport.CustomPropertiesType)ob);
								break;

							case ItemsChoiceType37.DataElementName:
								this.DataElementName = (string)ob;
								break;

							case ItemsChoiceType37.DataElementStyle:
								this.DataElementStyle = (ReportDataElementStyle)ob;
								break;

							case ItemsChoiceType37.DataSchema:
								this.DataSchema = (string)ob;
								break;

							case ItemsChoiceType37.DataSets:
								this.DataSets = new DataSetsType((ZalveZa.RdlReport.DataSetsType)ob);
								break;

							case ItemsChoiceType37.DataSources:
								this.DataSources = new DataSourcesType((ZalveZa.RdlReport.DataSourcesType)ob);
								break;

							case ItemsChoiceType37.DataTransform:
								this.DataTransform = (string)ob;
								break;

							case ItemsChoiceType37.Description:
								this._Description = (string)ob;
								break;

							case ItemsChoiceType37.EmbeddedImages:
								this.EmbeddedImages = new EmbeddedImagesType((ZalveZa.RdlReport.EmbeddedImagesType)ob);
								break;

							case ItemsChoiceType37.InteractiveHeight:
								this.InteractiveHeight = new Unit((string)ob);
								break;

							case ItemsChoiceType37.InteractiveWidth:
								this.InteractiveWidth = new Unit((string)ob);
								break;

							case ItemsChoiceType37.Language:
								this.Language = (string)ob;
								break;

							case ItemsChoiceType37.LeftMargin:
								this.LeftMargin = new Unit((string)ob);
								break;

							case ItemsChoiceType37.PageFooter:
								this.PageFooter = new PageHeaderFooterType(this, (ZalveZa.RdlReport.PageHeaderFooterType)ob);
								break;

							case ItemsChoiceType37.PageHeader:
								this.PageHeader = new PageHeaderFooterType(this, (ZalveZa.RdlReport.PageHeaderFooterType)ob);
								break;

							case ItemsChoiceType37.PageHeight:
								this.PageHeight = new Unit((string)ob);
								break;

							case ItemsChoiceType37.PageWidth:
								this.PageWidth = new Unit((string)ob);
								break;

							case ItemsChoiceType37.ReportParameters:
								this.ReportParameters = new ReportParametersType((ZalveZa.RdlReport.ReportParametersType)ob);
								break;

							case ItemsChoiceType37.RightMargin:
								this.RightMargin = new Unit((string)ob);
								break;

							case ItemsChoiceType37.TopMargin:
								this.TopMargin = new Unit((string)ob);
								break;

							case ItemsChoiceType37.Width:
								this.Width = new Unit((string)ob);
								break;
						}
					}
				}
			}
			//初始化UndoEngine
			this.UndoEngine = new UndoEngine();
			_Created = true;
		}

		#endregion

		#region ReadRdl.net report, Write report as rdl.net report object

		///<summary>Write the report in the file with stream.</summary>
		/// <param name="stream"> The stream file to write to.</param>
		public void WriteXml(Stream stream)
		{
			//Report should be a ZalveZa.RdlReport.Report object.
			XmlSerializer serializer = new XmlSerializer(typeof(ZalveZa.RdlReport.Report));
			serializer.Serialize(stream, this.CreateRdlReport());
		}

		///<summary>Read the report in the file with stream.</summary>
		///<param name="stream"> The stream file to read from.</param>
		public ZalveZa.RdlReport.Report ReadXml(Stream stream)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(ZalveZa.RdlReport.Report));
			ZalveZa.RdlReport.Report report = (ZalveZa.RdlReport.Report)serializer.Deserialize(stream);
			return report;
		}

		#endregion

		#region ReadRdlc/WriteRdlc file

		///<summary>Write the report in the file with stream.</summary>
		/// <param name="stream"> The stream file to write to.</param>
		public static void WriteRdlc(Stream stream, Report report)
		{
			report.DeChinesize();
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(ZalveZa.RdlReport.Report));
				serializer.Serialize(stream, report.CreateRdlReport());
			}
			finally
			{
				//Chinesize the dataset name.
				report.Chinesize();
			}
		}

		///<summary>Read the report in the file with stream.</summary>
		///<param name="stream"> The stream file to read from.</param>
		public static Report ReadRdlc(Stream stream)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(ZalveZa.RdlReport.Report));
			ZalveZa.RdlReport.Report rdlReport =
					(ZalveZa.RdlReport.Report)serializer.Deserialize(stream);
			Report report = new Report(rdlReport);
			report.Chinesize();
			return report;
		}

		#endregion

		#region ReadTsrpt/WriteTsrpt file

		///<summary>Write the report in the file with stream in binary format.</summary>
		///<param name="stream"> The stream file to write to.</param>
		///<param name="report"> The report object to write.</param>
		public static void WriteTsrpt(Stream stream, Report report)
		{
			//Ensure the version number is latest.
			report.DeChinesize();
			try
			{
				if (report.Version < Report._CurrentVersion)
				{
					report.Version = Report._CurrentVersion;
				}
				IFormatter formatter = new BinaryFormatter();
				formatter.Serialize(stream, report);
			}
			finally
			{
				report.Chinesize();
			}
		}

		///<summary>Read the report in the file with stream.</summary>
		///<param name="stream">The stream file to read from.</param>
		///<returns>Create a report from the stream.</returns>
		public static Report ReadTsrpt(Stream stream)
		{
			IFormatter formatter = new BinaryFormatter();
			formatter.Binder = new TsrptBinder();
			Report report = (Report)formatter.Deserialize(stream);
			if (report.Version >= 2)
			{
				report.Chinesize();
			}
			return report;
		}

		///<summary>Binds only the report's own types and the Unit that its sizes are kept in, so a template file
		///can make no object of another type.</summary>
		private sealed class TsrptBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				string name = new System.Reflection.AssemblyName(assemblyName).Name;
				Type type = null;
				if (name == typeof(Report).Assembly.GetName().Name)
					type = typeof(Report).Assembly.GetType(typeName);
				else if (name == typeof(Unit).Assembly.GetName().Name && (typeName == typeof(Unit).FullName || typeName == typeof(UnitType).FullName))
					type = typeof(Unit).Assembly.GetType(typeName);
				if (type == null)
					throw new SerializationException("报表文件含有不能读取的类型：" + typeName);
				return type;
			}
		}
		#endregion

		#region Serialization

		///<summary>Initializes a new instance of the Report class with serialized data.</summary>
		/// <param name="info">The SerializationInfo object to retrieve data.</param>
			/// <param name="context">The SerializationContext object.</param>
		protected Report(SerializationInfo info, StreamingContext context)
		{
			_Version = 2;

			this.Serializing = true;

			try
			{
				this.Version = (int)info.GetValue("Version", typeof(int));
			}
			catch
			{
				this.Version = 1;
			}

			this.Body = (BodyType)info.GetValue("Body", typeof(BodyType));
			this.BottomMargin = (Unit)info.GetValue("BottomMargin", typeof(Unit));
			this.LeftMargin = (Unit)info.GetValue("LeftMargin", typeof(Unit));
			this.PageFooter = (PageHeaderFooterType)info.GetValue("PageFooter", typeof(PageHeaderFooterType));
			this.PageHeader = (PageHeaderFooterType)info.GetValue("PageHeader", typeof(PageHeaderFooterType));
			this.PageHeight = (Unit)info.GetValue("PageHeight", typeof(Unit));
			this.PageWidth = (Unit)info.GetValue("PageWidth", typeof(Unit));
			this.RightMargin = (Unit)info.GetValue("RightMargin", typeof(Unit));
			this.TopMargin = (Unit)info.GetValue("TopMargin", typeof(Unit));
			this.Width = (Unit)info.GetValue("Width", typeof(Unit));
			this.Author = (string)info.GetValue("Author", typeof(string));
			this.AutoRefresh = (uint)info.GetValue("AutoRefresh", typeof(uint));
			this.Code = (string)info.GetValue("Code", typeof(string));
			this.CodeModules = (CodeModulesType)info.GetValue("CodeModules", typeof(CodeModulesType));
			this.Classes = (ClassesType)info.GetValue("Classes", typeof(ClassesType));
			this.CustomProperties = (CustomPropertiesType)info.GetValue("CustomProperties", typeof(CustomPropertiesType));
			this.DataElementName = (string)info.GetValue("DataElementName", typeof(string));
			this.DataElementStyle = (ReportDataElementStyle)info.GetValue("DataElementStyle", typeof(ReportDataElementStyle));
			this.DataSchema = (string)info.GetValue("DataSchema", typeof(string));
			this.DataTransform = (string)info.GetValue("DataTransform", typeof(string));
			this.Description = (string)info.GetValue("Description", typeof(string));
			this.EmbeddedImages = (EmbeddedImagesType)info.GetValue("EmbeddedImages", typeof(EmbeddedImagesType));
			this.InteractiveHeight = (Unit)info.GetValue("InteractiveHeight", typeof(Unit));
			this.InteractiveWidth = (Unit)info.GetValue("InteractiveWidth", typeof(Unit));
			this.Language = (string)info.GetValue("Language", typeof(string));
			this.DataSets = (DataSetsType)info.GetValue("DataSets", typeof(DataSetsType));
			this.DataSources = (DataSourcesType)info.GetValue("DataSources", typeof(DataSourcesType));
			this.ReportParameters = (ReportParametersType)info.GetValue("ReportParameters", typeof(ReportParametersType));

			this.BizObjID = (int)info.GetValue("BizObjID", typeof(int));
			this.ReportTemplateTypeID = (int)info.GetValue("ReportTemplateTypeID", typeof(int));
			this.ReportIsFromEditPage = (bool)info.GetValue("ReportIsFromEditPage", typeof(bool));

			this.Serializing = false;
			this.UndoEngine = new UndoEngine();
		}

		///<summary>Serialize the object</summary>
		///<param name="info">The data used to serialize the object.</param>
		///<param name="context">The streaming context.</param>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Version", this._Version, typeof(int));
			info.AddValue("Body", this._Body, typeof(BodyType));
			info.AddValue("BottomMargin", this._BottomMargin, typeof(Unit));
			info.AddValue("LeftMargin", this._LeftMargin, typeof(Unit));
			info.AddValue("PageFooter", this._PageFooter, typeof(PageHeaderFooterType));
			info.AddValue("PageHeader", this._PageHeader, typeof(PageHeaderFooterType));
			info.AddValue("PageHeight", this._PageHeight, typeof(Unit));
			info.AddValue("PageWidth", this._PageWidth, typeof(Unit));
			info.AddValue("RightMargin", this._RightMargin, typeof(Unit));
			info.AddValue("TopMargin", this._TopMargin, typeof(Unit));
			info.AddValue("Width", this.Width, typeof(Unit));
			info.AddValue("Author", this._Author, typeof(string));
			info.AddValue("AutoRefresh", this._AutoRefresh, typeof(uint));
			info.AddValue("Code", this._Code, typeof(string));
			info.AddValue("CodeModules", this._CodeModules, typeof(CodeModulesType));
			info.AddValue("Classes", this._Classes, typeof(ClassesType));
			info.AddValue("CustomProperties", this._CustomProperties, typeof(CustomPropertiesType));
			info.AddValue("DataElementName", this._DataElementName, typeof(string));
			info.AddValue("DataElementStyle", this._DataElementStyle, typeof(ReportDataElementStyle));
			info.AddValue("DataSchema", this._DataSchema, typeof(string));
			info.AddValue("DataTransform", this._DataTransform, typeof(string));
			info.AddValue("Description", this.Description, typeof(string));
			info.AddValue("EmbeddedImages", this._EmbeddedImages, typeof(EmbeddedImagesType));
			info.AddValue("InteractiveHeight", this._InteractiveHeight, typeof(Unit));
			info.AddValue("InteractiveWidth", this._InteractiveWidth, typeof(Unit));
			info.AddValue("Language", this._Language, typeof(string));
			info.AddValue("DataSets", this._DataSets, typeof(DataSetsType));
			info.AddValue("DataSources", this._DataSources, typeof(DataSourcesType));
			info.AddValue("ReportParameters", this._ReportParameters, typeof(ReportParametersType));
			info.AddValue("BizObjID", this.BizObjID, typeof(int));
			info.AddValue("ReportTemplateTypeID", this.ReportTemplateTypeID, typeof(int));
			info.AddValue("ReportIsFromEditPage", this.ReportIsFromEditPage, typeof(bool));
		}
		#endregion

		#region Methods

		///<summary>Transform report expression and dataset name to chinese.</summary>
		public void Chinesize()
		{
			ExpressionTranslate expressionTranslate = new ExpressionTranslate(this);
			this.Chinesize(expressionTranslate, null);
		}

		///<summary>Transform report expression and dataset name to english.</summary>
		public void DeChinesize()
		{
			ExpressionTranslate expressionTranslate = new ExpressionTranslate(this);
			this.DeChinesize(expressionTranslate, null);
		}

		///<summary>Transform report expression and dataset name to chinese by expression translate.</summary>
		public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			foreach (IReportNode rdn in this.ChildNodes)
			{
				rdn.Chinesize(expressionTranslate, dataSetName);
			}
		}

		///<summary>Transform report expression and dataset name to english by expression translate.</summary>
		public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			foreach (IReportNode rdn in this.ChildNodes)
			{
				rdn.DeChinesize(expressionTranslate, dataSetName);
			}
		}

		#endregion
	}

	#endregion
}
