using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using DWPUB = CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{
    /// <summary>The data access of MMChildBOMDoorDetail, as the BLL calls it (written from DALMMChildBOMDoorDetail and its callers).</summary>
    public interface IDALMMChildBOMDoorDetail
    {
        void Insert(DALExecuteArgs args , out DWPUB.t_BigID ChildBOMDoorDetailID , DWPUB.t_BigID ChildBOMDoorHeaderID , DWPUB.t_BigID BOMDoorStructID , DWPUB.t_BigID ChildItemNCodeID , DWPUB.t_Formula LongFormula , DWPUB.t_Formula WidthFormula , DWPUB.t_Formula ColorFormula , DWPUB.t_Formula QtyFormula , DWPUB.t_Formula CutMethodFormula , DWPUB.t_Status BOMDoorFormulaType , DWPUB.t_Formula ItemAttrib6Formula , DWPUB.t_BigID RowIndex , DWPUB.t_nDesc InStallDirection);
        void Update(DALExecuteArgs args , DWPUB.t_BigID ChildBOMDoorDetailID , DWPUB.t_BigID ChildBOMDoorHeaderID , DWPUB.t_BigID BOMDoorStructID , DWPUB.t_BigID ChildItemNCodeID , DWPUB.t_Formula LongFormula , DWPUB.t_Formula WidthFormula , DWPUB.t_Formula ColorFormula , DWPUB.t_Formula QtyFormula , DWPUB.t_Formula CutMethodFormula , DWPUB.t_Status BOMDoorFormulaType , DWPUB.t_Formula ItemAttrib6Formula , DWPUB.t_BigID RowIndex , DWPUB.t_nDesc InStallDirection);
        void Delete(DALExecuteArgs args , DWPUB.t_BigID ChildBOMDoorDetailID);
        void UpdateFormulaGen(DALExecuteArgs args , DWPUB.t_BigID ChildBOMDoorDetailID , DWPUB.t_Formula LongFormulaGen , DWPUB.t_Formula WidthFormulaGen , DWPUB.t_Formula ColorFormulaGen , DWPUB.t_Formula QtyFormulaGen , DWPUB.t_Formula CutMethodFormulaGen , DWPUB.t_Formula ItemAttrib6FormulaGen);
    }
}
