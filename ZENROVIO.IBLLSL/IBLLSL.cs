using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IBLLSL
{
    /// <summary>The door-structure series (code 1101404) as the MM price calculation calls it.</summary>
    public interface IBLLSLBOMDoorStructHeader
    {
        void GetFactorySeriesFormulaGen(DALExecuteArgs args, t_BigID ProductID, t_BigID FactoryID, t_BigID SeriesID, ref t_Table FormulaTable);
        void Delete(DALExecuteArgs args, t_BigID BOMDoorStructHeaderID);
    }

    /// <summary>The factory series as the MM door configuration inserts, copies and deletes it.</summary>
    public interface IBLLSLFactorySeries
    {
        void Insert(DALExecuteArgs args, ref t_BigID FactorySeriesID, t_nDesc Description, t_BigID GroupID, t_BigID TypeID, t_Status Status1, t_Status Status2,
            t_Bool Flag1, t_Bool Flag2, t_Bool Flag3, t_Bool Flag4, t_Bool Flag5, t_Bool Flag6, t_Bool Flag7, t_Status FinalStatus);
        void Copy(DALExecuteArgs args, t_BigID FactorySeriesID, ref t_BigID NewFactorySeriesID, t_nDesc Description);
        void Delete(DALExecuteArgs args, t_BigID FactorySeriesID);
    }
}
