/*
 * Runs the BOM material calculation for one sales order detail line. The constructor builds empty
 * working collections and zero-valued ID wrappers, then resolves each collaborator: data-access
 * objects through factory calls, business objects through numeric codes. OnGetSPTypeMethod maps
 * stored-procedure type values to method names, two of which match this class's public entry
 * points. CalBySalesOrder and ReCalBySalesOrder both load the SN rounding settings into static
 * fields, then fetch the detail's series rows. They call the per-series routine once for each row,
 * or call ProcessBomHeaderDetails a single time with empty IDs when there are no rows. The static
 * rounding fields are shared by every instance and hold whatever the most recent call loaded.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALMM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using ZENROVIO.IBLLIM;
using ZENROVIO.IBLLBL;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IBLLWP;
using ZENROVIO.IBLLPT;
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLSN;
using System.Collections;
using ZENROVIO.IBLLSBBase;
using BatchProcessing;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMHeaderCal : BLLObjectBase, IBLLMMBOMHeaderCal
    {
        #region 对象属性

        #region 仓储对象

        /// <summary>
        /// BOM算料接口实现类
        /// </summary>
        public IDALMM.IDALMMBOMHeaderCal mMMBOMHeaderCal;

        /// <summary>
        /// 系统配置
        /// </summary>
        public IBLLSBBase.IBLLSBConfig mSBConfig;

        /// <summary>
        /// 销售订单明细接口实现类
        /// </summary>
        public IDALSM.IDALSMInvoiceDetail mSMInvoiceDetail;

        /// <summary>
        /// 门BOM表头参数
        /// </summary>
        public IDALMMBOMDoorHeaderParm mMMBOMDoorHeaderParm;

        /// <summary>
        /// 门BOM物料计算
        /// </summary>
        public IBLLMMBOMDoorCal mIBLLMMBOMDoorCal;

        /// <summary>
        /// 获取表头
        /// </summary>
        public IBLLMMBOMHeaderAndPram mMMBOMHeader;

        /// <summary>
        /// 销售订单头接口实现类
        /// </summary>
        public IDALSM.IDALSMInvoiceHeader mSMInvoiceHeader;

        /// <summary>
        /// 物料接口实现类
        /// </summary>
        public IDALMM.IDALMMItemBase mMMItemBase;

        /// <summary>
        /// 销售订单明细SN公式接口实现类
        /// </summary>
        public IBLLSM.IBLLSMInvoiceDetailSN mBLLSMInvoiceDetailSN;

        /// <summary>
        /// 特征SN公式
        /// </summary>
        public IDALMM.IDALMMBOMDoorSNFormula mMMBOMDoorSNFormula;

        /// <summary>
        /// 特征参数
        /// </summary>
        public IDALMM.IDALMMBOMDoorParm mMMBOMDoorParm;

        /// <summary>
        /// 工艺路线操作人
        /// </summary>
        public IBLLPT.IBLLPTProductionProcess mIBLLPTProductionProcess;

        /// <summary>
        /// NCode接口实现类
        /// </summary>
        public IBLLBD.IBLLBDNCode mIBLLDBNCode;

        /// <summary>
        /// 销售订单明细工艺操作人接口实现类
        /// </summary>
        private IBLLWP.IBLLSMInvoiceDetailWPSubject invoiceDetailWpSubject;

        /// <summary>
        /// 销售订单明细工艺操作人4SN接口实现类
        /// </summary>
        private IDALSM.IDALSMInvoiceDetailWPSubject4SN invoiceDetailWpSubjectSN;

        private t_BigID SpecialHeaderID;

        /// <summary>
        /// 错误消息列表
        /// </summary>
        private List<Exception> exceptions;

        private RowBatchProcessor calcHelper;

        /// <summary>
        /// 堆栈-存取节点深度
        /// </summary>
        Stack<int> callDepths;

        #endregion 仓储对象

        #region 成员变量
        /// <summary>
        /// 四舍五入SN保留小数位数
        /// </summary>
        public static string strSNSavedecimals;

        /// <summary>
        /// 四舍五入SN方式R:四舍五入；F:向下取整；C:向上取整；...
        /// </summary>
        public static string strSNSaveDecimalType;

        bool isBusy = false;


        private List<int> rowIds;
        private List<int> partIds;
        private List<string> codeList;
        private List<string> nameList;
        private Dictionary<int, DataRow> rowsById;

        private Dictionary<string, ParmCodeInfo> parmCodeInfos;

        private DataTable bomDoorTable;
        private List<string> snList;

        private DataTable bomHeaderTable;
        private DataTable doorParmTable;

        DataTable snTable;

        private List<string> keyList;


        private Dictionary<int, string> valueByKey;

        #endregion   成员变量

        #region 属性成员
        private t_ID factorySeriesId;
        private t_ID bomHeaderId;
        private t_ID bomDoorId;
        private t_ID detailId;
        private t_ID sessionId;
        private t_ID parentId;
        private t_ID lineId;
        private t_BigID bigIdDoorStruct;
        private t_BigID bigIdTempRow;
        private t_nDesc descText;
        private t_BigID bigIdInvoice;
        private t_Bool isCalBool;
        private t_Bool isReCal;
        private t_Qty QtyMultiplier;
        #endregion
        private Dictionary<long, string> textByLongId;

        private Dictionary<long, DataTable> tablesById;

        private Dictionary<string, long> idByName;

        private DataTable resultTable;
        #endregion 对象属性

        #region 构造函数
        /// <summary>
        /// NoInlining keeps this constructor from being inlined by the JIT, so it stays as its own
        /// frame in stack traces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BLLMMBOMHeaderCal()
        {
            InitializeBllHelpers();

            // Every collection is created here, so a new instance starts with empty lists,
            // dictionaries and tables rather than nulls.
            exceptions = new List<Exception>();
            callDepths = new Stack<int>();
            rowIds = new List<int>();
            partIds = new List<int>();
            codeList = new List<string>();
            nameList = new List<string>();
            rowsById = new Dictionary<int, DataRow>();
            parmCodeInfos = new Dictionary<string, ParmCodeInfo>();
            snList = new List<string>();
            bomHeaderTable = new DataTable();

            // The ID wrappers start at zero and the flags at byte 0 instead of holding null
            // wrappers.
            factorySeriesId = new t_ID(0);
            bomHeaderId = new t_ID(0);
            bomDoorId = new t_ID(0);
            detailId = new t_ID(0);
            sessionId = new t_ID(0);
            parentId = new t_ID(0);
            lineId = new t_ID(0);
            isCalBool = new t_Bool((byte)0);
            isReCal = new t_Bool((byte)0);
            QtyMultiplier = new t_Qty(0m);

            textByLongId = new Dictionary<long, string>();
            tablesById = new Dictionary<long, DataTable>();
            idByName = new Dictionary<string, long>();

            // The instance is registered before any collaborator is resolved, so registration
            // happens even if a later cast throws.
            RegisterInstance(this);

            // Data-access objects come from the Create factory methods and business objects from
            // GetBllObject with a numeric code. Each result is explicitly cast to its interface,
            // so a non-null object of another type throws InvalidCastException while the object is
            // being constructed.
            mMMBOMHeaderCal = (IDALMM.IDALMMBOMHeaderCal)CreateBomHeaderCalDal();
            mSMInvoiceDetail = (IDALSM.IDALSMInvoiceDetail)CreateInvoiceDetailDal();
            mMMBOMDoorHeaderParm = (IDALMMBOMDoorHeaderParm)CreateBomDoorHeaderParmDal();
            mMMBOMHeader = (IBLLMMBOMHeaderAndPram)GetBllObject(1000101);
            mSBConfig = (IBLLSBBase.IBLLSBConfig)GetBllObject(1009800);
            mIBLLMMBOMDoorCal = (IBLLMMBOMDoorCal)GetBllObject(1001601);
            mMMBOMDoorSNFormula = (IDALMM.IDALMMBOMDoorSNFormula)CreateBomDoorSnFormulaDal();
            mBLLSMInvoiceDetailSN = (IBLLSM.IBLLSMInvoiceDetailSN)GetBllObject(1011800);
            mMMBOMDoorParm = (IDALMM.IDALMMBOMDoorParm)CreateBomDoorParmDal();
            mIBLLPTProductionProcess = (IBLLPT.IBLLPTProductionProcess)GetBllObject(1012307);
            mIBLLDBNCode = (IBLLBD.IBLLBDNCode)GetBllObject(1001700);
            mSMInvoiceHeader = (IDALSM.IDALSMInvoiceHeader)CreateInvoiceHeaderDal();
            mMMItemBase = (IDALMM.IDALMMItemBase)CreateItemBaseDal();
            invoiceDetailWpSubject = (IBLLWP.IBLLSMInvoiceDetailWPSubject)GetBllObject(1220900);
            invoiceDetailWpSubjectSN = (IDALSM.IDALSMInvoiceDetailWPSubject4SN)CreateInvoiceDetailSubject4SnDal();
        }
        #endregion 构造函数

        #region 实例方法

        #region 重载基类抽象方法

        /// <summary>
        /// 获取实际要调用存储过程名称
        /// </summary>
        /// <param name="iSPType">存储过程类型</param>
        /// <returns>实际要调用存储过程名称</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Any type value not listed in the switch falls through the default branch and returns
            // this empty string.
            string strReturnSP = string.Empty;

            // For example, MMBOMHeaderCal_MainSP gives "CalBySalesOrder" and MMBOMHeaderCal_SnSP
            // gives "ReCalBySalesOrder", the names of the two public methods below.
            switch (iSPType)
            {
                case (int)SPType.MMBOMHeaderCal_MainSP:
                    strReturnSP = "CalBySalesOrder";
                    break;
                case (int)SPType.MMBOMHeaderCal_SnSP:
                    strReturnSP = "ReCalBySalesOrder";
                    break;
                case (int)SPType.MMBOMHeaderCal_ReCalMaterialOne:
                    strReturnSP = "CalRouteSNQty";
                    break;
                case (int)SPType.MMBOMHeaderCal_SalesOrderSamePatternCulPrice:
                    strReturnSP = "CalculateAddPrice";
                    break;
                case (int)SPType.MMBOMHeaderCal_CalBySNFormula:
                    strReturnSP = "CalBySNFormula";
                    break;
                default:
                    break;
            }

            return strReturnSP;
        }
        #endregion 重载基类抽象方法

        #region 销售订单算料
        /// <summary>
        /// 销售订单算料
        /// </summary>
        /// <param name="args">DAL传输基础对象</param>
        /// <param name="SessionID">会话ID</param>
        /// <param name="LoginName">登录名称</param>
        /// <param name="InvoiceDetailID">订单明细ID</param>
        /// <param name="BOMHeaderID">BOMHeaderID</param>
        /// <param name="IsCalculateTool">工具计算标志</param>
        /// <param name="IsReCal">是否重新计算标志,传出参数</param>
        /// <param name="IsCalculate">是否进行计算标志,传出参数</param>
        /// <param name="CalculateMsg">计算消息,传出参数</param>
        /// <param name="MoreInfo">扩展类</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CalBySalesOrder(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, ref t_BigID InvoiceDetailID, ref t_BigID BOMHeaderID, ref t_Bool IsCalculateTool, out t_Status IsReCal, out t_Bool IsCalculate, out t_nDesc CalculateMsg, t_Object MoreInfo)
        {
            // C# requires out parameters to be assigned before the method returns. They get their
            // defaults here: an empty message, NoCalculate and ToReCal.
            CalculateMsg = new t_nDesc();

            IsCalculate = new t_Bool((byte)MMBOMHeaderCalOutIsCalculate.NoCalculate);

            IsReCal = new t_Status((byte)MMBOMHeaderCalIsReCal.ToReCal);

            // A flag wrapper holding null is replaced with 0. Because the parameter is passed by
            // ref, the caller also receives the replacement.
            if (null == IsCalculateTool.Value)
            {
                IsCalculateTool = new t_Bool(0);
            }

            t_nDesc snSaveDecimals = new t_nDesc();

            // Both config values are read again on every call and written to the static fields, so
            // all instances see the settings from the latest call.
            mSMInvoiceHeader.GetSBConfigValue(args, new t_nDesc("SNSavedecimals"), out snSaveDecimals);

            strSNSavedecimals = snSaveDecimals.Value.ToString();

            t_nDesc SNSaveDecimalType = new t_nDesc();
            mSMInvoiceHeader.GetSBConfigValue(args, new t_nDesc("SNSaveDecimalType"), out SNSaveDecimalType);
            strSNSaveDecimalType = SNSaveDecimalType.Value.ToString();

            bool IsCalculateBommark = false;

            t_BigID bmFactorySeriesID = new t_BigID();   //系列ID
            t_BigID bmBOMDoorStructHeaderID = new t_BigID();   //产品结构表头ID

            //获取单据BOM计算消息
            System.Data.DataTable dtPBLLMessage = (System.Data.DataTable)InvokeGetProjectSeries(mMMBOMHeaderCal, args, InvoiceDetailID);

            // PreferenceBill is taken from the first detail row only. If the table is null or
            // empty, it keeps its default and the check below does not match.
            t_Status PreferenceBill = new t_Status();
            // The using block disposes the detail table as soon as PreferenceBill has been read.
            using (System.Data.DataTable dtInvoiceDetail = (System.Data.DataTable)InvokeGetInvoiceDetail(mMMBOMHeaderCal, args, InvoiceDetailID))
            {
                if (dtInvoiceDetail != null && dtInvoiceDetail.Rows.Count > 0)
                {
                    PreferenceBill.SetValueWithObject(dtInvoiceDetail.Rows[0]["PreferenceBill"]);
                }
            }

            //补料
            if (PreferenceBill.Value == 5)
            {
                // This throws before any calculation runs, so a supplementary-material line
                // (PreferenceBill 5) changes nothing and the caller gets an exception instead of a
                // message.
                throw new Exception("补料不需要算料");
            }

            if (dtPBLLMessage.Rows.Count > 0)
            {
                // The mark is true only on this branch. The fallback call below passes false.
                IsCalculateBommark = true;

                int iRowsCount = 0;

                foreach (System.Data.DataRow row in dtPBLLMessage.Rows)
                {
                    // The same two ID wrappers are reused for every row, and each row overwrites
                    // them before the call.
                    bmFactorySeriesID.SetValueWithObject(row["FactorySeriesID"]);
                    bmBOMDoorStructHeaderID.SetValueWithObject(row["BOMDoorStructHeaderID"]);
                    // iRowsCount passes the zero-based row position. With two series rows, the
                    // first call gets 0 and the second gets 1.
                    this.CalculateBomHeaderDetails(args, SessionID,
                        LoginName, ref InvoiceDetailID, ref BOMHeaderID,
                        ref IsReCal, bmFactorySeriesID, bmBOMDoorStructHeaderID,
                        IsCalculateBommark, iRowsCount, MoreInfo);
                    // The counter is incremented only after the call returns, so each call sees
                    // its own position.
                    iRowsCount++;
                }
            }
            else
            {
                //SN拉入
                this.ProcessBomHeaderDetails(args, SessionID,
                    LoginName, ref InvoiceDetailID, ref BOMHeaderID, ref IsCalculateTool,
                    ref IsReCal, bmFactorySeriesID, bmBOMDoorStructHeaderID,
                    IsCalculateBommark, 0, MoreInfo);
            }

            // BOMHeaderID is checked after the calculation calls, which received it by ref, so the
            // check uses whatever header ID they left. A missing door detail formula is reported
            // only through CalculateMsg, not by an exception.
            if (!VerifyExistsDoorDetailCustomer(mMMBOMHeaderCal, args, BOMHeaderID))
            {
                CalculateMsg.SetValueWithObject("该产品未设置公式！");
            }
        }
        #endregion 销售订单算料

        /// <summary>
        /// 工艺套入
        /// </summary>
        /// <param name="args">DAL传输基础对象</param>
        /// <param name="SessionID">会话ID</param>
        /// <param name="LoginName">登录名称</param>
        /// <param name="InvoiceDetailID">订单明细ID</param>
        /// <param name="BOMHeaderID">BOMHeaderID</param>
        /// <param name="IsReCal">是否重新计算标志,传出参数</param>
        /// <param name="MoreInfo">扩展类</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReCalBySalesOrder(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, ref t_BigID InvoiceDetailID, ref t_BigID BOMHeaderID, out t_Status IsReCal, t_Object MoreInfo)
        {
            // IsReCal is an out parameter, so it must be assigned here before any path returns.
            IsReCal = new t_Status((byte)MMBOMHeaderCalIsReCal.ToReCal);

            #region SN拉入
            // This flag goes into the slot where CalBySalesOrder passes IsCalculateTool, and it
            // always starts as NoCalculateBOMMark.
            t_Bool IsCalculateBommark = new t_Bool((byte)MMBOMHeaderCalIsCalculateBommark.NoCalculateBOMMark);

            t_nDesc SNSaveDecimals = new t_nDesc();
            // The same two rounding settings are loaded into the shared static fields, exactly as
            // in CalBySalesOrder.
            mSMInvoiceHeader.GetSBConfigValue(args, new t_nDesc("SNSavedecimals"), out SNSaveDecimals);
            strSNSavedecimals = SNSaveDecimals.Value.ToString();

            t_nDesc SNSaveDecimalType = new t_nDesc();
            mSMInvoiceHeader.GetSBConfigValue(args, new t_nDesc("SNSaveDecimalType"), out SNSaveDecimalType);
            strSNSaveDecimalType = SNSaveDecimalType.Value.ToString();

            bool IsHasRows = false;

            t_BigID bmFactorySeriesID = new t_BigID();   //系列ID
            t_BigID bmBOMDoorStructHeaderID = new t_BigID();   //产品结构表头ID

            //获取单据BOM计算消息
            System.Data.DataTable dtPBLLMessage = (System.Data.DataTable)InvokeGetProjectSeries(mMMBOMHeaderCal, args, InvoiceDetailID);

            // Unlike CalBySalesOrder, this method neither checks PreferenceBill nor sets a formula
            // message. Every series row goes to ProcessBomHeaderDetails with IsHasRows true.
            if (dtPBLLMessage.Rows.Count > 0)
            {
                IsHasRows = true;

                int RowNum = 0;

                foreach (System.Data.DataRow row in dtPBLLMessage.Rows)
                {
                    // The two reused ID wrappers are overwritten for each row before the call, and
                    // RowNum counts 0, 1, 2 and so on.
                    bmFactorySeriesID.SetValueWithObject(row["FactorySeriesID"]);
                    bmBOMDoorStructHeaderID.SetValueWithObject(row["BOMDoorStructHeaderID"]);

                    this.ProcessBomHeaderDetails(args, SessionID,
                        LoginName, ref InvoiceDetailID, ref BOMHeaderID, ref IsCalculateBommark,
                        ref IsReCal, bmFactorySeriesID, bmBOMDoorStructHeaderID,
                        IsHasRows, RowNum, MoreInfo);
                    RowNum++;
                }
                // The early return stops the empty-ID fallback call below from also running once
                // rows have been processed.
                return;
            }

            //SN拉入
            this.ProcessBomHeaderDetails(args, SessionID,
                LoginName, ref InvoiceDetailID, ref BOMHeaderID, ref IsCalculateBommark,
                ref IsReCal, bmFactorySeriesID, bmBOMDoorStructHeaderID,
                IsHasRows, 0, MoreInfo);

            #endregion SN拉入
        }
        #endregion 实例方法
    }
}
