/*
 * Business-layer access to rows of the BOM door detail table. Insert, Update and Delete each first
 * call the data object's VerifyStatus with the BOM header ID, then pass the row on to the data
 * object built in the constructor. Insert and Update do their database work in a delegate handed
 * to DBHelper.ExecInTrans. When the given door structure ID has no value, that delegate first
 * creates a new number code through the number-code business object and stores the returned ID
 * with the row. Insert returns the new detail ID through a local that is copied out after the
 * transaction, and OnGetSPTypeMethod maps three processing codes to method names.
 */
namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 抽象表「BOM门详细表 MM_BOMDoorDetail」的数据访问类。
    /// </summary>
    public class BLLMMBOMDoorDetail : ZENROVIO.BLLCommon.BLLObjectBase, ZENROVIO.IBLLMM.IBLLMMBOMDoorDetail
    {
        #region 字段和构造方法
        #region 数据访问对象
        /// <summary>
        /// Data object for the detail table, taken from the data factory in the constructor through
        /// an as cast, so a factory result of another type leaves this field null. Every method
        /// here calls VerifyStatus on it before any other work.
        /// </summary>
        public ZENROVIO.IDALMM.IDALMMBOMDoorDetail mMMBOMDoorDetail;
        /// <summary>
        /// Number-code business object, fetched through BLLHelper.RaiseGetBLLObjectEvent and cast
        /// directly, so a result of another type throws in the constructor instead of leaving null.
        /// Insert and Update use it only to create a door structure code when none is given.
        /// </summary>
        public ZENROVIO.IBLLBD.IBLLBDNCode mBLLBDNCode;
        #endregion

        /// <summary>
        /// 构造函数。
        /// </summary>
        public BLLMMBOMDoorDetail()
        {
            // 创建数据对象。
            this.mMMBOMDoorDetail = ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMBOMDoorDetail() as ZENROVIO.IDALMM.IDALMMBOMDoorDetail;
            // 创建编号生成器。
            this.mBLLBDNCode = (ZENROVIO.IBLLBD.IBLLBDNCode)ZENROVIO.BLLCommon.BLLHelper.RaiseGetBLLObjectEvent(1001700);
        }
        #endregion

        #region 通知
        /// <summary>
        ///  获取特定业务处理标志（SPType）对应的名称。
        /// </summary>
        /// <param name="iSPType">业务处理标志（SPType）</param>
        /// <returns>iSPType对应的名称。</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sMethod;
            // Three codes have names, each matching a public method of this class: for example,
            // 49902 yields "Update".
            switch (iSPType)
            {
                case 49901: { sMethod = "Insert"; break; }
                case 49900: { sMethod = "Delete"; break; }
                case 49902: { sMethod = "Update"; break; }
                // Any other code yields an empty string, not null and not an exception, so the
                // result is never null.
                default: { sMethod = ""; break; }
            }

            return sMethod;
        }
        #endregion

        #region 添加、获取、删除记录
		/// <summary>
        /// 插入一行。
        /// </summary>
        /// <param name="args">数据操作环境变量。</param>
        /// <param name="BOMDetailID">笔身编号</param>
        /// <param name="ChildItemNCodeID">子项代码</param>
        /// <param name="MeterialSeriesNCodeID">材料系列代码</param>
        /// <param name="BOMDoorHeaderID">BOM抬头编号</param>
        /// <param name="BOMDoorStructID">BOM门结构编号</param>
        /// <param name="BOMDoorStructNCodeName">BOM门结构名称</param>
        /// <param name="ItemAttrib1Formula">自定义属性1公式</param>
        /// <param name="ItemAttrib2Formula">自定义属性2公式</param>
        /// <param name="ItemAttrib3Formula">自定义属性3公式</param>
        /// <param name="ItemAttrib4Formula">自定义属性4公式</param>
        /// <param name="ItemAttrib5Formula">自定义属性5公式</param>
        /// <param name="ItemAttrib6Formula">自定义属性6公式</param>
        /// <param name="ItemAttrib7Formula">自定义属性7公式</param>
        /// <param name="ItemAttrib8Formula">自定义属性8公式</param>
        /// <param name="ChildItemQty">子项数量</param>
        /// <param name="Description">描述</param>
        /// <param name="ItemAttrib1Value">自定义属性1值</param>
        /// <param name="ItemAttrib2Value">自定义属性2值</param>
        /// <param name="ItemAttrib3Value">自定义属性3值</param>
        /// <param name="ItemAttrib4Value">自定义属性4值</param>
        /// <param name="ItemAttrib5Value">自定义属性5值</param>
        /// <param name="ItemAttrib6Value">自定义属性6值</param>
        /// <param name="ItemAttrib7Value">自定义属性7值</param>
        /// <param name="ItemAttrib8Value">自定义属性8值</param>
        /// <param name="BOMDoorFormulaType">公式类型（包含以下几种类型）1、公版2、历史（首先取系统设置的公版公式，如果没有，使用历史数据）3、无（有什么就用什么）</param>
        /// <param name="UOM">单位</param>
        /// <param name="DoorIncisionQty">门刀口数量</param>
        /// <param name="GTStyleFormula">GTStyle公式</param>
        /// <param name="GTStyleValue">GTStyle值</param>
        /// <param name="GTFittingFormula">GT配件公式</param>
        /// <param name="GTFittingValue">GT配件值</param>
        /// <param name="GTModelFormula">GT配件型号公式</param>
        /// <param name="GTModelValue">GT配件型号值</param>
        /// <param name="DetailIndex">明细的序号</param>
        /// <param name="IsForbidLabel">是否禁止贴标签</param>
        /// <param name="ChildItemValueMode">子项处理方式（包含以下几种类型）10000，代表子项的数量从相应的【子项系列】中取。10001，代表子项的数量从【子项系列】中取。10002，代表子项的数量从【子项门类型】中取。10003，代表子项的数量从【子项种类】中取</param>
        /// <param name="InStallDirection">安装方向(直接传GT字段)</param>
        /// <param name="DoorFanNameType">门扇类型(直接传GT字段)  1.单开、2.双开、3.抽屉</param>
        /// <param name="FittingInstallType">安装工位</param>
        /// <param name="LeafUnitType">门扇会插单位类型【10000表示固定值.10001表示整机】</param>
        public void Insert(
            ZENROVIO.DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID BOMDetailID, CYSAREX.DWPUB.BLL.t_BigID ChildItemNCodeID, CYSAREX.DWPUB.BLL.t_BigID MeterialSeriesNCodeID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorStructID, CYSAREX.DWPUB.BLL.t_Desc BOMDoorStructNCodeName, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib1Formula, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib2Formula, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib3Formula, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib4Formula, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib5Formula, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib6Formula, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib7Formula, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib8Formula, CYSAREX.DWPUB.BLL.t_Qty ChildItemQty, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1Value, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2Value, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3Value, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4Value, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5Value, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6Value, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib7Value, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib8Value, CYSAREX.DWPUB.BLL.t_Status BOMDoorFormulaType, CYSAREX.DWPUB.BLL.t_Desc UOM, CYSAREX.DWPUB.BLL.t_Desc DoorIncisionQty, CYSAREX.DWPUB.BLL.t_Formula GTStyleFormula, CYSAREX.DWPUB.BLL.t_nDesc GTStyleValue, CYSAREX.DWPUB.BLL.t_Formula GTFittingFormula, CYSAREX.DWPUB.BLL.t_BigID GTFittingValue, CYSAREX.DWPUB.BLL.t_Formula GTModelFormula, CYSAREX.DWPUB.BLL.t_nDesc GTModelValue, CYSAREX.DWPUB.BLL.t_ID DetailIndex, CYSAREX.DWPUB.BLL.t_Bool IsForbidLabel, CYSAREX.DWPUB.BLL.t_BigID ChildItemValueMode, CYSAREX.DWPUB.BLL.t_nDesc InStallDirection, CYSAREX.DWPUB.BLL.t_Status DoorFanNameType, CYSAREX.DWPUB.BLL.t_Status FittingInstallType, CYSAREX.DWPUB.BLL.t_Status LeafUnitType, CYSAREX.DWPUB.BLL.t_Bool IsLockFitting
           )
        {
            // An out parameter must be assigned before the method returns and cannot be used
            // inside an anonymous method. It is given an empty value here and filled from detailId
            // once the transaction call returns.
            BOMDetailID = new CYSAREX.DWPUB.BLL.t_BigID();
            // Local the delegate can capture; the data object's Insert writes the new detail ID
            // into it through its out parameter.
            CYSAREX.DWPUB.BLL.t_BigID detailId = new CYSAREX.DWPUB.BLL.t_BigID();

            // The delegate is only built here and nothing in it runs until ExecInTrans calls it.
            // Every call inside uses the dA it receives rather than the outer args, so the code
            // creation and the row insert both go through the same dA.
            ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate d = delegate(ZENROVIO.DALProfile.DALExecuteArgs dA)
                {
                    long? iMaxCode = new long?();
                    // Reads the nullable value of the structure ID; an empty value selects the
                    // branch that creates a new code, and any value, zero included, skips it.
                    iMaxCode = BOMDoorStructID.Value;
                    // BOMDoorStructID is an ordinary parameter captured by the delegate, so the
                    // out argument of the number-code Insert replaces it. The detail insert below
                    // then stores the new ID instead of the empty one. Because both calls take dA,
                    // the code and the row are created in one ExecInTrans call.
                    if (!iMaxCode.HasValue)
                    {
                        // 编号
                        CYSAREX.DWPUB.BLL.t_NumCode sNCode = new CYSAREX.DWPUB.BLL.t_NumCode();
                        // Both flags go to the number-code Insert as t_Bool values of 1. That call
                        // also receives code type 1025, the structure name as its first text, an
                        // empty second text and an empty t_BigID. The sNCode passed by ref is a
                        // fresh t_NumCode, so the code text comes from the number-code object.
                        byte bUseStat = 1;
                        byte bIsCrossUpdate = 1;
                        // 增加一条新编号。
                        this.mBLLBDNCode.Insert(dA, out BOMDoorStructID, new CYSAREX.DWPUB.BLL.t_ID(1025),
                            ref sNCode, new CYSAREX.DWPUB.BLL.t_nDesc(BOMDoorStructNCodeName.Value), new CYSAREX.DWPUB.BLL.t_nDesc(""), new CYSAREX.DWPUB.BLL.t_BigID(), new CYSAREX.DWPUB.BLL.t_Bool(bUseStat), new CYSAREX.DWPUB.BLL.t_Bool(bIsCrossUpdate));

                    }
                    // 向数据库提交数据。
                    this.mMMBOMDoorDetail.Insert(dA, out detailId, ChildItemNCodeID, MeterialSeriesNCodeID, BOMDoorHeaderID, BOMDoorStructID, BOMDoorStructNCodeName, ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ItemAttrib7Formula, ItemAttrib8Formula, ChildItemQty, Description, ItemAttrib1Value, ItemAttrib2Value, ItemAttrib3Value, ItemAttrib4Value, ItemAttrib5Value, ItemAttrib6Value, ItemAttrib7Value, ItemAttrib8Value, BOMDoorFormulaType, UOM, DoorIncisionQty, GTStyleFormula, GTStyleValue, GTFittingFormula, GTFittingValue, GTModelFormula, GTModelValue, DetailIndex, IsForbidLabel, ChildItemValueMode, InStallDirection, DoorFanNameType, FittingInstallType, LeafUnitType, IsLockFitting);
                };

            // Runs on the outer args before ExecInTrans, and so before the delegate. If it throws,
            // no number code is created and no row is inserted. Defining the delegate above it has
            // no effect on this order.
            this.mMMBOMDoorDetail.VerifyStatus(args, BOMDoorHeaderID);
            // 在事务里执行数据库的访问操作。
            ZENROVIO.DALProfile.DBHelper.ExecInTrans(args, d);

            // Reached only after ExecInTrans returns. If the transaction call throws, BOMDetailID
            // keeps the empty value assigned at the start of the method.
            BOMDetailID.Value = detailId.Value;
        }

        /// <summary>
        /// 更新一行。
        /// </summary>
        /// <param name="args">数据操作环境变量。</param>
        /// <param name="BOMDetailID">笔身编号</param>
        /// <param name="ChildItemNCodeID">子项代码</param>
        /// <param name="MeterialSeriesNCodeID">材料系列代码</param>
        /// <param name="BOMDoorHeaderID">BOM抬头编号</param>
        /// <param name="BOMDoorStructID">BOM门结构编号</param>
        /// <param name="BOMDoorStructNCodeName">BOM门结构名称</param>
        /// <param name="ItemAttrib1Formula">自定义属性1公式</param>
        /// <param name="ItemAttrib2Formula">自定义属性2公式</param>
        /// <param name="ItemAttrib3Formula">自定义属性3公式</param>
        /// <param name="ItemAttrib4Formula">自定义属性4公式</param>
        /// <param name="ItemAttrib5Formula">自定义属性5公式</param>
        /// <param name="ItemAttrib6Formula">自定义属性6公式</param>
        /// <param name="ItemAttrib7Formula">自定义属性7公式</param>
        /// <param name="ItemAttrib8Formula">自定义属性8公式</param>
        /// <param name="ChildItemQty">子项数量</param>
        /// <param name="Description">描述</param>
        /// <param name="ItemAttrib1Value">自定义属性1值</param>
        /// <param name="ItemAttrib2Value">自定义属性2值</param>
        /// <param name="ItemAttrib3Value">自定义属性3值</param>
        /// <param name="ItemAttrib4Value">自定义属性4值</param>
        /// <param name="ItemAttrib5Value">自定义属性5值</param>
        /// <param name="ItemAttrib6Value">自定义属性6值</param>
        /// <param name="ItemAttrib7Value">自定义属性7值</param>
        /// <param name="ItemAttrib8Value">自定义属性8值</param>
        /// <param name="UOM">单位</param>
        /// <param name="DoorIncisionQty">门刀口数量</param>
        /// <param name="GTStyleFormula">GTStyle公式</param>
        /// <param name="GTStyleValue">GTStyle值</param>
        /// <param name="GTFittingFormula">GT配件公式</param>
        /// <param name="GTFittingValue">GT配件值</param>
        /// <param name="GTModelFormula">GT配件型号公式</param>
        /// <param name="GTModelValue">GT配件型号值</param>
        /// <param name="DetailIndex">明细的序号</param>
        /// <param name="IsForbidLabel">是否禁止贴标签</param>
        /// <param name="ChildItemValueMode">子项处理方式（包含以下几种类型）10000，代表子项的数量从相应的【子项系列】中取。10001，代表子项的数量从【子项系列】中取。10002，代表子项的数量从【子项门类型】中取。10003，代表子项的数量从【子项种类】中取</param>
        /// <param name="InStallDirection">安装方向(直接传GT字段)</param>
        /// <param name="DoorFanNameType">门扇类型(直接传GT字段)  1.单开、2.双开、3.抽屉</param>
        /// <param name="FittingInstallType">安装工位</param>
        /// <param name="LeafUnitType">门扇会插单位类型【10000表示固定值.10001表示整机】</param>
        public void Update(
            ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDetailID, CYSAREX.DWPUB.BLL.t_BigID ChildItemNCodeID, CYSAREX.DWPUB.BLL.t_BigID MeterialSeriesNCodeID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorStructID, CYSAREX.DWPUB.BLL.t_Desc BOMDoorStructNCodeName, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib1Formula, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib2Formula, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib3Formula, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib4Formula, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib5Formula, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib6Formula, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib7Formula, CYSAREX.DWPUB.BLL.t_Formula ItemAttrib8Formula, CYSAREX.DWPUB.BLL.t_Qty ChildItemQty, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1Value, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2Value, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3Value, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4Value, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5Value, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6Value, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib7Value, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib8Value, CYSAREX.DWPUB.BLL.t_Desc UOM, CYSAREX.DWPUB.BLL.t_Desc DoorIncisionQty, CYSAREX.DWPUB.BLL.t_Formula GTStyleFormula, CYSAREX.DWPUB.BLL.t_nDesc GTStyleValue, CYSAREX.DWPUB.BLL.t_Formula GTFittingFormula, CYSAREX.DWPUB.BLL.t_BigID GTFittingValue, CYSAREX.DWPUB.BLL.t_Formula GTModelFormula, CYSAREX.DWPUB.BLL.t_nDesc GTModelValue, CYSAREX.DWPUB.BLL.t_ID DetailIndex, CYSAREX.DWPUB.BLL.t_Bool IsForbidLabel, CYSAREX.DWPUB.BLL.t_BigID ChildItemValueMode, CYSAREX.DWPUB.BLL.t_nDesc InStallDirection, CYSAREX.DWPUB.BLL.t_Status DoorFanNameType, CYSAREX.DWPUB.BLL.t_Status FittingInstallType, CYSAREX.DWPUB.BLL.t_Status LeafUnitType, CYSAREX.DWPUB.BLL.t_Bool IsLockFitting
           )
        {
            // 检测状态异常。
            this.mMMBOMDoorDetail.VerifyStatus(args, BOMDoorHeaderID);

            // 执行更新数据库
            ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate d = delegate(ZENROVIO.DALProfile.DALExecuteArgs dA)
            {
                // Same rule as in Insert. Here BOMDoorHeaderID serves only the VerifyStatus check
                // above and is not passed to the row update. This method has no BOMDoorFormulaType
                // parameter, so neither value is sent to the data object's Update.
                long? iMaxCode = new long?();
                iMaxCode = BOMDoorStructID.Value;
                // An empty structure ID makes the delegate insert a new number code through dA.
                // The returned ID replaces the captured BOMDoorStructID before the row update, so
                // the updated row points at the new code. A given ID, by contrast, is written
                // through unchanged.
                if (!iMaxCode.HasValue)
                {
                    // 编号
                    CYSAREX.DWPUB.BLL.t_NumCode sNCode = new CYSAREX.DWPUB.BLL.t_NumCode();
                    // Same flag values as in Insert: both become t_Bool values of 1, with code
                    // type 1025 and the structure name as text.
                    byte bUseStat = 1;
                    byte bIsCrossUpdate = 1;
                    // 增加一条新编号。
                    this.mBLLBDNCode.Insert(dA, out BOMDoorStructID, new CYSAREX.DWPUB.BLL.t_ID(1025),
                        ref sNCode, new CYSAREX.DWPUB.BLL.t_nDesc(BOMDoorStructNCodeName.Value), new CYSAREX.DWPUB.BLL.t_nDesc(""), new CYSAREX.DWPUB.BLL.t_BigID(), new CYSAREX.DWPUB.BLL.t_Bool(bUseStat), new CYSAREX.DWPUB.BLL.t_Bool(bIsCrossUpdate));
                }
                // 向数据库提交数据。
                this.mMMBOMDoorDetail.Update(dA, BOMDetailID, ChildItemNCodeID, MeterialSeriesNCodeID, BOMDoorStructID, BOMDoorStructNCodeName, ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ItemAttrib7Formula, ItemAttrib8Formula, ChildItemQty, Description, ItemAttrib1Value, ItemAttrib2Value, ItemAttrib3Value, ItemAttrib4Value, ItemAttrib5Value, ItemAttrib6Value, ItemAttrib7Value, ItemAttrib8Value, UOM, DoorIncisionQty, GTStyleFormula, GTStyleValue, GTFittingFormula, GTFittingValue, GTModelFormula, GTModelValue, DetailIndex, IsForbidLabel, ChildItemValueMode, InStallDirection, DoorFanNameType, FittingInstallType, LeafUnitType, IsLockFitting);
            };

            // 在事务里执行数据库的访问操作。
            ZENROVIO.DALProfile.DBHelper.ExecInTrans(args, d);
        }

        /// <summary>
        /// 删除一行。
        /// </summary>
        /// <param name="args">数据操作环境变量。</param>
        /// <param name="BOMDetailID">笔身编号</param>
        /// <param name="BOMDoorHeaderID">BOM抬头编号</param>
        public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDetailID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID)
        {
            // 检测状态异常。
            this.mMMBOMDoorDetail.VerifyStatus(args, BOMDoorHeaderID);

            // Called directly with args instead of through ExecInTrans. VerifyStatus runs first,
            // so if that check throws, the delete is not reached and the row stays in place. Only
            // the detail ID reaches the data object here; the header ID is used for the check
            // alone.
            this.mMMBOMDoorDetail.Delete(args, BOMDetailID);
        }
        #endregion
    }
}
