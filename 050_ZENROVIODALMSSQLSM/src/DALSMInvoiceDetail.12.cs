/*
 * Writes the window and door details of an invoice line to SQL Server tables, using parameterized
 * text commands run through ExecuteNonQuery. One method updates the active glass and screen counts
 * on an existing SMInvoiceDetailWPDoorInfo row. The other three each insert one row and return its
 * new identity key through an out argument. The keys chain the inserts: a door row sits under an
 * invoice detail, a district row points to that door through InvoiceDetailWPDoorID, and a fitting
 * row points to the district through InvoiceDetailWPDistrictID, so a caller builds the tree by
 * passing each returned key into the next insert. Each call builds its own parameter collection,
 * so these methods keep no state between calls.
 */
using System.Data;
using CYSAREX.Framework.EnterpriseLibrary.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALEdition;
using ZENROVIO.DALStructSM;
using CYSAREX.Component.SecurityCheck;
using System.Runtime.CompilerServices;
using CYSAREX.DWPUB.PublicTools;
using ZENROVIO.PubFrm.StaticForm;
using System.Drawing.Imaging;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.Contants;
using CYSAREX.Framework.EnterpriseLibrary.Data;
using ZENROVIO.DALStructSM.PushHandleTool;
using CYSAREX.DWPUB.AppModule;
using ZENROVIO.DALLib.Helper;
using ZENROVIO.DALFactory.SMFactory;

namespace ZENROVIO.DALMSSQLSM
{
	public partial class DALSMInvoiceDetail : IDALSMInvoiceDetail
	{

        /// <summary>
        /// 保存窗型明细门窗信息的活动玻璃数与活动纱窗数
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailWPDoorInfoID"></param>
        /// <param name="ActivityGlassCount"></param>
        /// <param name="ActivityGauzeCount"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SMInvoiceDetailWPDoorInfo_Save(DALExecuteArgs args,
            t_BigID InvoiceDetailWPDoorInfoID, t_Status ActivityGlassCount,
            t_Status ActivityGauzeCount)
        {
            // The collection is created fresh per call and handed to ExecuteNonQuery together with
            // the SQL text; every @ placeholder in the text needs a parameter added here under the
            // same name.
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            string commandtext = "";
            parameters.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
            parameters.Add(new TSDbParameter("ActivityGlassCount", ActivityGlassCount));
            parameters.Add(new TSDbParameter("ActivityGauzeCount", ActivityGauzeCount));
            // Only the two count columns change, and only on the row whose key matches. If no row
            // has that InvoiceDetailWPDoorInfoID, the update touches zero rows and nothing here
            // reports it. The district insert stores its own ActivityGlassCount and
            // ActivityGauzeCount on each district row, so this update does not change those
            // copies.
            commandtext = @"
update dbo.SMInvoiceDetailWPDoorInfo
set ActivityGlassCount = @ActivityGlassCount,
    ActivityGauzeCount = @ActivityGauzeCount
where InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
";

            // Whatever ExecuteNonQuery returns is discarded, so the caller cannot tell from this
            // method how many rows were updated.
            ExecuteNonQuery(args, CommandType.Text, commandtext, parameters, true);
        }


        /// <summary>
        /// Inserts one door row under an invoice detail and returns its identity key, which is the
        /// InvoiceDetailWPDoorID a caller passes to SMInvoiceDetailWPDistrict_Insert.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SMInvoiceDetailWPDoor_Insert(DALExecuteArgs args,
             out t_BigID InvoiceDetailWPDoorID, t_BigID InvoiceDetailID, t_nDesc WPDoorName, 
                t_BigID ItemNCodeID, t_Status PushDoorType, t_BigID DoorStructSeriesID,
                t_BigID InvoiceDetailWPDoorInfoID, t_nDesc ComboBindDoorName, t_BigID FactorySeriesMaterialID,
                t_Qty GaugeW, t_Qty GaugeH,t_ID CornerInstallType, t_Status DoorInstallType)
        {
            // C# does not allow an out argument to be read before it is assigned, and the next
            // line passes it as a parameter value. The default value is only what gets sent in;
            // the real key replaces it after execution.
            InvoiceDetailWPDoorID = default(t_BigID);
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            string commandtext = "";
            // This is the only parameter built with the extra true flag. It is also the only one
            // the script assigns with set, and its value is read back after the command runs.
            parameters.Add(new TSDbParameter("InvoiceDetailWPDoorID", InvoiceDetailWPDoorID, true));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("WPDoorName", WPDoorName));
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parameters.Add(new TSDbParameter("PushDoorType", PushDoorType));
            parameters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            parameters.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID",InvoiceDetailWPDoorInfoID));
            parameters.Add(new TSDbParameter("ComboBindDoorName", ComboBindDoorName));
            parameters.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            parameters.Add(new TSDbParameter("GaugeW", GaugeW));
            parameters.Add(new TSDbParameter("GaugeH", GaugeH));
            parameters.Add(new TSDbParameter("CornerInstallType", CornerInstallType));
            parameters.Add(new TSDbParameter("DoorInstallType", DoorInstallType));

            // The column list and the values list match by position. A new column must go into
            // both lists at the same place, and it also needs a matching parameter above.
            // scope_identity returns the last identity value created in this batch's own scope, so
            // identity values produced by triggers on other tables are not picked up.
            commandtext = @"
