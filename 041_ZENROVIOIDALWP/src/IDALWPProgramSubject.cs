/*
 * Data-access contract for program subjects: rows carrying data-source SQL text, an output field
 * name and formulas for quantity, price, discount, item attributes, serial description and effect.
 * It offers insert, update, delete and a read by key. Insert and Update take the same value list
 * in the same order; Insert returns the key and Update is given it.
 */
using ZENROVIO.DALProfile;
using System.Data;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPProgramSubject
    {
        void Insert(DALExecuteArgs args, out t_BigID ProgramSubjectID,
           t_BigID ProgramID, t_BigID PreSubjectID, t_nDesc WPSubjectName, t_Status WPSubjectType, t_nText DataSourceSQL, t_Formula OutPutFieldName, t_Formula FactQtyFormula, t_Formula PriceQtyFormula, t_Formula PriceFormula, t_nDesc SubjectUOM, t_nDesc Description, t_Formula DiscountFormula, t_Status DecimalDigits, t_Bool IsShowZero, t_ID DetailIndex, t_Status WPProgramSubjectType, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib4Formula, t_Formula SNDescriptionFormula, t_Status DoorSNNameType, t_Formula EffectFormula);
        void Update(DALExecuteArgs args, t_BigID ProgramSubjectID,
           t_BigID ProgramID, t_BigID PreSubjectID, t_nDesc WPSubjectName, t_Status WPSubjectType, t_nText DataSourceSQL, t_Formula OutPutFieldName, t_Formula FactQtyFormula, t_Formula PriceQtyFormula, t_Formula PriceFormula, t_nDesc SubjectUOM, t_nDesc Description, t_Formula DiscountFormula, t_Status DecimalDigits, t_Bool IsShowZero, t_ID DetailIndex, t_Status WPProgramSubjectType, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib4Formula, t_Formula SNDescriptionFormula, t_Status DoorSNNameType, t_Formula EffectFormula);
        void Delete(DALExecuteArgs args, t_BigID ProgramSubjectID);
        /// <summary>
        /// Reads by the subject's own key, not by program, and returns the result as a DataTable.
        /// </summary>
        DataTable WPProgramSubject_Get(DALExecuteArgs args, t_BigID ProgramSubjectID);
    }
}
