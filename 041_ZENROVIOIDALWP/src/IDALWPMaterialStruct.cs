/*
 * Declares insert, update and delete for material structs under a MaterialTypeID. It also declares
 * a separate update of the chart description, a save of the child class type, and a query that
 * returns a DataTable.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPMaterialStruct
    {
        #region WPMaterialStruct
        void WPMaterialStruct_Insert(DALExecuteArgs args, out t_BigID MaterialStructID, t_BigID MaterialTypeID, t_ID BOMDoorStructType, t_nCode BOMDoorStructCode, t_ID DetailIndex, t_Status ChildMaterialClassType);
        void WPMaterialStruct_Update(DALExecuteArgs args, t_BigID MaterialStructID, t_BigID MaterialTypeID, t_ID BOMDoorStructType, t_nCode BOMDoorStructCode, t_ID DetailIndex, t_Status ChildMaterialClassType);
        void WPMaterialStruct_UpdateDescription(DALExecuteArgs args, t_BigID MaterialStructID, t_nLongDesc ChartDescription);
        void WPMaterialStruct_Delete(DALExecuteArgs args, t_BigID MaterialStructID);
        void WPFactoryMaterialStructClass_Save(DALExecuteArgs args, t_BigID MaterialStructID, t_Status ChildMaterialClassType);
        /// <summary>
        /// The select list and the condition are both passed as t_nDesc text, so the caller sets
        /// their form.
        /// </summary>
        DataTable WPMaterialStruct_Get(DALExecuteArgs args, t_nDesc SelectField, t_nDesc Condition);
        #endregion
    }
}
