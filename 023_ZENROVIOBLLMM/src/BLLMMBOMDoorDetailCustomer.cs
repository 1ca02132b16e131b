/*
 * Adds, changes and removes customer-specific door detail lines of a bill of materials by passing
 * their many fields to the BOM header data layer. Insert and Update each build an anonymous
 * delegate around one data-layer call and run it through DBHelper.ExecInTrans with the caller's
 * DALExecuteArgs. Delete calls the data layer directly, without such a delegate. The two data
 * objects are created once in the constructor and then shared by every method of the instance.
 * Slots the data-layer calls expect but callers never provide, such as discount, price and amount,
 * are filled with fresh zero or empty values.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLBL;
using ZENROVIO.IBLLWP;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLPT;
using CYSAREX.DWPUB.CONTANTS;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLSM;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DBWork;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// Business object for customer door detail rows; the SP type mapping below tells the base
    /// class which method name belongs to each supported operation.
    /// </summary>
    public class BLLMMBOMDoorDetailCustomer : BLLObjectBase
    {
        /// <summary>
        /// Data-layer object that performs the actual insert, update and delete of customer detail
        /// rows.
        /// </summary>
        public ZENROVIO.IDALMM.IDALMMBOMHeaderCal mMMBOMHeaderCal;
        /// <summary>
        /// Data-layer object used only by Update, to create a door structure record when none is
        /// given.
        /// </summary>
        public IDALMM.IDALMMBOMDoorDetail mMMBOMDoorDetail;

        /// <summary>
        /// Both data objects come from the DataOpeartion factory and are cast to their interfaces;
        /// if the factory returned another type, the cast would throw InvalidCastException here,
        /// before any method can run.
        /// </summary>
        public BLLMMBOMDoorDetailCustomer()
        {
            this.mMMBOMHeaderCal = (IDALMM.IDALMMBOMHeaderCal)DataOpeartion.CreateMMBOMHeaderCal();
            this.mMMBOMDoorDetail = (IDALMM.IDALMMBOMDoorDetail)DataOpeartion.CreateMMBOMDoorDetail();
        }

        /// <summary>
        /// Maps one of the three customer-detail SP type codes to the name "Update", "Insert" or
        /// "Delete"; any other code, including those of other modules, yields an empty string
        /// rather than an exception.
        /// </summary>
        override protected string OnGetSPTypeMethod(int iSPType)
        {
            string s;

            switch (iSPType)
            {
                case (int)SPType.MMBOMDoorDetailCustomer_Update:
                    s = "Update";
                    break;
                case (int)SPType.MMBOMDoorDetailCustomer_Insert:
                    s = "Insert";
                    break;
                case (int)SPType.MMBOMDoorDetailCustomer_Delete:
                    s = "Delete";
                    break;
                default:
                    s = "";
                    break;
            }

            return s;
        }




        #region | 基本功能 |


        //客户专用报价单插入方法
        public void Insert(DALExecuteArgs args,
                          out t_BigID BOMCustomerAutoID,
                          t_BigID ChildItemNCodeID,
                          t_BigID MeterialSeriesNCodeID,

                          t_BigID BOMHeaderID,
                          out t_BigID BOMDetailID,

                           t_BigID BOMDoorHeaderID,
                           t_BigID BOMDoorStructID,
                          t_Desc BOMDoorStructNCodeName,
                          t_Formula ItemAttrib1Formula,

                          t_Formula ItemAttrib2Formula,
                          t_Formula ItemAttrib3Formula,
                          t_Formula ItemAttrib4Formula,
                          t_Formula ItemAttrib5Formula,
                          t_Formula ItemAttrib6Formula,
                          t_Formula ItemAttrib7Formula,
                          t_Formula ItemAttrib8Formula,
                          t_Qty ChildItemQty,
                          t_nDesc Description,
                          t_Qty ItemAttrib1Value,
                          t_Qty ItemAttrib2Value,

                          t_Qty ItemAttrib3Value,
                          t_nDesc ItemAttrib4Value,
                          t_nDesc ItemAttrib5Value,
                          t_nDesc ItemAttrib6Value,
                          t_nDesc ItemAttrib7Value,
                          t_nDesc ItemAttrib8Value,
                          t_Status BOMDoorFormulaType,
                          t_Desc UOM,
                          t_Desc DoorIncisionQty,
                          t_nDesc GTStyleValue,
                          t_BigID GTFittingValue,
                          t_nDesc GTModelValue,
                          t_BigID ChildBOMHeaderID,
                          t_Status ChildBOMHeaderType,

                          t_Desc MeterialTypeName,
                          t_Desc InStallDirection,
                          t_Desc BOMDoorShapeIndexName,
                          t_nText ParmDescription,
                          t_BigID SourceInvoiceDetailID,
                          t_Status SpecialType,
                          t_ID GlassSpaceWidth,
                          t_Status GlassInstallType,
                          t_Desc SingleNumName,
                          t_BigID ChildAItemNCodeID,
                          t_BigID ChildBItemNCodeID,
                          t_nDesc ChildAItemColor,
                          t_nDesc ChildBItemColor,
                          t_Status MaterialClassType,
                          t_nText FormulaWText,
                          t_nText FormulaWValueText,
                          t_nText FormulaHText,
                          t_nText FormulaHValueText,
                          t_BigID UnitProgramCustomID,
                          t_nDesc SeriesMaterialName,
                          t_Bool  IsArcMaterial)
        {
            // Out parameters must be assigned on every path, so both get fresh values even if the
            // transaction throws before the copies below.
            BOMCustomerAutoID = new t_BigID();
            BOMDetailID = new t_BigID();
            // An anonymous method may not use out or ref parameters, so these locals stand in for
            // BOMCustomerAutoID and BOMDetailID inside the delegate and are copied back after it
            // has run.
            t_BigID CustomerAutoID = new t_BigID();
            t_BigID DetailID = new t_BigID();
            // The login name is read from args once, outside the delegate, and the resulting user
            // value is passed to the data layer as the acting user.
            t_nUser LoginUser = new t_nUser(args.LoginName);
            // Everything the row insert needs is captured by this delegate; nothing is written
            // until ExecInTrans invokes it.
            DBHelper.ExecInTransDelegate ded = delegate(DALExecuteArgs o)
            {
                // This local shares its name with its type and holds 0; it fills the first
                // argument of InsertDetailCustomer, where Update also passes a zero id.
                t_BigID t_BigID = new t_BigID(0);
                // CustomerAutoID comes back as an out argument, while DetailID is passed in as a
                // plain argument; the constant zero and empty arguments fill fields that this
                // customer entry point never takes from the caller.
                mMMBOMHeaderCal.InsertDetailCustomer(o,
                   t_BigID,
                   LoginUser,
                   out CustomerAutoID,
                   ChildItemNCodeID,
                   MeterialSeriesNCodeID,

                   BOMHeaderID,
                   DetailID,
                   ChildItemQty,
                   Description,
                   ItemAttrib1Value,
                   ItemAttrib2Value,
                   ItemAttrib3Value,
                   ItemAttrib4Value,
                   ItemAttrib5Value,
                   ItemAttrib6Value,
                   BOMDoorStructNCodeName,
                   new t_BigID(0),
                   new t_Discount(0),
                   new t_Bool(0),
                   new t_ID(0),
                   BOMDoorStructID,
                   BOMDoorHeaderID,

                   BOMDoorFormulaType,
                   UOM,
                   GTStyleValue,
                   GTFittingValue,
                   GTModelValue,
                   ChildBOMHeaderID,
                   new t_Bool(0),
                   ChildBOMHeaderType,
                   DoorIncisionQty,
                   MeterialTypeName,
                   InStallDirection,

                   BOMDoorShapeIndexName,
                   ParmDescription,
                   SourceInvoiceDetailID,
                   new t_Price(),
                   new t_Amount(),
                   SpecialType,
                   GlassSpaceWidth,
                   GlassInstallType,
                   SingleNumName,
                   ChildAItemNCodeID,
                   ChildBItemNCodeID,
                   ChildAItemColor,

                    ChildBItemColor,
                    MaterialClassType,
                    FormulaWText,
                    FormulaWValueText,
                   FormulaHText,
                   FormulaHValueText,
                   UnitProgramCustomID,
                   SeriesMaterialName,
                   IsArcMaterial);

            };

            // The delegate runs only inside this call, so CustomerAutoID is not set until it
            // returns.
            DBHelper.ExecInTrans(args, ded);
            // Copying after ExecInTrans is what hands the new auto id to the caller, for example a
            // row the data layer numbers 42 leaves BOMCustomerAutoID.Value at 42.
            BOMCustomerAutoID.Value = CustomerAutoID.Value;
            // BOMDetailID receives whatever value DetailID holds after the call.
            BOMDetailID.Value = DetailID.Value;
        }

        //客户专用报价单修改方法
        public void Update(DALExecuteArgs args,
                          t_BigID BOMCustomerAutoID,
                          t_BigID ChildItemNCodeID,
                          t_BigID MeterialSeriesNCodeID,
                          t_BigID BOMDoorHeaderID,
                          t_BigID BOMHeaderID,
                          ref t_BigID BOMDetailID,
                           t_BigID BOMDoorStructID,
                          t_Desc BOMDoorStructNCodeName,
                          t_Formula ItemAttrib1Formula,

                          t_Formula ItemAttrib2Formula,
                          t_Formula ItemAttrib3Formula,
                          t_Formula ItemAttrib4Formula,
                          t_Formula ItemAttrib5Formula,
                          t_Formula ItemAttrib6Formula,
                          t_Formula ItemAttrib7Formula,
                          t_Formula ItemAttrib8Formula,
                          t_Qty ChildItemQty,
                          t_ID DetailIndex,
                          t_nDesc Description,
                          t_Qty ItemAttrib1Value,
                          t_Qty ItemAttrib2Value,

                          t_Qty ItemAttrib3Value,
                          t_nDesc ItemAttrib4Value,
                          t_nDesc ItemAttrib5Value,
                          t_nDesc ItemAttrib6Value,
                          t_nDesc ItemAttrib7Value,
                          t_nDesc ItemAttrib8Value,
                          t_Status BOMDoorFormulaType,
                          t_Desc UOM,
                          t_Desc DoorIncisionQty,
                          t_nDesc GTStyleValue,
                          t_BigID GTFittingValue,
                          t_nDesc GTModelValue,
                          t_BigID ChildBOMHeaderID,
                          t_Status ChildBOMHeaderType,

                          t_Desc MeterialTypeName,
                          t_Desc InStallDirection,
                          t_Desc BOMDoorShapeIndexName,
                          t_nText ParmDescription,
                          t_BigID SourceInvoiceDetailID,
                          t_Status SpecialType,
                           t_ID GlassSpaceWidth,
                          t_Status GlassInstallType,
                          t_Desc SingleNumName,
                          t_BigID ChildAItemNCodeID,
                          t_BigID ChildBItemNCodeID,
                          t_nDesc ChildAItemColor,
                          t_nDesc ChildBItemColor,
                          t_Status MaterialClassType,
                           t_nText FormulaWText,
                          t_nText FormulaWValueText,
                          t_nText FormulaHText,
                          t_nText FormulaHValueText,
                          t_BigID UnitProgramCustomID,
                          t_nDesc SeriesMaterialName,
                          t_Bool IsArcMaterial)
        {
            // As in Insert, the acting user is built from args.LoginName before entering the
            // delegate.
            t_nUser LoginUser = new t_nUser(args.LoginName);
            // A ref parameter cannot be used inside the anonymous method, so its value is copied
            // into a local that the delegate can capture.
            t_BigID DetailID = new t_BigID(BOMDetailID.Value);

            //初始化详情索引
            DetailIndex.IsNullToZero();

            //数据库操作
            DBHelper.ExecInTransDelegate ded = delegate(DALExecuteArgs o)
            {
                //结构ID为空时，先插入门型结构
                if (!BOMDoorStructID.Value.HasValue)
                {
                    // BOMDoorStructID is a value parameter captured by the delegate, so this out
                    // call replaces it and the new structure id is the one UpdateDetailCustomer
                    // receives below; both writes run in the same ExecInTrans call.
                    mMMBOMDoorDetail.InsertItemStruct(o, out BOMDoorStructID, BOMDoorStructNCodeName);
                }


                //修改
                mMMBOMHeaderCal.UpdateDetailCustomer(o,
                       new t_BigID(0),
                       LoginUser,
                       BOMCustomerAutoID,
                       ChildItemNCodeID,
                       MeterialSeriesNCodeID,
                       ItemAttrib1Value,
                       ItemAttrib2Value,
                       ItemAttrib3Value,
                       ItemAttrib4Value,
                       ItemAttrib5Value,
                       ItemAttrib6Value,
                       ChildItemQty,
                       new t_Qty(0),
                       new t_Bool(0),
                       new t_BigID(0),
                       new t_Discount(0),
                       DetailIndex,
                       Description,
                       BOMDoorStructID,
                       BOMHeaderID,

                       BOMDoorFormulaType,
                       UOM,
                       DetailID,
                       GTStyleValue,
                       GTFittingValue,
                       GTModelValue,
                       ChildBOMHeaderID,
                       new t_Bool(0),
                       ChildBOMHeaderType,
                       DoorIncisionQty,
                       MeterialTypeName,
                       InStallDirection,

                       BOMDoorShapeIndexName,
                       ParmDescription,
                       SourceInvoiceDetailID,
                       new t_Price(),
                       new t_Amount(),
                       SpecialType,
                       GlassSpaceWidth,
                       GlassInstallType,
                       SingleNumName,
                       ChildAItemNCodeID,
                       ChildBItemNCodeID,
                       ChildAItemColor,

                        ChildBItemColor,
                        MaterialClassType,
                        FormulaWText,
                        FormulaWValueText,
                       FormulaHText,
                       FormulaHValueText,
                       UnitProgramCustomID,
                       SeriesMaterialName,
                       IsArcMaterial);
            };
            // Nothing runs until this call; if the structure insert above succeeds but this update
            // fails, both come from one delegate handed to ExecInTrans.
            DBHelper.ExecInTrans(args, ded);
        }

        /// <summary>
        /// Removes one customer detail row identified only by its auto id.
        /// </summary>
        public void Delete(DALExecuteArgs args,
            t_BigID BOMCustomerAutoID)
        {
            // Unlike Insert and Update, this call is not wrapped in a delegate for
            // DBHelper.ExecInTrans; args go straight to the data layer.
            mMMBOMHeaderCal.DeleteDetailCustomerByAutoID(args,BOMCustomerAutoID);
        }
        #endregion
    }
}