insert dbo.SMInvoiceDetailWPDoor(InvoiceDetailID, WPDoorName, ItemNCodeID, PushDoorType, DoorStructSeriesID,
    InvoiceDetailWPDoorInfoID, ComboBindDoorName, FactorySeriesMaterialID,GaugeW,GaugeH,CornerInstallType,DoorInstallType)
values(@InvoiceDetailID, @WPDoorName, @ItemNCodeID, @PushDoorType, @DoorStructSeriesID,
    @InvoiceDetailWPDoorInfoID, @ComboBindDoorName, @FactorySeriesMaterialID,@GaugeW,@GaugeH,@CornerInstallType,@DoorInstallType)

set	@InvoiceDetailWPDoorID = scope_identity()
";
            ExecuteNonQuery(args, CommandType.Text, commandtext, parameters, true);
            // After execution, the parameter is looked up by the same name used in the Add call,
            // and the value the script set is copied into the out argument. This gives the caller
            // the new door key.
            InvoiceDetailWPDoorID.SetValueWithObject(((TSDbParameter)parameters["InvoiceDetailWPDoorID"]).Value);

        }

        /// <summary>
        /// Inserts one district row under a door row and returns the new district key for use by
        /// SMInvoiceDetailWPDistrictFitting_Insert. The row stores InvoiceDetailID alongside
        /// InvoiceDetailWPDoorID, so both keys must be supplied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SMInvoiceDetailWPDistrict_Insert(DALExecuteArgs args,
            out t_BigID InvoiceDetailWPDistrictID, t_BigID InvoiceDetailWPDoorID, t_nDesc WPDistrictName,
                t_BigID InvoiceDetailID, t_Qty DistrictLength, t_Qty DistrictWidth, t_Qty DistrictArea,
                t_Qty DoorComputePriceQty, t_Price DoorComputePrice, t_Amount DoorComputeAmount,
                t_Bool IsContainScreenWindow, t_Status CellConvertType, t_Bool IsContainAgainstLine,
                t_Status GlassInstallType, t_Bool IsContainLayer,t_ID WPUnitType,t_BigID FittingBOMDoorHeaderID,
                t_BigID WPInnerGlassNCodeID,t_BigID WPOuterGlassNCodeID,t_BigID WPDoubleGlassNCodeID,
                t_BigID FittingPackageProjectID, t_BigID FittingPutModeID,t_BigID FittingPutModePictureID, 
                t_Bool FittingPackageProjectIsChanged, t_nDesc GlassDescription, t_ID GlassSpaceWidth, t_Bool IsWPDoubleGlass,
                t_BigID FittingItemNCodeID, t_Status ActivityGlassCount,t_Status ActivityGauzeCount,
                t_Bool IsFillAluminium,t_Image DistrictGlassImg ,t_Image WPPutModeSerialize,
                t_BigID UnitProgramMoreID, t_Image WPPutModeImg,t_ID ArcFrameStileCount,t_BigID DoorFanMaterialSetID
            ,t_nDesc WPGlassStyleNCodeName,t_Bool IsUseGlassStyle, t_Status FixedCount)
        {
            // The out argument must be assigned before it can be read into the key parameter two
            // lines below; the key the command produces overwrites this value at the end.
            InvoiceDetailWPDistrictID = default(t_BigID);
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            string commandtext = "";
            // This flagged parameter receives scope_identity from the script. All the other
            // parameters here carry input values only, including three t_Image values
            // (DistrictGlassImg, WPPutModeSerialize, WPPutModeImg) that are written as they are.
            parameters.Add(new TSDbParameter("InvoiceDetailWPDistrictID", InvoiceDetailWPDistrictID, true));
            parameters.Add(new TSDbParameter("InvoiceDetailWPDoorID", InvoiceDetailWPDoorID));
            parameters.Add(new TSDbParameter("WPDistrictName", WPDistrictName));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("DistrictLength", DistrictLength));
            parameters.Add(new TSDbParameter("DistrictWidth", DistrictWidth));
            parameters.Add(new TSDbParameter("DistrictArea", DistrictArea));
            parameters.Add(new TSDbParameter("DoorComputePriceQty", DoorComputePriceQty));
            parameters.Add(new TSDbParameter("DoorComputePrice", DoorComputePrice));
            parameters.Add(new TSDbParameter("DoorComputeAmount", DoorComputeAmount));
            parameters.Add(new TSDbParameter("IsContainScreenWindow", IsContainScreenWindow));
            parameters.Add(new TSDbParameter("CellConvertType", CellConvertType));
            parameters.Add(new TSDbParameter("IsContainAgainstLine", IsContainAgainstLine));
            parameters.Add(new TSDbParameter("GlassInstallType", GlassInstallType));
            parameters.Add(new TSDbParameter("IsContainLayer", IsContainLayer));
            parameters.Add(new TSDbParameter("WPUnitType", WPUnitType));
            parameters.Add(new TSDbParameter("FittingBOMDoorHeaderID", FittingBOMDoorHeaderID));
            parameters.Add(new TSDbParameter("WPInnerGlassNCodeID", WPInnerGlassNCodeID));
            parameters.Add(new TSDbParameter("WPOuterGlassNCodeID", WPOuterGlassNCodeID));
            parameters.Add(new TSDbParameter("WPDoubleGlassNCodeID", WPDoubleGlassNCodeID ));
            parameters.Add(new TSDbParameter("FittingPackageProjectID", FittingPackageProjectID));
            parameters.Add(new TSDbParameter("FittingPutModeID", FittingPutModeID));
            parameters.Add(new TSDbParameter("FittingPutModePictureID", FittingPutModePictureID));
            parameters.Add(new TSDbParameter("FittingPackageProjectIsChanged", FittingPackageProjectIsChanged));
            parameters.Add(new TSDbParameter("GlassDescription", GlassDescription));
            parameters.Add(new TSDbParameter("GlassSpaceWidth", GlassSpaceWidth));
            parameters.Add(new TSDbParameter("IsWPDoubleGlass", IsWPDoubleGlass));
            parameters.Add(new TSDbParameter("FittingItemNCodeID", FittingItemNCodeID));
            parameters.Add(new TSDbParameter("ActivityGlassCount", ActivityGlassCount));
            parameters.Add(new TSDbParameter("ActivityGauzeCount", ActivityGauzeCount));
            parameters.Add(new TSDbParameter("IsFillAluminium", IsFillAluminium)); 
            parameters.Add(new TSDbParameter("DistrictGlassImg",DistrictGlassImg));
            parameters.Add(new TSDbParameter("WPPutModeSerialize", WPPutModeSerialize));
            parameters.Add(new TSDbParameter("UnitProgramMoreID", UnitProgramMoreID));
            parameters.Add(new TSDbParameter("WPPutModeImg", WPPutModeImg));
            parameters.Add(new TSDbParameter("ArcFrameStileCount", ArcFrameStileCount));
            parameters.Add(new TSDbParameter("DoorFanMaterialSetID", DoorFanMaterialSetID));
            parameters.Add(new TSDbParameter("WPGlassStyleNCodeName", WPGlassStyleNCodeName));
            parameters.Add(new TSDbParameter("IsUseGlassStyle", IsUseGlassStyle));
            parameters.Add(new TSDbParameter("FixedCount", FixedCount));

            // The column list and the values list each hold 39 entries and must stay aligned by
            // position. Reordering or adding a column on one side only writes values into the
            // wrong columns or makes the insert fail. Each @ name must also match one of the
            // parameters added above.
            commandtext = @"
