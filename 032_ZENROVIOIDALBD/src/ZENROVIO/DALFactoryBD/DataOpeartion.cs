using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALFactoryBD
{
	/// <summary>
	/// Data Access Layer Base 
	/// </summary>
	public sealed class DataOpeartion
	{
		/// <summary>
		/// Every factory method builds its assembly name as this prefix plus "BD" and its type name
		/// as that assembly name plus "." plus the class name. For example "DALBDArea" resolves to
		/// type ZENROVIO.DALMSSQLBD.DALBDArea in assembly ZENROVIO.DALMSSQLBD. Changing this
		/// value therefore moves every factory method to another assembly at once, and that
		/// assembly must keep the same namespace and class names.
		/// </summary>
		private static readonly string BDPath = "ZENROVIO.DALMSSQL";

		#region Factory for DAL BD Layer Object

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDAccessoryOnly interface
		/// I_DW_DAL_BD_DALBDAccessoryOnly is an interface ,in this Class,store the Method List of DALBDAccessoryOnly.
		/// you can store different method list of I_DW_DAL_BD_DALBDAccessoryOnly by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDAccessoryOnly CreateBDAccessoryOnly()
		{
			// The type name must match the implementing class exactly, because CreateInstance
			// looks it up by full name with case-sensitive matching. A misspelled or renamed class
			// does not throw here. It yields null, and the cast below passes null through to the
			// caller.
			string ClassNamespace = BDPath +"BD" +"." + "DALBDAccessoryOnly";
			// The assembly is resolved by its simple name on every call, so it must be deployable
			// where the runtime probes for it, usually the application base directory. If it
			// cannot be found, Assembly.Load throws FileNotFoundException. After the first
			// successful load the runtime reuses the already loaded assembly, but a new DAL object
			// is still created on each call, so callers never share instance state.
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			// This is an explicit cast rather than "as", so a loaded class that does not implement
			// the interface throws InvalidCastException here. A null from CreateInstance is passed
			// through unchanged, so callers get null, not an exception, when the class is missing.
			return (IDALBD.IDALBDAccessoryOnly)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDArea interface
		/// I_DW_DAL_BD_DALBDArea is an interface ,in this Class,store the Method List of DALBDArea.
		/// you can store different method list of I_DW_DAL_BD_DALBDArea by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDArea CreateBDArea()
		{
			// This follows the same pattern as every other factory method: assembly
			// ZENROVIO.DALMSSQLBD and type ZENROVIO.DALMSSQLBD.DALBDArea. The implementing
			// class needs a public parameterless constructor, because CreateInstance is called
			// without constructor arguments.
			string ClassNamespace = BDPath +"BD" +"." + "DALBDArea";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDArea)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDExportFile interface
		/// I_DW_DAL_BD_DALBDExportFile is an interface ,in this Class,store the Method List of DALBDExportFile.
		/// you can store different method list of I_DW_DAL_BD_DALBDExportFile by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDExportFile CreateBDExportFile()
		{
			// The type name string and the interface in the cast must name the same entity. The
			// compiler checks neither the string nor its pairing, so a copy-pasted method that
			// keeps the wrong string fails only at run time.
			string ClassNamespace = BDPath +"BD" +"." + "DALBDExportFile";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDExportFile)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDFactory interface
		/// I_DW_DAL_BD_DALBDFactory is an interface ,in this Class,store the Method List of DALBDFactory.
		/// you can store different method list of I_DW_DAL_BD_DALBDFactory by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDFactory CreateBDFactory()
		{
			// DALBDFactory is created here like any other DAL object. It is a data-access class in
			// the loaded assembly, and its name is unrelated to this factory class.
			string ClassNamespace = BDPath +"BD" +"." + "DALBDFactory";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDFactory)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDFormulaImport interface
		/// I_DW_DAL_BD_DALBDFormulaImport is an interface ,in this Class,store the Method List of DALBDFormulaImport.
		/// you can store different method list of I_DW_DAL_BD_DALBDFormulaImport by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDFormulaImport CreateBDFormulaImport()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDFormulaImport";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDFormulaImport)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDOutStockDriver interface
		/// I_DW_DAL_BD_DALBDOutStockDriver is an interface ,in this Class,store the Method List of DALBDOutStockDriver.
		/// you can store different method list of I_DW_DAL_BD_DALBDOutStockDriver by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDOutStockDriver CreateBDOutStockDriver()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDOutStockDriver";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDOutStockDriver)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDPrinterConfig interface
		/// I_DW_DAL_BD_DALBDPrinterConfig is an interface ,in this Class,store the Method List of DALBDPrinterConfig.
		/// you can store different method list of I_DW_DAL_BD_DALBDPrinterConfig by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDPrinterConfig CreateBDPrinterConfig()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDPrinterConfig";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDPrinterConfig)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDPrinterConfig4ReportInfo interface
		/// I_DW_DAL_BD_DALBDPrinterConfig4ReportInfo is an interface ,in this Class,store the Method List of DALBDPrinterConfig4ReportInfo.
		/// you can store different method list of I_DW_DAL_BD_DALBDPrinterConfig4ReportInfo by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDPrinterConfig4ReportInfo CreateBDPrinterConfig4ReportInfo()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDPrinterConfig4ReportInfo";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDPrinterConfig4ReportInfo)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDReportInfo interface
		/// I_DW_DAL_BD_DALBDReportInfo is an interface ,in this Class,store the Method List of DALBDReportInfo.
		/// you can store different method list of I_DW_DAL_BD_DALBDReportInfo by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDReportInfo CreateBDReportInfo()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDReportInfo";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDReportInfo)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDReportTemplateField interface
		/// I_DW_DAL_BD_DALBDReportTemplateField is an interface ,in this Class,store the Method List of DALBDReportTemplateField.
		/// you can store different method list of I_DW_DAL_BD_DALBDReportTemplateField by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDReportTemplateField CreateBDReportTemplateField()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDReportTemplateField";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDReportTemplateField)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDReportType interface
		/// I_DW_DAL_BD_DALBDReportType is an interface ,in this Class,store the Method List of DALBDReportType.
		/// you can store different method list of I_DW_DAL_BD_DALBDReportType by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDReportType CreateBDReportType()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDReportType";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDReportType)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDBill interface
		/// I_DW_DAL_BD_DALBDBill is an interface ,in this Class,store the Method List of DALBDBill.
		/// you can store different method list of I_DW_DAL_BD_DALBDBill by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDBill CreateBDBill()
		{
			// The bill classes (DALBDBill, DALBDBillCoding, DALBDBillCodingRule,
			// DALBDBillCodingRuleHeader) are each created separately. Nothing here ties them to
			// one connection or transaction; any shared transaction has to be carried by the
			// DALExecuteArgs that callers pass into their methods.
			string ClassNamespace = BDPath +"BD" +"." + "DALBDBill";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDBill)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDBillCoding interface
		/// I_DW_DAL_BD_DALBDBillCoding is an interface ,in this Class,store the Method List of DALBDBillCoding.
		/// you can store different method list of I_DW_DAL_BD_DALBDBillCoding by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDBillCoding CreateBDBillCoding()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDBillCoding";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDBillCoding)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDBillCodingRule interface
		/// I_DW_DAL_BD_DALBDBillCodingRule is an interface ,in this Class,store the Method List of DALBDBillCodingRule.
		/// you can store different method list of I_DW_DAL_BD_DALBDBillCodingRule by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDBillCodingRule CreateBDBillCodingRule()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDBillCodingRule";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDBillCodingRule)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDBillCodingRuleHeader interface
		/// I_DW_DAL_BD_DALBDBillCodingRuleHeader is an interface ,in this Class,store the Method List of DALBDBillCodingRuleHeader.
		/// you can store different method list of I_DW_DAL_BD_DALBDBillCodingRuleHeader by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDBillCodingRuleHeader CreateBDBillCodingRuleHeader()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDBillCodingRuleHeader";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDBillCodingRuleHeader)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDCustomer interface
		/// I_DW_DAL_BD_DALBDCustomer is an interface ,in this Class,store the Method List of DALBDCustomer.
		/// you can store different method list of I_DW_DAL_BD_DALBDCustomer by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDCustomer CreateBDCustomer()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDCustomer";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDCustomer)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDDataInputHeader interface
		/// I_DW_DAL_BD_DALBDDataInputHeader is an interface ,in this Class,store the Method List of DALBDDataInputHeader.
		/// you can store different method list of I_DW_DAL_BD_DALBDDataInputHeader by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDDataInputHeader CreateBDDataInputHeader()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDDataInputHeader";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDDataInputHeader)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDDataInputValue interface
		/// I_DW_DAL_BD_DALBDDataInputValue is an interface ,in this Class,store the Method List of DALBDDataInputValue.
		/// you can store different method list of I_DW_DAL_BD_DALBDDataInputValue by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDDataInputValue CreateBDDataInputValue()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDDataInputValue";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDDataInputValue)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDEmployee interface
		/// I_DW_DAL_BD_DALBDEmployee is an interface ,in this Class,store the Method List of DALBDEmployee.
		/// you can store different method list of I_DW_DAL_BD_DALBDEmployee by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDEmployee CreateBDEmployee()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDEmployee";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDEmployee)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDGTFittings interface
		/// I_DW_DAL_BD_DALBDGTFittings is an interface ,in this Class,store the Method List of DALBDGTFittings.
		/// you can store different method list of I_DW_DAL_BD_DALBDGTFittings by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDGTFittings CreateBDGTFittings()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDGTFittings";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDGTFittings)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDItemLocation interface
		/// I_DW_DAL_BD_DALBDItemLocation is an interface ,in this Class,store the Method List of DALBDItemLocation.
		/// you can store different method list of I_DW_DAL_BD_DALBDItemLocation by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDItemLocation CreateBDItemLocation()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDItemLocation";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDItemLocation)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDMSBossModuleReceiver interface
		/// I_DW_DAL_BD_DALBDMSBossModuleReceiver is an interface ,in this Class,store the Method List of DALBDMSBossModuleReceiver.
		/// you can store different method list of I_DW_DAL_BD_DALBDMSBossModuleReceiver by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDMSBossModuleReceiver CreateBDMSBossModuleReceiver()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDMSBossModuleReceiver";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDMSBossModuleReceiver)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDMSBossModuleSetting interface
		/// I_DW_DAL_BD_DALBDMSBossModuleSetting is an interface ,in this Class,store the Method List of DALBDMSBossModuleSetting.
		/// you can store different method list of I_DW_DAL_BD_DALBDMSBossModuleSetting by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDMSBossModuleSetting CreateBDMSBossModuleSetting()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDMSBossModuleSetting";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDMSBossModuleSetting)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDMSChart interface
		/// I_DW_DAL_BD_DALBDMSChart is an interface ,in this Class,store the Method List of DALBDMSChart.
		/// you can store different method list of I_DW_DAL_BD_DALBDMSChart by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDMSChart CreateBDMSChart()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDMSChart";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDMSChart)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDNCode interface
		/// I_DW_DAL_BD_DALBDNCode is an interface ,in this Class,store the Method List of DALBDNCode.
		/// you can store different method list of I_DW_DAL_BD_DALBDNCode by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDNCode CreateBDNCode()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDNCode";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDNCode)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDNCodeClass interface
		/// I_DW_DAL_BD_DALBDNCodeClass is an interface ,in this Class,store the Method List of DALBDNCodeClass.
		/// you can store different method list of I_DW_DAL_BD_DALBDNCodeClass by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDNCodeClass CreateBDNCodeClass()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDNCodeClass";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDNCodeClass)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDNCodeTreeView interface
		/// I_DW_DAL_BD_DALBDNCodeTreeView is an interface ,in this Class,store the Method List of DALBDNCodeTreeView.
		/// you can store different method list of I_DW_DAL_BD_DALBDNCodeTreeView by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDNCodeTreeView CreateBDNCodeTreeView()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDNCodeTreeView";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDNCodeTreeView)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDReportTemplate interface
		/// I_DW_DAL_BD_DALBDReportTemplate is an interface ,in this Class,store the Method List of DALBDReportTemplate.
		/// you can store different method list of I_DW_DAL_BD_DALBDReportTemplate by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDReportTemplate CreateBDReportTemplate()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDReportTemplate";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDReportTemplate)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDSupplier interface
		/// I_DW_DAL_BD_DALBDSupplier is an interface ,in this Class,store the Method List of DALBDSupplier.
		/// you can store different method list of I_DW_DAL_BD_DALBDSupplier by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDSupplier CreateBDSupplier()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDSupplier";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDSupplier)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDSupplierColor interface
		/// I_DW_DAL_BD_DALBDSupplierColor is an interface ,in this Class,store the Method List of DALBDSupplierColor.
		/// you can store different method list of I_DW_DAL_BD_DALBDSupplierColor by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDSupplierColor CreateBDSupplierColor()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDSupplierColor";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDSupplierColor)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDSupplierItem interface
		/// I_DW_DAL_BD_DALBDSupplierItem is an interface ,in this Class,store the Method List of DALBDSupplierItem.
		/// you can store different method list of I_DW_DAL_BD_DALBDSupplierItem by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDSupplierItem CreateBDSupplierItem()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDSupplierItem";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDSupplierItem)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDTeamBarCode interface
		/// I_DW_DAL_BD_DALBDTeamBarCode is an interface ,in this Class,store the Method List of DALBDTeamBarCode.
		/// you can store different method list of I_DW_DAL_BD_DALBDTeamBarCode by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDTeamBarCode CreateBDTeamBarCode()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDTeamBarCode";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDTeamBarCode)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDUpdateFormulaFromServer interface
		/// I_DW_DAL_BD_DALBDUpdateFormulaFromServer is an interface ,in this Class,store the Method List of DALBDUpdateFormulaFromServer.
		/// you can store different method list of I_DW_DAL_BD_DALBDUpdateFormulaFromServer by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDUpdateFormulaFromServer CreateUpdateFormulaFromServer()
		{
			// The method name drops the "BD" that the other methods use, but the class string
			// still reads "DALBDUpdateFormulaFromServer". The string, not the method name, has to
			// match the implementing class.
			string ClassNamespace = BDPath +"BD" +"." + "DALBDUpdateFormulaFromServer";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDUpdateFormulaFromServer)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALBDUserUseQA interface
		/// I_DW_DAL_BD_DALBDUserUseQA is an interface ,in this Class,store the Method List of DALBDUserUseQA.
		/// you can store different method list of I_DW_DAL_BD_DALBDUserUseQA by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALBDUserUseQA CreateBDUserUseQA()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALBDUserUseQA";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALBDUserUseQA)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALInvoiceHistoryPrice interface
		/// I_DW_DAL_BD_DALInvoiceHistoryPrice is an interface ,in this Class,store the Method List of DALInvoiceHistoryPrice.
		/// you can store different method list of I_DW_DAL_BD_DALInvoiceHistoryPrice by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALInvoiceHistoryPrice CreateInvoiceHistoryPrice()
		{
			// Unlike most entries here, the class names from this one onward have no "BD" after
			// "DAL", such as "DALInvoiceHistoryPrice". They are still loaded from the same
			// assembly, prefix plus "BD", so only the type name loses the infix.
			string ClassNamespace = BDPath +"BD" +"." + "DALInvoiceHistoryPrice";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALInvoiceHistoryPrice)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALSMSMobileMsg interface
		/// I_DW_DAL_BD_DALSMSMobileMsg is an interface ,in this Class,store the Method List of DALSMSMobileMsg.
		/// you can store different method list of I_DW_DAL_BD_DALSMSMobileMsg by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALSMSMobileMsg CreateSMSMobileMsg()
		{
			// The SMS classes follow the same naming as the entry above: no "BD" in the class
			// name, same assembly. A new class added here must be named exactly as it is declared
			// in that assembly, whichever pattern it uses.
			string ClassNamespace = BDPath +"BD" +"." + "DALSMSMobileMsg";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALSMSMobileMsg)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALSMSSetting interface
		/// I_DW_DAL_BD_DALSMSSetting is an interface ,in this Class,store the Method List of DALSMSSetting.
		/// you can store different method list of I_DW_DAL_BD_DALSMSSetting by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALSMSSetting CreateSMSSetting()
		{
			string ClassNamespace = BDPath +"BD" +"." + "DALSMSSetting";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALSMSSetting)objType;
		}

		///<summary>
		///reflection the Factory object as I_DW_DAL_BD_DALSBSetting interface
		/// I_DW_DAL_BD_DALSBSetting is an interface ,in this Class,store the Method List of DALSBSetting.
		/// you can store different method list of I_DW_DAL_BD_DALSBSetting by config the Factory assembly
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDALBD.IDALSBSetting CreateSBSetting()
		{
			// This is the last factory method. To add another, copy the three lines and change
			// both the class string and the interface in the cast. The interface must also exist
			// in IDALBD, or the file will not compile.
			string ClassNamespace = BDPath +"BD" +"." + "DALSBSetting";
			object objType = Assembly.Load(BDPath + "BD").CreateInstance(ClassNamespace);
			return (IDALBD.IDALSBSetting)objType;
		}

		#endregion

		#region ObjectCreateItem
		/// <summary>
		///	the constructor of DataOpeartion
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataOpeartion()
		{
		}
		#endregion
	}
}
