using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using DataAccess = ZENROVIO.DALFactoryWP.DataOpeartion;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// Lost pieces of BLLWPWindowHeader: the fields and the small framework-call helpers that the
    /// split files assign and call but that no file declares, declared from their use.
    /// </summary>
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        // bill settings read by CalceRoundData (.13): colour texts, default glass ids, flags
        private string cle = "";
        private string clf = "";
        private string clg = "";
        private string cln = "";
        private string clb = "";
        private string clc = "";
        private bool clk;
        private bool cll;
        private long clh;
        private long cli;
        private long clj;
        private int clm;
        private decimal clo;
        private int clp;
        private int clq;
        private long ckw;
        private int ckx;
        private bool ckv;
        private bool ckt;
        private bool cks;

        // caches filled and read by the pieces
        private Dictionary<string, DataRow> cjo = new Dictionary<string, DataRow>();
        private Dictionary<string, ParamCodeInfo> ckm = new Dictionary<string, ParamCodeInfo>();
        private Dictionary<string, ParamCodeInfo> ckl = new Dictionary<string, ParamCodeInfo>();
        private Dictionary<string, ParamCodeInfo> ckn = new Dictionary<string, ParamCodeInfo>();
        private Dictionary<string, ParamCodeInfo> cko = new Dictionary<string, ParamCodeInfo>();
        private Dictionary<string, ParamCodeInfo> m_dicBaseParam = new Dictionary<string, ParamCodeInfo>();
        private List<string> ckp = new List<string>();
        private Dictionary<long, string> ckq = new Dictionary<long, string>();
        private Dictionary<string, string> ckr = new Dictionary<string, string>();
        private Dictionary<string, int> ckj = new Dictionary<string, int>();
        private Dictionary<long, DataTable> cjm = new Dictionary<long, DataTable>();
        private Dictionary<int, long> cjj = new Dictionary<int, long>();
        private static Dictionary<int, DataRow> cjy;
        private Dictionary<string, int> mDoorIndexes = new Dictionary<string, int>();
        private Dictionary<string, int> mSashPressInstallTypes = new Dictionary<string, int>();
        private Dictionary<string, int> mScreenPressInstallTypes = new Dictionary<string, int>();
        private Dictionary<string, DataRow> dicWPLeafRow = new Dictionary<string, DataRow>();
        private Dictionary<long, DataTable> dicWPUnitFormulaCache = new Dictionary<long, DataTable>();
        private DataRow ckg;
        private DataRow cjz;
        private DataTable cka;
        private DataTable ckb;
        private DataTable ckc;
        private DataTable cky;
        private DataTable reCalFittingTypeTable;
        private DataView cji;
        private DataView cju;
        private DataView cjv;
        private DataView cjs;
        private DataView cjr;
        private DataView cjx;
        private DataView cjt;
        private DataView cjw;
        private DataView mSeriesMaterialView;
        private DataView mSeriesBindDetailView;
        private DataView slidingModelView;
        private DataView mDvSysParm;

        // the current product's values
        private int mInvoiceDetailID;
        private bool mIsWPDoubleGlass;
        private bool mIsFlexible;
        private bool m_bB18Flag;
        private bool isMergeGlassStruct;
        private bool _blLanguageRegion;
        private long mDoubleGlassNCodeID;
        private long mInnerGlassNCodeID;
        private long mOuterGlassNCodeID;
        private decimal mGlassSpaceWidth;
        private int ProductSort;

        // data-access objects under their short names
        private IDALWPWindowHeader cis = (IDALWPWindowHeader)DataAccess.CreateWPWindowHeader();
        private IDALWPWindowHeader wpCalculateDal = (IDALWPWindowHeader)DataAccess.CreateWPWindowHeader();
        private IDALWPFactorySeries cja = (IDALWPFactorySeries)DataAccess.CreateWPFactorySeries();
        private IDALWPFactorySeriesParmValue cix = (IDALWPFactorySeriesParmValue)DataAccess.CreateWPFactorySeriesParmValue();
        private IDALWPFactoryProductSetting ciz = (IDALWPFactoryProductSetting)DataAccess.CreateWPFactoryProductSetting();
        private IDALWPUnitFormula wpUnitFormulaDal = (IDALWPUnitFormula)DataAccess.CreateWPUnitFormula();
        private IDALWPWindowHeader mFactorySeriesStruct = (IDALWPWindowHeader)DataAccess.CreateWPWindowHeader();
        private IDALWPFactorySeries mSMInvoiceDetail = (IDALWPFactorySeries)DataAccess.CreateWPFactorySeries();
        private IDALWPFactorySeries doorFanMaterialSetDal = (IDALWPFactorySeries)DataAccess.CreateWPFactorySeries();

        // framework calls the pieces make through short-named helpers
        private static object cph(DataRow row, string column) { return row[column]; }
        private static void cpm(DataRow row, string column, object value) { row[column] = value; }
        private static DataTable cpy(DataRow row) { return row.Table; }
        private static DataColumnCollection cpz(DataTable table) { return table.Columns; }
        private static bool cqa(DataColumnCollection columns, string name) { return columns.Contains(name); }
        private static DataRowCollection cpe(DataTable table) { return table.Rows; }
        private static object cpt(IEnumerable items) { return items.GetEnumerator(); }
        private static bool cpx(IEnumerator items) { return items.MoveNext(); }
        private static object cpu(IEnumerator items) { return items.Current; }
        private static int cpf(DataRowCollection rows) { return rows.Count; }
        private static DataRow cpg(DataRowCollection rows, int index) { return rows[index]; }
        private static void cpi(IDisposable item) { item.Dispose(); }
        private static string cpv(string text, char[] chars) { return text.Trim(chars); }
        private static object cpw(string text) { return text.ToUpper(); }
        private static bool cqb(string a, string b) { return a == b; }
        private static object cqc(ParamCodeInfo info) { return info.Copy(); }
        private static bool cqq(string text) { return string.IsNullOrEmpty(text); }
        private static bool crh(string text, string value) { return text.StartsWith(value); }
        private static bool cqt(string a, string b) { return a != b; }
        private static bool cqk(string a, string b) { return a == b; }
        private static object cqh(string a, string b, string c) { return a + b + c; }
        private static object cqy(object[] parts) { return string.Concat(parts); }
        private static decimal cra(decimal a, decimal b) { return a + b; }
        private static bool cqz(decimal a, decimal b) { return a != b; }
        private static bool cre(decimal a, decimal b) { return a == b; }
        private static object cri(object value) { return value.ToString(); }
        private static object cqf(DataTable table) { return new DataView(table); }
        private static object cpl(DataTable table) { return table.NewRow(); }
        private static void cpn(DataRowCollection rows, DataRow row) { rows.Add(row); }
        private static void cpp(DataView view, string filter) { view.RowFilter = filter; }
        private static string cqg(string text, object value) { return text + value; }
        private static int cpq(DataView view) { return view.Count; }
        private static DataRowView cpr(DataView view, int index) { return view[index]; }
        private static object cps(DataRowView row, string column) { return row[column]; }
        private static object crv(DataTable table, string filter) { return table.Select(filter); }
        private static object csv(DataTable table) { return table.Copy(); }
        private static string csw(DataColumn column) { return column.ColumnName; }
        private static Type csx(DataColumn column) { return column.DataType; }
        private static void csp(DataColumnCollection columns, string name, Type type) { columns.Add(name, type); }
    }
}
