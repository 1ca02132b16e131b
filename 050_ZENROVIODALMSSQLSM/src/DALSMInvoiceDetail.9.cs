/*
 * Writes invoice-detail data to SQL Server by running parameterised T-SQL batches through
 * DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs. DeductInvoiceQty copies per-set label
 * counts from a source invoice detail onto a new detail row, scaled to a new quantity. The other
 * three methods each insert one row into a table keyed by InvoiceDetailID. Each of those returns
 * the new identity through an out argument, which it reads back from an output parameter after the
 * batch runs. The SMInvoiceDetailSLID returned by InsertSMInvoiceDetailSL has the same type as the
 * SMInvoiceDetailSLID argument that the project-series and project-cell inserts take.
 */
using System.Linq;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.IDALSM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLSM
{
	public partial class DALSMInvoiceDetail : IDALSMInvoiceDetail
	{
		#region IDALSMInvoiceDetail 成员

		
		/// <summary>
		/// Reads the source detail's InvoiceQty and its label totals from SMInvoiceDetailSN, and
		/// divides each total by that quantity to get labels per set. It then writes per-set ×
		/// InvoiceQty onto the NewInvoiceDetailID detail and its SN row. Only rows of the new
		/// detail are written; the source detail is only read. Example: source InvoiceQty 10 with
		/// FactFramSNQty 20 gives 2 frame labels per set. With InvoiceQty 3 the new detail gets
		/// FramInStockQty 6, and SNQty and InStockedQty both get the sum of all seven such
		/// products.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeductInvoiceQty(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_Qty InvoiceQty, CYSAREX.DWPUB.BLL.t_BigID NewInvoiceDetailID, CYSAREX.DWPUB.BLL.t_BigID NewInvoiceNo)
		{
		   
			// The per-set variables are assigned only by the select from SMInvoiceDetailSN. If the
			// source detail has no such row they stay NULL, and so does every product written from
			// them. isnull turns a missing label total into zero labels per set. The new SN row is
			// inserted when absent and overwritten otherwise, so running this twice for the same
			// new detail sets the same values rather than adding to them. Default, Fact and
			// InStocked counts all receive the same product.
			string strSQL = @"
declare @OriginalInvoiceQty t_Qty

select @OriginalInvoiceQty=InvoiceQty
from dbo.SMInvoiceDetail
where InvoiceDetailID=@InvoiceDetailID

declare @perFramSNQty t_Qty
declare @perFanSNQty t_Qty
declare @perGlassSNQty t_Qty
declare @perBoardSNQty t_Qty
declare @perWaistSNQty t_Qty
declare @perFittingSNQty t_Qty
declare @perOtherSNQty t_Qty

--得出每套的各标签个数，若修改过标签数，数据可能不准确
select @perFramSNQty=isnull(FactFramSNQty,0)/@OriginalInvoiceQty,
        @perFanSNQty=isnull(FactFanSNQty,0)/@OriginalInvoiceQty,
        @perGlassSNQty=isnull(FactGlassSNQty,0)/@OriginalInvoiceQty,
        @perBoardSNQty=isnull(FactBoardSNQty,0)/@OriginalInvoiceQty,
        @perWaistSNQty=isnull(FactWaistSNQty,0)/@OriginalInvoiceQty,
        @perFittingSNQty=isnull(FactFittingSNQty,0)/@OriginalInvoiceQty,
        @perOtherSNQty=isnull(FactOtherSNQty,0)/@OriginalInvoiceQty
from dbo.SMInvoiceDetailSN
where InvoiceDetailID=@InvoiceDetailID


-- 不需要再反写源明细的数量和标签数
--update dbo.SMInvoiceDetail
--set InvoiceQty=InvoiceQty-@InvoiceQty,
--    FramInStockQty=FramInStockQty-@perFramSNQty*@InvoiceQty,
--    FanInStockQty=FanInStockQty-@perFanSNQty*@InvoiceQty,
--    GlassInStockQty=GlassInStockQty-@perGlassSNQty*@InvoiceQty,
--    BoardInStockQty=BoardInStockQty-@perBoardSNQty*@InvoiceQty,
--    WaistInStockQty=WaistInStockQty-@perWaistSNQty*@InvoiceQty,
--    FittingInStockQty=FittingInStockQty-@perFittingSNQty*@InvoiceQty,
--    OhterInStockQty=OhterInStockQty-@perOtherSNQty*@InvoiceQty,
--    SNQty=SNQty-(@perFramSNQty*@InvoiceQty+@perFanSNQty*@InvoiceQty+@perGlassSNQty*@InvoiceQty+@perBoardSNQty*@InvoiceQty+@perWaistSNQty*@InvoiceQty+@perFittingSNQty*@InvoiceQty+@perOtherSNQty*@InvoiceQty),
--    InStockedQty=InStockedQty-(@perFramSNQty*@InvoiceQty+@perFanSNQty*@InvoiceQty+@perGlassSNQty*@InvoiceQty+@perBoardSNQty*@InvoiceQty+@perWaistSNQty*@InvoiceQty+@perFittingSNQty*@InvoiceQty+@perOtherSNQty*@InvoiceQty)
--where InvoiceDetailID=@InvoiceDetailID

--update dbo.SMInvoiceDetailSN
--set DefaultFramSNQty=DefaultFramSNQty-@perFramSNQty*@InvoiceQty,
--DefaultFanSNQty=DefaultFanSNQty-@perFanSNQty*@InvoiceQty,
--DefaultGlassSNQty=DefaultGlassSNQty-@perGlassSNQty*@InvoiceQty,
--DefaultBoardSNQty=DefaultBoardSNQty-@perBoardSNQty*@InvoiceQty,
--DefaultWaistSNQty=DefaultWaistSNQty-@perWaistSNQty*@InvoiceQty,
--DefaultFittingSNQty=DefaultFittingSNQty-@perFittingSNQty*@InvoiceQty,
--DefaultOtherSNQty=DefaultOtherSNQty-@perOtherSNQty*@InvoiceQty,

--FactFramSNQty=FactFramSNQty-@perFramSNQty*@InvoiceQty,
--FactFanSNQty=FactFanSNQty-@perFanSNQty*@InvoiceQty,
--FactGlassSNQty=FactGlassSNQty-@perGlassSNQty*@InvoiceQty,
--FactBoardSNQty=FactBoardSNQty-@perBoardSNQty*@InvoiceQty,
--FactWaistSNQty=FactWaistSNQty-@perWaistSNQty*@InvoiceQty,
--FactFittingSNQty=FactFittingSNQty-@perFittingSNQty*@InvoiceQty,
--FactOtherSNQty=FactOtherSNQty-@perOtherSNQty*@InvoiceQty,

--InStockedFramSNQty=InStockedFramSNQty-@perFramSNQty*@InvoiceQty,
--InStockedFanSNQty=InStockedFanSNQty-@perFanSNQty*@InvoiceQty,
--InStockedGlassSNQty=InStockedGlassSNQty-@perGlassSNQty*@InvoiceQty,
--InStockedBoardSNQty=InStockedBoardSNQty-@perBoardSNQty*@InvoiceQty,
--InStockedWaistSNQty=InStockedWaistSNQty-@perWaistSNQty*@InvoiceQty,
--InStockedFittingSNQty=InStockedFittingSNQty-@perFittingSNQty*@InvoiceQty,
--InStockedOhterSNQty=InStockedOhterSNQty-@perOtherSNQty*@InvoiceQty

--where InvoiceDetailID=@InvoiceDetail

update dbo.SMInvoiceDetail
set FramInStockQty=@perFramSNQty*@InvoiceQty,
    FanInStockQty=@perFanSNQty*@InvoiceQty,
    GlassInStockQty=@perGlassSNQty*@InvoiceQty,
    BoardInStockQty=@perBoardSNQty*@InvoiceQty,
    WaistInStockQty=@perWaistSNQty*@InvoiceQty,
    FittingInStockQty=@perFittingSNQty*@InvoiceQty,
    OhterInStockQty=@perOtherSNQty*@InvoiceQty,
    SNQty=@perFramSNQty*@InvoiceQty+@perFanSNQty*@InvoiceQty+@perGlassSNQty*@InvoiceQty+@perBoardSNQty*@InvoiceQty+@perWaistSNQty*@InvoiceQty+@perFittingSNQty*@InvoiceQty+@perOtherSNQty*@InvoiceQty,
    InStockedQty=@perFramSNQty*@InvoiceQty+@perFanSNQty*@InvoiceQty+@perGlassSNQty*@InvoiceQty+@perBoardSNQty*@InvoiceQty+@perWaistSNQty*@InvoiceQty+@perFittingSNQty*@InvoiceQty+@perOtherSNQty*@InvoiceQty,
    IsCalculateMeterial=1,
    IsCreateSN=1,
    IsCreateProcessSN=1
where InvoiceDetailID=@NewInvoiceDetailID

if not exists ( select 1 from SMInvoiceDetailSN where InvoiceDetailID = @NewInvoiceDetailID )
begin
    insert into dbo.SMInvoiceDetailSN(InvoiceNo, InvoiceDetailID, DefaultFramSNQty, DefaultFanSNQty, DefaultGlassSNQty, DefaultBoardSNQty, DefaultWaistSNQty, DefaultFittingSNQty, DefaultOtherSNQty, FactFramSNQty, FactFanSNQty, FactGlassSNQty, FactBoardSNQty, FactWaistSNQty, FactFittingSNQty, FactOtherSNQty, InStockedFramSNQty, InStockedFanSNQty, InStockedGlassSNQty, InStockedBoardSNQty, InStockedWaistSNQty, InStockedFittingSNQty, InStockedOhterSNQty, InStockDescription)
    values(@NewInvoiceNo,@NewInvoiceDetailID,@perFramSNQty*@InvoiceQty,@perFanSNQty*@InvoiceQty,@perGlassSNQty*@InvoiceQty,@perBoardSNQty*@InvoiceQty,@perWaistSNQty*@InvoiceQty,@perFittingSNQty*@InvoiceQty,@perOtherSNQty*@InvoiceQty,@perFramSNQty*@InvoiceQty,@perFanSNQty*@InvoiceQty,@perGlassSNQty*@InvoiceQty,@perBoardSNQty*@InvoiceQty,@perWaistSNQty*@InvoiceQty,@perFittingSNQty*@InvoiceQty,@perOtherSNQty*@InvoiceQty,@perFramSNQty*@InvoiceQty,@perFanSNQty*@InvoiceQty,@perGlassSNQty*@InvoiceQty,@perBoardSNQty*@InvoiceQty,@perWaistSNQty*@InvoiceQty,@perFittingSNQty*@InvoiceQty,@perOtherSNQty*@InvoiceQty,'')
end
else
begin
    update dbo.SMInvoiceDetailSN
    set DefaultFramSNQty = @perFramSNQty * @InvoiceQty,
        DefaultFanSNQty = @perFanSNQty * @InvoiceQty,
        DefaultGlassSNQty = @perGlassSNQty * @InvoiceQty,
        DefaultBoardSNQty = @perBoardSNQty * @InvoiceQty,
        DefaultWaistSNQty = @perWaistSNQty * @InvoiceQty,
        DefaultFittingSNQty = @perFittingSNQty * @InvoiceQty,
        DefaultOtherSNQty =  @perOtherSNQty * @InvoiceQty,

        FactFramSNQty = @perFramSNQty * @InvoiceQty,
        FactFanSNQty =  @perFanSNQty * @InvoiceQty,
        FactGlassSNQty = @perGlassSNQty * @InvoiceQty,
        FactBoardSNQty =  @perBoardSNQty * @InvoiceQty,
        FactWaistSNQty = @perWaistSNQty * @InvoiceQty,
        FactFittingSNQty = @perFittingSNQty * @InvoiceQty,
        FactOtherSNQty = @perOtherSNQty * @InvoiceQty,

        InStockedFramSNQty = @perFramSNQty * @InvoiceQty, 
        InStockedFanSNQty =  @perFanSNQty * @InvoiceQty, 
        InStockedGlassSNQty =  @perGlassSNQty * @InvoiceQty, 
        InStockedWaistSNQty =  @perWaistSNQty * @InvoiceQty, 
        InStockedBoardSNQty =  @perBoardSNQty * @InvoiceQty, 
        InStockedFittingSNQty =  @perFittingSNQty * @InvoiceQty, 
        InStockedOhterSNQty = @perOtherSNQty * @InvoiceQty
    where InvoiceDetailID = @NewInvoiceDetailID
end
";
		   
		   // Parameter names are the batch's @-variables without the @. NewInvoiceNo is used only
		   // in the insert branch, as the InvoiceNo of a newly created SN row.
		   TSDbParameterCollection Paras = new TSDbParameterCollection();
		   Paras.Add(new TSDbParameter("InvoiceQty",InvoiceQty));
		   Paras.Add(new TSDbParameter("InvoiceDetailID",InvoiceDetailID));
		   Paras.Add(new TSDbParameter("NewInvoiceDetailID",NewInvoiceDetailID));
		   Paras.Add(new TSDbParameter("NewInvoiceNo",NewInvoiceNo));

			// The whole batch runs as one command text under args; no result set is read, so the
			// only effect is the rows written.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, Paras ,true);

		}

		
		/// <summary>
		/// Creates an SMInvoiceDetailSL row for InvoiceDetailID, fills its other columns from
		/// SetSQL, and returns the new key in SMInvoiceDetailSLID. The row is first inserted with
		/// only InvoiceDetailID so that the update can target it by the key from scope_identity().
		/// scope_identity() returns the identity generated in this batch's own scope, not one
		/// produced by a trigger.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InsertSMInvoiceDetailSL(DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID SMInvoiceDetailSLID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_nDesc SetSQL)
		{
			// An out argument must be assigned before it is read; this default only seeds the
			// output parameter, and the real value is copied in after execution.
			SMInvoiceDetailSLID = default(CYSAREX.DWPUB.BLL.t_BigID);
		   
		   TSDbParameterCollection Paras = new TSDbParameterCollection();
		   // Unlike the inputs, this is added with the extra true argument. Its Value is read back
		   // after execution, once the batch has set it from scope_identity().
		   Paras.Add(new TSDbParameter("SMInvoiceDetailSLID", SMInvoiceDetailSLID, true));
		   Paras.Add(new TSDbParameter("InvoiceDetailID",InvoiceDetailID));

			string strSQL = @"

insert dbo.SMInvoiceDetailSL(InvoiceDetailID)
values(@InvoiceDetailID)

set	@SMInvoiceDetailSLID = scope_identity()

update dbo.SMInvoiceDetailSL
set {0}
where SMInvoiceDetailSLID = @SMInvoiceDetailSLID
";
		    // SetSQL.Value replaces {0} as the literal text of the SET clause; it is inserted as
		    // SQL text, not bound as a parameter. It must therefore be a column=value list valid
		    // for SMInvoiceDetailSL, and it may refer to @InvoiceDetailID and
		    // @SMInvoiceDetailSLID, which are both bound. Braces inside SetSQL are not treated as
		    // format items, because it is an argument to string.Format and not part of the format
		    // string.
		    strSQL = string.Format(strSQL, SetSQL.Value);

			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, Paras ,true);

			// Copies the identity returned through the output parameter into the out argument,
			// which otherwise keeps its default.
			SMInvoiceDetailSLID.SetValueWithObject(Paras["SMInvoiceDetailSLID"].Value);
		}

		
		/// <summary>
		/// Inserts one SMInvoiceDetailProjectSeries row tying the invoice detail and SL row to
		/// ItemNCodeID, BOMDoorStructHeaderID, SingleNumName, the four Up/Down/Left/Right ConUnion
		/// item IDs, ParentID and Position. It returns the generated key in ProjectSeriesID via
		/// scope_identity() and an output parameter. This is the same pattern as the SL insert, but
		/// with no follow-up update.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InsertSMInvoiceDetailProjectSeries(DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID ProjectSeriesID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_BigID SMInvoiceDetailSLID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorStructHeaderID, CYSAREX.DWPUB.BLL.t_nDesc SingleNumName, CYSAREX.DWPUB.BLL.t_BigID UpConUnionItemNCodeID, CYSAREX.DWPUB.BLL.t_BigID DownConUnionItemNCodeID, CYSAREX.DWPUB.BLL.t_BigID LeftConUnionItemNCodeID, CYSAREX.DWPUB.BLL.t_BigID RightConUnionItemNCodeID, CYSAREX.DWPUB.BLL.t_ID ParentID, CYSAREX.DWPUB.BLL.t_nDesc Position)
		{
			// Seeds the out argument so it can serve as the output parameter's initial value.
			ProjectSeriesID = default(CYSAREX.DWPUB.BLL.t_BigID);
		   
			string strSQL = @"

insert dbo.SMInvoiceDetailProjectSeries(InvoiceDetailID, SMInvoiceDetailSLID, ItemNCodeID, BOMDoorStructHeaderID, SingleNumName,
    UpConUnionItemNCodeID, DownConUnionItemNCodeID, LeftConUnionItemNCodeID, RightConUnionItemNCodeID, ParentID, Position)
values(@InvoiceDetailID, @SMInvoiceDetailSLID, @ItemNCodeID, @BOMDoorStructHeaderID, @SingleNumName,
    @UpConUnionItemNCodeID, @DownConUnionItemNCodeID, @LeftConUnionItemNCodeID, @RightConUnionItemNCodeID, @ParentID, @Position)

set	@ProjectSeriesID = scope_identity()
";
		   
		   TSDbParameterCollection Paras = new TSDbParameterCollection();
		   // The only parameter added with true; every other parameter is an input named after a
		   // @-variable in the values list.
		   Paras.Add(new TSDbParameter("ProjectSeriesID", ProjectSeriesID, true));
		   Paras.Add(new TSDbParameter("InvoiceDetailID",InvoiceDetailID));
		   Paras.Add(new TSDbParameter("SMInvoiceDetailSLID",SMInvoiceDetailSLID));
		   Paras.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));
		   Paras.Add(new TSDbParameter("BOMDoorStructHeaderID",BOMDoorStructHeaderID));
		   Paras.Add(new TSDbParameter("SingleNumName",SingleNumName));
		   Paras.Add(new TSDbParameter("UpConUnionItemNCodeID",UpConUnionItemNCodeID));
		   Paras.Add(new TSDbParameter("DownConUnionItemNCodeID",DownConUnionItemNCodeID));
		   Paras.Add(new TSDbParameter("LeftConUnionItemNCodeID",LeftConUnionItemNCodeID));
		   Paras.Add(new TSDbParameter("RightConUnionItemNCodeID",RightConUnionItemNCodeID));
		   Paras.Add(new TSDbParameter("ParentID",ParentID));
		   Paras.Add(new TSDbParameter("Position",Position));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, Paras ,true);

			// Copies the identity set by the batch into the out argument.
			ProjectSeriesID.SetValueWithObject(Paras["ProjectSeriesID"].Value);
		}

		
		/// <summary>
		/// Inserts one SMInvoiceDetailProjectCell row for the given invoice detail and SL row, and
		/// returns its identity through InvoiceDetailProjectCellID. The row holds the values passed
		/// in: type, list ID, cell name, start X/Y, width, height, side width, current and district
		/// IDs, H, W, HP, WP and shape name. Values are stored as given; nothing is computed or
		/// checked here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InsertProjectCell(DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailProjectCellID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_BigID SMInvoiceDetailSLID, CYSAREX.DWPUB.BLL.t_nDesc BOMDoorWinType, CYSAREX.DWPUB.BLL.t_ID BOMDoorListID, CYSAREX.DWPUB.BLL.t_nDesc BOMDoorCellName, CYSAREX.DWPUB.BLL.t_Float BOMDoorStartX, CYSAREX.DWPUB.BLL.t_Float BOMDoorStartY, CYSAREX.DWPUB.BLL.t_Float BOMDoorWidth, CYSAREX.DWPUB.BLL.t_Float BOMDoorHeight, CYSAREX.DWPUB.BLL.t_ID BOMDoorSideWidth, CYSAREX.DWPUB.BLL.t_nDesc BOMDoorCurrentID, CYSAREX.DWPUB.BLL.t_ID BOMDoorDistrictID, CYSAREX.DWPUB.BLL.t_Float BOMDoorH, CYSAREX.DWPUB.BLL.t_Float BOMDoorW, CYSAREX.DWPUB.BLL.t_Float BOMDoorHP, CYSAREX.DWPUB.BLL.t_Float BOMDoorWP, CYSAREX.DWPUB.BLL.t_nDesc BOMDoorShapeIndexName)
		{
			// Seeds the out argument before it is passed as the output parameter's initial value.
			InvoiceDetailProjectCellID = default(CYSAREX.DWPUB.BLL.t_BigID);
		   
			string strSQL = @"
insert dbo.SMInvoiceDetailProjectCell( InvoiceDetailID, BOMDoorWinType, SMInvoiceDetailSLID, BOMDoorListID, BOMDoorCellName, 
            BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorSideWidth, BOMDoorCurrentID, BOMDoorDistrictID, 
            BOMDoorH, BOMDoorW, BOMDoorHP, BOMDoorWP, BOMDoorShapeIndexName)
values(@InvoiceDetailID, @BOMDoorWinType, @SMInvoiceDetailSLID, @BOMDoorListID, @BOMDoorCellName, 
            @BOMDoorStartX, @BOMDoorStartY, @BOMDoorWidth, @BOMDoorHeight, @BOMDoorSideWidth, @BOMDoorCurrentID, @BOMDoorDistrictID, 
            @BOMDoorH, @BOMDoorW, @BOMDoorHP, @BOMDoorWP, @BOMDoorShapeIndexName)

set	@InvoiceDetailProjectCellID = scope_identity()
";
		   
		   TSDbParameterCollection Paras = new TSDbParameterCollection();
		   // Output parameter for the new identity; the seventeen parameters after it are inputs,
		   // one for each column in the insert list.
		   Paras.Add(new TSDbParameter("InvoiceDetailProjectCellID", InvoiceDetailProjectCellID, true));
		   Paras.Add(new TSDbParameter("InvoiceDetailID",InvoiceDetailID));
		   Paras.Add(new TSDbParameter("SMInvoiceDetailSLID",SMInvoiceDetailSLID));
		   Paras.Add(new TSDbParameter("BOMDoorWinType",BOMDoorWinType));
		   Paras.Add(new TSDbParameter("BOMDoorListID",BOMDoorListID));
		   Paras.Add(new TSDbParameter("BOMDoorCellName",BOMDoorCellName));
		   Paras.Add(new TSDbParameter("BOMDoorStartX",BOMDoorStartX));
		   Paras.Add(new TSDbParameter("BOMDoorStartY",BOMDoorStartY));
		   Paras.Add(new TSDbParameter("BOMDoorWidth",BOMDoorWidth));
		   Paras.Add(new TSDbParameter("BOMDoorHeight",BOMDoorHeight));
		   Paras.Add(new TSDbParameter("BOMDoorSideWidth",BOMDoorSideWidth));
		   Paras.Add(new TSDbParameter("BOMDoorCurrentID",BOMDoorCurrentID));
		   Paras.Add(new TSDbParameter("BOMDoorDistrictID",BOMDoorDistrictID));
		   Paras.Add(new TSDbParameter("BOMDoorH",BOMDoorH));
		   Paras.Add(new TSDbParameter("BOMDoorW",BOMDoorW));
		   Paras.Add(new TSDbParameter("BOMDoorHP",BOMDoorHP));
		   Paras.Add(new TSDbParameter("BOMDoorWP",BOMDoorWP));
		   Paras.Add(new TSDbParameter("BOMDoorShapeIndexName",BOMDoorShapeIndexName));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, Paras ,true);

			// Copies the identity set by the batch into the out argument.
			InvoiceDetailProjectCellID.SetValueWithObject(Paras["InvoiceDetailProjectCellID"].Value);
		}

		#endregion
		
	}
}
