/*
 * Business logic for door product BOM headers and their parameters. The constructor gets the
 * data-access objects and the other business objects it uses from factory calls. OnGetSPTypeMethod
 * maps stored-procedure type codes to method names. ApproveAndCalculate sets a null auto-calculate
 * flag to zero and passes it to the data layer. Insert copies its arguments into a
 * BomDoorParmSaver and fills null fields with defaults. It reads unit and pricing defaults from
 * the item's base row, runs the saver's Save inside a transaction, and writes the resulting IDs
 * back through its ref parameters.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLMM;
using ZENROVIO.IDALMM;
using ZENROVIO.IBLLBD;
using ZENROVIO.BLLSBBase;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMDoorHeaderAndPram : BLLObjectBase, ZENROVIO.IBLLMM.IBLLMMBOMDoorHeaderAndPram
    {
	
		/// <summary>
		/// Data-access object for the header-and-parameter records; it is the object passed to
		/// InvokeGetItemBase and ApproveAndCalculate below.
		/// </summary>
		public IDALMMBOMDoorHeaderAndPram mMMBOMDoorHeaderAndPram=null;
        public IBLLMMItemBase mIBLLMMItemBase = null;
        public IBLLMMBOMDoorHeaderParm mIBLLLMMBOMDoorHeaderParm = null;
        public IBLLMMBOMDoorParm mIBLLMMBOMDoorParm = null;
        public IBLLMakeDoorParmFormula mMakeDoorParmFormula = null;
        public ZENROVIO.IBLLPT.IBLLPTProductionProcess mIBLLPTProductionProcess = null;
        public IBLLBDNCodeTreeView mIBLLBDNCodeTreeView = null;
        public IBLLMMBOMDoorDetail mIBLLMMBOMDoorDetail = null;
        public IBLLBDNCode mIBLLBDNCode = null;
        public BLLSBSysLog mBLLSBSysLog = null;
        public IDALMMItemBase mDALMMItemBase = null;
        public IDALMMBOMDoorHeaderParm mMMBOMDoorHeaderParm = null;
        /// <summary>
        /// Most collaborators come from RaiseGetBllObject, keyed by a BFPTypeDef code cast to int,
        /// and are cast to their interfaces. The three DAL objects come from their own Create*Dal
        /// factory methods.
        /// </summary>
        public BLLMMBOMDoorHeaderAndPram()
        {
            mMMBOMDoorHeaderAndPram = (IDALMMBOMDoorHeaderAndPram)CreateDoorHeaderAndPramDal();
            mIBLLMMItemBase = (IBLLMMItemBase)RaiseGetBllObject((int)BFPTypeDef.BLLMMItemBase);
            mIBLLLMMBOMDoorHeaderParm = (IBLLMMBOMDoorHeaderParm)RaiseGetBllObject((int)BFPTypeDef.BLLMMBOMDoorHeaderParm);
            mMakeDoorParmFormula = (IBLLMakeDoorParmFormula)RaiseGetBllObject((int)BFPTypeDef.BLLMakeDoorParmFormula);
            mIBLLPTProductionProcess = (ZENROVIO.IBLLPT.IBLLPTProductionProcess)RaiseGetBllObject((int)BFPTypeDef.BLLPTProductionProcess);
            mIBLLBDNCodeTreeView = (IBLLBDNCodeTreeView)RaiseGetBllObject((int)BFPTypeDef.BLLBDNCodeTreeView);
            mIBLLMMBOMDoorParm = (IBLLMMBOMDoorParm)RaiseGetBllObject((int)BFPTypeDef.BLLMMBOMDoorParm);
            mIBLLBDNCode = (IBLLBDNCode)RaiseGetBllObject((int)BFPTypeDef.BLLBDNCode);
            mIBLLMMBOMDoorDetail = (IBLLMMBOMDoorDetail)RaiseGetBllObject((int)BFPTypeDef.BLLMMBOMDoorDetail);
            mDALMMItemBase = (IDALMMItemBase)CreateItemBaseDal();
            // The system log object is built directly with new rather than through the factory.
            mBLLSBSysLog = new BLLSBSysLog();
            mMMBOMDoorHeaderParm = (IDALMMBOMDoorHeaderParm)CreateDoorHeaderParmDal();

        }

        /// <summary>
        /// Returns the method name for a known SPType code. Any code not listed returns the empty
        /// string set just below.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string tRetVal = "";
            switch (iSPType)
            {
                //增加BOM门产品
                case (int)SPType.MMBOMDoorHeaderAndPramInsert:
                    tRetVal = "Insert";
                    break;

                //修改BOM门产品
                case (int)SPType.MMBOMDoorHeaderAndPramUpdate:
                    tRetVal = "Update";
                    break;

                //删除BOM门产品
                case (int)SPType.MMBOMDoorHeaderAndPramDelete:
                    tRetVal = "Delete";
                    break;
                //审核并计算
                case (int)SPType.MMBOMDoorHeaderAndPramApproveAndCalculate:
                    tRetVal = "ApproveAndCalculate";
                    break;
                case (int)SPType.MMBOMDoorHeaderAndPramCopy:
                    tRetVal = "Copy";
                    break;
                case (int)SPType.MMBOMDoorHeaderAndPramCopyItemGlass:
                    tRetVal = "CopyItemGlass";
                    break;
                case (int)SPType.MMBOMDoorHeaderAndPramMultiCopy:
                    tRetVal = "MultiCopy";
                    break;
                case (int)SPType.MMBOMDoorHeaderAndPramImportBOMFormulaFromFactory:
                    tRetVal = "ImportBOMFormulaFromFactory";
                    break;
                case (int)SPType.MMBOMDoorHeaderAndPramUpdateItemGlass:
                    tRetVal = "UpdateItemGlass";
                    break;
                case (int)SPType.MMBOMDoorHeaderAndPramDeleteItemGlass:
                    tRetVal = "DeleteItemGlass";
                    break;
                case (int)SPType.MMBOMDoorHeaderAndPramInsertItemGlass:
                    tRetVal = "InsertItemGlass";
                    break;
                case (int)SPType.MMBOMDoorHeaderAndPramInsertWindow:
                    tRetVal = "InsertWindow";
                    break;
                case (int)SPType.MMBOMDoorHeaderAndPramUpdateWindow:
                    tRetVal = "UpdateWindow";
                    break;
                case (int)SPType.MMBOMDoorHeaderAndPramDeleteWindow:
                    tRetVal = "DeleteWindow";
                    break;
                case (int)SPType.MMBOMDoorHeaderAndPramCopyWindow:
                    tRetVal = "CopyWindow";
                    break;
                case (int)SPType.MMBOMDoorHeaderAndPramUpdateProjectID:
                    tRetVal = "UpdateProjectID";
                    break;

            }
            return tRetVal;
        }
        /// <summary>
        /// Turns a null decimal into 0 and returns any other value unchanged, e.g. null gives 0 and
        /// 5.5 gives 5.5.
        /// </summary>
        private Nullable<decimal> DefaultNullDecimal(Nullable<decimal> TObj)
        {
            if (TObj == null)
            {
                return 0;
            }
            return TObj;
        }
        /// <summary>
        /// Turns a null string into "" and returns any other string unchanged.
        /// </summary>
        private string NullToEmptyString(string TObj)
        {
            if (TObj == null)
            {
                return "";
            }
            return TObj;
        }
     
        /// <summary>
        /// 审核并计算
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <param name="ApproveAutoCalculate"></param>
        public void ApproveAndCalculate(DALExecuteArgs args,t_BigID BOMDoorHeaderID, t_Bool ApproveAutoCalculate)
        {
	        // Any null in the flag is set to zero before the DAL call, so the data layer never
	        // gets an unset flag.
	        ApproveAutoCalculate.IsNullToZero();
	        mMMBOMDoorHeaderAndPram.ApproveAndCalculate(args,BOMDoorHeaderID,ApproveAutoCalculate);
	
        }
        

	
        /// <summary>
		/// 增加BOM门产品
		/// </summary>
		/// <returns></returns>
        public void Insert(DALExecuteArgs args,
			t_BigID SessionID,t_nUser LoginName,
			ref t_BigID ItemNCodeID,t_nDesc ItemNCodeName,
			t_BigID ItemPropertyNCodeID01,
			 t_Qty DoorComputePriceMinArea,
			 t_Status DoorComputePriceMethod,t_Desc UOM,
			ref t_BigID BOMDoorHeaderID,t_nDesc Description, 
			t_nDesc BOMParmCode,
			t_nDesc BOMDoorParmValue,
			out t_Qty DoorComputePriceQtyCal,
			t_nDesc BOMDoorParmIsVerifyStr,
			t_BigDesc DoorPriceQtyFormula,
			t_Bool ApproveAutoCalculate,
            //20070728增加门产品标准参数模板
            t_BigID DoorParmGroupHeaderID,
            //20070816面价政策
            t_Price DefaultDoorPricePolicy,
            //20071012钣金系列
            t_BigID MeterialSeriesNCodeID,
            //20080130新门结构增加参数
            t_Qty DoorFanQty,
            t_Qty DoorWaistQty,
            //20080304增加默认SN数量
            t_Qty DefaultSNQty,
            //20080514增加对于该产品是否需要排产下单的控制
            t_Bool UnNeedArrangeFlow,
            //20080605门产品增加默认工艺路线
            t_BigID RouteNCodeID,
            //20080802罩面类型
            t_BigID CanningTypeNCodeID,
            t_Status ItemType,
            t_Qty LimitTime,
            t_BigID BOMDoorStructHeaderID,
            t_BigID ProjectID,
            t_BigID WPFactorySeriesID,
            t_Status BOMDoorHeaderType,
            t_Status BOMDoorType,
            t_Image WPPutModeSerialize,//201008新增门产品搭配明细 
            t_BigID UnitProgramMoreID,
			//201008门产品增加填充模式
			t_Status StuffStyle,
			//201010门产品展示图片
			t_BigID BOMDoorWPPictureID,
			//201107柜体产品新增
			t_BigID SNProgramSQLID
			)
        {
            // Each argument goes to a saver property whose name does not match it, so this list is
            // the only record of which parameter feeds which field. Change both sides together.
            BomDoorParmSaver tSaver = new BomDoorParmSaver();
            // Owner is set to this instance before the saver's Save method runs.
            tSaver.Owner = this;
            tSaver.FormulaName = ItemNCodeName;
            tSaver.Quantity = DoorComputePriceMinArea;
            tSaver.Status = DoorComputePriceMethod;
            tSaver.Description = UOM;
            tSaver.ParentId = ItemPropertyNCodeID01;
            tSaver.Price = DefaultDoorPricePolicy;
            tSaver.RelatedId = MeterialSeriesNCodeID;
            tSaver.MinQuantity = DoorFanQty;
            tSaver.MaxQuantity = DoorWaistQty;
            tSaver.ThirdQuantity = DefaultSNQty;
            tSaver.IsEnabled = UnNeedArrangeFlow;
            tSaver.HeaderName = Description;
            tSaver.StateCode = ItemType;
            tSaver.OwnerId = CanningTypeNCodeID;
            tSaver.ParentItemId = WPFactorySeriesID;
            tSaver.Flag = StuffStyle;
            tSaver.Remark = DoorPriceQtyFormula;
            tSaver.IsActive = ApproveAutoCalculate;
            tSaver.FormulaId = RouteNCodeID;
            tSaver.Length = LimitTime;
            tSaver.ReferenceId = ProjectID;
            tSaver.Mode = BOMDoorHeaderType;
            tSaver.Kind = BOMDoorType;
            tSaver.Picture = WPPutModeSerialize;
            tSaver.TypeId = UnitProgramMoreID;
            tSaver.GroupId = BOMDoorWPPictureID;
            tSaver.CategoryId = SNProgramSQLID;
            tSaver.StructId = BOMDoorStructHeaderID;
            tSaver.DefaultParamId = DoorParmGroupHeaderID;
            tSaver.ParmText = BOMParmCode;
            tSaver.ParmValue = BOMDoorParmValue;
            tSaver.RawValues = BOMDoorParmIsVerifyStr;
            tSaver.ProductId = SessionID;

            // These fields get their defaults before the item lookup. Status is not defaulted
            // until after the lookup, because the lookup only fills Status when it still has no
            // value.
            tSaver.HeaderName.IsNullToEmpty();
            // Both unit IDs start unset and are filled only from the item row below. With no item,
            // or no row, they stay at their default.
            tSaver.SortId = default(t_ID);
            tSaver.Sequence = default(t_ID);
            tSaver.StateCode.IsNullToZero();
            tSaver.IsEnabled.IsNullToZero();
            // An out parameter must be assigned on every path before the method returns, so it is
            // set to zero here.
            DoorComputePriceQtyCal = new t_Qty(0m);
            tSaver.RawValues.IsNullToEmpty();
            tSaver.Remark.IsNullToEmpty();
            tSaver.Quantity.IsNullToZero();
            tSaver.Mode.IsNullToZero();

            // The item base lookup runs only when the caller passes an existing item ID. With a
            // null ID the unit and price defaults come only from the arguments.
            if (ItemNCodeID.Value.HasValue)
            {
                // The DataTable is disposed when the block ends. Only the first row is read.
                using (DataTable tDT = (DataTable)InvokeGetItemBase(mMMBOMDoorHeaderAndPram, args, ItemNCodeID))
                {
                    if (tDT.Rows.Count > 0)
                    {
                        DataRow tDR = tDT.Rows[0];
                        if (tDR["UOMID"] != DBNull.Value)
                        {
                            tSaver.SortId.Value = Convert.ToInt32(tDR["UOMID"]);
                        }
                        // The secondary unit is checked through its trimmed string form.
                        // DBNull.ToString() returns "", so both a null column and a blank one skip
                        // it. Text that is not numeric makes Convert.ToInt32 throw.
                        if (tDR["SndUOMID"].ToString().TrimEnd() != "")
                        {
                            tSaver.Sequence.Value = Convert.ToInt32(tDR["SndUOMID"]);
                        }
                        // The caller's price method wins over the item's. For example, caller null
                        // and row 2 gives 2; caller 1 and row 2 keeps 1.
                        if (!tSaver.Status.Value.HasValue && tDR["DoorComputePriceMethod"] != DBNull.Value)
                        {
                            tSaver.Status.Value = Convert.ToByte(tDR["DoorComputePriceMethod"]);
                        }
                    }
                }
            }

            // If neither the caller nor the item row set a price method, Status becomes 0 here.
            // For example, caller null and row DBNull gives 0.
            tSaver.Status.IsNullToZero();

            // HeaderId is cleared, so the value read after the transaction is the one left by
            // Save.
            tSaver.HeaderId = default(t_BigID);
            t_Qty tDoorComputePriceQtyCal = new t_Qty(0m);
            // ItemId wraps the caller's item ID value, which may be null, so the saver works on
            // its own wrapper rather than the ref argument.
            tSaver.ItemId = new t_BigID(ItemNCodeID.Value);
            // The saver's Save is wrapped in the DB helper's delegate so that RunInTransaction can
            // run it under the transaction context in args.
            DBHelper.ExecInTransDelegate tExecInTrans = new DBHelper.ExecInTransDelegate(tSaver.Save);
            RunInTransaction(args, tExecInTrans);
            // After the transaction, the header ID and item ID go back to the caller through the
            // ref parameters. The caller sees whatever values the saver holds after Save.
            BOMDoorHeaderID.Value = tSaver.HeaderId.Value;
            DoorComputePriceQtyCal.Value = tDoorComputePriceQtyCal.Value;
            ItemNCodeID.Value = tSaver.ItemId.Value;
	     }
		
	
    }
}
