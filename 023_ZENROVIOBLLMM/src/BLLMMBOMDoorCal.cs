/*
 * Builds the formulas for one child BOM of a wooden door and hands them to the data layer for
 * evaluation. The constructor gets data-access objects from a factory and business objects from
 * the base class's GetBLL. OnGetSPTypeMethod maps numeric type codes to method names such as
 * CalByChildBOM. CalByChildBOM gathers parameter names from the parameter table plus four fixed
 * defaults. For each detail row it then parses that row's formulas against those names and writes
 * the results back, and finally passes the collected parameter dictionary to GenFormulaParmValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.IBLLMM;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IDALMM;
using ZENROVIO.IBLLBL;
using ZENROVIO.IBLLWP;
using BatchProcessing;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 计算木门BOM
    /// </summary>
    public partial class BLLMMBOMDoorCal : BLLObjectBase, IBLLMMBOMDoorCal
    {
        /// <summary>
        /// These objects are set once in the constructor and shared by every call. CalByChildBOM
        /// uses mMMBOMDoorParm, mMMBOMDoorCal and mMMChildBOMDoorDetail.
        /// </summary>
        public IDALMMBOMDoorCal mMMBOMDoorCal;
        public IDALMMBOMDoorSNFormula mMMBOMDoorSNFormula;
        public IDALMMBOMDoorParm mMMBOMDoorParm;
        public IBLLMMBOMDoorDetailImage mIBLLMMBOMDoorDetailImage;
        public IDALMMChildBOMDoorDetail mMMChildBOMDoorDetail;
        public IDALMMBOMDoorHeaderAndPram mMMBOMDoorHeaderAndPram;
        private List<string> Messages;
        private IBLLWPFormula WpFormula;
        private RowBatchProcessor Guard;
        private Stack<int> IndexStack;
        private List<Exception> Exceptions;

        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public BLLMMBOMDoorCal()
            : base()
        {
            //构造通用类
            this.mMMBOMDoorCal = ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMBOMDoorCal();
            this.mMMBOMDoorSNFormula = ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMBOMDoorSNFormula();
            this.mMMBOMDoorParm = ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMBOMDoorParm();
            // The cast throws InvalidCastException if GetBLL returns an object of another type for
            // this key; the same holds for WpFormula below.
            this.mIBLLMMBOMDoorDetailImage = (IBLLMMBOMDoorDetailImage)this.GetBLL(BDBllClassDef.IBLLMMBOMDoorDetailImageKey);
            this.mMMChildBOMDoorDetail = ZENROVIO.DALFactoryMM.DataOpeartion.CreateDALMMChildBOMDoorDetail();
            this.mMMBOMDoorHeaderAndPram = ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMBOMDoorHeaderAndPram();
            this.Messages = new List<string>();
            this.WpFormula = (IBLLWPFormula)this.GetBLL(BDBllClassDef.IBLLWPFormula);
            this.IndexStack = new Stack<int>();
            this.Exceptions = new List<Exception>();
        }
        #endregion

        #region 顶级方法
        /// <summary>
        /// 取数据库参数设置，报价那边
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sp;
            // Maps a numeric type code to the name of the method to run; 1001602 gives
            // "CalByChildBOM", the method below. Any code not listed yields an empty string rather
            // than an exception.
            switch (iSPType)
            {
                case 1001603:
                    sp = "GetChildItemAnalog";
                    break;
                case 1001601:
                    sp = "GenComputeFormula";//生成木门BOM公式
                    break;
                case 1001600:
                    sp = ("CalByBOM");
                    break;
                case 1001602:
                    sp = ("CalByChildBOM");
                    break;
                case 1001604:
                    sp = ("GetCobomChildItemAnalog");
                    break;
                default:
                    sp = "";
                    break;
            }
            return sp;
        }
        #endregion

        #region 计算木门子BOM
        /// <summary>
        /// 计算木门子BOM
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ChildBOMDoorHeaderID"></param>
        public void CalByChildBOM(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ChildBOMDoorHeaderID)
        {
            //用来生成所需要的计算公式
            Dictionary<string, ParmCodeInfo> dict = new Dictionary<string, ParmCodeInfo>();
            //用来生成所需要的参数列表
            List<string> nameList = new List<string>();
            //得到所有木门表基础参数，预先定义的参数，得不到的参数给个默认值
            using (DataTable bomDoorParmTable = mMMBOMDoorParm.GetAllParm(args))
            {
                // Each row contributes one parameter name, trimmed at the end and upper-cased, so
                // "width " and "WIDTH" become the same key.
                foreach (DataRow row in bomDoorParmTable.Rows)
                {
                    string parmCode;
                    ParmCodeInfo pmInfo;
                    parmCode = row["BOMParmCode"].ToString().TrimEnd().ToUpper();
                    // For a repeated code the first row wins and later ones are skipped, so
                    // dict.Add cannot throw here and nameList holds no repeats.
                    if (dict.ContainsKey(parmCode))
                        continue;
                    nameList.Add(parmCode);
                    // The code doubles as the parameter name and the DB type comes from
                    // DoorParmDBType. No default value is given, unlike the fixed entries below.
                    pmInfo = new ParmCodeInfo(parmCode, Convert.ToInt32(row["DoorParmDBType"]), parmCode, "", "");
                    dict.Add(parmCode, pmInfo);
                }
            }
            // These four fixed parameters are BigInt with default "1", and each is added to both
            // dict and nameList. Formulas can therefore name them even when the parameter table
            // has no row for them.
            dict.Add("WINFN", new ParmCodeInfo("WINFN", (int)CalculateParmCodeDBTypeEnum.BigInt, "WINFN", "1", ""));
            #region 木门默认公式
            nameList.Add("WINFN");
            dict.Add("WINAN", new ParmCodeInfo("WINAN", (int)CalculateParmCodeDBTypeEnum.BigInt, "WINAN", "1", ""));
            nameList.Add("WINAN");
            dict.Add("WINGLSQTY", new ParmCodeInfo("WINGLSQTY", (int)CalculateParmCodeDBTypeEnum.BigInt, "WINGLSQTY", "1", ""));
            nameList.Add("WINGLSQTY");
            dict.Add("WINGAZQTY", new ParmCodeInfo("WINGAZQTY", (int)CalculateParmCodeDBTypeEnum.BigInt, "WINGAZQTY", "1", ""));
            nameList.Add("WINGAZQTY");
            #endregion
            //该对象根据组合主键得到一个子木门BOM的数据
            //生成动态公式和参数
            using (DataTable doorChildBOMDetail = mMMBOMDoorCal.GetChildBOMDoorDetail(args, ChildBOMDoorHeaderID))
            {
                // Every detail row goes through the same steps: derive per-row names from the
                // detail ID, parse four formulas into dictionary entries, parse the material
                // formula, then write all formula texts back.
                foreach (DataRow row in doorChildBOMDetail.Rows)
                {
                    /**
                     * 先生成动态的参数名
                     * 
                     * */
                    long tempID = Convert.ToInt64(row["ChildBOMDoorDetailID"]);
                    // Names carry the detail ID as a suffix, so each row's results stay apart in
                    // dict. For example, ID 57 yields COLOR_57, WIDTH_57, LONG_57 and QTY_57.
                    string tempColor = "COLOR_" + tempID.ToString();
                    string tempWidth = "WIDTH_" + tempID.ToString();
                    string tempLong = "LONG_" + tempID.ToString();
                    string tempQty = "QTY_" + tempID.ToString();

                    #region 长度公式生成
                    /** 
                     * 生成MMBOMChildDetail中的动态产生的长度参数名称
                     * */
                    string longFormula = row["LongFormula"].ToString().TrimEnd();
                    // Length, width and quantity entries are typed BigInt; only the color entry
                    // uses NVarchar.
                    ParmCodeInfo longPmodeInfo = new ParmCodeInfo(tempLong, (int)CalculateParmCodeDBTypeEnum.BigInt, tempLong, "", "");
                    string longFormulaSP = "";
                    // ParseFormula gets a kind label, the trimmed text, nameList of known
                    // parameter names and a new empty list. Its out text is stored as
                    // ParmFormulaSP and later written by UpdateFormulaGen.
                    ParseFormula("长度", longFormula, out longFormulaSP, nameList, new List<string>());
                    longPmodeInfo.ParmFormulaSP = longFormulaSP;
                    // Guards against a repeated detail ID, and the first row with that ID keeps
                    // the entry. The key built by concatenation is the same string as tempLong.
                    if (!dict.ContainsKey(tempLong))
                        dict.Add("LONG_" + tempID.ToString(), longPmodeInfo);
                    #endregion

                    #region 宽度公式生成
                    string widthFormula = row["WidthFormula"].ToString().TrimEnd();
                    string widthFormulaSP = "";
                    ParmCodeInfo widthPmodeInfo = new ParmCodeInfo(tempWidth, (int)CalculateParmCodeDBTypeEnum.BigInt, tempWidth, "", "");
                    ParseFormula("宽度", widthFormula, out widthFormulaSP, nameList, new List<string>());
                    widthPmodeInfo.ParmFormulaSP = widthFormulaSP;
                    if (!dict.ContainsKey(tempWidth))
                        dict.Add("WIDTH_" + tempID.ToString(), widthPmodeInfo);
                    #endregion

                    #region 颜色公式生成
                    string colorFormula = row["ColorFormula"].ToString().TrimEnd();
                    string colorFormulaSP = "";
                    ParmCodeInfo colorPmodeInfo = new ParmCodeInfo(tempColor, (int)CalculateParmCodeDBTypeEnum.NVarchar, tempColor, "", "");
                    ParseFormula("颜色", colorFormula, out colorFormulaSP, nameList, new List<string>());
                    colorPmodeInfo.ParmFormulaSP = colorFormulaSP;
                    if (!dict.ContainsKey(tempColor))
                        dict.Add("COLOR_" + tempID.ToString(), colorPmodeInfo);
                    #endregion

                    #region 数量公式生成
                    string qtyFormula = row["QtyFormula"].ToString().TrimEnd();
                    string qtyFormulaSP = "";
                    ParmCodeInfo qtyPmodeInfo = new ParmCodeInfo(tempQty, (int)CalculateParmCodeDBTypeEnum.BigInt, tempQty, "", "");
                    ParseFormula("数量", qtyFormula, out qtyFormulaSP, nameList, new List<string>());
                    qtyPmodeInfo.ParmFormulaSP = qtyFormulaSP;
                    if (!dict.ContainsKey(tempQty))
                        dict.Add("QTY_" + tempID.ToString(), qtyPmodeInfo);
                    #endregion


                    #region 材质计算公式
                    // Material is parsed like the others but gets no dict entry. Its parsed text
                    // reaches the database only through UpdateFormulaGen.
                    string itemAttrib6Formula = row["ItemAttrib6Formula"].ToString().TrimEnd();
                    string itemAttrib6FormulaSP = "";
                    ParseFormula("材质", itemAttrib6Formula, out itemAttrib6FormulaSP, nameList, new List<string>());

                    #endregion

                    // The cut-method formula is not parsed; its trimmed raw text is stored as is.
                    string cutMethodFormula = row["CutMethodFormula"].ToString().TrimEnd();
                    #region 计算
                    // Writes all six formula texts for this detail ID inside the row loop. Every
                    // row is therefore updated before GenFormulaParmValue runs on the full
                    // dictionary.
                    mMMChildBOMDoorDetail.UpdateFormulaGen(args, new t_BigID(tempID)
                        , new t_Formula(longFormulaSP)
                        , new t_Formula(widthFormulaSP)
                        , new t_Formula(colorFormulaSP)
                        , new t_Formula(qtyFormulaSP)
                        , new t_Formula(cutMethodFormula)
                        , new t_Formula(itemAttrib6FormulaSP));
                    #endregion
                }
            }
            // Runs only after every detail row has been processed. Because dict is passed by ref,
            // the callee may replace it.
            try
            {
                mMMBOMDoorCal.GenFormulaParmValue(args, ref dict);
            }
            catch (Exception ex)
            {
                // The new exception keeps only ex.Message behind a fixed prefix. The original is
                // not attached as InnerException, so callers lose its type and stack trace.
                throw (new Exception(string.Concat("的公式块计算发生错误：\n", ex.Message)));
            }
        }
        #endregion
    }
}
