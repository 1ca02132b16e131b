/*
 * Builds inventory data-access objects by reflection. Each public static method loads the
 * ZENROVIO.DALMSSQLIM assembly by name, forms a full class name from the shared path field,
 * creates an instance and casts it to its ZENROVIO.IDALIM interface. The methods share no state
 * beyond the read-only path and need no call order. Every call returns a new object, so the caller
 * owns the instance it gets back.
 */
using System.Reflection;
using System.Runtime.CompilerServices;

using ZENROVIO.DALProfile;

using ZENROVIO.IDALIM;


namespace ZENROVIO.DALFactoryIM
{
    /// <summary>
    /// Static factory that creates each inventory data-access object by name from the SQL Server
    /// data-access assembly, so callers depend only on the interfaces in ZENROVIO.IDALIM and
    /// never reference the implementation assembly at compile time.
    /// </summary>
    public sealed class DataOpeartion
    {
        /// <summary>
        /// Base name shared by the data-access assemblies; every factory method appends "IM" to it,
        /// so the assembly loaded is always ZENROVIO.DALMSSQLIM, and class names are built as
        /// that name plus "." plus the class.
        /// </summary>
        private static readonly string path = "ZENROVIO.DALMSSQL";

        #region 库存
        /// <summary>
        /// 创建实例化库存期初
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALBalWarehouse CreateBalWarehouse()
        {
            // Loads the assembly by display name on every call. Once the assembly is in the
            // process, the runtime hands back the loaded one; if it cannot be found, Assembly.Load
            // throws instead of returning null.
            Assembly assembly = Assembly.Load(path + "IM");
            // Example: path is "ZENROVIO.DALMSSQL", so this yields
            // "ZENROVIO.DALMSSQLIM.DALBalWarehouse". The lookup is case-sensitive, so the name
            // must match the implementing class's namespace and name exactly.
            string className = path + "IM" + ".DALBalWarehouse";
            // Assembly.CreateInstance needs a public parameterless constructor. If no type of that
            // name exists it returns null, and the method then returns null rather than failing. A
            // type that does not implement the interface makes the cast throw
            // InvalidCastException.
            return (IDALBalWarehouse)(assembly.CreateInstance(className));
        }
        #endregion

        #region  区间期
        /// <summary>
        /// NoInlining, as on every factory method here, stops the JIT from inlining the method, so
        /// it always runs as its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALFDFiscalPeriod CreateFDFiscalPeriod()
        {
            Assembly assembly = Assembly.Load(path + "IM");
            string className = path + "IM" + ".DALFDFiscalPeriod";
            return (IDALFDFiscalPeriod)(assembly.CreateInstance(className));
        }
        #endregion

        #region 货位基础档案
        /// <summary>
        /// 创建实例化货位基础档案
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALIMLocation CreateIMLocation()
        {
            Assembly assembly = Assembly.Load(path + "IM");
            string className = path + "IM" + ".DALIMLocation";
            return (IDALIMLocation)(assembly.CreateInstance(className));
        }
        #endregion

        #region  安全储量维护器
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALIMSafeStockQtyGen CreateIMSafeStockQtyGen()
        {
            Assembly assembly = Assembly.Load(path + "IM");
            string className = path + "IM" + ".DALIMSafeStockQtyGen";
            return (IDALIMSafeStockQtyGen)(assembly.CreateInstance(className));
        }
        #endregion

        #region 转库单
        /// <summary>
        /// 创建实例化转库单表头
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALIMTranslationHeader CreateIMTranslationHeader()
        {
            Assembly assembly = Assembly.Load(path + "IM");
            string className = path + "IM" + ".DALIMTranslationHeader";
            return (IDALIMTranslationHeader)(assembly.CreateInstance(className));
        }
        #endregion

        #region 仓库维护
        /// <summary>
        /// 创建实例化仓库基础档案
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALIMWarehouse CreateIMWarehouse()
        {
            Assembly assembly = Assembly.Load(path + "IM");
            string className = path + "IM" + ".DALIMWarehouse";
            return (IDALIMWarehouse)(assembly.CreateInstance(className));
        }
        #endregion

        #region 物品进销日报表
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALItemInOutDailyReport CreateItemInOutDailyReport()
        {
            Assembly assembly = Assembly.Load(path + "IM");
            string className = path + "IM" + ".DALItemInOutDailyReport";
            return (IDALItemInOutDailyReport)(assembly.CreateInstance(className));
        }
        #endregion

        #region 记账材料控制单
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALPurchaseMeterialControl CreatePurchaseMeterialControl()
        {
            // The class name keeps the spelling Meterial, so the implementing class must be named
            // DALPurchaseMeterialControl to be found.
            Assembly assembly = Assembly.Load(path + "IM");
            string className = path + "IM" + ".DALPurchaseMeterialControl";
            return (IDALPurchaseMeterialControl)(assembly.CreateInstance(className));
        }
        #endregion

        #region 库存单据行
        /// <summary>
        /// 创建实例化库存单据明细
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALStockBillDetail CreateStockBillDetail()
        {
            // Stock bill detail objects come from here and their headers from
            // CreateIMStockBillHeader. These are two separate instances, and the factory does not
            // link them.
            Assembly assembly = Assembly.Load(path + "IM");
            string className = path + "IM" + ".DALStockBillDetail";
            return (IDALStockBillDetail)(assembly.CreateInstance(className));
        }
        #endregion

        #region 库存单据表头
        /// <summary>
        /// 创建实例化库存单据表头
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALStockBillHeader CreateIMStockBillHeader()
        {
            Assembly assembly = Assembly.Load(path + "IM");
            // Unlike the method name, the class name has no IM in it, so this builds
            // "ZENROVIO.DALMSSQLIM.DALStockBillHeader".
            string className = path + "IM" + ".DALStockBillHeader";
            return (IDALStockBillHeader)(assembly.CreateInstance(className));
        }
        #endregion

        #region 库存盘点单(项目)行
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALStockCheckDetail CreateStockCheckDetail()
        {
            Assembly assembly = Assembly.Load(path + "IM");
            string className = path + "IM" + ".DALStockCheckDetail";
            return (IDALStockCheckDetail)(assembly.CreateInstance(className));
        }
        #endregion

        #region 库存盘点单(项目)账面
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDALStockCheckHeader CreateStockCheckHeader()
        {
            Assembly assembly = Assembly.Load(path + "IM");
            // As in the other methods, the class name is joined to path by plain concatenation. If
            // the implementing class is renamed, this call returns null instead of throwing.
            string className = path + "IM" + ".DALStockCheckHeader";
            return (IDALStockCheckHeader)(assembly.CreateInstance(className));
        }
        #endregion

    }
}
