// Members of WPFactorySeries (src/WPFactorySeries.cs) that it calls and no file holds, written from their use.
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLWP
{
    public partial class WPFactorySeries
    {
        /// <summary>The construction hook the constructor calls (as BLLObjectBase.InitializeInstance, which this
        /// class, not a business object, does not inherit); nothing in the files shows more.</summary>
        private static void InitializeInstance(object instance) { }

        /// <summary>
        /// The name a WPFactorySeriesStruct row ("应用于", where the material applies) goes by in the change log:
        /// the text of its BOMDoorStructType constant, as the log shows other constant fields (GetConstText);
        /// a row with no type goes by its key, as the other tables' rows without a name do.
        /// </summary>
        private static string GetMaterialStructName(DALExecuteArgs e, string structType, string v_KeyValue)
        {
            if (string.IsNullOrWhiteSpace(structType))
            {
                return v_KeyValue;
            }
            GetConstText(e, "BOMDoorStructType", ref structType);
            return structType;
        }
    }
}
