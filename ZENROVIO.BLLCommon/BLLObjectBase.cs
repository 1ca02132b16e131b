using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLCommon
{
    /// <summary>
    /// The base of the BLL classes. A request names an SP code and carries its values as the columns of a
    /// table ("IN", one call a row); OnGetSPTypeMethod names the public method that serves the code, whose
    /// parameters after the DALExecuteArgs are bound by name (column "Name" or "@Name") from the row. The
    /// method leaves its result in args.SelectResult; its out/ref parameters come back as the columns
    /// "@Name" of the output table, a row for each request row.
    /// </summary>
    public abstract class BLLObjectBase
    {
        public const string OutputTableName = "OUT";

        /// <summary>The name of the public method that serves the code; "" when the class does not serve it.
        /// A class that maps the code as an SPType member overrides the SPType form instead.</summary>
        protected virtual string OnGetSPTypeMethod(int iSPType)
        {
            return OnGetSPTypeMethod((SPType)iSPType);
        }

        protected virtual string OnGetSPTypeMethod(SPType iSPType)
        {
            return string.Empty;
        }

        public string GetSPTypeMethod(int spType)
        {
            return OnGetSPTypeMethod(spType);
        }

        /// <summary>Runs the method named for spType once for each row of input (once with no values when
        /// input has no rows) and returns the out/ref values as a table named OUT in a DataSet.</summary>
        public DataSet Execute(int spType, DALExecuteArgs args, DataTable input)
        {
            string methodName = OnGetSPTypeMethod(spType);
            if (string.IsNullOrEmpty(methodName))
                throw new NotSupportedException(GetType().FullName + " serves no method for SP code " + spType + ".");
            MethodInfo method = FindMethod(methodName, input);
            ParameterInfo[] ps = method.GetParameters();

            DataTable output = new DataTable(OutputTableName);
            foreach (ParameterInfo p in ps)
                if (p.ParameterType.IsByRef)
                    output.Columns.Add("@" + p.Name, typeof(object));

            List<DataRow> rows = input == null ? new List<DataRow>() : input.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
            if (rows.Count == 0) rows.Add(null);
            foreach (DataRow row in rows)
            {
                object[] values = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                    values[i] = BindParameter(ps[i], args, row);
                object returned;
                try
                {
                    returned = method.Invoke(this, values);
                }
                catch (TargetInvocationException ex)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                    throw;
                }
                if (args.SelectResult == null)
                {
                    if (returned is DataTable) args.SelectResult = (DataTable)returned;
                    else if (returned is DataView) args.SelectResult = ((DataView)returned).ToTable();
                }
                if (output.Columns.Count > 0)
                {
                    DataRow outRow = output.NewRow();
                    for (int i = 0; i < ps.Length; i++)
                        if (ps[i].ParameterType.IsByRef)
                            outRow["@" + ps[i].Name] = ToDbValue(values[i]);
                    output.Rows.Add(outRow);
                }
            }
            DataSet result = new DataSet();
            result.Tables.Add(output);
            return result;
        }

        /// <summary>The public method of that name; of several, the one with the most parameters the input names.</summary>
        private MethodInfo FindMethod(string name, DataTable input)
        {
            MethodInfo[] candidates = GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.Name == name).ToArray();
            if (candidates.Length == 0)
                throw new MissingMethodException(GetType().FullName, name);
            return candidates.OrderByDescending(m => m.GetParameters().Count(p => FindColumn(input, p.Name) != null))
                .ThenBy(m => m.GetParameters().Length).First();
        }

        private static DataColumn FindColumn(DataTable input, string name)
        {
            if (input == null) return null;
            DataColumn c = input.Columns[name];
            return c ?? input.Columns["@" + name];
        }

        private static object BindParameter(ParameterInfo p, DALExecuteArgs args, DataRow row)
        {
            Type type = p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
            if (type == typeof(DALExecuteArgs)) return args;
            DataColumn column = row == null ? null : FindColumn(row.Table, p.Name);
            object cell = column == null ? DBNull.Value : row[column];
            if (p.IsOut) return null;
            if (typeof(ITSDbType).IsAssignableFrom(type))
            {
                ITSDbType value = (ITSDbType)Activator.CreateInstance(type);
                value.SetValueWithObject(cell);
                return value;
            }
            if (cell is DBNull)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(cell)) return cell;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            return target.IsEnum ? Enum.ToObject(target, cell) : Convert.ChangeType(cell, target, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static object ToDbValue(object value)
        {
            ITSDbType wrapped = value as ITSDbType;
            if (wrapped != null) return wrapped.DbValue;
            return value ?? DBNull.Value;
        }

        /// <summary>The user the request runs for.</summary>
        protected string GetLoginName(DALExecuteArgs args)
        {
            return args.LoginName;
        }

        /// <summary>Runs the method in one transaction on the request's database (DBHelper.ExecInTrans).</summary>
        protected void ExecuteInTransaction(DALExecuteArgs args, DBHelper.ExecInTransDelegate method)
        {
            DBHelper.ExecInTrans(args, method);
        }

        /// <summary>Runs a batch of SQL commands, the delegate, in one transaction.</summary>
        protected void RaiseBatchSQLCommand(DALExecuteArgs args, DBHelper.ExecInTransDelegate method)
        {
            DBHelper.ExecInTrans(args, method);
        }

        /// <summary>The BLL object that serves the code (through the registry).</summary>
        protected object GetBLL(int spType)
        {
            return BLLHelper.RaiseGetBLLObjectEvent(spType);
        }

        /// <summary>The BLL object that serves the code (through the registry), under the names the subclasses call.</summary>
        protected object GetBLLObject(int spType) { return BLLHelper.RaiseGetBLLObjectEvent(spType); }
        protected object GetBllObject(int spType) { return BLLHelper.RaiseGetBLLObjectEvent(spType); }
        protected object RaiseGetBLLObject(int spType) { return BLLHelper.RaiseGetBLLObjectEvent(spType); }
        protected object RaiseGetBllObject(int spType) { return BLLHelper.RaiseGetBLLObjectEvent(spType); }

        /// <summary>The method's result set, returned to the caller of the request.</summary>
        protected void SetSelectResult(DALExecuteArgs args, DataTable table)
        {
            args.SelectResult = table;
        }

        /// <summary>Runs the method in one transaction (DBHelper.ExecInTrans).</summary>
        protected void ExecInTrans(DALExecuteArgs args, DBHelper.ExecInTransDelegate method)
        {
            DBHelper.ExecInTrans(args, method);
        }

        /// <summary>
        /// The DAL object of this BLL class: what the part's DAL factory (ZENROVIO.DALFactory{part}.DataOpeartion,
        /// part = the namespace after "ZENROVIO.BLL") creates under the class's name without "BLL"
        /// (BLLRPCurrent -> DataOpeartion.CreateRPCurrent()); null when the factory has no such method.
        /// </summary>
        protected object m_SPData
        {
            get
            {
                string ns = GetType().Namespace ?? "";
                string name = GetType().Name;
                if (!ns.StartsWith("ZENROVIO.BLL") || !name.StartsWith("BLL")) return null;
                string factoryName = "ZENROVIO.DALFactory" + ns.Substring("ZENROVIO.BLL".Length) + ".DataOpeartion";
                foreach (AssemblyName reference in GetType().Assembly.GetReferencedAssemblies())
                {
                    Type factory = Assembly.Load(reference).GetType(factoryName, false);
                    if (factory == null) continue;
                    MethodInfo create = factory.GetMethod("Create" + name.Substring(3), BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
                    return create == null ? null : create.Invoke(null, null);
                }
                return null;
            }
        }

        /// <summary>A construction hook of the instance; nothing in the files shows more.</summary>
        protected void InitializeInstance(object instance) { }

        /// <summary>The DAL object of the named class ("ZENROVIO.DALMSSQLSN.DALInvoiceSN"), created from the assembly its
        /// namespace names, as the parts' DataOpeartion factories do; null when that assembly lacks it.</summary>
        protected object GetDAL(string dalClass)
        {
            string assemblyName = dalClass.Substring(0, dalClass.LastIndexOf('.'));
            return Assembly.Load(assemblyName).CreateInstance(dalClass);
        }

        /// <summary>The same hook under the names PT's and IM's constructors call it; nothing in the files shows more.</summary>
        protected void CreateObject(object instance) { }
        protected void RaiseInitDALEvent(object instance) { }
        protected void InitCommDataObj(object instance) { }
        protected void SetCommonProperty(object instance) { }
        protected void Initiate(object instance) { }
        // The constructor hooks the MM classes call under obfuscated names (ec/dl/du(this)).
        protected void ec(object instance) { }
        protected void dl(object instance) { }
        protected void du(object instance) { }
        // The same hook under the name SM's BLLSMReceiveAmountDetailSourceDetail calls (abm(this)).
        protected void abm(object instance) { }
        // The same hook under the names MM's BLLMMBOMDoorSNFormula/BLLMMBOMDoorParmGoupHeader and BLLMMBOMDoorFormulaDetail call.
        protected void OnLogSQLHandle(object instance) { }
        protected void InitBLLInstance(object instance) { }

        /// <summary>The initialisation the SB and BD constructors run first; nothing in the files shows more.</summary>
        public virtual void Init() { }
        protected void InitNoSqlServer() { }

        /// <summary>The base initialisation a subclass runs first in its constructor.</summary>
        protected void OnInitBLLObject() { }

        /// <summary>The base initialisation of the BD/SB objects.</summary>
        protected void InitBLLSB() { }

        /// <summary>Whether the object runs in the client; the BLL objects run in the server host.</summary>
        protected bool IsClient { get { return false; } }

        /// <summary>The DAL object of the named object ("BLLBDNCode" or "DALBDNCode": DALBDNCode) as BD's formula
        /// import asks for it: the MM and NCode objects it names are BD's DAL classes, the WP ones WP's.</summary>
        protected object CreateMMDAL(string name) { return GetDAL("ZENROVIO.DALMSSQLBD.DAL" + name.Substring(3)); }
        protected object CreateNDAL(string name) { return GetDAL("ZENROVIO.DALMSSQLBD.DAL" + name.Substring(3)); }
        protected object CreateWPDAL(string name) { return GetDAL("ZENROVIO.DALMSSQLWP.DAL" + name.Substring(3)); }

        /// <summary>The configuration hook RP's constructors run first; nothing in the files shows more.</summary>
        protected void AddConfigProvider() { }

        /// <summary>The prefix of the method names a class maps its codes to, as RP's constructors set it.</summary>
        protected string SPTypeNamePrefix { get; set; }
        // The same construction hook under the names the WP classes call it (InitializeSP, ReflectionObject, Init(this),
        // InitializationWhenIsInFramework, SetServiceNameValue, Configure, SCInit, the obfuscated dpl/dpu); nothing in the files shows more.
        protected void InitializeSP(object instance) { }
        protected void SCInit() { }
        protected void ReflectionObject(object instance) { }
        protected void Init(object instance) { }
        protected void InitializationWhenIsInFramework() { }
        protected void SetServiceNameValue(object instance) { }
        public static void Configure(object instance) { }
        protected void dpl(object instance) { }
        protected void dpu(object instance) { }
        /// <summary>Whether the object works on the database (WP's lattice classes create their DAL only then): the
        /// server's BLL objects always do.</summary>
        protected bool IsUseDB() { return true; }
        /// <summary>The user's right check WP's program classes run when built outside the server; what it checks is
        /// in no file.</summary>
        protected void CheckRight()
        {
            throw new NotSupportedException("The user right check of this object is not available.");
        }
        /// <summary>Set when a caller's transaction is in use; WP's door-struct classes then open none of their own.</summary>
        protected bool bIsOuterTransaction;
        /// <summary>The object's own transaction (set, never read, by the WP door-struct classes).</summary>
        protected object iDalTransaction;
        /// <summary>The statements run in the caller's transaction (DBHelper.ExecInTrans): no separate transaction object.</summary>
        protected object CreateDalTransaction() { return null; }
        /// <summary>The object's cache context (WP's BLLWPItemWindowSetting sets it when its cache flag is on).</summary>
        protected object mCacheContext;
    }
}
