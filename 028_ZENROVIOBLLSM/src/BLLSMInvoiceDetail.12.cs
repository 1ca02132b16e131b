/*
 * Replaces the stored door and window structure of one invoice detail line with the contents of a
 * nested DataTable. Existing project records for the line are deleted first. Then the first input
 * row is read, whose "Detail" and "ConUnion" cells each hold a child table. For each detail row a
 * header record is inserted and its returned ID kept, then a series record and that row's cell,
 * note and stick rows are inserted against both the invoice detail ID and that header ID.
 * Connector rows are inserted last, keyed only by the invoice detail ID, and every call shares the
 * same args.
 */
using System;
using System.Data;
using ZENROVIO.DALFactorySM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLSM
{
	public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSMInvoiceDetail
	{

        #region 保存门窗信息
        /// <summary>
        /// 保存门窗信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="DTStructProject"></param>
        public void SaveSMInvoiceDetailProject(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Table DTStructProject)  
        {
            //删除原有门窗信息
            mSMInvoiceDetail.DeleteProjectInfo(args, InvoiceDetailID);

        //门窗
        DataTable dtDetail = null;
            // Both child tables stay null when the input value is null or has no rows, so the
            // method then only performs the delete and inserts nothing.
            DataTable dtConUnion = null;
            // Only row 0 of the input is read; any further rows are ignored.
            if (DTStructProject.Value != null && ((DataTable)DTStructProject.Value).Rows.Count > 0)
            {
                // The as cast yields null when the cell is DBNull or holds something other than a
                // DataTable, and a null here skips the whole detail section below.
                dtDetail = ((DataTable)DTStructProject.Value).Rows[0]["Detail"] as DataTable;
                // A missing connector table only skips the connector loop at the end; detail rows
                // are still saved.
                dtConUnion = ((DataTable)DTStructProject.Value).Rows[0]["ConUnion"] as DataTable;
            }
            if (dtDetail != null)
            {
                // Each detail row yields one header record, one series record and any number of
                // cell, note and stick records.
                foreach (DataRow dr in dtDetail.Rows)
                {
                    // Filled by the header insert below; every cell, note and stick record of this
                    // detail row is linked to it, so that insert must run before them.
                    t_BigID StructHeaderID = new t_BigID();   //门窗主子结构ID

                    // This column and ItemNCodeID are converted directly, without the empty-text
                    // check used for the optional columns further down.
                    t_BigID BOMDoorStructHeaderID = new t_BigID(dr["BOMDoorStructHeaderID"].ToLong());
                    t_nDesc SingleNumName = new t_nDesc(dr["SingleNumName"].ToString());

                    //以下返回给TLS的有拼音和数字，需要进行转换为数字 
                    DataTable dr_Note = null;
                    // Built from the note rows and stored on the header record; stays empty when
                    // the row has no note table or no named note.
                    string strNote = "";   //备注注释
                    // dr_Note is declared outside this block because the same note table is walked
                    // a second time below to insert one record per note.
                    if (dr["Note"] != DBNull.Value)
                    {
                        dr_Note = dr["Note"] as DataTable;
                        // Collects the note names, each followed by one space, so the result
                        // always ends with a trailing space when not empty.
                        string Relase = "";
                        foreach (DataRow row in dr_Note.Rows)
                        {
                            string sideName = row["BOMDoorNoteName"].ToString();
                            string sideTLS = row["Value"].ToString();
                            // Rows with an empty name add nothing to the description, though they
                            // are still inserted in the second pass.
                            if (sideName != "")
                            {
                                Relase += sideName + " ";
                                // Stays 0 when the value text is empty; int.TryParse also sets it
                                // to 0 when the text is not a whole number, so values such as 12.5
                                // or letters are written as 0.
                                int TLS = 0;
                                if (sideTLS != "")
                                    int.TryParse(sideTLS, out TLS);
                                // Puts a semicolon between pairs only, never before the first
                                // pair.
                                if (strNote != "")
                                    strNote += ";";
                                strNote += sideName + "=" + TLS;
                            }
                        }
                        // Example: notes W with value 1200 and H with value abc give strNote
                        // W=1200;H=0 and Relase "W H ", so the stored text becomes
                        // DoorSizeDesc='W=1200;H=0',RelateParmCode='W H '. Names and values are
                        // placed inside the quotes as they are.
                        if (strNote != "")
                            strNote = "DoorSizeDesc='" + strNote + "',RelateParmCode='" + Relase + "'";
                    }

                    // Returns the new header ID through the out parameter; the series, cell, note
                    // and stick inserts below all pass it on.
                    mSMInvoiceDetail.InsertSMInvoiceDetailSL(args, out StructHeaderID, InvoiceDetailID, new t_nDesc(strNote));

                    t_BigID ConUnionStructHeaderID = new t_BigID();   //连接件主结构ID

                    t_BigID ItemNCodeID = new t_BigID(dr["ItemNCodeID"].ToLong());
                    // The four side connector item IDs are optional: a DBNull cell turns into an
                    // empty string through ToString, so the wrapper is left default-constructed
                    // instead of being converted.
                    t_BigID UpConUnionItemNCodeID = new t_BigID();
                    if (dr["UpConUnionItemNCodeID"].ToString() != "")
                        UpConUnionItemNCodeID.Value = dr["UpConUnionItemNCodeID"].ToLong();

                    t_BigID DownConUnionItemNCodeID = new t_BigID();
                    if (dr["DownConUnionItemNCodeID"].ToString() != "")
                        DownConUnionItemNCodeID.Value = dr["DownConUnionItemNCodeID"].ToLong();

                    t_BigID LeftConUnionItemNCodeID = new t_BigID();
                    if (dr["LeftConUnionItemNCodeID"].ToString() != "")
                        LeftConUnionItemNCodeID.Value = dr["LeftConUnionItemNCodeID"].ToLong();

                    t_BigID RightConUnionItemNCodeID = new t_BigID();
                    if (dr["RightConUnionItemNCodeID"].ToString() != "")
                        RightConUnionItemNCodeID.Value = dr["RightConUnionItemNCodeID"].ToLong();

                    // Same empty-check pattern for ParentID; Position is copied as text, and a
                    // DBNull cell becomes an empty string.
                    t_ID ParentID = new t_ID();
                    if (dr["ParentID"].ToString() != "")
                        ParentID.Value = dr["ParentID"].ToInt();
                    t_nDesc Position = new t_nDesc(dr["Position"].ToString());

                    // Links the series record to the invoice detail and this row's header ID,
                    // along with the item, structure and four side connector IDs read above.
                    mSMInvoiceDetail.InsertSMInvoiceDetailProjectSeries(args, out ConUnionStructHeaderID, InvoiceDetailID, StructHeaderID, ItemNCodeID, BOMDoorStructHeaderID, SingleNumName, UpConUnionItemNCodeID, DownConUnionItemNCodeID, LeftConUnionItemNCodeID, RightConUnionItemNCodeID, ParentID, Position);

                    // A DBNull Cell column means the structure has no cells; otherwise the column
                    // is cast to a DataTable and walked.
                    if (dr["Cell"] != DBNull.Value)
                    {
                        foreach (DataRow row in (dr["Cell"] as DataTable).Rows)
                        {
                            //格构
                            t_BigID CellStructHeaderID = new t_BigID();
                            // Every numeric column below follows one rule: convert only when the
                            // text is not empty, otherwise pass the default-constructed wrapper to
                            // the insert.
                            t_ID BOMDoorDistrictID = new t_ID();
                            if (row["BOMDoorDistrictID"].ToString() != "")
                                BOMDoorDistrictID.Value = row["BOMDoorDistrictID"].ToInt();
                            t_ID BOMDoorSideWidth = new t_ID();
                            if (row["BOMDoorSideWidth"].ToString() != "")
                                BOMDoorSideWidth.Value = row["BOMDoorSideWidth"].ToInt();
                            t_nDesc BOMDoorWinType = new t_nDesc(row["BOMDoorWinType"].ToString());
                            t_ID BOMDoorListID = new t_ID();
                            if (row["BOMDoorListID"].ToString() != "")
                                BOMDoorListID.Value = row["BOMDoorListID"].ToInt();
                            // Cell coordinates and sizes are read as decimals into t_Float,
                            // whereas the note coordinates later are read as integers into t_ID.
                            t_Float BOMDoorStartX = new t_Float();
                            if (row["BOMDoorStartX"].ToString() != "")
                                BOMDoorStartX.Value = row["BOMDoorStartX"].ToDecimal();
                            t_Float BOMDoorStartY = new t_Float();
                            if (row["BOMDoorStartY"].ToString() != "")
                                BOMDoorStartY.Value = row["BOMDoorStartY"].ToDecimal();
                            t_nDesc BOMDoorCellName = new t_nDesc(row["BOMDoorCellName"].ToString());
                            t_Float BOMDoorWidth = new t_Float();
                            if (row["BOMDoorWidth"].ToString() != "")
                                BOMDoorWidth.Value = row["BOMDoorWidth"].ToDecimal();
                            t_Float BOMDoorHeight = new t_Float();
                            if (row["BOMDoorHeight"].ToString() != "")
                                BOMDoorHeight.Value = row["BOMDoorHeight"].ToDecimal();
                            t_Float BOMDoorW = new t_Float();
                            if (row["BOMDoorW"].ToString() != "")
                                BOMDoorW.Value = row["BOMDoorW"].ToDecimal();
                            t_Float BOMDoorH = new t_Float();
                            if (row["BOMDoorH"].ToString() != "")
                                BOMDoorH.Value = row["BOMDoorH"].ToDecimal();
                            t_Float BOMDoorWP = new t_Float();
                            if (row["BOMDoorWP"].ToString() != "")
                                BOMDoorWP.Value = row["BOMDoorWP"].ToDecimal();
                            t_Float BOMDoorHP = new t_Float();
                            if (row["BOMDoorHP"].ToString() != "")
                                BOMDoorHP.Value = row["BOMDoorHP"].ToDecimal();
                            // BOMDoorCurrentID is text here (t_nDesc), while the stick section
                            // reads a column of the same name as an integer.
                            t_nDesc BOMDoorCurrentID = new t_nDesc();
                            if (row["BOMDoorCurrentID"].ToString() != "")
                                BOMDoorCurrentID.Value = row["BOMDoorCurrentID"].ToString();
                            t_nDesc BOMDoorShapeIndexName = new t_nDesc(row["BOMDoorShapeIndexName"].ToString());
                            // Inserts one cell record per row, under the same invoice detail and
                            // header ID as its structure.
                            mSMInvoiceDetail.InsertProjectCell(args, out CellStructHeaderID, InvoiceDetailID, StructHeaderID, BOMDoorWinType, BOMDoorListID, BOMDoorCellName, BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorSideWidth, BOMDoorCurrentID, BOMDoorDistrictID, BOMDoorH, BOMDoorW, BOMDoorHP, BOMDoorWP, BOMDoorShapeIndexName);
                        }
                    }


                    // Second pass over the same note table: here every row is inserted, including
                    // rows whose empty name left them out of the description.
                    if (dr_Note != null)
                    {
                        foreach (DataRow row in dr_Note.Rows)
                        {
                            //备注
                            t_nDesc BOMDoorWinType = new t_nDesc(row["BOMDoorWinType"].ToString());
                            t_nDesc BOMDoorNoteName = new t_nDesc(row["BOMDoorNoteName"].ToString());
                            t_ID BOMDoorPX = new t_ID();
                            if (row["BOMDoorPX"].ToString() != "")
                                BOMDoorPX.Value = row["BOMDoorPX"].ToInt();
                            t_ID BOMDoorPY = new t_ID();
                            if (row["BOMDoorPY"].ToString() != "")
                                BOMDoorPY.Value = row["BOMDoorPY"].ToInt();
                            t_ID BOMDoorCellID = new t_ID();
                            if (row["BOMDoorCellID"].ToString() != "")
                                BOMDoorCellID.Value = row["BOMDoorCellID"].ToInt();
                            t_ID BOMDoorDrawHeight = new t_ID();
                            if (row["BOMDoorDrawHeight"].ToString() != "")
                                BOMDoorDrawHeight.Value = row["BOMDoorDrawHeight"].ToInt();
                            // Flags are converted with ToTrueOrFalse only when the cell text is
                            // not empty.
                            t_Bool BOMDoorFirstCell = new t_Bool();
                            if (row["BOMDoorFirstCell"].ToString() != "")
                                BOMDoorFirstCell.Value = row["BOMDoorFirstCell"].ToTrueOrFalse();
                            t_Bool BOMDoorHengShu = new t_Bool();
                            if (row["BOMDoorHengShu"].ToString() != "")
                                BOMDoorHengShu.Value = row["BOMDoorHengShu"].ToTrueOrFalse();
                            // Text columns are copied directly; a DBNull cell becomes an empty
                            // string.
                            t_nDesc BOMDoorPositions = new t_nDesc(row["BOMDoorPositions"].ToString());
                            t_ID BOMDoorStartX = new t_ID();
                            if (row["BOMDoorStartX"].ToString() != "")
                                BOMDoorStartX.Value = row["BOMDoorStartX"].ToInt();
                            t_ID BOMDoorStartY = new t_ID();
                            if (row["BOMDoorStartY"].ToString() != "")
                                BOMDoorStartY.Value = row["BOMDoorStartY"].ToInt();
                            t_ID BOMDoorEndX = new t_ID();
                            if (row["BOMDoorEndX"].ToString() != "")
                                BOMDoorEndX.Value = row["BOMDoorEndX"].ToInt();
                            t_ID BOMDoorEndY = new t_ID();
                            if (row["BOMDoorEndY"].ToString() != "")
                                BOMDoorEndY.Value = row["BOMDoorEndY"].ToInt();
                            t_nDesc BOMDoorNoteDetail = new t_nDesc(row["BOMDoorNoteDetail"].ToString());
                            t_BigID NoteStructHeaderID = new t_BigID();
                            // Arguments go in this order, HengShu before FirstCell and NoteDetail
                            // before Positions, so keep them aligned with the parameters of
                            // InsertProjectNote when editing.
                            mSMInvoiceDetail.InsertProjectNote(args, out NoteStructHeaderID, InvoiceDetailID, StructHeaderID, BOMDoorWinType, BOMDoorNoteName, BOMDoorPX, BOMDoorPY, BOMDoorCellID, BOMDoorDrawHeight, BOMDoorHengShu, BOMDoorFirstCell, BOMDoorNoteDetail, BOMDoorPositions, BOMDoorStartX, BOMDoorStartY, BOMDoorEndX, BOMDoorEndY);

                        }
                    }

                    // Same DBNull test as for cells; stick rows are read only when the column
                    // holds a value.
                    if (dr["Stick"] != DBNull.Value)
                    {
                        foreach (DataRow row in (dr["Stick"] as DataTable).Rows)
                        {

                            //门窗用料XML
                            t_BigID StickStructHeaderID = new t_BigID();
                            t_nDesc BOMDoorWinType = new t_nDesc(row["BOMDoorWinType"].ToString());
                            t_ID BOMDoorListID = new t_ID();
                            if (row["BOMDoorListID"].ToString() != "")
                                BOMDoorListID.Value = row["BOMDoorListID"].ToInt();
                            // Two coordinate pairs are read, SStartX/SStartY and StartX/StartY,
                            // and passed as separate arguments.
                            t_Float BOMDoorSStartX = new t_Float();
                            if (row["BOMDoorSStartX"].ToString() != "")
                                BOMDoorSStartX.Value = row["BOMDoorSStartX"].ToDecimal();
                            t_Float BOMDoorSStartY = new t_Float();
                            if (row["BOMDoorSStartY"].ToString() != "")
                                BOMDoorSStartY.Value = row["BOMDoorSStartY"].ToDecimal();
                            t_Float BOMDoorStartX = new t_Float();
                            if (row["BOMDoorStartX"].ToString() != "")
                                BOMDoorStartX.Value = row["BOMDoorStartX"].ToDecimal();
                            t_Float BOMDoorStartY = new t_Float();
                            if (row["BOMDoorStartY"].ToString() != "")
                                BOMDoorStartY.Value = row["BOMDoorStartY"].ToDecimal();
                            t_Float BOMDoorWidth = new t_Float();
                            if (row["BOMDoorWidth"].ToString() != "")
                                BOMDoorWidth.Value = row["BOMDoorWidth"].ToDecimal();
                            t_Float BOMDoorHeight = new t_Float();
                            if (row["BOMDoorHeight"].ToString() != "")
                                BOMDoorHeight.Value = row["BOMDoorHeight"].ToDecimal();
                            t_Float BOMDoorScale = new t_Float();
                            if (row["BOMDoorScale"].ToString() != "")
                                BOMDoorScale.Value = row["BOMDoorScale"].ToDecimal();
                            t_ID BOMDoorParentID = new t_ID();
                            if (row["BOMDoorParentID"].ToString() != "")
                                BOMDoorParentID.Value = row["BOMDoorParentID"].ToInt();
                            // BOMDoorChildID is the only stick column stored as t_Desc, and it is
                            // copied without an empty check.
                            t_Desc BOMDoorChildID = new t_Desc(row["BOMDoorChildID"].ToString());
                            t_ID BOMDoorCurrentID = new t_ID();
                            if (row["BOMDoorCurrentID"].ToString() != "")
                                BOMDoorCurrentID.Value = row["BOMDoorCurrentID"].ToInt();
                            t_Bool BOMDoorIsSteel = new t_Bool();
                            if (row["BOMDoorIsSteel"].ToString() != "")
                                BOMDoorIsSteel.Value = row["BOMDoorIsSteel"].ToTrueOrFalse();
                            t_Bool BOMDoorisHorizo = new t_Bool();
                            if (row["BOMDoorisHorizo"].ToString() != "")
                                BOMDoorisHorizo.Value = row["BOMDoorisHorizo"].ToTrueOrFalse();
                            // Note width and height are kept as formula text, not converted to
                            // numbers.
                            t_Formula BOMDoorNoteWidth = new t_Formula(row["BOMDoorNoteWidth"].ToString());
                            t_Formula BOMDoorNoteHeight = new t_Formula(row["BOMDoorNoteHeight"].ToString());
                            // The remaining dimensions, frame number, two points and two lengths
                            // use the same convert-only-when-not-empty rule.
                            t_Float BOMDoorH2 = new t_Float();
                            if (row["BOMDoorH2"].ToString() != "")
                                BOMDoorH2.Value = row["BOMDoorH2"].ToDecimal();
                            t_Float BOMDoorW2 = new t_Float();
                            if (row["BOMDoorW2"].ToString() != "")
                                BOMDoorW2.Value = row["BOMDoorW2"].ToDecimal();
                            t_Float BOMDoorW3 = new t_Float();
                            if (row["BOMDoorW3"].ToString() != "")
                                BOMDoorW3.Value = row["BOMDoorW3"].ToDecimal();
                            t_Float BOMDoorH2P = new t_Float();
                            if (row["BOMDoorH2P"].ToString() != "")
                                BOMDoorH2P.Value = row["BOMDoorH2P"].ToDecimal();
                            t_Float BOMDoorW2P = new t_Float();
                            if (row["BOMDoorW2P"].ToString() != "")
                                BOMDoorW2P.Value = row["BOMDoorW2P"].ToDecimal();
                            t_Float BOMDoorW3P = new t_Float();
                            if (row["BOMDoorW3P"].ToString() != "")
                                BOMDoorW3P.Value = row["BOMDoorW3P"].ToDecimal();
                            t_ID BOMDoorFrameNum = new t_ID();
                            if (row["BOMDoorFrameNum"].ToString() != "")
                                BOMDoorFrameNum.Value = row["BOMDoorFrameNum"].ToInt();
                            t_nDesc BOMDoorFrameName = new t_nDesc(row["BOMDoorFrameName"].ToString());
                            t_Float BOMDoorP1X = new t_Float();
                            if (row["BOMDoorP1X"].ToString() != "")
                                BOMDoorP1X.Value = row["BOMDoorP1X"].ToDecimal();
                            t_Float BOMDoorP1Y = new t_Float();
                            if (row["BOMDoorP1Y"].ToString() != "")
                                BOMDoorP1Y.Value = row["BOMDoorP1Y"].ToDecimal();
                            t_Float BOMDoorP2X = new t_Float();
                            if (row["BOMDoorP2X"].ToString() != "")
                                BOMDoorP2X.Value = row["BOMDoorP2X"].ToDecimal();
                            t_Float BOMDoorP2Y = new t_Float();
                            if (row["BOMDoorP2Y"].ToString() != "")
                                BOMDoorP2Y.Value = row["BOMDoorP2Y"].ToDecimal();
                            t_Float BOMDoorLen1 = new t_Float();
                            if (row["BOMDoorLen1"].ToString() != "")
                                BOMDoorLen1.Value = row["BOMDoorLen1"].ToDecimal();
                            t_Float BOMDoorLen2 = new t_Float();
                            if (row["BOMDoorLen2"].ToString() != "")
                                BOMDoorLen2.Value = row["BOMDoorLen2"].ToDecimal();
                            // Inserts one stick record per row under the header ID; the long
                            // argument list is positional, so its order must match
                            // InsertProjectStick.
                            mSMInvoiceDetail.InsertProjectStick(args, out StickStructHeaderID, InvoiceDetailID, StructHeaderID, BOMDoorWinType, BOMDoorListID, BOMDoorSStartX, BOMDoorSStartY, BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorScale, BOMDoorParentID, BOMDoorChildID, BOMDoorCurrentID, BOMDoorIsSteel, BOMDoorisHorizo, BOMDoorNoteWidth, BOMDoorNoteHeight, BOMDoorH2, BOMDoorW2, BOMDoorW3, BOMDoorH2P, BOMDoorW2P, BOMDoorW3P, BOMDoorFrameNum, BOMDoorFrameName, BOMDoorP1X, BOMDoorP1Y, BOMDoorP2X, BOMDoorP2Y, BOMDoorLen1, BOMDoorLen2);
                        }
                    }
                }
            }
            // Connectors are saved after all detail rows and are not linked to any header ID, only
            // to the invoice detail.
            if (dtConUnion != null)
            {
                //连接件
                foreach (DataRow row in dtConUnion.Rows)
                {
                    t_BigID ConUnionID = new t_BigID();
                    t_Status ConUnionDirectType = new t_Status();
                    // The direction type is a t_Status filled from ToTrueOrFalse, so only a true
                    // or false value is stored when the cell is not empty.
                    if (row["ConUnionDirectType"].ToString() != "")
                        ConUnionDirectType.Value = row["ConUnionDirectType"].ToTrueOrFalse();
                    t_ID DefaultHeight = new t_ID(row["DefaultHeight"].ToInt());
                    if (row["DefaultHeight"].ToString() != "")
                        DefaultHeight.Value = row["DefaultHeight"].ToInt();
                    // Width, thickness and start position follow the same pattern, keeping
                    // defaults for empty cells.
                    t_ID DefaultWidth = new t_ID();
                    if (row["DefaultWidth"].ToString() != "")
                        DefaultWidth.Value = row["DefaultWidth"].ToInt();
                    t_ID DefaultThick = new t_ID();
                    if (row["DefaultThick"].ToString() != "")
                        DefaultThick.Value = row["DefaultThick"].ToInt();
                    t_ID DefaultStartX = new t_ID();
                    if (row["DefaultStartX"].ToString() != "")
                        DefaultStartX.Value = row["DefaultStartX"].ToInt();
                    t_ID DefaultStartY = new t_ID();
                    if (row["DefaultStartY"].ToString() != "")
                        DefaultStartY.Value = row["DefaultStartY"].ToInt();
                    t_ID ParentID = new t_ID();
                    if (row["ParentID"].ToString() != "")
                        ParentID.Value = row["ParentID"].ToInt();
                    t_nDesc Position = new t_nDesc(row["Position"].ToString());
                    // Unlike in the detail rows, the item ID is optional here and is left at its
                    // default when empty.
                    t_BigID ItemNCodeID = new t_BigID();
                    if (row["ItemNCodeID"].ToString() != "")
                        ItemNCodeID.Value = row["ItemNCodeID"].ToLong();
                    t_ID CornerAngle = new t_ID();
                    if (row["CornerAngle"].ToString() != "")
                        CornerAngle.Value = row["CornerAngle"].ToInt();
                    // Length is read as a decimal quantity (t_Qty), unlike the integer sizes
                    // above.
                    t_Qty ItemLength = new t_Qty();
                    if (row["ItemLength"].ToString() != "")
                        ItemLength.Value = row["ItemLength"].ToDecimal();
                    t_nDesc CornerPosition = new t_nDesc(row["CornerPosition"].ToString());
                    t_Bool IsViewCorner = new t_Bool();
                    if (row["IsViewCorner"].ToString() != "")
                        IsViewCorner.Value = row["IsViewCorner"].ToTrueOrFalse();
                    // Inserts one connector record per row, keyed by the invoice detail ID and
                    // carrying its sizes, position, item, corner data and view flag.
                    mSMInvoiceDetail.InsertProjectConUnion(args, out ConUnionID, InvoiceDetailID, ConUnionDirectType, DefaultHeight, DefaultWidth, DefaultThick, DefaultStartX, DefaultStartY, ParentID, Position, ItemNCodeID, CornerAngle, ItemLength, CornerPosition, IsViewCorner);
                }
            }

        }
        #endregion
    }


}
