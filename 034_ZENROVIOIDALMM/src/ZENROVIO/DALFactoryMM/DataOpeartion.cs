/*
 * Turns each request for a data-access interface into an object found by name at run time, so
 * callers of these factory methods need only the interfaces in ZENROVIO.IDALMM. Each method
 * appends "MM" to the shared DBProviderType prefix to get the assembly name, then adds the class
 * name, loads that assembly, creates the class through reflection and casts it to the interface.
 * The readonly prefix is the only shared state, so no set-up or call order is needed. A missing
 * assembly or class shows up only when a method runs, not at compile time.
 */
using System.Reflection;
using CYSAREX.DWPUB.Contants;

using ZENROVIO.IDALMM;

namespace ZENROVIO.DALFactoryMM
{
	/// <summary>
	/// Abstract Factory pattern to create the DAL
	/// </summary>
	public sealed class DataOpeartion
	{
		#region Constructor and DBProviderType
		/// <summary>
		/// Every factory method in this class adds "MM" to this prefix to get the assembly name,
		/// and then adds ".DAL" plus the entity name to get the class name. For example,
		/// "ZENROVIO.DALMSSQL" becomes assembly "ZENROVIO.DALMSSQLMM" and class
		/// "ZENROVIO.DALMSSQLMM.DALMMBOMDoorCal". Changing this value moves every data-access
		/// lookup to another assembly at once.
		/// </summary>
		static readonly private string DBProviderType = "ZENROVIO.DALMSSQL";

		/// <summary>
		/// Every member of the class is static, so an instance made here holds no state; the
		/// factory methods are called on the type itself, as in DataOpeartion.CreateMMBOMDoorCal().
		/// </summary>
		public DataOpeartion()
		{} 
		#endregion

        #region MMAdjustPriceBillParm

