/*
 * Data-access contract for custom unit programs: rows with a name, types, three image payloads,
 * fill-in permissions, glass, gauze and fixed counts, an optional fixed length and a category.
 * Insert and Update share one value list. The images can also be fetched on their own through out
 * parameters.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPUnitProgramCustom
    {
        /// <summary>
        /// The key is passed by ref, so the caller's variable may come back changed.
        /// </summary>
        void WPUnitProgramCustom_Insert(DALExecuteArgs args, ref t_BigID UnitProgramCustomID, t_nDesc UnitProgramCustomName
            , t_Status UnitProgramCustomType, t_Image UnitProgramCustomImg, t_Image UnitProgramCustomThumbImg
            , t_Image UnitProgramCustomSerialize, t_Status CustomUnitType, t_Bool IsAllowFillInFan, t_Bool IsAllowFillInFix
            , t_ID ActivityGlassCount, t_ID ActivityGauzeCount, t_ID FixedCount, t_Bool IsUseFixedLength, t_Float FixedLength, t_Bool IsCommon, t_BigID UnitProgramCustomCategoryID);
        void WPUnitProgramCustom_Update(DALExecuteArgs args, t_BigID UnitProgramCustomID, t_nDesc UnitProgramCustomName
            , t_Status UnitProgramCustomType, t_Image UnitProgramCustomImg, t_Image UnitProgramCustomThumbImg
            , t_Image UnitProgramCustomSerialize, t_Status CustomUnitType, t_Bool IsAllowFillInFan, t_Bool IsAllowFillInFix
            , t_ID ActivityGlassCount, t_ID ActivityGauzeCount, t_ID FixedCount, t_Bool IsUseFixedLength, t_Float FixedLength, t_Bool IsCommon, t_BigID UnitProgramCustomCategoryID);
        void WPUnitProgramCustom_Delete(DALExecuteArgs args, t_BigID UnitProgramCustomID);
        /// <summary>
        /// All three images come back through out parameters, so each must be assigned on any
        /// normal return.
        /// </summary>
        void WPUnitProgramCustom_GetImg(DALExecuteArgs args, t_BigID UnitProgramCustomID
                    , out t_Image UnitProgramCustomImg, out t_Image UnitProgramCustomThumbImg, out t_Image UnitProgramCustomSerialize);
        DataTable WPUnitProgramCustom_Get(DALExecuteArgs args, t_BigID UnitProgramCustomID);

    }
}
