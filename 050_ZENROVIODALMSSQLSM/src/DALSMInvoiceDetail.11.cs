/*
 * Writes invoice-detail door data to SQL Server, with each method building its own
 * TSDbParameterCollection and running one text command through DBHelper.ExecuteNonQuery under the
 * caller's DALExecuteArgs. SaveBOMImageDetail copies matching door image formula rows into the BOM
 * image value table and stamps each copy with a numeric value parsed from text.
 * SMInvoiceDetailWPDoorInfo_Save updates or inserts one SMInvoiceDetailWPDoorInfo row, then hands
 * the row's key back through its ref argument. AddSqlWarp is a text helper that can wrap a SQL
 * batch in TRY/CATCH so a failure is reported under a formula code. The methods share no fields,
 * so they can be called in any order.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;

namespace ZENROVIO.DALMSSQLSM
{
    /// <summary>
	/// SMInvoiceDetailWPDoorInfo 的数据处理类。
    /// 具体实现IDALSMInvoiceDetail中的抽象方法。
	/// </summary>
	public partial class DALSMInvoiceDetail : IDALSM.IDALSMInvoiceDetail
    {
        /// <summary>
        /// Rows come from an INSERT ... SELECT, so the number written equals the number of
        /// MMBOMDoorDetailImageFormula rows matching both the door image ID and the code: zero when
        /// nothing matches, several when the code repeats under that ID.
        /// </summary>
        public void SaveBOMImageDetail(DALExecuteArgs args, t_nUser LoginName, t_BigID BOMHeaderID, t_BigID BOMDoorDetailImageID, t_BigID BOMDetailImageID, t_Desc ImageCode, t_Desc ImageValue)
        {
            TSDbParameterCollection parameters;
            t_Qty ImageValueQty;
            // Starts at zero so that a blank value is stored as 0 instead of failing conversion.
            ImageValueQty = new t_Qty(0);
            // Text that is empty or only whitespace, such as "  ", skips parsing and keeps the
            // zero.
            if (ImageValue.Value.Trim() != "")
            {
                // Convert.ToDecimal parses with the current culture, so "12.5" gives 12.5 where
                // the decimal separator is a dot. Text that is not a number throws FormatException
                // before any SQL runs, and no rows are inserted.
                ImageValueQty.Value = Convert.ToDecimal(ImageValue.Value);
            }
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            parameters.Add(new TSDbParameter("LoginName", LoginName));
            parameters.Add(new TSDbParameter("BOMDoorDetailImageID", BOMDoorDetailImageID));
            parameters.Add(new TSDbParameter("BOMDetailImageID", BOMDetailImageID));
            parameters.Add(new TSDbParameter("ImageCode", ImageCode));
            // The SQL parameter named ImageValue carries the parsed decimal, not the caller's
            // original text.
            parameters.Add(new TSDbParameter("ImageValue", ImageValueQty));
            // Only the two IDs and the value come from the caller. The length code, name,
            // description, editor position, size and type are all copied from the formula row,
            // with DoorImageLen columns mapped onto SteelImageLen columns.
            string sql = @"
insert	dbo.MMBOMDetailImageValue
(   BOMDetailImageID, SteelImageLenCode, SteelImageLenValue,Description, BOMHeaderID,
    EditorX, EditorY, EditorWidth, EditorHeight, EditorType,SteelImageLenName)
select	@BOMDetailImageID, DoorImageLenCode, @ImageValue ,Description,@BOMHeaderID,
        EditorX, EditorY, EditorWidth, EditorHeight, EditorType,DoorImageLenName
 from	dbo.MMBOMDoorDetailImageFormula
 where	BOMDoorDetailImageID = @BOMDoorDetailImageID   and 
		DoorImageLenCode =@ImageCode";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);

        }

        /// <summary>
        /// 增加SQL包装
        /// </summary>
        private string AddSqlWarp(bool boolI, string strSql, string strFormulaCode)
        {
            // Builds the wrapped batch by appending pieces in order, so the caller's SQL sits
            // between the try markers.
            string strSqlEx = "";
            // With the flag off, the SQL text is returned exactly as given and no error handling
            // is added.
            if (!boolI)
            {
                return strSql;
            }
            // T-SQL TRY/CATCH moves control to the catch block when a statement inside fails at
            // runtime. The wrapped text must therefore be complete statements that are valid
            // inside a TRY block.
            strSqlEx += " begin try ";
            strSqlEx += strSql;
            strSqlEx += " end try ";
            strSqlEx += " begin catch ";
            // The formula code is embedded in a quoted literal, so each single quote is doubled to
            // keep the literal closed in the right place. For example, A'B becomes A''B, and a
            // null code becomes an empty name. WITH SETERROR sets @@ERROR, and RETURN ends the
            // batch after the message is raised.
            strSqlEx += "raiserror( 80001, 11, 1,60004, '公式[" + (strFormulaCode ?? "").Replace("'", "''") + "]异常' ) with seterror return";
            strSqlEx += " end catch ";

            // Returns the whole wrapped batch, from "begin try" through "end catch", as one
            // string.
            return strSqlEx;
        }

        /// <summary>
        /// 保存SMInvoiceDetailWPDoorInfo数据
        /// </summary>
        public void SMInvoiceDetailWPDoorInfo_Save(DALExecuteArgs args, ref t_BigID InvoiceDetailWPDoorInfoID, t_BigID DoorStructSeriesID, t_nDesc WindowHeaderName, t_Image WindowSerialize, t_Status FixedCount, t_Status ActivityCount, t_nDesc WindowMoreInfo, t_Bool IsWPDoubleColor, t_nDesc WPInnerColorNCodeName, t_nDesc WPOuterColorNCodeName, t_nDesc WPColorNCodeName, t_Bool IsWPDoubleGlass, t_BigID WPInnerGlassNCodeID, t_BigID WPOuterGlassNCodeID, t_BigID WPGlassNCodeID, t_Status GlassInstallType, t_Status ComboSizeType, t_Qty ComboOuterWidth, t_Qty ComboOuterHeight, t_Qty ComboInnerWidth, t_Qty ComboInnerHeight, t_BigID ItemNCodeID, t_ID UOMID, t_ID SndUOMID, t_Float SndUOMRate, t_Qty InvoiceQty, t_Qty SndInvoiceQty, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Bool IsLockRate, t_ID SalesUOMID, t_Qty CommonQty, t_nDesc Description, t_BigID BOMHeaderID, t_BigID BOMDoorHeaderID, t_BigID DoorParmGroupHeaderID, t_Bool IsWPSplit, t_nDesc GlassDescription, t_ID GlassSpaceWidth, t_BigID FittingItemNCodeID, t_nText WindowParmInfo, t_Formula MaterialClassTypeInfo, t_nText DoorInfoJson, t_nText DoorData, t_Status DoorInstallType, t_Bool UseImport, t_Image ImportTopView, t_Image TopViewSerialize)
        {
            TSDbParameterCollection parameters;
            string strSql;
            parameters = new TSDbParameterCollection();
            // This is the only parameter built with the extra true flag. It is the one the SQL
            // assigns and that is read back after execution, so it carries both the incoming key
            // and the generated one.
            parameters.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID, true));
            parameters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            parameters.Add(new TSDbParameter("WindowHeaderName", WindowHeaderName));
            // The editor name is taken from the execution args, not from a method parameter, so
            // every save records the logged-in user.
            parameters.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
            parameters.Add(new TSDbParameter("WindowSerialize", WindowSerialize));
            parameters.Add(new TSDbParameter("FixedCount", FixedCount));
            parameters.Add(new TSDbParameter("ActivityCount", ActivityCount));
            parameters.Add(new TSDbParameter("WindowMoreInfo", WindowMoreInfo));
            parameters.Add(new TSDbParameter("IsWPDoubleColor", IsWPDoubleColor));
            parameters.Add(new TSDbParameter("WPInnerColorNCodeName", WPInnerColorNCodeName));
            parameters.Add(new TSDbParameter("WPOuterColorNCodeName", WPOuterColorNCodeName));
            parameters.Add(new TSDbParameter("WPColorNCodeName", WPColorNCodeName));
            parameters.Add(new TSDbParameter("IsWPDoubleGlass", IsWPDoubleGlass));
            parameters.Add(new TSDbParameter("WPInnerGlassNCodeID", WPInnerGlassNCodeID));
            parameters.Add(new TSDbParameter("WPOuterGlassNCodeID", WPOuterGlassNCodeID));
            parameters.Add(new TSDbParameter("WPGlassNCodeID", WPGlassNCodeID));
            parameters.Add(new TSDbParameter("GlassInstallType", GlassInstallType));
            parameters.Add(new TSDbParameter("ComboSizeType", ComboSizeType));
            parameters.Add(new TSDbParameter("ComboOuterWidth", ComboOuterWidth));
            parameters.Add(new TSDbParameter("ComboOuterHeight", ComboOuterHeight));
            parameters.Add(new TSDbParameter("ComboInnerWidth", ComboInnerWidth));
            parameters.Add(new TSDbParameter("ComboInnerHeight", ComboInnerHeight));
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parameters.Add(new TSDbParameter("UOMID", UOMID));
            parameters.Add(new TSDbParameter("SndUOMID", SndUOMID));
            parameters.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
            // The primary and secondary quantities and their rate are stored exactly as given. No
            // conversion between units happens here.
            parameters.Add(new TSDbParameter("InvoiceQty", InvoiceQty));
            parameters.Add(new TSDbParameter("SndInvoiceQty", SndInvoiceQty));
            parameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            parameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            parameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            parameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            parameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            parameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            parameters.Add(new TSDbParameter("IsLockRate", IsLockRate));
            parameters.Add(new TSDbParameter("SalesUOMID", SalesUOMID));
            parameters.Add(new TSDbParameter("CommonQty", CommonQty));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            parameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            parameters.Add(new TSDbParameter("DoorParmGroupHeaderID", DoorParmGroupHeaderID));
            parameters.Add(new TSDbParameter("IsWPSplit", IsWPSplit));
            parameters.Add(new TSDbParameter("GlassDescription", GlassDescription));
            parameters.Add(new TSDbParameter("GlassSpaceWidth", GlassSpaceWidth));
            parameters.Add(new TSDbParameter("FittingItemNCodeID", FittingItemNCodeID));
            parameters.Add(new TSDbParameter("WindowParmInfo", WindowParmInfo));
            parameters.Add(new TSDbParameter("MaterialClassTypeInfo", MaterialClassTypeInfo));
            parameters.Add(new TSDbParameter("DoorInfoJson", DoorInfoJson));
            parameters.Add(new TSDbParameter("DoorData", DoorData));
            parameters.Add(new TSDbParameter("DoorInstallType", DoorInstallType));
            parameters.Add(new TSDbParameter("UseImport", UseImport));
            parameters.Add(new TSDbParameter("ImportTopView", ImportTopView));
            // The column list, parameter names and SQL placeholders must stay in step. A name
            // added in one place but not the others makes the command fail or leave the column
            // unset.
            parameters.Add(new TSDbParameter("TopViewSerialize", TopViewSerialize));
            // The EXISTS check on the key picks update or insert. A key with no matching row, such
            // as 0, takes the insert path. The key column is left out of the insert list, and
            // SCOPE_IDENTITY() returns the identity value generated by that insert in the same
            // scope. Both paths set ChangeTime to the server's getDate(), not to a client time.
            strSql = @"
if exists (select 1 from dbo.SMInvoiceDetailWPDoorInfo where InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID)
begin
update dbo.SMInvoiceDetailWPDoorInfo
set DoorStructSeriesID = @DoorStructSeriesID,
    WindowHeaderName = @WindowHeaderName,
    ChangedBy = @ChangedBy,
    ChangeTime = getDate(),
    WindowSerialize = @WindowSerialize,
    FixedCount = @FixedCount,
    ActivityCount = @ActivityCount,
    WindowMoreInfo = @WindowMoreInfo,
    IsWPDoubleColor = @IsWPDoubleColor,
    WPInnerColorNCodeName = @WPInnerColorNCodeName,
    WPOuterColorNCodeName = @WPOuterColorNCodeName,
    WPColorNCodeName = @WPColorNCodeName,
    IsWPDoubleGlass = @IsWPDoubleGlass, 
    WPInnerGlassNCodeID = @WPInnerGlassNCodeID,
    WPOuterGlassNCodeID = @WPOuterGlassNCodeID,
    WPGlassNCodeID = @WPGlassNCodeID,
    GlassInstallType = @GlassInstallType,
    ComboSizeType = @ComboSizeType,
    ComboOuterWidth = @ComboOuterWidth,
    ComboOuterHeight = @ComboOuterHeight,
    ComboInnerWidth = @ComboInnerWidth,
    ComboInnerHeight = @ComboInnerHeight,
    ItemNCodeID = @ItemNCodeID,
    UOMID = @UOMID,
    SndUOMID = @SndUOMID,
    SndUOMRate = @SndUOMRate,
    InvoiceQty = @InvoiceQty,
    SndInvoiceQty = @SndInvoiceQty,
    ItemAttrib1 = @ItemAttrib1,
    ItemAttrib2 = @ItemAttrib2,
    ItemAttrib3 = @ItemAttrib3,
    ItemAttrib4 = @ItemAttrib4,
    ItemAttrib5 = @ItemAttrib5,
    ItemAttrib6 = @ItemAttrib6,
    IsLockRate = @IsLockRate,
    SalesUOMID = @SalesUOMID,
    CommonQty = @CommonQty,
    Description = @Description,
    BOMHeaderID = @BOMHeaderID,
    BOMDoorHeaderID = @BOMDoorHeaderID,
    DoorParmGroupHeaderID = @DoorParmGroupHeaderID,
    IsWPSplit = @IsWPSplit,
    GlassDescription = @GlassDescription,
    GlassSpaceWidth = @GlassSpaceWidth,
    FittingItemNCodeID = @FittingItemNCodeID,
	WindowParmInfo = @WindowParmInfo,
    MaterialClassTypeInfo = @MaterialClassTypeInfo,
    DoorInfoJson = @DoorInfoJson,
    DoorData = @DoorData,
    DoorInstallType = @DoorInstallType,
    UseImport =@UseImport,
    ImportTopView = @ImportTopView,
    TopViewSerialize = @TopViewSerialize
where InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
end
else
begin
insert dbo.SMInvoiceDetailWPDoorInfo(DoorStructSeriesID, WindowHeaderName, ChangedBy,
    ChangeTime, WindowSerialize, FixedCount, ActivityCount, WindowMoreInfo, IsWPDoubleColor,
    WPInnerColorNCodeName, WPOuterColorNCodeName, WPColorNCodeName, IsWPDoubleGlass, 
    WPInnerGlassNCodeID, WPOuterGlassNCodeID, WPGlassNCodeID, GlassInstallType, ComboSizeType,
    ComboOuterWidth, ComboOuterHeight, ComboInnerWidth, ComboInnerHeight, ItemNCodeID, UOMID, SndUOMID,
    SndUOMRate, InvoiceQty, SndInvoiceQty, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5,
    ItemAttrib6, IsLockRate, SalesUOMID, CommonQty, Description, BOMHeaderID, BOMDoorHeaderID,
    DoorParmGroupHeaderID, IsWPSplit, GlassDescription , GlassSpaceWidth,FittingItemNCodeID, WindowParmInfo,
    MaterialClassTypeInfo,DoorInfoJson,DoorData,DoorInstallType,UseImport,ImportTopView,TopViewSerialize)
values(@DoorStructSeriesID, @WindowHeaderName, @ChangedBy,
    getDate(), @WindowSerialize, @FixedCount, @ActivityCount, @WindowMoreInfo, @IsWPDoubleColor,
    @WPInnerColorNCodeName, @WPOuterColorNCodeName, @WPColorNCodeName, @IsWPDoubleGlass,
    @WPInnerGlassNCodeID, @WPOuterGlassNCodeID, @WPGlassNCodeID, @GlassInstallType, @ComboSizeType,
    @ComboOuterWidth, @ComboOuterHeight, @ComboInnerWidth, @ComboInnerHeight, @ItemNCodeID, @UOMID, @SndUOMID,
    @SndUOMRate, @InvoiceQty, @SndInvoiceQty, @ItemAttrib1, @ItemAttrib2, @ItemAttrib3, @ItemAttrib4, @ItemAttrib5,
    @ItemAttrib6, @IsLockRate, @SalesUOMID, @CommonQty, @Description, @BOMHeaderID, @BOMDoorHeaderID,
    @DoorParmGroupHeaderID, @IsWPSplit, @GlassDescription, @GlassSpaceWidth,@FittingItemNCodeID, @WindowParmInfo,
    @MaterialClassTypeInfo,@DoorInfoJson,@DoorData,@DoorInstallType,@UseImport,@ImportTopView,@TopViewSerialize)

set	@InvoiceDetailWPDoorInfoID = scope_identity()
end
";
            // Runs the update-or-insert as a single text command within the caller's execution
            // context.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
            // Copies the parameter's final value into the ref argument. After an insert the caller
            // receives the new key, for example 1051. After an update the key sent in comes back
            // unchanged.
            InvoiceDetailWPDoorInfoID.SetValueWithObject(((TSDbParameter)parameters["InvoiceDetailWPDoorInfoID"]).Value);
        }
    }
}
