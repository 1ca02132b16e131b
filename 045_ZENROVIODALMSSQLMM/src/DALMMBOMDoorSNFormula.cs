/*
 * Reads and writes door BOM serial-number formula rows in dbo.MMBOMDoorSNFormula, each located by
 * BOMDoorHeaderID. Insert and Update store seven formula texts with seven matching multipliers.
 * UpdateValue fills the computed value and SP formula columns of the same rows, and four getters
 * return the rows, the rows joined to their header, or narrow column sets. Every method builds a
 * TSDbParameterCollection whose names match the @ placeholders in a T-SQL batch, then passes both,
 * with the caller's DALExecuteArgs, to DBHelper. Writes use ExecuteNonQuery; reads use
 * ExecuteQueryUnCommitted and cast the result to DataTable.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLMM
{
    public partial class DALMMBOMDoorSNFormula : IDALMMBOMDoorSNFormula
    {
        #region  构造方法
        /// <summary>
        /// Runs InitPartialData and then AfterInitialize with this instance, in that order, before
        /// any data method can be called.
        /// </summary>
        public DALMMBOMDoorSNFormula()
        {
            InitPartialData();
            AfterInitialize(this);
        }
        #endregion
    
        #region  成员方法
        /// <summary>
        ///  增加数据
        /// </summary>
        public void Insert (DALExecuteArgs args,t_BigID ItemNCodeID,t_BigID BOMDoorHeaderID, t_Formula FramSNFormula,
			t_Formula FanSNFormula,t_Formula GlassSNFormula, t_Formula BoardSNFormula,t_Formula WaistSNFormula,t_Formula FittingSNFormula,
			t_Formula OtherSNFormula, t_ID FramSNMulValue, t_ID FanSNMulValue, t_ID GlassSNMulValue, t_ID BoardSNMulValue, 
			t_ID WaistSNMulValue, t_ID FittingSNMulValue, t_ID OtherSNMulValue)
		{
			TSDbParameterCollection parameters = null;
			string sqlCmd = null;
			parameters = new TSDbParameterCollection();
			// The ItemNCodeID passed in is usually replaced inside the batch by the header's
			// ItemNCodeID. If no MMBOMDoorHeader row matches BOMDoorHeaderID, the SELECT assigns
			// nothing, so the caller's value is the one inserted.
			parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
			parameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
			parameters.Add(new TSDbParameter("FramSNFormula", FramSNFormula));
			parameters.Add(new TSDbParameter("FanSNFormula", FanSNFormula));
			parameters.Add(new TSDbParameter("GlassSNFormula", GlassSNFormula));
			parameters.Add(new TSDbParameter("BoardSNFormula", BoardSNFormula));
			parameters.Add(new TSDbParameter("WaistSNFormula", WaistSNFormula));
			parameters.Add(new TSDbParameter("FittingSNFormula", FittingSNFormula));
			parameters.Add(new TSDbParameter("OtherSNFormula", OtherSNFormula));
			parameters.Add(new TSDbParameter("FramSNMulValue", FramSNMulValue));
			parameters.Add(new TSDbParameter("FanSNMulValue", FanSNMulValue));
			parameters.Add(new TSDbParameter("GlassSNMulValue", GlassSNMulValue));
			parameters.Add(new TSDbParameter("BoardSNMulValue", BoardSNMulValue));
			parameters.Add(new TSDbParameter("WaistSNMulValue", WaistSNMulValue));
			parameters.Add(new TSDbParameter("FittingSNMulValue", FittingSNMulValue));
			parameters.Add(new TSDbParameter("OtherSNMulValue", OtherSNMulValue));

		    // Each multiplier that arrives as NULL or 0 is rewritten to 1 before use. For example,
		    // FramSNMulValue 0 is stored as 1 and 3 stays 3; negative values pass through
		    // unchanged. The item code is then copied from the header, and one new row is
		    // inserted.
		    sqlCmd =  @"
if isnull(@FramSNMulValue,0) = 0
    set @FramSNMulValue = 1
if isnull(@FanSNMulValue,0) = 0
    set @FanSNMulValue = 1
if isnull(@GlassSNMulValue,0) = 0
    set @GlassSNMulValue = 1
if isnull(@BoardSNMulValue,0) = 0
    set @BoardSNMulValue = 1
if isnull(@WaistSNMulValue,0) = 0
    set @WaistSNMulValue = 1
if isnull(@FittingSNMulValue,0) = 0
    set @FittingSNMulValue = 1
if isnull(@OtherSNMulValue,0) = 0
    set @OtherSNMulValue = 1

                select @ItemNCodeID = ItemNCodeID
                from dbo.MMBOMDoorHeader
                where BOMDoorHeaderID = @BOMDoorHeaderID

				insert into dbo.MMBOMDoorSNFormula(ItemNCodeID, 
	                    FramSNFormula, FanSNFormula, GlassSNFormula, BoardSNFormula, WaistSNFormula, FittingSNFormula, OtherSNFormula,BOMDoorHeaderID,FramSNMulValue,FanSNMulValue,GlassSNMulValue,BoardSNMulValue,WaistSNMulValue,FittingSNMulValue,OtherSNMulValue)
                values(@ItemNCodeID, 
	                    @FramSNFormula, @FanSNFormula, @GlassSNFormula, @BoardSNFormula, @WaistSNFormula, @FittingSNFormula, @OtherSNFormula,@BOMDoorHeaderID,@FramSNMulValue,@FanSNMulValue,@GlassSNMulValue,@BoardSNMulValue,@WaistSNMulValue,@FittingSNMulValue,@OtherSNMulValue)
			";
			// The batch does not check for an existing row, so calling Insert twice for one
			// BOMDoorHeaderID leaves two rows for that header.
			DBHelper.ExecuteNonQuery(args,CommandType.Text, sqlCmd, parameters, true);
		}

		/// <summary>
		///  更新数据
		/// </summary>
        public void Update (DALExecuteArgs args,t_BigID BOMDoorHeaderID, t_Formula FramSNFormula,
			t_Formula FanSNFormula,t_Formula GlassSNFormula, t_Formula BoardSNFormula,t_Formula WaistSNFormula,t_Formula FittingSNFormula,
			t_Formula OtherSNFormula, t_ID FramSNMulValue, t_ID FanSNMulValue, t_ID GlassSNMulValue, t_ID BoardSNMulValue, 
			t_ID WaistSNMulValue, t_ID FittingSNMulValue, t_ID OtherSNMulValue)
		{
			// Update takes no item code, so ItemNCodeID on existing rows is left as it was. The
			// value and SP columns written by UpdateValue are not touched either.
			TSDbParameterCollection parameters = null;
			string sqlCmd = null;
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
			parameters.Add(new TSDbParameter("FramSNFormula", FramSNFormula));
			parameters.Add(new TSDbParameter("FanSNFormula", FanSNFormula));
			parameters.Add(new TSDbParameter("GlassSNFormula", GlassSNFormula));
			parameters.Add(new TSDbParameter("BoardSNFormula", BoardSNFormula));
			parameters.Add(new TSDbParameter("WaistSNFormula", WaistSNFormula));
			parameters.Add(new TSDbParameter("FittingSNFormula", FittingSNFormula));
			parameters.Add(new TSDbParameter("OtherSNFormula", OtherSNFormula));
			parameters.Add(new TSDbParameter("FramSNMulValue", FramSNMulValue));
			parameters.Add(new TSDbParameter("FanSNMulValue", FanSNMulValue));
			parameters.Add(new TSDbParameter("GlassSNMulValue", GlassSNMulValue));
			parameters.Add(new TSDbParameter("BoardSNMulValue", BoardSNMulValue));
			parameters.Add(new TSDbParameter("WaistSNMulValue", WaistSNMulValue));
			parameters.Add(new TSDbParameter("FittingSNMulValue", FittingSNMulValue));
			parameters.Add(new TSDbParameter("OtherSNMulValue", OtherSNMulValue));

		    // Multipliers get the same NULL-or-0-to-1 rewrite as in Insert before the UPDATE. The
		    // WHERE clause matches every row with this header ID, so all of them get the same
		    // values. If no row exists, nothing is inserted and zero rows change. Assigning
		    // BOMDoorHeaderID to itself leaves the key unchanged.
		    sqlCmd =  @"
if isnull(@FramSNMulValue,0) = 0
    set @FramSNMulValue = 1
if isnull(@FanSNMulValue,0) = 0
    set @FanSNMulValue = 1
if isnull(@GlassSNMulValue,0) = 0
    set @GlassSNMulValue = 1
if isnull(@BoardSNMulValue,0) = 0
    set @BoardSNMulValue = 1
if isnull(@WaistSNMulValue,0) = 0
    set @WaistSNMulValue = 1
if isnull(@FittingSNMulValue,0) = 0
    set @FittingSNMulValue = 1
if isnull(@OtherSNMulValue,0) = 0
    set @OtherSNMulValue = 1

				update dbo.MMBOMDoorSNFormula
	            set FramSNFormula = @FramSNFormula, 
	                FanSNFormula = @FanSNFormula, 
	                GlassSNFormula = @GlassSNFormula, 
	                BoardSNFormula = @BoardSNFormula, 
	                WaistSNFormula = @WaistSNFormula, 
	                FittingSNFormula = @FittingSNFormula, 
	                OtherSNFormula = @OtherSNFormula,
                    BOMDoorHeaderID= @BOMDoorHeaderID,
                    FramSNMulValue = @FramSNMulValue, 
	                FanSNMulValue = @FanSNMulValue, 
	                GlassSNMulValue = @GlassSNMulValue, 
	                BoardSNMulValue = @BoardSNMulValue, 
	                WaistSNMulValue = @WaistSNMulValue, 
	                FittingSNMulValue = @FittingSNMulValue, 
	                OtherSNMulValue = @OtherSNMulValue
                where BOMDoorHeaderID = @BOMDoorHeaderID
			";
			DBHelper.ExecuteNonQuery(args,CommandType.Text, sqlCmd, parameters, true);
		}

		/// <summary>
		/// 更新输出值
		/// </summary>
		public void UpdateValue (DALExecuteArgs args,t_BigID BOMDoorHeaderID, t_Formula FramSNFormulaSP,
			t_Formula FanSNFormulaSP,t_Formula GlassSNFormulaSP, t_Formula BoardSNFormulaSP,t_Formula WaistSNFormulaSP,t_Formula FittingSNFormulaSP,
			t_Formula OtherSNFormulaSP, t_ID FramSNValue, t_ID FanSNValue, t_ID GlassSNValue, t_ID BoardSNValue, 
			t_ID WaistSNValue, t_ID FittingSNValue, t_ID OtherSNValue)
		{
			// The parameters carry results rather than inputs: one value and one SP formula for
			// each of the seven parts. Both sets are written as passed, with no NULL or zero
			// rewrite.
			TSDbParameterCollection parameters = null;
			string sqlCmd = null;
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
			parameters.Add(new TSDbParameter("FramSNValue", FramSNValue));
			parameters.Add(new TSDbParameter("FanSNValue", FanSNValue));
			parameters.Add(new TSDbParameter("GlassSNValue", GlassSNValue));
			parameters.Add(new TSDbParameter("BoardSNValue", BoardSNValue));
			parameters.Add(new TSDbParameter("WaistSNValue", WaistSNValue));
			parameters.Add(new TSDbParameter("FittingSNValue", FittingSNValue));
			parameters.Add(new TSDbParameter("OtherSNValue", OtherSNValue));
			parameters.Add(new TSDbParameter("FramSNFormulaSP", FramSNFormulaSP));
			parameters.Add(new TSDbParameter("FanSNFormulaSP", FanSNFormulaSP));
			parameters.Add(new TSDbParameter("GlassSNFormulaSP", GlassSNFormulaSP));
			parameters.Add(new TSDbParameter("BoardSNFormulaSP", BoardSNFormulaSP));
			parameters.Add(new TSDbParameter("WaistSNFormulaSP", WaistSNFormulaSP));
			parameters.Add(new TSDbParameter("FittingSNFormulaSP", FittingSNFormulaSP));
			parameters.Add(new TSDbParameter("OtherSNFormulaSP", OtherSNFormulaSP));

		    // Only the value and SP formula columns are set. The input formulas, multipliers and
		    // ItemNCodeID stay as Insert or Update left them. Like Update, this touches every row
		    // for the header and does nothing when none exists.
		    sqlCmd =  @"
				update dbo.MMBOMDoorSNFormula
	            set FramSNValue = @FramSNValue, 
	                FanSNValue = @FanSNValue, 
	                GlassSNValue = @GlassSNValue, 
	                BoardSNValue = @BoardSNValue, 
	                WaistSNValue = @WaistSNValue, 
	                FittingSNValue = @FittingSNValue, 
	                OtherSNValue = @OtherSNValue,
                    FramSNFormulaSP = @FramSNFormulaSP, 
	                FanSNFormulaSP = @FanSNFormulaSP, 
	                GlassSNFormulaSP = @GlassSNFormulaSP, 
	                BoardSNFormulaSP = @BoardSNFormulaSP, 
	                WaistSNFormulaSP = @WaistSNFormulaSP, 
	                FittingSNFormulaSP = @FittingSNFormulaSP, 
	                OtherSNFormulaSP = @OtherSNFormulaSP
                where BOMDoorHeaderID = @BOMDoorHeaderID
			";
			DBHelper.ExecuteNonQuery(args,CommandType.Text, sqlCmd, parameters, true);
		}
		/// <summary>
		/// 根据BOMDoorHeaderID查询mmbomdoorsn参数
		/// </summary>
		public DataTable GetMMBOMDoorSNFormula(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
		{
			// Returns every column of every row for the header, straight from the formula table
			// with no join. An unknown header gives an empty table rather than null, as long as
			// DBHelper returns a table.
			TSDbParameterCollection parameters = null;
			string sqlCmd = null;
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
			sqlCmd = @"select * from dbo.MMBOMDoorSNFormula where BOMDoorHeaderID = @BOMDoorHeaderID";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sqlCmd,parameters);
		}

		/// <summary>
		///根据headerid获取List<MMBOMDoorSN>
		/// </summary>
		public DataTable GetMMBOMDoorSNFormulaByHeaderID(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
		{
			// The inner join drops formula rows whose header no longer exists in MMBOMDoorHeader.
			// Because SELECT * covers both tables, any column present in both, such as
			// BOMDoorHeaderID, appears twice in the result. Callers reading columns by name should
			// allow for that.
			TSDbParameterCollection parameters = null;
			string sqlCmd = null;
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
			// Filtering on f.BOMDoorHeaderID restricts the result to the one header. Each matching
			// formula row yields one joined row, because the join is on that same key.
			sqlCmd = @"  select * 
                                from dbo.MMBOMDoorSNFormula f
                                    inner join dbo.MMBOMDoorHeader h on
                                        f.BOMDoorHeaderID = h.BOMDoorHeaderID
                                where f.BOMDoorHeaderID = @BOMDoorHeaderID";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sqlCmd,parameters);
		}

		/// <summary>//只查询需要的字段
		///根据headerid获取List<MMBOMDoorSN>
		/// </summary>
		public DataTable GetMMBOMDoorSNFormulaSPByHeaderIDFew(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
		{
			// Returns ItemNCodeID plus the seven SP formula columns that UpdateValue writes, read
			// only from the formula table. Rows not yet passed through UpdateValue come back with
			// those columns as stored by the insert, possibly NULL.
			TSDbParameterCollection parameters = null;
			string sqlCmd = null;
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
			// The column list is fixed, so callers indexing the result by position depend on this
			// order: ItemNCodeID first, then Fram, Fan, Glass, Board, Waist, Fitting and Other.
			sqlCmd = @" select f.ItemNCodeID, f.FramSNFormulaSP, f.FanSNFormulaSP, f.GlassSNFormulaSP, 
f.BoardSNFormulaSP, f.WaistSNFormulaSP, f.FittingSNFormulaSP, f.OtherSNFormulaSP
                                from dbo.MMBOMDoorSNFormula f
                                where f.BOMDoorHeaderID = @BOMDoorHeaderID";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sqlCmd,parameters);
		}

		/// <summary>//只查询需要的字段
		///根据headerid获取List<MMBOMDoorSN>
		/// </summary>
		public DataTable GetMMBOMDoorSNFormulaByHeaderIDFew(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
		{
			// Returns only the seven input formula texts stored by Insert or Update, with no
			// multipliers, values or key columns. Callers therefore cannot tell rows apart if a
			// header has more than one.
			TSDbParameterCollection parameters = null;
			string sqlCmd = null;
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
			// The formula columns appear in the same part order as in the SP query above, Fram
			// through Other, so the two results line up column by column after the leading
			// ItemNCodeID.
			sqlCmd = @"  select f.FramSNFormula,f.FanSNFormula, f.GlassSNFormula, f.BoardSNFormula, f.WaistSNFormula, f.FittingSNFormula, f.OtherSNFormula
                                from dbo.MMBOMDoorSNFormula f
                                where f.BOMDoorHeaderID = @BOMDoorHeaderID";
			// As with the other getters, the DBHelper result is cast straight to DataTable, so a
			// result of any other type would throw InvalidCastException here.
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sqlCmd,parameters);
		}
		#endregion
    } // public partial class DALMMBOMDoorSNFormula : IDALMMBOMDoorSNFormula
} // namespace ZENROVIO.DALMSSQLMM
