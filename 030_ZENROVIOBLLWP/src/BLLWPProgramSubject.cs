/*
 * Writes program subject records through a data-access object from DataOpeartion. Each record
 * carries a name, a type, data source SQL, quantity, price, discount, attribute and effect
 * formulas, and display settings. On the client the constructor creates the data-access object,
 * runs the right check and registers the service name; on the server it leaves the field
 * unassigned. Insert, Update and Delete add no checks of their own and forward every argument
 * unchanged, in the same order, to the data-access call of the same name. OnGetSPTypeMethod maps
 * codes 1220400 to 1220402 to those method names.
 */
using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.Base;

using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 底工程
    /// </summary>
    public class BLLWPProgramSubject : BLLObjectBase
    {
        /// <summary>
        /// Data-access object for subjects; assigned only when BLLObject.isExecuteInServer is
        /// false.
        /// </summary>
        private ZENROVIO.IDALWP.IDALWPProgramSubject dcs;

        /// <summary>
        /// 构造一个BLLWPProgramSubject的对象
        /// 用户权限校验
        /// Server端构造Copy不做校验
        /// </summary>
        public BLLWPProgramSubject()
        {
            if (BLLObject.isExecuteInServer == true)
            {
            }
            else
            {
                // A factory result of the wrong type gives null via the as cast instead of an
                // exception.
                this.dcs = DataOpeartion.CreateWPProgramSubject() as ZENROVIO.IDALWP.IDALWPProgramSubject;

                this.CheckRight();

                base.SetServiceNameValue(this);
            }
        }


        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string argsRequestDataSetKey = "";

            // Codes map to method names, e.g. 1220400 gives "Insert"; an unmatched code leaves the
            // local at its empty-string start value.
            switch (iSPType)
            {
                case 1220400:

                    argsRequestDataSetKey = "Insert";

                    break;
                case 1220401:

                    argsRequestDataSetKey = "Update";

                    break;
                case 1220402:

                    argsRequestDataSetKey = "Delete";

                    break;
            }
            return argsRequestDataSetKey;

        }
        #region 增删改
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="args">执行数据库参数</param>
        public void Insert(
            ZENROVIO.DALProfile.DALExecuteArgs args
            , out t_BigID ProgramSubjectID
            , t_BigID ProgramID
            , t_BigID PreSubjectID
            , t_nDesc WPSubjectName
            , t_Status WPSubjectType
            , t_nText DataSourceSQL
            , t_Formula OutPutFieldName
            , t_Formula FactQtyFormula
            , t_Formula PriceQtyFormula
            , t_Formula PriceFormula
            , t_nDesc SubjectUOM
            , t_nDesc Description

            , t_Formula DiscountFormula
            , t_Status DecimalDigits
            , t_Bool IsShowZero
            , t_ID DetailIndex
            , t_Status WPProgramSubjectType

            , t_Formula ItemAttrib1Formula
            , t_Formula ItemAttrib2Formula
            , t_Formula ItemAttrib4Formula
            , t_Formula SNDescriptionFormula
            , t_Status DoorSNNameType

            , t_Formula EffectFormula)
        {

            // Argument order must match the data-access Insert signature exactly; many
            // neighbouring parameters share the type t_Formula or t_nDesc, so a swapped pair would
            // still compile and store values in the wrong fields.
            dcs.Insert(args
                , out ProgramSubjectID
                , ProgramID
                , PreSubjectID
                , WPSubjectName
                , WPSubjectType
                , DataSourceSQL
                , OutPutFieldName
                , FactQtyFormula
                , PriceQtyFormula
                , PriceFormula
                 , SubjectUOM
                , Description

                , DiscountFormula
                , DecimalDigits
                , IsShowZero
                , DetailIndex
                , WPProgramSubjectType

        , ItemAttrib1Formula
        , ItemAttrib2Formula
        , ItemAttrib4Formula
        , SNDescriptionFormula
        , DoorSNNameType
        , EffectFormula);
        }

        /// <summary>
		/// 编辑
		/// </summary>
        /// <param name="args">执行数据库参数</param>
        public void Update(
            ZENROVIO.DALProfile.DALExecuteArgs args
            , t_BigID ProgramSubjectID
            , t_BigID ProgramID
            , t_BigID PreSubjectID
            , t_nDesc WPSubjectName
            , t_Status WPSubjectType
            , t_nText DataSourceSQL
            , t_Formula OutPutFieldName
            , t_Formula FactQtyFormula
            , t_Formula PriceQtyFormula
            , t_Formula PriceFormula
            , t_nDesc SubjectUOM
            , t_nDesc Description
            , t_Formula DiscountFormula
            , t_Status DecimalDigits
            , t_Bool IsShowZero
            , t_ID DetailIndex
            , t_Status WPProgramSubjectType

            , t_Formula ItemAttrib1Formula
            , t_Formula ItemAttrib2Formula
            , t_Formula ItemAttrib4Formula
            , t_Formula SNDescriptionFormula
            , t_Status DoorSNNameType
            , t_Formula EffectFormula)
        {

            // Same argument order as Insert without the out ID; ProgramSubjectID identifies the
            // row being changed, and the same-type ordering hazard applies here too.
            dcs.Update(args
                , ProgramSubjectID
                , ProgramID
                , PreSubjectID
                , WPSubjectName
                , WPSubjectType
                , DataSourceSQL
                , OutPutFieldName
                , FactQtyFormula
                , PriceQtyFormula
                , PriceFormula
                   , SubjectUOM
                , Description
                , DiscountFormula
                , DecimalDigits
                , IsShowZero
                , DetailIndex
                , WPProgramSubjectType
                , ItemAttrib1Formula
                , ItemAttrib2Formula
                , ItemAttrib4Formula
                , SNDescriptionFormula
                , DoorSNNameType
                , EffectFormula);

        }

        /// <summary>
		/// 删除
		/// </summary>
        /// <param name="args">执行数据库参数</param>
        public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProgramSubjectID)
        {
            // Deletes by ID only, with no validation in this class.
            dcs.Delete(args
                , ProgramSubjectID);
        }
        #endregion
    }
}
