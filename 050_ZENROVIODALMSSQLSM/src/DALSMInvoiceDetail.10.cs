/*
 * Data-access code for invoice details and BOM detail images on SQL Server. It deletes and copies
 * an invoice detail's project data across six tables, reads image formulas and base parameter
 * values, evaluates formulas in a generated T-SQL batch, and deletes or inserts detail images for
 * a BOM header. Every method sends its SQL through DBHelper. Named parameters are built only when
 * args.DBType is MSSqlServer2000 or MSSqlServer2005; for any other type, paras stays null and is
 * passed on as null. The copy method walks the source rows with a server-side cursor, and the
 * formula method assembles a batch from parallel lists matched by index.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLSM
{
    /// <summary>
    /// 发票明细
    /// </summary>
    public partial class DALSMInvoiceDetail : IDALSM.IDALSMInvoiceDetail
    {
        #region deltail project
        /// <summary>
        /// 清除发票详细的三维模型
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        public void DeleteProjectInfo(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            // Stays null unless the switch below recognises the database type, so DBHelper then
            // gets no parameters for @InvoiceDetailID.
            TSDbParameterCollection paras = null;
            // One batch clears all six tables for the same @InvoiceDetailID. Note, Stick, Cell,
            // ConUnion and Series rows go first, and SMInvoiceDetailSL rows go last.
            const string cmdText = @"
delete dbo.SMInvoiceDetailProjectNote
where InvoiceDetailID = @InvoiceDetailID

delete dbo.SMInvoiceDetailProjectStick
where InvoiceDetailID = @InvoiceDetailID

delete dbo.SMInvoiceDetailProjectCell
where InvoiceDetailID = @InvoiceDetailID

delete dbo.SMInvoiceDetailProjectConUnion
where InvoiceDetailID = @InvoiceDetailID

delete dbo.SMInvoiceDetailProjectSeries
where InvoiceDetailID = @InvoiceDetailID

delete dbo.SMInvoiceDetailSL
where InvoiceDetailID = @InvoiceDetailID
";
            switch (args.DBType)
            {
                case ConfigData.DBTypeEnum.MSSqlServer2005:
                case ConfigData.DBTypeEnum.MSSqlServer2000:
                    paras = new TSDbParameterCollection();
                    paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
                    break;
            }
            // All six deletes travel in a single ExecuteNonQuery call, so they run as one command.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, paras, true);
        }

        /// <summary>
        /// 拷贝发票详细的三维模型
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SourceInvoiceDetailID"></param>
        /// <param name="TargetInvoiceDetailID"></param>
        public void CopyProjectInfo(DALExecuteArgs args, t_BigID SourceInvoiceDetailID, t_BigID TargetInvoiceDetailID)
        {
            // Both IDs are bound by name to the @SourceInvoiceDetailID and @TargetInvoiceDetailID
            // variables used throughout the batch below.
            TSDbParameterCollection paras = null;
            switch (args.DBType)
            {
                case ConfigData.DBTypeEnum.MSSqlServer2005:
                case ConfigData.DBTypeEnum.MSSqlServer2000:
                    paras = new TSDbParameterCollection();
                    paras.Add(new TSDbParameter("SourceInvoiceDetailID", SourceInvoiceDetailID));
                    paras.Add(new TSDbParameter("TargetInvoiceDetailID", TargetInvoiceDetailID));
                    break;
            }
            // The cursor visits each SMInvoiceDetailSL row of the source detail. For each one it
            // inserts a copy under the target detail and captures the new row's identity with
            // scope_identity(). It then copies the Series, Cell, Note and Stick rows that belong
            // to that source SL row, pointing them at the new SL ID. For example, source SL rows
            // 10 and 11 might be copied as new rows 50 and 51; Series rows under 10 then land
            // under 50, and those under 11 land under 51. ConUnion rows carry no SL key, so they
            // are copied once after the loop, including their ChangedBy and ChangeTime. Nothing
            // already under the target is removed first, so copying twice adds the rows twice.
            string cmdText = @"
declare @SourceSMInvoiceDetailSLID t_BigID
declare @TargetSMInvoiceDetailSLID t_BigID

--SMInvoiceDetailSL

declare cur_SMInvoiceDetailSL Cursor
for 

select SMInvoiceDetailSLID  from SMInvoiceDetailSL
where InvoiceDetailID=@SourceInvoiceDetailID

open cur_SMInvoiceDetailSL

fetch from cur_SMInvoiceDetailSL into @SourceSMInvoiceDetailSLID
while @@fetch_status=0
begin
    
    insert dbo.SMInvoiceDetailSL(InvoiceDetailID,H,H1,H2,H3,H4,H5,H6,H7,H8,H9,H10,
    H11,H12,H13,H14,H15,W,W1,W2,W3,W4,W5,W6,W7,W8,W9,W10,W11,W12,W13,W14,W15,
    RelateParmCode,FixedYTType,ActivityYTType,TwoGDType,ThreeGDType,DoorSizeDesc)
    select @TargetInvoiceDetailID,H,H1,H2,H3,H4,H5,H6,H7,H8,H9,H10,
    H11,H12,H13,H14,H15,W,W1,W2,W3,W4,W5,W6,W7,W8,W9,W10,W11,W12,W13,W14,W15,
    RelateParmCode,FixedYTType,ActivityYTType,TwoGDType,ThreeGDType,DoorSizeDesc
    from dbo.SMInvoiceDetailSL
    where SMInvoiceDetailSLID=@SourceSMInvoiceDetailSLID 
    set	@TargetSMInvoiceDetailSLID = scope_identity()

    insert dbo.SMInvoiceDetailProjectSeries(InvoiceDetailID, SMInvoiceDetailSLID, ItemNCodeID, BOMDoorStructHeaderID, SingleNumName,
        UpConUnionItemNCodeID, DownConUnionItemNCodeID, LeftConUnionItemNCodeID, RightConUnionItemNCodeID, ParentID, Position)
    select @TargetInvoiceDetailID, @TargetSMInvoiceDetailSLID, ItemNCodeID, BOMDoorStructHeaderID, SingleNumName,
        UpConUnionItemNCodeID, DownConUnionItemNCodeID, LeftConUnionItemNCodeID, RightConUnionItemNCodeID, ParentID, Position
    from dbo.SMInvoiceDetailProjectSeries
    where InvoiceDetailID=@SourceInvoiceDetailID and SMInvoiceDetailSLID=@SourceSMInvoiceDetailSLID

    insert dbo.SMInvoiceDetailProjectCell( InvoiceDetailID, BOMDoorWinType, SMInvoiceDetailSLID, BOMDoorListID, BOMDoorCellName, 
                BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorSideWidth, BOMDoorCurrentID, BOMDoorDistrictID, 
                BOMDoorH, BOMDoorW, BOMDoorHP, BOMDoorWP, BOMDoorShapeIndexName)
    select @TargetInvoiceDetailID, BOMDoorWinType, @TargetSMInvoiceDetailSLID, BOMDoorListID, BOMDoorCellName, 
                BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorSideWidth, BOMDoorCurrentID, BOMDoorDistrictID, 
                BOMDoorH, BOMDoorW, BOMDoorHP, BOMDoorWP, BOMDoorShapeIndexName
    from dbo.SMInvoiceDetailProjectCell
    where InvoiceDetailID=@SourceInvoiceDetailID and SMInvoiceDetailSLID=@SourceSMInvoiceDetailSLID

    insert dbo.SMInvoiceDetailProjectNote(  InvoiceDetailID, SMInvoiceDetailSLID, BOMDoorWinType, BOMDoorNoteName, 
        BOMDoorPX, BOMDoorPY, BOMDoorCellID, BOMDoorDrawHeight, BOMDoorHengShu, BOMDoorFirstCell, 
        BOMDoorNoteDetail, BOMDoorPositions, BOMDoorStartX, BOMDoorStartY, BOMDoorEndX, BOMDoorEndY)
    select @TargetInvoiceDetailID, @TargetSMInvoiceDetailSLID, BOMDoorWinType, BOMDoorNoteName, 
        BOMDoorPX, BOMDoorPY, BOMDoorCellID, BOMDoorDrawHeight, BOMDoorHengShu, BOMDoorFirstCell, 
        BOMDoorNoteDetail, BOMDoorPositions, BOMDoorStartX, BOMDoorStartY, BOMDoorEndX, BOMDoorEndY
    from dbo.SMInvoiceDetailProjectNote
    where InvoiceDetailID=@SourceInvoiceDetailID and SMInvoiceDetailSLID=@SourceSMInvoiceDetailSLID


    insert dbo.SMInvoiceDetailProjectStick( InvoiceDetailID, SMInvoiceDetailSLID, BOMDoorWinType, BOMDoorListID, BOMDoorSStartX, BOMDoorSStartY, 
        BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorScale, BOMDoorParentID, BOMDoorChildID, BOMDoorCurrentID, 
        BOMDoorIsSteel, BOMDoorisHorizo, BOMDoorNoteWidth, BOMDoorNoteHeight, BOMDoorH2, BOMDoorW2, BOMDoorW3, BOMDoorH2P, BOMDoorW2P, 
        BOMDoorW3P, BOMDoorFrameNum, BOMDoorFrameName, BOMDoorP1X, BOMDoorP1Y, BOMDoorP2X, BOMDoorP2Y, BOMDoorLen1, BOMDoorLen2)
    select @TargetInvoiceDetailID, @TargetSMInvoiceDetailSLID, BOMDoorWinType, BOMDoorListID, BOMDoorSStartX, BOMDoorSStartY, 
        BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorScale, BOMDoorParentID, BOMDoorChildID, BOMDoorCurrentID, 
        BOMDoorIsSteel, BOMDoorisHorizo, BOMDoorNoteWidth, BOMDoorNoteHeight, BOMDoorH2, BOMDoorW2, BOMDoorW3, BOMDoorH2P, BOMDoorW2P, 
        BOMDoorW3P, BOMDoorFrameNum, BOMDoorFrameName, BOMDoorP1X, BOMDoorP1Y, BOMDoorP2X, BOMDoorP2Y, BOMDoorLen1, BOMDoorLen2
    from dbo.SMInvoiceDetailProjectStick
    where InvoiceDetailID=@SourceInvoiceDetailID and SMInvoiceDetailSLID=@SourceSMInvoiceDetailSLID

    fetch from cur_SMInvoiceDetailSL into @SourceSMInvoiceDetailSLID
end
close cur_SMInvoiceDetailSL
deallocate cur_SMInvoiceDetailSL

insert dbo.SMInvoiceDetailProjectConUnion(InvoiceDetailID, ConUnionDirectType, DefaultHeight, DefaultWidth,
    DefaultThick, DefaultStartX, DefaultStartY, ParentID, Position, ChangedBy, ChangeTime, ItemNCodeID, CornerAngle, ItemLength)
select @TargetInvoiceDetailID, ConUnionDirectType, DefaultHeight, DefaultWidth,
    DefaultThick, DefaultStartX, DefaultStartY, ParentID, Position, ChangedBy, ChangeTime, ItemNCodeID, CornerAngle, ItemLength
from dbo.SMInvoiceDetailProjectConUnion
where InvoiceDetailID=@SourceInvoiceDetailID 
";
            // The cursor loop and the final ConUnion insert all run in this one call.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, paras, true);
        }
        #endregion

        #region image
        /// <summary>
        /// 获取MM结构明细的材料预算公式
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <returns></returns>
        public DataTable GetMMBOMDoorDetailImageFormula(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            BOMDoorHeaderID.IsNullToZero();

            // The header ID is written into the text with string.Format instead of being bound as
            // a parameter. The left outer join keeps images that have no formula rows; their
            // formula columns come back NULL. Sorting by image ID and then ImageFormulaSeq puts
            // each image's formulas next to each other, in sequence order.
            string cmdText = string.Format(@"
select i.BOMDoorDetailImageID, i.ChildItemQtyFormulaGen,
		u.BOMDoorDetailImageFormulaID, u.DoorImageLenCode, u.DoorImageLenFormulaGen,
		u.ImageFormulaSeq
from  dbo.MMBOMDoorDetailImage i 
		left outer join dbo.MMBOMDoorDetailImageFormula u on
				i.BOMDoorDetailImageID = u.BOMDoorDetailImageID
where	BOMDoorHeaderID = {0}
order by i.BOMDoorDetailImageID asc,u.ImageFormulaSeq asc", BOMDoorHeaderID.Value);
            return DBHelper.ExecuteQueryUnCommitted(args, cmdText);
        }

        /// <summary>
        /// 获取生产配置-基础参数的明细
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <returns></returns>
        public DataTable GetFixationParm(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            // Both stay null for database types other than the two SQL Server cases, and are
            // passed to DBHelper as they are.
            TSDbParameterCollection paras = null;
            string cmdText = null;
            switch (args.DBType)
            {
                case ConfigData.DBTypeEnum.MSSqlServer2000:
                case ConfigData.DBTypeEnum.MSSqlServer2005:
                    paras = new TSDbParameterCollection();
                    paras.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));

                    // The table variable gets one row for every MMBOMDoorParm whose
                    // ParmCodeContent is neither NULL nor empty. Each value starts with a default:
                    // '0' when DoorParmDBType is 1, 2 or 3, and an empty string otherwise. The
                    // update then replaces the default with the value stored for @BOMHeaderID,
                    // where there is one. So a type-3 parameter with no stored value comes back as
                    // '0', and a type-0 parameter comes back as ''.
                    cmdText = @"
declare	 @temp table (
BOMDoorParmID	bigint	primary key,
BOMDoorParmValue nvarchar(100),
BOMParmCode	nchar(20),
DoorParmDBType	int,
ParmCodeContent varchar(5),
NCodeClassID    int
)

insert	@temp
(BOMDoorParmID, BOMParmCode,DoorParmDBType, BOMDoorParmValue,ParmCodeContent,NCodeClassID)
select	BOMDoorParmID,  BOMParmCode,DoorParmDBType,
		(case when DoorParmDBType in(1,2,3) then '0' else '' end), ParmCodeContent,NCodeClassID
from	dbo.MMBOMDoorParm p 
where isnull(ParmCodeContent,'')<>''

update	t
set	BOMDoorParmValue = v.BOMDoorParmValue
from	@temp t
		inner join dbo.MMBOMHeaderParmValue v on
			t.BOMDoorParmID = v.BOMDoorParmID
where	v.BOMHeaderID = @BOMHeaderID

select *
from	@temp
";
                    break;
                // Any other database type reaches the query call with cmdText still null.
                default:
                    break;
            }
            return DBHelper.ExecuteQueryUnCommitted(args, cmdText, paras);
        }

        /// <summary>
        /// 通过特定情况公式获取固定参数值
        /// </summary>
        /// <param name="args"></param>
        /// <param name="lstNeedCalCode"></param>
        /// <param name="lstNeedFormula"></param>
        /// <param name="lstAllParms"></param>
        /// <param name="lstParms"></param>
        /// <param name="lstParmsValue"></param>
        /// <returns></returns>
        public List<string> GetFormulaParmValue(DALExecuteArgs args, List<string> lstNeedCalCode, List<string> lstNeedFormula,
            List<int> listNeedParmType, List<string> lstAllParms, List<string> lstParms, List<string> lstParmsValue,
            List<int> listFixationDBType)
        {
            // Set to true when the server's version text contains "2008". The flag is then passed
            // to ConvertSQLParmDataType for every formula statement built below.
            bool flag = false;

            #region 是否2008(行业版)
            // substring starting at position 0 with length 27 returns the first 26 characters of
            // @@version, which is enough to hold the product year.
            string cmdUserVersion = "select substring(@@version,0,27) as version";
            using (DataTable dtUser = DBHelper.ExecuteQueryUnCommitted(args, cmdUserVersion))
            {
                if (dtUser.Rows.Count > 0 && dtUser.Rows[0]["version"].ToString().Contains("2008"))
                {
                    flag = true;
                }
            }
            #endregion

            string cmdText = null;

            #region 参数放SQL
            // lstParms, lstParmsValue and listFixationDBType are parallel lists read by the same
            // index. Each value is trimmed and bound as a typed parameter named by its code, using
            // type codes 0 to 4. A code outside that range adds no parameter.
            TSDbParameterCollection paras = new TSDbParameterCollection();
            for (int i = 0, count = lstParms.Count; i < count; i++)
            {
                string ParmCode = lstParms[i].ToString().TrimEnd();

                // Convert.ToInt16 throws OverflowException for type codes outside the Int16 range.
                int iFixationDBType = Convert.ToInt16(listFixationDBType[i]);
                if (iFixationDBType == 0)
                {
                    string val = lstParmsValue[i].ToString().TrimEnd();
                    t_nDesc para = new t_nDesc(val);
                    paras.Add(new TSDbParameter(ParmCode, para));
                }
                else if (iFixationDBType == 1)
                {
                    string val = lstParmsValue[i].ToString().TrimEnd();
                    byte tempVal = 0;
                    // An empty value binds as 0. A non-numeric value, or one above 255, makes
                    // Convert.ToByte throw.
                    if (val != "")
                    {
                        tempVal = Convert.ToByte(val);
                    }
                    t_Bool para = new t_Bool(tempVal);
                    paras.Add(new TSDbParameter(ParmCode, para));
                }
                else if (iFixationDBType == 2)
                {
                    string val = lstParmsValue[i].ToString().TrimEnd();
                    long tempVal = 0;
                    if (val != "")
                    {
                        // The value goes through decimal first, so text with a fraction is
                        // accepted. Convert.ToInt64 then rounds to the nearest integer, with
                        // halves going to the even neighbour: "12.7" gives 13, "12.5" gives 12 and
                        // "13.5" gives 14.
                        tempVal = Convert.ToInt64(Convert.ToDecimal(val));
                    }
                    t_BigID para = new t_BigID(tempVal);
                    paras.Add(new TSDbParameter(ParmCode, para));
                }
                else if (iFixationDBType == 3)
                {
                    string val = lstParmsValue[i].ToString().TrimEnd();
                    decimal tempVal = 0;
                    if (val != "")
                    {
                        tempVal = Convert.ToDecimal(val);
                    }
                    t_Qty para = new t_Qty(tempVal);
                    paras.Add(new TSDbParameter(ParmCode, para));
                }
                else if (iFixationDBType == 4)
                {
                    string val = lstParmsValue[i].ToString().TrimEnd();
                    DateTime tempVal = new DateTime();
                    if (val != "")
                    {

                        tempVal = Convert.ToDateTime(val);
                    }
                    else
                    {
                        // An empty date value binds as 1900-01-01 instead of the DateTime default.
                        tempVal = Convert.ToDateTime("1900-01-01");
                    }
                    t_DTSmall para = new t_DTSmall(tempVal);
                    paras.Add(new TSDbParameter(ParmCode, para));
                }
            }
            #endregion

            #region cmdText and paras
            // texSection1 collects the declare statements, texSection2 the set statements, and
            // texSection4 the inserts into @temp. They are joined later in that order.
            string texSection1 = "", texSection2 = "", texSection3 = "", texSection4 = "";
            // lstNeedCalCode, lstNeedFormula and listNeedParmType are parallel by index. Each code
            // becomes a batch variable @code, declared with the T-SQL type picked by its type
            // code. It is assigned from its formula and then recorded in @temp. Every declaration
            // comes before every assignment, so a formula can name any computed variable. But
            // assignments run in list order, so a variable whose set statement appears later still
            // holds NULL at that point. Formulas can also use the input parameters bound above.
            for (int i = 0, count = lstNeedCalCode.Count; i < count; i++)
            {
                string ParmCode = lstNeedCalCode[i].ToString().TrimEnd();
                string ParmFormula = lstNeedFormula[i].ToString().TrimEnd();

                int iNeedParmDBType = Convert.ToInt16(listNeedParmType[i]);
                if (iNeedParmDBType == 0)
                {
                    // Example: code A with type 0 and formula @B produces "declare @A t_nDesc". It
                    // then produces "set @A = @B", passed through ConvertSQLParmDataType, and an
                    // insert of the row ('@A', @A).
                    texSection1 += Environment.NewLine + string.Format(@"declare @{0} t_nDesc", ParmCode);
                    if (ParmFormula != "")
                    {
                        texSection2 += Environment.NewLine + ConvertSQLParmDataType(flag, string.Format(@"set @{0} = {1}", ParmCode, ParmFormula), ParmCode);
                    }
                    else
                    {
                        texSection2 += Environment.NewLine + string.Format(@"set @{0} = ''", ParmCode);
                    }
                    // Text values go into @temp without a cast; every other type below is cast to
                    // nvarchar(100).
                    texSection4 += Environment.NewLine + string.Format(@"insert @temp (ParmCode, ParmValue)
values( '@{0}', @{0})", ParmCode);
                    continue;
                }
                if (iNeedParmDBType == 1)
                {
                    texSection1 += Environment.NewLine + string.Format(@"declare @{0} t_Bool", ParmCode);
                    if (ParmFormula != "")
                    {
                        // The formula is wrapped in a cast to tinyint before it is assigned. An
                        // empty formula gives 0.
                        texSection2 += Environment.NewLine + ConvertSQLParmDataType(flag, string.Format(@"set @{0} = cast ({1} as tinyint)", ParmCode, ParmFormula), ParmCode);
                    }
                    else
                    {
                        texSection2 += Environment.NewLine + ConvertSQLParmDataType(flag, string.Format(@"set @{0} = 0", ParmCode), ParmCode);
                    }
                    texSection4 += Environment.NewLine + string.Format(@"insert @temp (ParmCode, ParmValue)
values( '@{0}', cast( @{0} as  nvarchar(100)))", ParmCode);
                    continue;
                }
                if (iNeedParmDBType == 2)
                {
                    texSection1 += Environment.NewLine + string.Format(@"declare @{0} t_BigID", ParmCode);
                    if (ParmFormula != "")
                    {
                        // The formula is cast to bigint, so a fractional result is converted
                        // before it reaches the t_BigID variable.
                        texSection2 += Environment.NewLine + ConvertSQLParmDataType(flag, string.Format(@"set @{0} = cast ({1} as bigint)", ParmCode, ParmFormula), ParmCode);
                    }
                    else
                    {
                        texSection2 += Environment.NewLine + ConvertSQLParmDataType(flag, string.Format(@"set @{0} = 0", ParmCode), ParmCode);
                    }
                    texSection4 += Environment.NewLine + string.Format(@"insert @temp (ParmCode, ParmValue)
values( '@{0}', cast( @{0} as  nvarchar(100)))", ParmCode);
                    continue;
                }
                if (iNeedParmDBType == 3)
                {
                    // Only the codes J and J_金额 are declared as t_Price; every other type-3 code
                    // is declared as t_Qty.
                    if (ParmCode == "J" || ParmCode == "J_金额")
                    {
                        texSection1 += Environment.NewLine + string.Format(@"declare @{0} t_Price", ParmCode);
                    }
                    else
                    {
                        texSection1 += Environment.NewLine + string.Format(@"declare @{0} t_Qty", ParmCode);
                    }
                    // A formula containing "exec" is emitted as a statement of its own, not inside
                    // set/cast, so any value @code gets must come from that statement itself.
                    // Other formulas are cast to numeric(22,10) before assignment.
                    if (ParmFormula != "" && !ParmFormula.Contains("exec"))
                    {
                        texSection2 += Environment.NewLine + ConvertSQLParmDataType(flag, string.Format(@"set @{0} = cast ({1} as numeric(22,10))", ParmCode, ParmFormula), ParmCode);
                    }
                    else if (ParmFormula != "")
                    {
                        texSection2 += Environment.NewLine + ConvertSQLParmDataType(flag, string.Format(@"{0}", ParmFormula), ParmCode);
                    }
                    else
                    {
                        texSection2 += Environment.NewLine + ConvertSQLParmDataType(flag, string.Format(@"set @{0} = 0", ParmCode), ParmCode);
                    }
                    texSection4 += Environment.NewLine + string.Format(@"insert @temp (ParmCode, ParmValue)
values( '@{0}', cast( @{0} as  nvarchar(100)))", ParmCode);
                    continue;
                }
                if (iNeedParmDBType == 4)
                {
                    texSection1 += Environment.NewLine + string.Format(@"declare @{0} t_DTSmall", ParmCode);
                    if (ParmFormula != "")
                    {
                        // The formula is cast to smalldatetime. An empty formula assigns an empty
                        // string to the variable instead.
                        texSection2 += Environment.NewLine + ConvertSQLParmDataType(flag, string.Format(@"set @{0} = cast ({1} as smalldatetime)", ParmCode, ParmFormula), ParmCode);
                    }
                    else
                    {
                        texSection2 += Environment.NewLine + ConvertSQLParmDataType(flag, string.Format(@"set @{0} = ''", ParmCode), ParmCode);
                    }
                    texSection4 += Environment.NewLine + string.Format(@"insert @temp (ParmCode, ParmValue)
values( '@{0}',cast( @{0} as  nvarchar(100)))", ParmCode);
                    continue;
                }
            }
            // When no code produced a declaration, the list comes back empty and the database is
            // not queried.
            List<string> lsrResault = new List<string>();
            if (texSection1 != "")
            {
                // The final batch runs in this order: declarations, assignments, the @temp table
                // variable, the inserts, and the select. Placing @temp after the assignments means
                // formulas cannot refer to it.
                cmdText = texSection1;
                if (texSection2 != "")
                {
                    cmdText += texSection2;
                }
                cmdText += @"
declare	@temp table( ParmCode nchar(20),
			ParmValue nvarchar(100)) ";
                cmdText += texSection4;
                cmdText += @"
select * from @temp";

                try
                {
                    // Adds one trimmed ParmValue string for each row the batch returns.
                    using (DataTable dtresult = DBHelper.ExecuteQueryUnCommitted(args, cmdText, paras))
                    {
                        for (int i = 0, count = dtresult.Rows.Count; i < count; i++)
                        {
                            DataRow dr = dtresult.Rows[i];
                            lsrResault.Add(dr["ParmValue"].ToString().TrimEnd());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is raised again as a plain Exception that carries only the
                    // original message text.
                    throw new Exception(ex.Message);
                }
            }
            return lsrResault;
            #endregion
        }

        /// <summary>
        /// 根据条件删除明细图库
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <returns></returns>
        public void DelBOMImageDetail(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            TSDbParameterCollection paras = null;
            // Clears MMBOMDetailImageValue rows for the header first, then the MMBOMDetailImage
            // rows for the same header.
            string cmdText = @"
delete	MMBOMDetailImageValue 
where	BOMHeaderID = @BOMHeaderID

delete	MMBOMDetailImage
where	BOMHeaderID = @BOMHeaderID ";
            switch (args.DBType)
            {
                case ConfigData.DBTypeEnum.MSSqlServer2005:
                case ConfigData.DBTypeEnum.MSSqlServer2000:
                    paras = new TSDbParameterCollection();
                    paras.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
                    break;
            }
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, paras, true);
        }

        /// <summary>
        /// 根据条件新增明细
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <param name="BOMDoorDetailImageID"></param>
        /// <param name="BOMDetailImageID"></param>
        public void SaveBOMImage(DALExecuteArgs args, t_nUser LoginName, t_BigID BOMHeaderID, t_BigID BOMDoorDetailImageID,
            out t_BigID BOMDetailImageID)
        {
            TSDbParameterCollection paras = null;
            // The out parameter is given a value up front so it is assigned on every path. That
            // value is also what gets bound as the output parameter below.
            BOMDetailImageID = default(t_BigID);
            switch (args.DBType)
            {
                case ConfigData.DBTypeEnum.MSSqlServer2005:
                case ConfigData.DBTypeEnum.MSSqlServer2000:
                    paras = new TSDbParameterCollection();
                    paras.Add(new TSDbParameter("LoginName", LoginName));
                    paras.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
                    paras.Add(new TSDbParameter("BOMDoorDetailImageID", BOMDoorDetailImageID));
                    // The extra true marks the parameter that is read back through paras after the
                    // batch runs.
                    paras.Add(new TSDbParameter("BOMDetailImageID", BOMDetailImageID, true));
                    break;
            }

            // Copies the MMBOMDoorDetailImage row for @BOMDoorDetailImageID into MMBOMDetailImage
            // under @BOMHeaderID. ChangedBy is set to @LoginName and ChangeTime to getdate().
            // scope_identity() then places the new row's ID in @BOMDetailImageID; it is NULL if no
            // source row matched and nothing was inserted.
            string cmdText = @"
insert	dbo.MMBOMDetailImage
	(BOMHeaderID, ChildItemDesc,BOMDoorDetailImageID, 
	Description, ChangedBy, ChangeTime,SteelImageContent)

select	@BOMHeaderID, ChildItemDesc ,@BOMDoorDetailImageID,
	Description, @LoginName, getdate(),SteelImageContent
 from	dbo.MMBOMDoorDetailImage 
 where	BOMDoorDetailImageID = @BOMDoorDetailImageID 

set	@BOMDetailImageID = scope_identity()	";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, paras, true);
            // The new ID is read from the output parameter after execution and copied into the out
            // argument.
            BOMDetailImageID.SetValueWithObject(((TSDbParameter)paras["BOMDetailImageID"]).Value);
        }
        #endregion

    }
}