insert dbo.SMInvoiceDetailWPDistrict(InvoiceDetailWPDoorID, WPDistrictName, InvoiceDetailID,
    DistrictLength, DistrictWidth, DistrictArea, DoorComputePriceQty, DoorComputePrice,
    DoorComputeAmount, IsContainScreenWindow, CellConvertType, IsContainAgainstLine,
    GlassInstallType, IsContainLayer, WPUnitType, FittingBOMDoorHeaderID, WPInnerGlassNCodeID,
    WPOuterGlassNCodeID, WPDoubleGlassNCodeID , FittingPackageProjectID, FittingPutModeID,
    FittingPutModePictureID, FittingPackageProjectIsChanged, GlassDescription,GlassSpaceWidth,IsWPDoubleGlass,FittingItemNCodeID,
    ActivityGlassCount,ActivityGauzeCount,IsFillAluminium,DistrictGlassImg,
    WPPutModeSerialize,UnitProgramMoreID,WPPutModeImg,ArcFrameStileCount,DoorFanMaterialSetID,
    WPGlassStyleNCodeName, IsUseGlassStyle, FixedCount)
values(@InvoiceDetailWPDoorID, @WPDistrictName, @InvoiceDetailID,
    @DistrictLength, @DistrictWidth, @DistrictArea, @DoorComputePriceQty, @DoorComputePrice,
    @DoorComputeAmount, @IsContainScreenWindow, @CellConvertType, @IsContainAgainstLine,
    @GlassInstallType, @IsContainLayer, @WPUnitType, @FittingBOMDoorHeaderID, @WPInnerGlassNCodeID,
    @WPOuterGlassNCodeID, @WPDoubleGlassNCodeID, @FittingPackageProjectID, @FittingPutModeID,
    @FittingPutModePictureID, @FittingPackageProjectIsChanged, @GlassDescription,@GlassSpaceWidth,@IsWPDoubleGlass,@FittingItemNCodeID,
    @ActivityGlassCount,@ActivityGauzeCount,@IsFillAluminium,@DistrictGlassImg,
    @WPPutModeSerialize,@UnitProgramMoreID,@WPPutModeImg,@ArcFrameStileCount,@DoorFanMaterialSetID,
    @WPGlassStyleNCodeName, @IsUseGlassStyle, @FixedCount)

