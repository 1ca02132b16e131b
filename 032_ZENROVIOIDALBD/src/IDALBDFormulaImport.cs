/*
 * Declares data-access calls used by formula import: a generic table read, insert and
 * delete-detail on one picture ID, and a factory short name lookup.
 */
using System.Data;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDFormulaImport
    {
        /// <summary>
        /// The table name and both filters are text values passed straight in.
        /// </summary>
        DataTable GetTable(DALExecuteArgs args, t_nDesc TableName, t_nLongDesc TableFilter, t_nLongDesc FieldFilter);
        /// <summary>
        /// ColunmName is a plain string, unlike the typed parameters elsewhere.
        /// </summary>
        void IDALBDFormulaImport_MMBOMDoorWPPictureParmInsert(DALExecuteArgs args, t_BigID BOMDoorWPPictureID, t_BigID BOMDoorParmID, string ColunmName);
        void IDALBDFormulaImport_MMBOMDoorWPPicture_DeleteDetail(DALExecuteArgs args, t_BigID BOMDoorWPPictureID);
        DataTable IDALDALBDFormulaImport_GetFactoryShortNameNCodeID(DALExecuteArgs args, t_nDesc FactoryShortName, t_BigID DoorStructSeriesID, t_Status ItemCategoryStatus);
    }
}