        /// <summary>
        /// 创建MMAdjustPriceBillParm对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMAdjustPriceBillParm CreateMMAdjustPriceBillParm()
        {
            // The class keeps no cached assembly or name, so each call rebuilds this string; with
            // the current prefix it is "ZENROVIO.DALMSSQLMM".
            string strAssemblyName = DBProviderType + "MM";
            // CreateInstance needs the namespace-qualified name, and here the namespace is taken
            // to equal the assembly name, giving "ZENROVIO.DALMSSQLMM.DALMMAdjustPriceBillParm". A
            // class declared under another namespace in that assembly would not be found by this
            // string.
            string strClassName = strAssemblyName + ".DALMMAdjustPriceBillParm";
            // Assembly.Load resolves the simple name through the runtime's normal probing. If no
            // such assembly is found it throws FileNotFoundException, and nothing here catches it,
            // so the exception reaches the caller. Asking for an assembly that is already loaded
            // returns that same assembly, so repeated calls do not load it twice.
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            // CreateInstance runs the class's public parameterless constructor and matches the
            // name case-sensitively. If no type has that name it returns null, and casting null to
            // an interface succeeds, so the caller gets null rather than an error. A type that
            // exists but does not implement IDALMMAdjustPriceBillParm throws InvalidCastException
            // at this cast.
            return (IDALMMAdjustPriceBillParm)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMAdjustPriceBillParm

        #region MakeDoorParmFormula

        /// <summary>
        /// 创建MakeDoorParmFormula对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMakeDoorParmFormula CreateMakeDoorParmFormula()
        {
            string strAssemblyName = DBProviderType + "MM";
            // Unlike the other class names here, this one has no "MM" after "DAL"; it resolves to
            // "ZENROVIO.DALMSSQLMM.DALMakeDoorParmFormula", still inside the MM assembly.
            string strClassName = strAssemblyName + ".DALMakeDoorParmFormula";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            // A null result here means that the loaded assembly has no type named
            // "ZENROVIO.DALMSSQLMM.DALMakeDoorParmFormula".
            return (IDALMakeDoorParmFormula)oAssembly.CreateInstance(strClassName);
        }

        #endregion MakeDoorParmFormula

        #region MMBOMDoorDetail
        /// <summary>
        /// 创建MMBOMDoorDetail对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMAdjustPriceBOMDoorDetail CreateMMAdjustPriceBOMDoorDetail()
        {
            string strAssemblyName = DBProviderType + "MM";
            // The region label above says MMBOMDoorDetail, but this method builds the adjust-price
            // class "ZENROVIO.DALMSSQLMM.DALMMAdjustPriceBOMDoorDetail". CreateMMBOMDoorDetail
            // further down builds a different class, DALMMBOMDoorDetail.
            string strClassName = strAssemblyName + ".DALMMAdjustPriceBOMDoorDetail";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            // The object returned offers Insert, Update and Delete, and each of them takes its own
            // DALExecuteArgs. The SQL execution arguments are therefore supplied on every call,
            // not fixed when the factory creates the object.
            return (IDALMMAdjustPriceBOMDoorDetail)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorDetail

        #region MMBOMDoorFormula

        /// <summary>
        /// 创建MMBOMDoorFormula对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMAdjustPriceBOMDoorFormula CreateMMAdjustPriceBOMDoorFormula()
        {
            string strAssemblyName = DBProviderType + "MM";
            // This one pairs with CreateMMBOMDoorFormula below: this method gives
            // "ZENROVIO.DALMSSQLMM.DALMMAdjustPriceBOMDoorFormula" and the other gives
            // "ZENROVIO.DALMSSQLMM.DALMMBOMDoorFormula", even though both sit in regions labelled
            // MMBOMDoorFormula.
            string strClassName = strAssemblyName + ".DALMMAdjustPriceBOMDoorFormula";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            // Besides Insert, Update and Delete, the object offers three more methods. Copy
            // returns the new formula key through an out parameter, UpdateInDetail changes code,
            // name and value, and UpdateSQL rewrites the stored formula SQL.
            return (IDALMMAdjustPriceBOMDoorFormula)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorFormula
        #region MMAdjustPriceItem

        /// <summary>
        /// 创建MMAdjustPriceItem对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMAdjustPriceItem CreateMMAdjustPriceItem()
        {
            string strAssemblyName = DBProviderType + "MM";
            // This resolves to "ZENROVIO.DALMSSQLMM.DALMMAdjustPriceItem". The string must match
            // the class name exactly, because a typo gives a null result at run time rather than a
            // compile error.
            string strClassName = strAssemblyName + ".DALMMAdjustPriceItem";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMAdjustPriceItem)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMAdjustPriceItem
        #region MMAdjustPriceProject

        /// <summary>
        /// 创建MMAdjustPriceProject对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMAdjustPriceProject CreateMMAdjustPriceProject()
        {
            string strAssemblyName = DBProviderType + "MM";
            // This builds "ZENROVIO.DALMSSQLMM.DALMMAdjustPriceProject" through the same load,
            // create and cast steps as the methods above.
            string strClassName = strAssemblyName + ".DALMMAdjustPriceProject";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMAdjustPriceProject)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMAdjustPriceProject
        #region MMBOMDoorCal

        /// <summary>
        /// 创建MMBOMDoorCal对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMDoorCal CreateMMBOMDoorCal()
        {
            string strAssemblyName = DBProviderType + "MM";
            string strClassName = strAssemblyName + ".DALMMBOMDoorCal";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMBOMDoorCal)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorCal
        #region MMBOMDoorDetail

        /// <summary>
        /// 创建MMBOMDoorDetail对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMDoorDetail CreateMMBOMDoorDetail()
        {
            string strAssemblyName = DBProviderType + "MM";
            // This class is separate from the adjust-price detail created earlier, even though
            // both regions are labelled MMBOMDoorDetail; this one yields
            // "ZENROVIO.DALMSSQLMM.DALMMBOMDoorDetail".
            string strClassName = strAssemblyName + ".DALMMBOMDoorDetail";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMBOMDoorDetail)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorDetail
        #region MMBOMDoorFormula

        /// <summary>
        /// 创建MMBOMDoorFormula对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMDoorFormula CreateMMBOMDoorFormula()
        {
            string strAssemblyName = DBProviderType + "MM";
            string strClassName = strAssemblyName + ".DALMMBOMDoorFormula";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            // The cast here is to IDALMMBOMDoorFormula, not to the adjust-price formula interface,
            // so each of the two formula factories checks a different contract.
            return (IDALMMBOMDoorFormula)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorFormula
        #region MMBOMDoorFormulaDetail

        /// <summary>
        /// 创建MMBOMDoorFormulaDetail对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMDoorFormulaDetail CreateMMBOMDoorFormulaDetail()
        {
            string strAssemblyName = DBProviderType + "MM";
            // This resolves to "ZENROVIO.DALMSSQLMM.DALMMBOMDoorFormulaDetail", a third detail
            // class next to the two door-detail classes above.
            string strClassName = strAssemblyName + ".DALMMBOMDoorFormulaDetail";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMBOMDoorFormulaDetail)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorFormulaDetail
        #region MMBOMDoorHeaderAndPram

        /// <summary>
        /// 创建MMBOMDoorHeaderAndPram对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMDoorHeaderAndPram CreateMMBOMDoorHeaderAndPram()
        {
            string strAssemblyName = DBProviderType + "MM";
            // CreateInstance matches this string case-sensitively, so "DALMMBOMDoorHeaderAndPram"
            // must match the declared class name letter for letter; the same holds for
            // "DALMMBOMHeaderAndPram" in CreateMMBOMHeaderAndPram.
            string strClassName = strAssemblyName + ".DALMMBOMDoorHeaderAndPram";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMBOMDoorHeaderAndPram)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorHeaderAndPram
        #region MMBOMDoorHeaderParm

        /// <summary>
        /// 创建MMBOMDoorHeaderParm对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMDoorHeaderParm CreateMMBOMDoorHeaderParm()
        {
            string strAssemblyName = DBProviderType + "MM";
            string strClassName = strAssemblyName + ".DALMMBOMDoorHeaderParm";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMBOMDoorHeaderParm)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorHeaderParm
        #region MMBOMDoorHeaderParmValueLimit

        /// <summary>
        /// 创建MMBOMDoorHeaderParmValueLimit对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMDoorHeaderParmValueLimit CreateMMBOMDoorHeaderParmValueLimit()
        {
            string strAssemblyName = DBProviderType + "MM";
            // Adding a new table class needs only another method of this shape: a class name
            // inside the MM assembly and a cast to its interface. The class needs no registration
            // anywhere else.
            string strClassName = strAssemblyName + ".DALMMBOMDoorHeaderParmValueLimit";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMBOMDoorHeaderParmValueLimit)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorHeaderParmValueLimit
        #region MMBOMDoorParm

        /// <summary>
        /// 创建MMBOMDoorParm对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMDoorParm CreateMMBOMDoorParm()
        {
            string strAssemblyName = DBProviderType + "MM";
            string strClassName = strAssemblyName + ".DALMMBOMDoorParm";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            // This cast is the only check that the loaded class implements IDALMMBOMDoorParm;
            // nothing verifies it earlier.
            return (IDALMMBOMDoorParm)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorParm
        #region MMBOMDoorParmGoupDetail

        /// <summary>
        /// 创建MMBOMDoorParmGoupDetail对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMDoorParmGoupDetail CreateMMBOMDoorParmGoupDetail()
        {
            string strAssemblyName = DBProviderType + "MM";
            // This resolves to "ZENROVIO.DALMSSQLMM.DALMMBOMDoorParmGoupDetail"; the names are
            // used as declared, "Goup" included, and must match the target class exactly.
            string strClassName = strAssemblyName + ".DALMMBOMDoorParmGoupDetail";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMBOMDoorParmGoupDetail)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorParmGoupDetail
        #region MMBOMDoorParmGoupHeader

        /// <summary>
        /// 创建MMBOMDoorParmGoupHeader对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMDoorParmGoupHeader CreateMMBOMDoorParmGoupHeader()
        {
            string strAssemblyName = DBProviderType + "MM";
            string strClassName = strAssemblyName + ".DALMMBOMDoorParmGoupHeader";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMBOMDoorParmGoupHeader)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorParmGoupHeader
        #region MMBOMDoorParmValueLimit

        /// <summary>
        /// 创建MMBOMDoorParmValueLimit对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMDoorParmValueLimit CreateMMBOMDoorParmValueLimit()
        {
            string strAssemblyName = DBProviderType + "MM";
            // This gives "ZENROVIO.DALMSSQLMM.DALMMBOMDoorParmValueLimit", which is distinct from
            // DALMMBOMDoorHeaderParmValueLimit created by the method before CreateMMBOMDoorParm.
            string strClassName = strAssemblyName + ".DALMMBOMDoorParmValueLimit";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMBOMDoorParmValueLimit)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorParmValueLimit
        #region MMBOMDoorSNFormula

        /// <summary>
        /// 创建MMBOMDoorSNFormula对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMDoorSNFormula CreateMMBOMDoorSNFormula()
        {
            string strAssemblyName = DBProviderType + "MM";
            // This resolves to "ZENROVIO.DALMSSQLMM.DALMMBOMDoorSNFormula".
            string strClassName = strAssemblyName + ".DALMMBOMDoorSNFormula";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMBOMDoorSNFormula)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorSNFormula
        #region MMBOMDoorWPPicture

        /// <summary>
        /// 创建MMBOMDoorWPPicture对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMDoorWPPicture CreateMMBOMDoorWPPicture()
        {
            string strAssemblyName = DBProviderType + "MM";
            // The three WPPicture factories, for the picture, its detail and its parameters,
            // differ only in the suffix after "DALMMBOMDoorWPPicture".
            string strClassName = strAssemblyName + ".DALMMBOMDoorWPPicture";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMBOMDoorWPPicture)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorWPPicture
        #region MMBOMDoorWPPictureDetail

        /// <summary>
        /// 创建MMBOMDoorWPPictureDetail对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMDoorWPPictureDetail CreateMMBOMDoorWPPictureDetail()
        {
            string strAssemblyName = DBProviderType + "MM";
            string strClassName = strAssemblyName + ".DALMMBOMDoorWPPictureDetail";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMBOMDoorWPPictureDetail)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorWPPictureDetail
        #region MMBOMDoorWPPictureParm

        /// <summary>
        /// 创建MMBOMDoorWPPictureParm对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMDoorWPPictureParm CreateMMBOMDoorWPPictureParm()
        {
            string strAssemblyName = DBProviderType + "MM";
            string strClassName = strAssemblyName + ".DALMMBOMDoorWPPictureParm";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMBOMDoorWPPictureParm)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMDoorWPPictureParm
        #region MMBOMHeaderAndPram

        /// <summary>
        /// 创建MMBOMHeaderAndPram对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMHeaderAndPram CreateMMBOMHeaderAndPram()
        {
            string strAssemblyName = DBProviderType + "MM";
            // This builds "ZENROVIO.DALMSSQLMM.DALMMBOMHeaderAndPram"; it has no "Door" in its
            // name, unlike DALMMBOMDoorHeaderAndPram above.
            string strClassName = strAssemblyName + ".DALMMBOMHeaderAndPram";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMBOMHeaderAndPram)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMHeaderAndPram
        #region MMBOMHeaderCal

        /// <summary>
        /// 创建MMBOMHeaderCal对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMBOMHeaderCal CreateMMBOMHeaderCal()
        {
            string strAssemblyName = DBProviderType + "MM";
            // This resolves to "ZENROVIO.DALMSSQLMM.DALMMBOMHeaderCal", the header counterpart of
            // the class built by CreateMMBOMDoorCal.
            string strClassName = strAssemblyName + ".DALMMBOMHeaderCal";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMBOMHeaderCal)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMBOMHeaderCal
        #region DALMMChildBOMDoorHeader

        /// <summary>
        /// 创建DALMMChildBOMDoorHeader对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMChildBOMDoorHeader CreateDALMMChildBOMDoorHeader()
        {
            string strAssemblyName = DBProviderType + "MM";
            // The method name carries a DAL prefix that most other factories here leave out, but
            // the class it builds follows the usual naming:
            // "ZENROVIO.DALMSSQLMM.DALMMChildBOMDoorHeader".
            string strClassName = strAssemblyName + ".DALMMChildBOMDoorHeader";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMChildBOMDoorHeader)oAssembly.CreateInstance(strClassName);
        }

        #endregion DALMMChildBOMDoorHeader
        #region DALMMChildBOMDoorDetail

        /// <summary>
        /// 创建DALMMChildBOMDoorDetail对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMChildBOMDoorDetail CreateDALMMChildBOMDoorDetail()
        {
            string strAssemblyName = DBProviderType + "MM";
            // This gives "ZENROVIO.DALMSSQLMM.DALMMChildBOMDoorDetail", the detail partner of the
            // child header above.
            string strClassName = strAssemblyName + ".DALMMChildBOMDoorDetail";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMChildBOMDoorDetail)oAssembly.CreateInstance(strClassName);
        }

        #endregion DALMMChildBOMDoorDetail

        #region DALMMItemBase

        /// <summary>
        /// 创建DALMMItemBase对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMItemBase CreateDALMMItemBase()
        {
            string strAssemblyName = DBProviderType + "MM";
            string strClassName = strAssemblyName + ".DALMMItemBase";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            // If the DALMMItemBase constructor throws, reflection wraps the exception in
            // TargetInvocationException, so callers see that type with the original as its inner
            // exception.
            return (IDALMMItemBase)oAssembly.CreateInstance(strClassName);
        }

        #endregion DALMMItemBase

        #region MMItemBaseMeterialPrice

        /// <summary>
        /// 创建MMItemBaseMeterialPrice对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMItemBaseMeterialPrice CreateMMItemBaseMeterialPrice()
        {
            string strAssemblyName = DBProviderType + "MM";
            string strClassName = strAssemblyName + ".DALMMItemBaseMeterialPrice";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            // This resolves to "ZENROVIO.DALMSSQLMM.DALMMItemBaseMeterialPrice", with the name
            // used exactly as the class declares it.
            return (IDALMMItemBaseMeterialPrice)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMItemBaseMeterialPrice

        #region 创建[DALMMItemCompany]实体对象
        /// <summary>
        /// 创建[DALMMItemCompany]实体对象
        /// </summary>
        public static IDALMMItemCompany CreateMMItemCompany()
        {
            string strAssemblyName = DBProviderType + "MM";
            // Its region label names [DALMMItemCompany] while the method name has no DAL prefix;
            // the class built is "ZENROVIO.DALMSSQLMM.DALMMItemCompany".
            string strClassName = strAssemblyName + ".DALMMItemCompany";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMItemCompany)oAssembly.CreateInstance(strClassName);
        }
        #endregion

        #region 创建[DALMMUOM]实体对象
        /// <summary>
        /// 创建[DALMMUOM]实体对象
        /// </summary>
        public static IDALMMUOM CreateDALMMUOM()
        {
            string strAssemblyName = DBProviderType + "MM";
            // This builds "ZENROVIO.DALMSSQLMM.DALMMUOM" and casts it to IDALMMUOM.
            string strClassName = strAssemblyName + ".DALMMUOM";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            return (IDALMMUOM)oAssembly.CreateInstance(strClassName);
        }
        #endregion

        #region MMItemBaseColorPrice

        /// <summary>
        /// 创建MMItemBaseColorPrice对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMItemBaseColorPrice CreateMMItemBaseColorPrice()
        {
            string strAssemblyName = DBProviderType + "MM";
            string strClassName = strAssemblyName + ".DALMMItemBaseColorPrice";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            // This resolves to "ZENROVIO.DALMSSQLMM.DALMMItemBaseColorPrice", a sibling of the
            // material-price class above.
            return (IDALMMItemBaseColorPrice)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMItemBaseColorPrice

        #region MMItemColorDoorNum

        /// <summary>
        /// 创建MMItemColorDoorNum对象(同时创建所有关联对象)
        /// 本方法会在内存中创建一个类的实例，并返回该实例的引用
        /// </summary>
        /// <returns></returns>
        public static IDALMMItemColorDoorNum CreateMMItemColorDoorNum()
        {
            string strAssemblyName = DBProviderType + "MM";
            // With the current prefix, the last factory resolves to
            // "ZENROVIO.DALMSSQLMM.DALMMItemColorDoorNum".
            string strClassName = strAssemblyName + ".DALMMItemColorDoorNum";
            Assembly oAssembly = Assembly.Load(strAssemblyName);
            // CreateInstance constructs a new object on every call, so objects returned by
            // separate calls are never the same instance and share no state set here.
            return (IDALMMItemColorDoorNum)oAssembly.CreateInstance(strClassName);
        }

        #endregion MMItemColorDoorNum
    }
}