set	@InvoiceDetailWPDistrictID = scope_identity()
";
            // The insert and the identity assignment run as one command text, so scope_identity
            // sees the row that was just inserted.
            ExecuteNonQuery(args, CommandType.Text, commandtext, parameters, true);
            // Copies the new district key from the flagged parameter into the out argument so the
            // caller can link fitting rows to it.
            InvoiceDetailWPDistrictID.SetValueWithObject(((TSDbParameter)parameters["InvoiceDetailWPDistrictID"]).Value);
        }



        /// <summary>
        /// Inserts one fitting row for a district and returns its identity key.
        /// InvoiceDetailWPDistrictID is normally the key returned by
        /// SMInvoiceDetailWPDistrict_Insert.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SMInvoiceDetailWPDistrictFitting_Insert(DALExecuteArgs args, out t_BigID InvoiceDetailWPDistrictFittingID, t_BigID InvoiceDetailWPDistrictID, t_BigID ItemNCodeID, t_Qty ItemQty, t_BigID BOMDoorStructID
            ,t_Bool IsLockFitting, t_Status DoorFanNameType, t_Status FittingInstallType, t_Status LeafUnitType)
        {
            // Assigned first because the out argument is read when the key parameter is built; the
            // command's result overwrites it afterwards.
            InvoiceDetailWPDistrictFittingID = default(t_BigID);
            TSDbParameterCollection parameters = new TSDbParameterCollection();

            string commandtext = "";
            // The flagged parameter is the one the script fills from scope_identity. The eight
            // parameters that follow match the eight columns in the insert, in the same order.
            parameters.Add(new TSDbParameter("InvoiceDetailWPDistrictFittingID", InvoiceDetailWPDistrictFittingID, true));
            parameters.Add(new TSDbParameter("InvoiceDetailWPDistrictID", InvoiceDetailWPDistrictID));
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parameters.Add(new TSDbParameter("ItemQty", ItemQty));
            parameters.Add(new TSDbParameter("BOMDoorStructID", BOMDoorStructID));
            parameters.Add(new TSDbParameter("IsLockFitting", IsLockFitting));
            parameters.Add(new TSDbParameter("DoorFanNameType", DoorFanNameType));
            parameters.Add(new TSDbParameter("FittingInstallType", FittingInstallType));
            parameters.Add(new TSDbParameter("LeafUnitType", LeafUnitType));

            // Column and value lists match by position, so DoorFanNameType, FittingInstallType and
            // LeafUnitType must stay in the same order in both. The set statement in the same
            // batch gives back the identity of the fitting row just inserted.
            commandtext = @"
insert dbo.SMInvoiceDetailWPDistrictFitting
(InvoiceDetailWPDistrictID, ItemNCodeID, ItemQty,BOMDoorStructID,IsLockFitting,
DoorFanNameType,FittingInstallType,LeafUnitType)
values(@InvoiceDetailWPDistrictID, @ItemNCodeID, @ItemQty, @BOMDoorStructID, @IsLockFitting,
@DoorFanNameType,@FittingInstallType,@LeafUnitType)

set	@InvoiceDetailWPDistrictFittingID = scope_identity()
";
            ExecuteNonQuery(args, CommandType.Text, commandtext, parameters, true);
            // Reads the identity set by the script from the named parameter and stores it in the
            // out argument; this is the only way the new fitting key reaches the caller.
            InvoiceDetailWPDistrictFittingID.SetValueWithObject(((TSDbParameter)parameters["InvoiceDetailWPDistrictFittingID"]).Value);
        }

    }
}
