/*
 * Maps door structure chart operations to the data layer: each public method forwards its
 * arguments unchanged to the data-access object made in the constructor, covering insert, update
 * and delete for chart parameters and chart materials. The insert methods return the new record's
 * ID through an out parameter. OnGetSPTypeMethod turns an SPType code into the matching operation
 * name for the base class, with an empty string for any code it does not list.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public class BLLWPDoorStructChart : BLLObjectBase
    {
        /// <summary>
        /// Data-access object that receives every call; it is created once per instance in the
        /// constructor.
        /// </summary>
        private ZENROVIO.IDALWP.IDALWPDoorStructChart iDal;
        public BLLWPDoorStructChart()
        {
            // A transaction of this object's own is created only when bIsOuterTransaction is
            // false; otherwise none is created here.
            if ((false == bIsOuterTransaction))
            {
                this.iDalTransaction = this.CreateDalTransaction();
            }
            // The factory result is cast to the door structure chart interface, so every method
            // below depends on this assignment having run.
            iDal = ((ZENROVIO.IDALWP.IDALWPDoorStructChart)(DataOpeartion.CreateWPDoorStructChart()));
        }
        /// <summary>
        /// Six SPType codes are mapped, three each for the Param and Material groups; the returned
        /// name matches the public method of the same operation.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sSPTypeMethod = "";
            switch (iSPType)
            {
                case ((int)(SPType.WPDoorStructChartParam_Insert)):
                    sSPTypeMethod = "WPDoorStructChartParam_Insert";
                    break;
                case ((int)(SPType.WPDoorStructChartParam_Update)):
                    sSPTypeMethod = "WPDoorStructChartParam_Update";
                    break;
                case ((int)(SPType.WPDoorStructChartParam_Delete)):
                    sSPTypeMethod = "WPDoorStructChartParam_Delete";
                    break;
                case ((int)(SPType.WPDoorStructChartMaterial_Insert)):
                    sSPTypeMethod = "WPDoorStructChartMaterial_Insert";
                    break;
                case ((int)(SPType.WPDoorStructChartMaterial_Update)):
                    sSPTypeMethod = "WPDoorStructChartMaterial_Update";
                    break;
                case ((int)(SPType.WPDoorStructChartMaterial_Delete)):
                    sSPTypeMethod = "WPDoorStructChartMaterial_Delete";
                    break;
            }
            // Any code not listed, such as a series verify code, falls through and returns an
            // empty string.
            return sSPTypeMethod;
        }
        /// <summary>
        /// The new material record's ID comes back from the data layer through the out parameter;
        /// the picture is passed on as given.
        /// </summary>
        public void WPDoorStructChartMaterial_Insert(DALExecuteArgs args, out t_BigID StructChartMaterialID, t_BigID MaterialStructID, t_Image ChartMaterialPic)
        {
            iDal.WPDoorStructChartMaterial_Insert(args, out StructChartMaterialID, MaterialStructID, ChartMaterialPic);
        }
        public void WPDoorStructChartMaterial_Update(DALExecuteArgs args, t_BigID StructChartMaterialID, t_BigID MaterialStructID, t_Image ChartMaterialPic)
        {
            iDal.WPDoorStructChartMaterial_Update(args, StructChartMaterialID, MaterialStructID, ChartMaterialPic);
        }
        public void WPDoorStructChartMaterial_Delete(DALExecuteArgs args, t_BigID StructChartMaterialID)
        {
            iDal.WPDoorStructChartMaterial_Delete(args, StructChartMaterialID);
        }
        /// <summary>
        /// Param insert follows the material pattern: the new parameter record's ID is returned
        /// through the out parameter.
        /// </summary>
        public void WPDoorStructChartParam_Insert(DALExecuteArgs args, out t_BigID StructChartParamID, t_BigID ConstParmID, t_Image ChartParamPic)
        {
            iDal.WPDoorStructChartParam_Insert(args, out StructChartParamID, ConstParmID, ChartParamPic);
        }
        public void WPDoorStructChartParam_Update(DALExecuteArgs args, t_BigID StructChartParamID, t_BigID ConstParmID, t_Image ChartParamPic)
        {
            iDal.WPDoorStructChartParam_Update(args, StructChartParamID, ConstParmID, ChartParamPic);
        }
        /// <summary>
        /// Removes only the single parameter row with this ID; no other rows are touched here.
        /// </summary>
        public void WPDoorStructChartParam_Delete(DALExecuteArgs args, t_BigID StructChartParamID)
        {
            iDal.WPDoorStructChartParam_Delete(args, StructChartParamID);
        }
    }
}
