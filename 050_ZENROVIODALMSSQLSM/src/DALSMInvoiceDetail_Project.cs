/*
 * Adds three kinds of child rows for an invoice detail to SQL Server tables: project notes,
 * sticks, and connection/union records. Each insert hands back the row's database-generated key
 * through an out argument. Every method follows the same sequence: it assigns the out ID, builds a
 * named parameter for each @ placeholder plus one for the ID, and runs a single batch that inserts
 * the row and then sets the ID from scope_identity(). It then copies that parameter's value into
 * the out argument. The methods keep no state of their own and rely only on their arguments and
 * the class's ExecuteNonQuery.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;

namespace ZENROVIO.DALMSSQLSM
{
    public partial class DALSMInvoiceDetail : IDALSMInvoiceDetail
    {
        /// <summary>
        /// Inserts one note row for an invoice detail and returns its new key through
        /// InvoiceDetailProjectNoteID. Sizes and coordinates are bound as t_ID values, while the
        /// window type, note name, note detail and positions are t_nDesc text.
        /// </summary>
        public void InsertProjectNote(DALExecuteArgs args, out t_BigID InvoiceDetailProjectNoteID, t_BigID InvoiceDetailID, t_BigID SMInvoiceDetailSLID, t_nDesc BOMDoorWinType, t_nDesc BOMDoorNoteName, t_ID BOMDoorPX, t_ID BOMDoorPY, t_ID BOMDoorCellID, t_ID BOMDoorDrawHeight, t_Bool BOMDoorHengShu, t_Bool BOMDoorFirstCell, t_nDesc BOMDoorNoteDetail, t_nDesc BOMDoorPositions, t_ID BOMDoorStartX, t_ID BOMDoorStartY, t_ID BOMDoorEndX, t_ID BOMDoorEndY)
        {
            // Only the two flags and the window type go through IsNullToZero/IsNullToEmpty before
            // binding. Every other argument is bound exactly as received, so callers own the null
            // handling for those columns.
            BOMDoorFirstCell.IsNullToZero();
            BOMDoorHengShu.IsNullToZero();
            BOMDoorWinType.IsNullToEmpty();
            // An out argument must be assigned before it can be passed into the parameter below.
            // This value is only a placeholder, because the batch overwrites
            // @InvoiceDetailProjectNoteID.
            InvoiceDetailProjectNoteID = default(t_BigID);
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            // This is the only parameter built with the extra true argument. It is not in the
            // insert column list; the batch assigns it from scope_identity(), and it is read back
            // after execution.
            parameters.Add(new TSDbParameter("InvoiceDetailProjectNoteID", InvoiceDetailProjectNoteID, true));
            // Each name below pairs with the @ placeholder of the same name in strSql, so renaming
            // one side alone breaks that column's binding.
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("SMInvoiceDetailSLID", SMInvoiceDetailSLID));
            parameters.Add(new TSDbParameter("BOMDoorWinType", BOMDoorWinType));
            parameters.Add(new TSDbParameter("BOMDoorNoteName", BOMDoorNoteName));
            parameters.Add(new TSDbParameter("BOMDoorPX", BOMDoorPX));
            parameters.Add(new TSDbParameter("BOMDoorPY", BOMDoorPY));
            parameters.Add(new TSDbParameter("BOMDoorCellID", BOMDoorCellID));
            parameters.Add(new TSDbParameter("BOMDoorDrawHeight", BOMDoorDrawHeight));
            parameters.Add(new TSDbParameter("BOMDoorHengShu", BOMDoorHengShu));
            parameters.Add(new TSDbParameter("BOMDoorFirstCell", BOMDoorFirstCell));
            parameters.Add(new TSDbParameter("BOMDoorNoteDetail", BOMDoorNoteDetail));
            parameters.Add(new TSDbParameter("BOMDoorPositions", BOMDoorPositions));
            parameters.Add(new TSDbParameter("BOMDoorStartX", BOMDoorStartX));
            parameters.Add(new TSDbParameter("BOMDoorStartY", BOMDoorStartY));
            parameters.Add(new TSDbParameter("BOMDoorEndX", BOMDoorEndX));
            parameters.Add(new TSDbParameter("BOMDoorEndY", BOMDoorEndY));
            // One batch does both steps. It inserts the row, then reads scope_identity(), which in
            // SQL Server yields the last identity created in the current scope, so a trigger's own
            // identity insert cannot leak into the returned key. The set must stay after the
            // insert and in the same batch. The column list and the values list each hold sixteen
            // entries in matching order.
            string strSql = @"
insert dbo.SMInvoiceDetailProjectNote(  InvoiceDetailID, SMInvoiceDetailSLID, BOMDoorWinType, BOMDoorNoteName, 
    BOMDoorPX, BOMDoorPY, BOMDoorCellID, BOMDoorDrawHeight, BOMDoorHengShu, BOMDoorFirstCell, 
    BOMDoorNoteDetail, BOMDoorPositions, BOMDoorStartX, BOMDoorStartY, BOMDoorEndX, BOMDoorEndY)
values(@InvoiceDetailID, @SMInvoiceDetailSLID, @BOMDoorWinType, @BOMDoorNoteName, 
    @BOMDoorPX, @BOMDoorPY, @BOMDoorCellID, @BOMDoorDrawHeight, @BOMDoorHengShu, @BOMDoorFirstCell, 
    @BOMDoorNoteDetail, @BOMDoorPositions, @BOMDoorStartX, @BOMDoorStartY, @BOMDoorEndX, @BOMDoorEndY)

set	@InvoiceDetailProjectNoteID = scope_identity()
";
            ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
            // After execution the ID parameter carries the new key, and SetValueWithObject copies
            // it into the out value.
            InvoiceDetailProjectNoteID.SetValueWithObject(((TSDbParameter)parameters["InvoiceDetailProjectNoteID"]).Value);
        }
        /// <summary>
        /// Inserts one stick row for an invoice detail and returns its new key through
        /// InvoiceDetailProjectStickID. Unlike the note insert, no argument is normalized first,
        /// and the geometry arguments are t_Float. BOMDoorChildID is t_Desc text, while
        /// BOMDoorParentID and BOMDoorCurrentID are t_ID.
        /// </summary>
        public void InsertProjectStick(
            DALExecuteArgs args,
            out t_BigID InvoiceDetailProjectStickID,
            t_BigID InvoiceDetailID, t_BigID SMInvoiceDetailSLID, t_nDesc BOMDoorWinType,
            t_ID BOMDoorListID, t_Float BOMDoorSStartX, t_Float BOMDoorSStartY,
            t_Float BOMDoorStartX, t_Float BOMDoorStartY, t_Float BOMDoorWidth, t_Float BOMDoorHeight, t_Float BOMDoorScale,
            t_ID BOMDoorParentID, t_Desc BOMDoorChildID, t_ID BOMDoorCurrentID,
            t_Bool BOMDoorIsSteel, t_Bool BOMDoorisHorizo,
            t_Formula BOMDoorNoteWidth, t_Formula BOMDoorNoteHeight, t_Float BOMDoorH2, t_Float BOMDoorW2, t_Float BOMDoorW3, t_Float BOMDoorH2P, t_Float BOMDoorW2P, t_Float BOMDoorW3P,
            t_ID BOMDoorFrameNum, t_nDesc BOMDoorFrameName, t_Float BOMDoorP1X, t_Float BOMDoorP1Y, t_Float BOMDoorP2X, t_Float BOMDoorP2Y,
            t_Float BOMDoorLen1, t_Float BOMDoorLen2)
        {
            // Assigned here only so the out argument can seed the key parameter; the batch
            // replaces the value.
            InvoiceDetailProjectStickID = default(t_BigID);
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            // Only this parameter is built with the true argument, and it receives
            // scope_identity() from the batch rather than being inserted.
            parameters.Add(new TSDbParameter("InvoiceDetailProjectStickID", InvoiceDetailProjectStickID, true));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("SMInvoiceDetailSLID", SMInvoiceDetailSLID));
            parameters.Add(new TSDbParameter("BOMDoorWinType", BOMDoorWinType));
            parameters.Add(new TSDbParameter("BOMDoorListID", BOMDoorListID));
            parameters.Add(new TSDbParameter("BOMDoorSStartX", BOMDoorSStartX));
            parameters.Add(new TSDbParameter("BOMDoorSStartY", BOMDoorSStartY));
            parameters.Add(new TSDbParameter("BOMDoorStartX", BOMDoorStartX));
            parameters.Add(new TSDbParameter("BOMDoorStartY", BOMDoorStartY));
            parameters.Add(new TSDbParameter("BOMDoorWidth", BOMDoorWidth));
            parameters.Add(new TSDbParameter("BOMDoorHeight", BOMDoorHeight));
            parameters.Add(new TSDbParameter("BOMDoorScale", BOMDoorScale));
            parameters.Add(new TSDbParameter("BOMDoorParentID", BOMDoorParentID));
            parameters.Add(new TSDbParameter("BOMDoorChildID", BOMDoorChildID));
            parameters.Add(new TSDbParameter("BOMDoorCurrentID", BOMDoorCurrentID));
            parameters.Add(new TSDbParameter("BOMDoorIsSteel", BOMDoorIsSteel));
            parameters.Add(new TSDbParameter("BOMDoorisHorizo", BOMDoorisHorizo));
            parameters.Add(new TSDbParameter("BOMDoorNoteWidth", BOMDoorNoteWidth));
            parameters.Add(new TSDbParameter("BOMDoorNoteHeight", BOMDoorNoteHeight));
            parameters.Add(new TSDbParameter("BOMDoorH2", BOMDoorH2));
            parameters.Add(new TSDbParameter("BOMDoorW2", BOMDoorW2));
            parameters.Add(new TSDbParameter("BOMDoorW3", BOMDoorW3));
            parameters.Add(new TSDbParameter("BOMDoorH2P", BOMDoorH2P));
            parameters.Add(new TSDbParameter("BOMDoorW2P", BOMDoorW2P));
            parameters.Add(new TSDbParameter("BOMDoorW3P", BOMDoorW3P));
            parameters.Add(new TSDbParameter("BOMDoorFrameNum", BOMDoorFrameNum));
            parameters.Add(new TSDbParameter("BOMDoorFrameName", BOMDoorFrameName));
            parameters.Add(new TSDbParameter("BOMDoorP1X", BOMDoorP1X));
            parameters.Add(new TSDbParameter("BOMDoorP1Y", BOMDoorP1Y));
            parameters.Add(new TSDbParameter("BOMDoorP2X", BOMDoorP2X));
            parameters.Add(new TSDbParameter("BOMDoorP2Y", BOMDoorP2Y));
            parameters.Add(new TSDbParameter("BOMDoorLen1", BOMDoorLen1));
            parameters.Add(new TSDbParameter("BOMDoorLen2", BOMDoorLen2));
            // This is the same insert-then-scope_identity() batch, here with thirty-two columns.
            // The column list and the values list must keep the same order and count. The
            // thirty-three parameters above cover those columns plus the key.
            string strSql = @"
insert dbo.SMInvoiceDetailProjectStick( InvoiceDetailID, SMInvoiceDetailSLID, BOMDoorWinType, BOMDoorListID, BOMDoorSStartX, BOMDoorSStartY, 
    BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorScale, BOMDoorParentID, BOMDoorChildID, BOMDoorCurrentID, 
    BOMDoorIsSteel, BOMDoorisHorizo, BOMDoorNoteWidth, BOMDoorNoteHeight, BOMDoorH2, BOMDoorW2, BOMDoorW3, BOMDoorH2P, BOMDoorW2P, 
    BOMDoorW3P, BOMDoorFrameNum, BOMDoorFrameName, BOMDoorP1X, BOMDoorP1Y, BOMDoorP2X, BOMDoorP2Y, BOMDoorLen1, BOMDoorLen2)
values(@InvoiceDetailID, @SMInvoiceDetailSLID, @BOMDoorWinType, @BOMDoorListID, @BOMDoorSStartX, @BOMDoorSStartY, 
    @BOMDoorStartX, @BOMDoorStartY, @BOMDoorWidth, @BOMDoorHeight, @BOMDoorScale, @BOMDoorParentID, @BOMDoorChildID, @BOMDoorCurrentID, 
    @BOMDoorIsSteel, @BOMDoorisHorizo, @BOMDoorNoteWidth, @BOMDoorNoteHeight, @BOMDoorH2, @BOMDoorW2, @BOMDoorW3, @BOMDoorH2P, @BOMDoorW2P, 
    @BOMDoorW3P, @BOMDoorFrameNum, @BOMDoorFrameName, @BOMDoorP1X, @BOMDoorP1Y, @BOMDoorP2X, @BOMDoorP2Y, @BOMDoorLen1, @BOMDoorLen2)

set	@InvoiceDetailProjectStickID = scope_identity()
";
            ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
            // Copies the generated key into the out argument; the method returns nothing else.
            InvoiceDetailProjectStickID.SetValueWithObject(((TSDbParameter)parameters["InvoiceDetailProjectStickID"]).Value);
        }
        /// <summary>
        /// Inserts one connection/union row for an invoice detail and returns its new key through
        /// InvoiceDetailProjectConUnionID. It stores no SMInvoiceDetailSLID. It is the only insert
        /// here that records who made the change and when.
        /// </summary>
        public void InsertProjectConUnion(DALExecuteArgs args, out t_BigID InvoiceDetailProjectConUnionID, t_BigID InvoiceDetailID, t_Status ConUnionDirectType, t_ID DefaultHeight, t_ID DefaultWidth, t_ID DefaultThick, t_ID DefaultStartX, t_ID DefaultStartY, t_ID ParentID, t_nDesc Position, t_BigID ItemNCodeID, t_ID CornerAngle, t_Qty ItemLength, t_nDesc CornerPosition, t_Bool IsViewCorner)
        {
            InvoiceDetailProjectConUnionID = default(t_BigID);
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            // This is the key parameter, filled by scope_identity() in the batch and read back
            // afterwards.
            parameters.Add(new TSDbParameter("InvoiceDetailProjectConUnionID", InvoiceDetailProjectConUnionID, true));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("ConUnionDirectType", ConUnionDirectType));
            parameters.Add(new TSDbParameter("DefaultHeight", DefaultHeight));
            parameters.Add(new TSDbParameter("DefaultWidth", DefaultWidth));
            parameters.Add(new TSDbParameter("DefaultThick", DefaultThick));
            parameters.Add(new TSDbParameter("DefaultStartX", DefaultStartX));
            parameters.Add(new TSDbParameter("DefaultStartY", DefaultStartY));
            parameters.Add(new TSDbParameter("ParentID", ParentID));
            parameters.Add(new TSDbParameter("Position", Position));
            // ChangedBy comes from args.LoginName, and ChangeTime comes from DateTime.Now, which
            // is the application machine's local clock rather than the database server's. Neither
            // value is supplied by the caller.
            parameters.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
            parameters.Add(new TSDbParameter("ChangeTime", new t_DTSmall(DateTime.Now)));
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parameters.Add(new TSDbParameter("CornerAngle", CornerAngle));
            parameters.Add(new TSDbParameter("ItemLength", ItemLength));
            parameters.Add(new TSDbParameter("CornerPosition", CornerPosition));
            parameters.Add(new TSDbParameter("IsViewCorner", IsViewCorner));
            // The batch has sixteen columns. Two of them, ChangedBy and ChangeTime, take values
            // computed inside this method, and the key is again set from scope_identity() in the
            // same batch.
            string strSql = @"
insert dbo.SMInvoiceDetailProjectConUnion(InvoiceDetailID, ConUnionDirectType, DefaultHeight, DefaultWidth,
    DefaultThick, DefaultStartX, DefaultStartY, ParentID, Position, ChangedBy, ChangeTime, ItemNCodeID,
    CornerAngle, ItemLength, CornerPosition, IsViewCorner)
values( @InvoiceDetailID, @ConUnionDirectType, @DefaultHeight, @DefaultWidth,
    @DefaultThick, @DefaultStartX, @DefaultStartY, @ParentID, @Position, @ChangedBy, @ChangeTime, @ItemNCodeID,
    @CornerAngle, @ItemLength, @CornerPosition, @IsViewCorner)

set	@InvoiceDetailProjectConUnionID = scope_identity()
";
            ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
            // Copies the generated key into the out argument after the batch has run.
            InvoiceDetailProjectConUnionID.SetValueWithObject(((TSDbParameter)parameters["InvoiceDetailProjectConUnionID"]).Value);
        }
    }
}
