/*
 * Forwards insert, update and delete requests for door-structure BOM configuration records to a
 * data-access object. The constructor gets that object from the DataOpeartion factory. Each public
 * method then passes its arguments on to the same-named method of that object, with nothing
 * changed or checked first. OnGetSPTypeMethod maps three numeric operation codes to the names of
 * those three methods.
 */
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPBOMDoorStructConfig : BLLObjectBase
    {
        /// <summary>
        /// Assigned once in the constructor and used by all three write methods, so each of them
        /// relies on construction having finished.
        /// </summary>
        private IDALWP.IDALWPBOMDoorStructConfig dalBOMDoorStructConfig;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BLLWPBOMDoorStructConfig()
        {
            i.cj.ekx();
            dpl(this);
            // The factory result is cast to the interface, so a factory object of any other type
            // makes this cast throw and the constructor fail.
            dalBOMDoorStructConfig = (IDALWP.IDALWPBOMDoorStructConfig)DataOpeartion.CreateWPBOMDoorStructConfig();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Codes outside 1230700 to 1230702 match no case and return this empty string; for
            // example 1230703 gives "".
            string result = "";
            switch (iSPType)
            {
                case 1230700:
                    result = "WPBOMDoorStructConfig_Insert";
                    break;
                case 1230701:
                    result = "WPBOMDoorStructConfig_Update";
                    break;
                case 1230702:
                    result = "WPBOMDoorStructConfig_Delete";
                    break;
            }
            return result;
        }

        /// <summary>
        /// The new record's ID is not made here: the data layer sets BOMDoorStructConfigID through
        /// the out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPBOMDoorStructConfig_Insert(DALExecuteArgs args, out t_BigID BOMDoorStructConfigID, t_ID BOMDoorStructType, t_BigID DoorStructSeriesID, t_Status StructCategoryType, t_ID DetailIndex, t_Image BOMDoorStructImage)
        {
            dalBOMDoorStructConfig.WPBOMDoorStructConfig_Insert(args, out BOMDoorStructConfigID, BOMDoorStructType, DoorStructSeriesID, StructCategoryType, DetailIndex, BOMDoorStructImage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPBOMDoorStructConfig_Update(DALExecuteArgs args, t_BigID BOMDoorStructConfigID, t_ID BOMDoorStructType, t_BigID DoorStructSeriesID, t_Status StructCategoryType, t_ID DetailIndex, t_Image BOMDoorStructImage)
        {
            dalBOMDoorStructConfig.WPBOMDoorStructConfig_Update(args, BOMDoorStructConfigID, BOMDoorStructType, DoorStructSeriesID, StructCategoryType, DetailIndex, BOMDoorStructImage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPBOMDoorStructConfig_Delete(DALExecuteArgs args, t_BigID BOMDoorStructConfigID)
        {
            dalBOMDoorStructConfig.WPBOMDoorStructConfig_Delete(args, BOMDoorStructConfigID);
        }
    }
}
