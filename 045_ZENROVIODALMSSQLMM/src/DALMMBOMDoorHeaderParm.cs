/*
 * Reads and writes the per-header parameter rows in dbo.MMBOMDoorHeaderParm, each keyed by a
 * BOMDoorHeaderID and BOMDoorParmID pair, together with their editor grid layout (row, column,
 * width, height, sequence), formula, default value and flags. Every method builds a SQL text,
 * binds values into a TSDbParameterCollection or splices them into the text, and hands it to
 * DBHelper with the caller's DALExecuteArgs. Writes go through ExecuteNonQuery, and reads go
 * through ExecuteQueryUnCommitted, which returns a DataTable. Several writes also keep related
 * tables in step: inserts seed a dbo.MMBOMDoorParmValue row, deletes clear values in
 * dbo.MMBOMDoorParmValue and dbo.MMBOMHeaderParmValue, and the batch methods copy one header's
 * rows onto others. Comma-separated header and parameter ID lists pass through ToIdList before
 * being placed inside SQL IN clauses.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLMM
{
	/// <summary>
	/// Implements IDALMMBOMDoorHeaderParm with no fields, so the methods share state only through
	/// the database rows they read and write.
	/// </summary>
	public class DALMMBOMDoorHeaderParm : IDALMMBOMDoorHeaderParm
	{
		/// <summary>
		/// Adds one parameter to a door header and returns the new identity through the ref
		/// argument. When the pair already exists, the SQL raises error 80001 and returns without
		/// inserting. A null EditorWidth is stored as 2.
		/// </summary>
		public void Insert(DALExecuteArgs args, ref t_BigID BOMDoorHeaderParmID,	t_BigID BOMDoorHeaderID,	t_BigID BOMDoorParmID,	t_Bool CanBeEmpty,
							t_Formula ParamFormula,	t_Status EditorWidth, t_Status EditorHeight, t_Status EditorRow, t_Status EditorColumn, t_nDesc DefaultValue, t_Bool UseSpecialParmFormula,
                            t_Bool ForbiddenToNetOrder)
		{
            DefaultValue.IsNullToEmpty();
            // The formula is bound as a t_BigDesc built from its Value, so the parameter goes out
            // with that type rather than as t_Formula.
            t_BigDesc varParamFormula = new t_BigDesc(ParamFormula.Value);
			object ocn_Param;
			TSDbParameterCollection coll_Param;
			coll_Param = new TSDbParameterCollection();
		    string strSQL;
		    // EditorSeq is assigned only in the automatic-placement branch, so when the caller
		    // supplies both EditorRow and EditorColumn, EditorSeq is inserted as null. When either
		    // value is null, both are replaced. The base is the header's last row ordered by
		    // EditorRow, EditorColumn, EditorSeq and ID descending, and EditorSeq becomes that
		    // row's value plus one. If the base column plus 2 exceeds 8, the row advances and the
		    // column becomes 0; otherwise the same row and column are reused. Example: row 3
		    // column 7 gives 9 > 8, so the result is row 4 column 0. Row 3 column 4 gives 6, so
		    // the result stays at row 3 column 4. With no existing rows, the variables stay null.
		    strSQL = @"
					declare @TotalEditorWidth	t_Status
					declare @Count			t_Status
					declare @EditorSeq		t_Status
                    declare @EditorRowOld           t_Status  
                    declare @EditorColumnOld        t_Status  
                    set @EditorWidth = isnull(@EditorWidth,2)

					if exists(	select 1 
								from dbo.MMBOMDoorHeaderParm
								where	BOMDoorHeaderID = @BOMDoorHeaderID and
										BOMDoorParmID = @BOMDoorParmID)
					begin
						raiserror( 80001, 11, 1, 60004, '该参数已存在' ) with seterror
						return
					end

                    if @EditorRow is null or @EditorColumn is null
                    begin
					    select top 1    @EditorSeq	 = isnull(EditorSeq,0),
                                        @EditorRowOld = EditorRow,  
                                        @EditorColumnOld = EditorColumn
					    from dbo.MMBOMDoorHeaderParm
					    where BOMDoorHeaderID = @BOMDoorHeaderID
					    order by EditorRow desc,EditorColumn desc,EditorSeq desc,BOMDoorHeaderParmID desc

					    set @EditorSeq = @EditorSeq + 1
                        if @EditorColumnOld + 2 > 8
                        begin
                            set @EditorRowOld = @EditorRowOld + 1
                            set @EditorColumnOld = 0
                        end

                        set @EditorRow = @EditorRowOld
                        set @EditorColumn = @EditorColumnOld
                    end

					insert into dbo.MMBOMDoorHeaderParm(BOMDoorParmID,EditorRow,EditorColumn,EditorWidth,EditorHeight,DefaultValue,
                                                    BOMDoorHeaderID,ParamFormula,CanBeEmpty,EditorSeq, UseSpecialParmFormula, ForbiddenToNetOrder)
					values(@BOMDoorParmID,@EditorRow,@EditorColumn,@EditorWidth,@EditorHeight,@DefaultValue,@BOMDoorHeaderID,@ParamFormula,@CanBeEmpty, 
                                                    @EditorSeq, @UseSpecialParmFormula, @ForbiddenToNetOrder)

					set	@BOMDoorHeaderParmID = scope_identity()
";
            // The SQL assigns this parameter from scope_identity(). After execution, its value is
            // read back from the collection by name and copied into the ref argument.
            coll_Param.Add(new TSDbParameter("BOMDoorHeaderParmID",	BOMDoorHeaderParmID, true));
			coll_Param.Add(new TSDbParameter("BOMDoorHeaderID",		BOMDoorHeaderID));
			coll_Param.Add(new TSDbParameter("BOMDoorParmID",		BOMDoorParmID));
			coll_Param.Add(new TSDbParameter("CanBeEmpty",			CanBeEmpty));
			coll_Param.Add(new TSDbParameter("ParamFormula",		varParamFormula));
			coll_Param.Add(new TSDbParameter("EditorWidth",			EditorWidth));
			coll_Param.Add(new TSDbParameter("EditorHeight",		EditorHeight));
			coll_Param.Add(new TSDbParameter("EditorRow",			EditorRow));
			coll_Param.Add(new TSDbParameter("EditorColumn",		EditorColumn));
			coll_Param.Add(new TSDbParameter("DefaultValue",		DefaultValue));
			coll_Param.Add(new TSDbParameter("UseSpecialParmFormula",UseSpecialParmFormula));
            coll_Param.Add(new TSDbParameter("ForbiddenToNetOrder", ForbiddenToNetOrder));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, coll_Param, true);
			ocn_Param = coll_Param["BOMDoorHeaderParmID"];
			BOMDoorHeaderParmID.SetValueWithObject(((TSDbParameter)ocn_Param).Value);
		}

        /// <summary>
        /// Overwrites the layout, default, formula and flag columns of the row matched by the
        /// BOMDoorHeaderID and BOMDoorParmID pair, raising error 80001 when no such row exists.
        /// Rows are matched by the pair, not by BOMDoorHeaderParmID, so the two key columns it sets
        /// keep their values.
        /// </summary>
        public void Update( DALExecuteArgs args,
							ref t_BigID BOMDoorHeaderParmID,
							t_BigID BOMDoorHeaderID,
                            t_BigID BOMDoorParmID,
							t_Bool CanBeEmpty,
							t_Formula ParamFormula,
							t_Status EditorWidth,
							t_Status EditorHeight,
							t_Status EditorRow,
							t_Status EditorColumn,
							t_nDesc DefaultValue,
							t_Status ParmDigitsType,
							t_nCode BOMParmCode,
							t_nDesc BOMParmName,
							t_Bool UseSpecialParmFormula,
							t_Bool ForbiddenToNetOrder)
		{
            var varParamFormula = new t_BigDesc(ParamFormula.Value);

	    // Unlike Insert, null EditorRow or EditorColumn values are written as null here, with no
	    // automatic placement and no change to EditorSeq.
	    const string strSQL = @"
				declare	@Return		int
				declare @SessionID	t_BigID
				declare @LoginName	t_nDesc
				declare @LockerID	t_BigID

					if not exists(	select 1 
								from dbo.MMBOMDoorHeaderParm
								where	BOMDoorHeaderID = @BOMDoorHeaderID and
										BOMDoorParmID = @BOMDoorParmID)
					begin
						raiserror( 80001, 11, 1, 60004, '该参数不存在' ) with seterror
						return
					end

					update dbo.MMBOMDoorHeaderParm
					set BOMDoorParmID = @BOMDoorParmID,
						EditorRow = @EditorRow,
						EditorColumn = @EditorColumn,
						EditorWidth = @EditorWidth,
                        EditorHeight = @EditorHeight,
						DefaultValue = @DefaultValue,
						BOMDoorHeaderID = @BOMDoorHeaderID,
						ParamFormula = @ParamFormula,
						CanBeEmpty = @CanBeEmpty,
                        UseSpecialParmFormula = @UseSpecialParmFormula,
                        ForbiddenToNetOrder = @ForbiddenToNetOrder
					where BOMDoorHeaderID = @BOMDoorHeaderID and
							BOMDoorParmID = @BOMDoorParmID

			";

            var coll_Param = new TSDbParameterCollection();
            coll_Param.Add(new TSDbParameter("BOMDoorHeaderParmID", BOMDoorHeaderParmID));
            coll_Param.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            coll_Param.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            coll_Param.Add(new TSDbParameter("DefaultValue", DefaultValue));
            coll_Param.Add(new TSDbParameter("EditorRow", EditorRow));
            coll_Param.Add(new TSDbParameter("EditorColumn", EditorColumn));
            coll_Param.Add(new TSDbParameter("EditorWidth", EditorWidth));
            coll_Param.Add(new TSDbParameter("EditorHeight", EditorHeight));
            coll_Param.Add(new TSDbParameter("ParamFormula", varParamFormula));
            coll_Param.Add(new TSDbParameter("CanBeEmpty", CanBeEmpty));
            coll_Param.Add(new TSDbParameter("UseSpecialParmFormula", UseSpecialParmFormula));
            coll_Param.Add(new TSDbParameter("ForbiddenToNetOrder", ForbiddenToNetOrder));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, coll_Param, true);
		}

        /// <summary>
        /// Removes the parameter from the header and clears its stored values in two other tables,
        /// all in one SQL batch. MMBOMHeaderParmValue rows are removed only for BOM headers built
        /// from this door header that appear on an invoice detail whose invoice has IsAllowProduce
        /// = 0. Values on other invoices, or on BOM headers with no invoice, stay.
        /// MMBOMDoorParmValue rows for the pair are removed unconditionally.
        /// </summary>
        public void Delete( DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_BigID BOMDoorParmID )
        {
            const string strSQL = @"
				delete from dbo.MMBOMDoorHeaderParm  where BOMDoorHeaderID=@BOMDoorHeaderID and BOMDoorParmID = @BOMDoorParmID

				--删除未生成的订单对应的参数值
				delete v
				from dbo.MMBOMHeaderParmValue v
					inner join dbo.MMBOMHeader mh on
						v.BOMHeaderID = mh.BOMHeaderID
					inner join dbo.SMInvoiceDetail sd on
						sd.BOMHeaderID = v.BOMHeaderID
					inner join dbo.SMInvoiceHeader sh on
						sh.InvoiceNo = sd.InvoiceNo
				where sh.IsAllowProduce = 0 and 
					v.BOMDoorParmID = @BOMDoorParmID and
					mh.BOMDoorHeaderID = @BOMDoorHeaderID

                delete v
                from dbo.MMBOMDoorParmValue v
                where v.BOMDoorHeaderID = @BOMDoorHeaderID and BOMDoorParmID = @BOMDoorParmID
				";

            var coll_Param = new TSDbParameterCollection();
            coll_Param.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            coll_Param.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, coll_Param, true);
		}

        /// <summary>
        /// Returns every column of the joined invoice detail, invoice header and BOM header rows
        /// for invoices with IsAllowProduce = 0. Each BOM header must be built from the given door
        /// header, and that door header must have the given parameter. An empty table means there
        /// are no such rows.
        /// </summary>
        public DataTable GetUsedInBillInvoice(DALExecuteArgs args, t_BigID BOMDoorParmID, t_BigID BOMDoorHeaderID)
        {
            const string strSQL = @"
		select *
		from dbo.SMInvoiceDetail sd 
			inner join dbo.SMInvoiceHeader sh on
				sd.InvoiceNo = sh.InvoiceNo
			inner join dbo.MMBOMHeader mh on
				mh.BOMHeaderID =sd.BOMHeaderID
		where	sh.IsAllowProduce = 0 and
				mh.BOMDoorHeaderID in (select BOMDoorHeaderID from dbo.MMBOMDoorHeaderParm where BOMDoorParmID = @BOMDoorParmID) and
				mh.BOMDoorHeaderID = @BOMDoorHeaderID
";
			var ocn_Param = new TSDbParameterCollection();
			ocn_Param.Add(new TSDbParameter("BOMDoorParmID",BOMDoorParmID));
			ocn_Param.Add(new TSDbParameter("BOMDoorHeaderID",BOMDoorHeaderID));
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,strSQL,ocn_Param);
        }

        /// <summary>
        /// Returns true when any MMBOMHeaderParmValue row carries the parameter ID, with no filter
        /// on invoice or header. The ID value is formatted into the SQL text rather than bound.
        /// </summary>
        public bool VerifyIsUsedByInvoice(DALExecuteArgs args, t_BigID BOMDoorParmID)
        {
            const string strSQL = @"
select BOMDoorParmID from dbo.MMBOMHeaderParmValue
where BOMDoorParmID = {0}

";
			string strSQLWhere = strSQL;
			strSQLWhere = string.Format(strSQLWhere,BOMDoorParmID.Value);
			DataTable Temptbl = (DataTable)DBHelper.ExecuteQueryUnCommitted(args,strSQLWhere);
			if(Temptbl.Rows.Count > 0)
				return true;
			else
				return false;
        }

        public void InsertNewDoorHeaderParm(DALExecuteArgs args, ref t_BigID BOMDoorHeaderParmID, t_BigID BOMDoorHeaderID, t_BigID BOMDoorParmID, t_Bool CanBeEmpty)
        {
            // EditorSeq is the highest non-null EditorSeq of the header plus one, or 1 when every
            // existing EditorSeq is null. It stays null when the header has no rows. A missing
            // MMBOMDoorParmValue row is seeded with a null value, verify flag 0, empty formula and
            // IsSetLimited 0, copying DoorParmDBType and ControlType from MMBOMDoorParm. If that
            // definition row is absent, nothing is seeded.
            const string strSQL = @"
				declare @EditorRow			t_Status
				declare @EditorColumn		t_Status
				declare @EditorWidth		t_Status
				declare @TotalEditorWidth	t_Status
				declare @EditorSeq			t_Status
			
				if exists(select 1 
						from dbo.MMBOMDoorHeaderParm 
						where BOMDoorParmID = @BOMDoorParmID and
							BOMDoorHeaderID = @BOMDoorHeaderID)
				begin
					raiserror( 80001, 11, 1, 60004, '该参数已存在' ) with seterror
					return
				end

				select top 1 @EditorSeq	 = isnull(EditorSeq,0)		
					from dbo.MMBOMDoorHeaderParm
					where BOMDoorHeaderID = @BOMDoorHeaderID
					order by EditorSeq desc,BOMDoorHeaderParmID desc

					set @EditorSeq = @EditorSeq + 1

				/*set @EditorColumn = 0
				set @EditorRow = 0
				set @EditorWidth = 1
				set @TotalEditorWidth = 0

				select top 1 @EditorColumn = EditorColumn, @EditorRow = EditorRow		
				from dbo.MMBOMDoorHeaderParm
				where BOMDoorHeaderID = @BOMDoorHeaderID
				order by EditorRow desc,EditorColumn desc

				select @TotalEditorWidth = sum(EditorWidth)
				from dbo.MMBOMDoorHeaderParm
				where BOMDoorHeaderID = @BOMDoorHeaderID and 
						EditorRow = @EditorRow

				if @TotalEditorWidth >=4
				begin
					set @EditorRow = @EditorRow + 1
					set @EditorColumn = 0
				end
				else
				begin
					set @EditorColumn = @EditorColumn + 1
				end*/
				set @EditorWidth = 1

				insert into dbo.MMBOMDoorHeaderParm(BOMDoorHeaderID,BOMDoorParmID,EditorRow,EditorColumn,EditorWidth,CanBeEmpty, EditorSeq)
				values(@BOMDoorHeaderID,@BOMDoorParmID,@EditorRow,@EditorColumn,@EditorWidth,@CanBeEmpty, @EditorSeq)

				set	@BOMDoorHeaderParmID = scope_identity()

                if not exists(
                    select 1 from dbo.MMBOMDoorParmValue where BOMDoorHeaderID=@BOMDoorHeaderID and BOMDoorParmID = @BOMDoorParmID
                )
                begin
                    insert dbo.MMBOMDoorParmValue( BOMDoorHeaderID, BOMDoorParmID, BOMDoorParmValue, 
                            BOMDoorParmIsVerify, BOMDoorParmFormula, IsSetLimited, DoorParmDBType, ControlType)
                    select @BOMDoorHeaderID,BOMDoorParmID,null,0,'',0, DoorParmDBType, ControlType
                    from dbo.MMBOMDoorParm p
                    where BOMDoorParmID = @BOMDoorParmID
                end
			";

            var coll_Param = new TSDbParameterCollection();
            coll_Param.Add(new TSDbParameter("BOMDoorHeaderParmID", BOMDoorHeaderParmID, true));
            coll_Param.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            coll_Param.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            coll_Param.Add(new TSDbParameter("CanBeEmpty", CanBeEmpty));
            
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, coll_Param, true);
			object ocn_Param = coll_Param["BOMDoorHeaderParmID"];
			BOMDoorHeaderParmID.SetValueWithObject(((TSDbParameter)ocn_Param).Value);
        }

        /// <summary>
        /// Moves the current parameter so it sits just before NextBOMDoorParmID in EditorSeq order,
        /// renumbering the header's rows from 1. The cursor walks every other parameter ordered by
        /// EditorSeq then ID. On reaching the next parameter, it first gives the current one the
        /// running number. Example: with A=1, B=2, C=3, moving C before A yields C=1, A=2, B=3. A
        /// NextBOMDoorParmID of 0 places the current parameter after all others. A nonzero ID that
        /// is not found leaves its EditorSeq unchanged.
        /// </summary>
        public void UpdatePosition(DALExecuteArgs args, t_BigID CurrentBOMDoorParmID, t_BigID NextBOMDoorParmID, t_BigID BOMDoorHeaderID)
        {
            // The static cursor reads from a snapshot taken when it opens, so the EditorSeq
            // updates made inside the loop do not change which rows are fetched or their order.
            const string strSQL = @"
				declare @EditorSeq			t_Status			
				declare @BOMDoorParmID		t_BigID		
				set @EditorSeq = 1	

				declare	mycursor cursor local static read_only
				for	select	 BOMDoorParmID
						NCodeItemID
					from	dbo.MMBOMDoorHeaderParm
					where	BOMDoorParmID<>@CurrentBOMDoorParmID  and
							BOMDoorHeaderID = @BOMDoorHeaderID
					order by EditorSeq asc, BOMDoorParmID asc

				open mycursor

				while( 1 = 1 )
				begin
					fetch next from mycursor
					into	 @BOMDoorParmID
						
					if	@@fetch_status <> 0
						break

					if @BOMDoorParmID = @NextBOMDoorParmID
					begin
						update dbo.MMBOMDoorHeaderParm
						set EditorSeq =  @EditorSeq
						where BOMDoorHeaderID = @BOMDoorHeaderID and
								BOMDoorParmID = @CurrentBOMDoorParmID

						set @EditorSeq = @EditorSeq + 1
					end

					update dbo.MMBOMDoorHeaderParm
					set EditorSeq =  @EditorSeq
					where BOMDoorHeaderID = @BOMDoorHeaderID and
							BOMDoorParmID = @BOMDoorParmID

					set @EditorSeq = @EditorSeq + 1
				end

				close mycursor
				deallocate mycursor

				
				if @NextBOMDoorParmID = 0
				begin
					update dbo.MMBOMDoorHeaderParm
					set EditorSeq =  @EditorSeq
					where BOMDoorHeaderID = @BOMDoorHeaderID and
							BOMDoorParmID = @CurrentBOMDoorParmID
					
				end
";
            
            var coll_Param = new TSDbParameterCollection();
			coll_Param.Add(new TSDbParameter("CurrentBOMDoorParmID",CurrentBOMDoorParmID));
			coll_Param.Add(new TSDbParameter("NextBOMDoorParmID",NextBOMDoorParmID));
			coll_Param.Add(new TSDbParameter("BOMDoorHeaderID",BOMDoorHeaderID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, coll_Param, true);
		}
		
		/// <summary>
		/// Writes the grid row, column, width and height exactly as given for one pair. A pair with
		/// no row updates nothing.
		/// </summary>
		public void UpdateParmPosition(DALExecuteArgs args, t_BigID BOMDoorParmID, t_BigID BOMDoorHeaderID, t_ID RowIndex, t_ID ColumnIndex, t_ID Width, t_ID Height)
		{
            const string strSQL = @"
					update dbo.MMBOMDoorHeaderParm
					set EditorRow =  @RowIndex,
                        EditorColumn = @ColumnIndex,
                        EditorWidth = @Width,
                        EditorHeight = @Height
					where BOMDoorHeaderID = @BOMDoorHeaderID and
							BOMDoorParmID = @BOMDoorParmID
";
            var coll_Param = new TSDbParameterCollection();
			coll_Param.Add(new TSDbParameter("BOMDoorParmID",BOMDoorParmID));
			coll_Param.Add(new TSDbParameter("BOMDoorHeaderID",BOMDoorHeaderID));
			coll_Param.Add(new TSDbParameter("RowIndex",RowIndex));
			coll_Param.Add(new TSDbParameter("ColumnIndex",ColumnIndex));
			coll_Param.Add(new TSDbParameter("Width",Width));
            coll_Param.Add(new TSDbParameter("Height", Height));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, coll_Param, true);
		}


		/// <summary>
		/// Changes only the formula and its UseSpecialParmFormula flag for the pair. ParamFormula
		/// is bound as the t_Formula it arrives as.
		/// </summary>
		public void UpdateParamFormula( DALExecuteArgs args, 
										t_BigID BOMDoorParmID,
										t_BigID BOMDoorHeaderID,
										t_Formula ParamFormula,
                                        t_Bool UseSpecialParmFormula)
		{
			const string strSQL		= @"

                    update dbo.MMBOMDoorHeaderParm
                    set ParamFormula=@ParamFormula,
                        UseSpecialParmFormula=@UseSpecialParmFormula
                    where BOMDoorHeaderID = @BOMDoorHeaderID and
							BOMDoorParmID = @BOMDoorParmID
            ";


			var coll_Param = new TSDbParameterCollection();
			coll_Param.Add(new TSDbParameter("ParamFormula",		ParamFormula));
			coll_Param.Add(new TSDbParameter("BOMDoorParmID",		BOMDoorParmID));
			coll_Param.Add(new TSDbParameter("BOMDoorHeaderID",		BOMDoorHeaderID));
            coll_Param.Add(new TSDbParameter("UseSpecialParmFormula", UseSpecialParmFormula));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, coll_Param, true);
		}

		/// <summary>
		/// Replaces all parameter rows of the target header with copies of the source header's
		/// rows, keeping layout, sequence, default and formula. ForbiddenToNetOrder is not in the
		/// copied column list, and MMBOMDoorParmValue is not touched. When source and target are
		/// the same ID, the delete runs first, so the header ends with no rows.
		/// </summary>
		public void BathReplaceParm(DALExecuteArgs args,t_BigID BOMDoorHeaderIDOrg,t_BigID BOMDoorHeaderIDTo)
		{
			const string	strSQL		= @"
delete dbo.MMBOMDoorHeaderParm
where BOMDoorHeaderID = @BOMDoorHeaderIDTo

insert dbo.MMBOMDoorHeaderParm( BOMDoorParmID, EditorRow, EditorColumn, EditorWidth,EditorHeight, DefaultValue, BOMDoorHeaderID, ParamFormula, CanBeEmpty, EditorSeq, UseSpecialParmFormula)
select BOMDoorParmID, EditorRow, EditorColumn, EditorWidth,EditorHeight, DefaultValue, @BOMDoorHeaderIDTo, ParamFormula, CanBeEmpty, EditorSeq, UseSpecialParmFormula
from dbo.MMBOMDoorHeaderParm
where  BOMDoorHeaderID = @BOMDoorHeaderIDOrg
            ";
			
			var coll_Param = new TSDbParameterCollection();
			coll_Param.Add(new TSDbParameter("BOMDoorHeaderIDOrg",BOMDoorHeaderIDOrg));
			coll_Param.Add(new TSDbParameter("BOMDoorHeaderIDTo",BOMDoorHeaderIDTo));
		
			DBHelper.ExecuteNonQuery(args, CommandType.Text,strSQL, coll_Param, true);
		}

		/// <summary>
		/// Performs the same delete-then-copy for MMBOMDoorParmValueLimit, carrying BOMDoorParmID
		/// and NCodeItemID for each row. When both IDs are equal, the target likewise ends empty.
		/// </summary>
		public void BathReplaceParmValueLimit(DALExecuteArgs args, t_BigID BOMDoorHeaderIDOrg,t_BigID BOMDoorHeaderIDTo)
		{
			const string	strSQL		= @"
delete dbo.MMBOMDoorParmValueLimit
where BOMDoorHeaderID = @BOMDoorHeaderIDTo

insert into dbo.MMBOMDoorParmValueLimit (BOMDoorHeaderID,BOMDoorParmID,NCodeItemID)
select @BOMDoorHeaderIDTo,BOMDoorParmID,NCodeItemID
  from MMBOMDoorParmValueLimit
 where BOMDoorHeaderID=@BOMDoorHeaderIDOrg
";
		
			var coll_Param = new TSDbParameterCollection();
			coll_Param.Add(new TSDbParameter("BOMDoorHeaderIDOrg",BOMDoorHeaderIDOrg));
			coll_Param.Add(new TSDbParameter("BOMDoorHeaderIDTo",BOMDoorHeaderIDTo));
		
			DBHelper.ExecuteNonQuery(args, CommandType.Text,strSQL, coll_Param, true);
		}
		
		/// <summary>
		/// Fetches the header-level ParamFormula, the parameter's own BOMDoorParmFormula and its
		/// DoorParmUseType for one pair, formatting the two longs into the SQL text. Only the first
		/// row is read, and a null DoorParmUseType becomes 0. With no match, the outputs are 0 and
		/// empty strings, so every out argument is assigned on both paths.
		/// </summary>
		public void GetOldFormula(	DALExecuteArgs	args,
									long			lBOMDoorParmID,
									long			lBOMDoorHeaderID,
									out int			iDoorParmUseType,
									out string		strBOMDoorParmFormula,
									out string		strParamFormula)
		{
			string strSQL  ="select hp.ParamFormula,p.BOMDoorParmFormula, p.DoorParmUseType, p.BOMDoorParmFormula, hp.ParamFormula\r\n"
				+"from	dbo.MMBOMDoorHeaderParm hp\r\n"
				+"	inner join dbo.MMBOMDoorParm p on p.BOMDoorParmID = hp.BOMDoorParmID where hp.BOMDoorParmID = {0} and hp.BOMDoorHeaderID={1}";
			strSQL  = string.Format(strSQL, lBOMDoorParmID,lBOMDoorHeaderID);
			DataTable tb = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL);
			if(tb.Rows.Count > 0)
			{
				DataRow dr = tb.Rows[0];
				strParamFormula  = dr["ParamFormula"].ToString();
				iDoorParmUseType = dr["DoorParmUseType"] == DBNull.Value?0:Convert.ToInt32(dr["DoorParmUseType"]);
				strBOMDoorParmFormula = dr["BOMDoorParmFormula"].ToString();
			}
			else
			{
				iDoorParmUseType = 0;
                strBOMDoorParmFormula = "";
                strParamFormula = "";
			}
		}
		
		/// <summary>
		/// Lists, as a one-column table, the door headers that carry the parameter, skipping rows
		/// whose BOMDoorHeaderID is null or 0.
		/// </summary>
		public DataTable GetReCalculateBOMDoorHeader(DALExecuteArgs args, long lBOMDoorParmID)
		{
			string strSQL ="select BOMDoorHeaderID\r\n"
				+"from	dbo.MMBOMDoorHeaderParm where BOMDoorParmID = {0} and isnull(BOMDoorHeaderID,0)<>0";
			strSQL = string.Format(strSQL, lBOMDoorParmID);
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL);
		}
		
		/// <summary>
		/// Returns true when a row exists for the pair, with both values bound as parameters.
		/// </summary>
		public bool VierfyParmIsExists(DALExecuteArgs args, t_BigID BOMDoorParmID, t_BigID BOMDoorHeaderID)
		{

			string	strSQL	= "select 1\r\n"
				+"from	dbo.MMBOMDoorHeaderParm \r\n"
				+"where BOMDoorParmID = @BOMDoorParmID and BOMDoorHeaderID = @BOMDoorHeaderID";
			TSDbParameterCollection coll_Param = new TSDbParameterCollection();
			coll_Param.Add(new TSDbParameter("BOMDoorParmID",BOMDoorParmID));
			coll_Param.Add(new TSDbParameter("BOMDoorHeaderID",BOMDoorHeaderID));

			DataTable tb = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, coll_Param);
			if(tb.Rows.Count >0)
				return true;
			return false;
		}
		
		/// <summary>
		/// 根据产品ID查询参数集合
		/// </summary>
		/// <param name="args"></param>
		/// <param name="BOMDoorHeaderID"></param>
		/// <returns></returns>
		public DataTable GetMMBOMDoorHeaderParm(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
		{
			// Each row joins the header parameter with its MMBOMDoorParm definition. A leading
			// UseSpecialParmFormula column maps null to 0 and comes before the raw columns of both
			// tables.
			const string	strSQL		= @"
select isnull(m.UseSpecialParmFormula,0) as UseSpecialParmFormula,*
from	dbo.MMBOMDoorHeaderParm m
    inner join dbo.MMBOMDoorParm p on
        m.BOMDoorParmID = p.BOMDoorParmID
where BOMDoorHeaderID = @BOMDoorHeaderID";
			var coll_Param = new TSDbParameterCollection();
			coll_Param.Add(new TSDbParameter("BOMDoorHeaderID",BOMDoorHeaderID));
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,strSQL,coll_Param);
		}


		/// <summary>
		/// Adds one parameter to each header in the comma-separated list that exists in
		/// MMBOMDoorHeader, and does nothing when the parameter ID is null or not positive. Headers
		/// that already have the pair keep their row. Either way, each header gets a
		/// MMBOMDoorParmValue row seeded when one is missing.
		/// </summary>
		public void MultipleInsert( DALExecuteArgs args,t_nLongDesc BOMDoorHeaderIDStr,	t_BigID BOMDoorParmID)
		{
            // A new row goes after the header's last cell, ordered by row then column descending.
            // If that cell's column plus width is 7 or more, the row advances and the column
            // becomes 0; otherwise the column moves right by the width. Example: row 2 column 4
            // width 2 gives 6, so row 2 column 6. Column 5 width 2 gives 7, so row 3 column 0.
            // With no rows, everything starts at 0, giving row 0 column 0 and EditorSeq 1. New
            // rows get width 2, an empty default and formula, and CanBeEmpty 1.
            string strSQL = @"
declare @BOMDoorHeaderID	bigint
declare @EditorRow		int
declare @EditorColumn		int
declare @EditorWidth		int
declare @EditorSeq		int

if @BOMDoorParmID is not null and @BOMDoorParmID>0
begin
	declare	Header_Cursor cursor local static read_only
	for	select	BOMDoorHeaderID
		from	dbo.MMBOMDoorHeader
        where BOMDoorHeaderID in (" + ToIdList(BOMDoorHeaderIDStr.Value) + @")
	
	open	Header_Cursor
	
	while	1 = 1
	begin
		fetch next from Header_Cursor
		into	@BOMDoorHeaderID
	
		if	@@fetch_status <> 0
			break

		if not exists(	select 1 
				from dbo.MMBOMDoorHeaderParm
				where BOMDoorHeaderID = @BOMDoorHeaderID and
					BOMDoorParmID = @BOMDoorParmID)
		begin
			set @EditorRow = 0
			set @EditorColumn = 0
            set @EditorWidth = 0
            set @EditorSeq = 0

			select top 1 @EditorRow=EditorRow,@EditorColumn=EditorColumn, @EditorWidth = EditorWidth, @EditorSeq = EditorSeq
			from dbo.MMBOMDoorHeaderParm
			where BOMDoorHeaderID = @BOMDoorHeaderID
			order by EditorRow desc,EditorColumn desc

			if @EditorColumn + @EditorWidth >=7
			begin
				set @EditorRow = @EditorRow + 1
				set @EditorColumn = 0
			end
			else
			begin
				set @EditorColumn = @EditorColumn + @EditorWidth
			end

			insert dbo.MMBOMDoorHeaderParm( BOMDoorParmID, EditorRow, EditorColumn, 
						EditorWidth, DefaultValue, BOMDoorHeaderID, ParamFormula, CanBeEmpty, EditorSeq)
			values(@BOMDoorParmID,@EditorRow, @EditorColumn, 2, '',@BOMDoorHeaderID,'',1,isnull(@EditorSeq,0)+1)
		end
        if not exists(select 1 from MMBOMDoorParmValue where BOMDoorHeaderID = @BOMDoorHeaderID and BOMDoorParmID = @BOMDoorParmID)
        begin
            insert MMBOMDoorParmValue(BOMDoorHeaderID, BOMDoorParmID, BOMDoorParmValue, BOMDoorParmIsVerify, BOMDoorParmFormula, IsSetLimited, DoorParmDBType, ControlType)
            select @BOMDoorHeaderID, @BOMDoorParmID,null,0,'',0,DoorParmDBType,ControlType
            from dbo.MMBOMDoorParm
            where BOMDoorParmID = @BOMDoorParmID
        end
	end

	close Header_Cursor
	deallocate Header_Cursor
end
";
            // Only BOMDoorParmID is bound, because the header IDs are already spliced into the
            // cursor's IN clause through ToIdList.
            var coll_Param = new TSDbParameterCollection();
            coll_Param.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, coll_Param, true);

		}
		/// <summary>
		/// Deletes every pair formed by a parameter in one list and a header in the other, splicing
		/// both lists into IN clauses through ToIdList. The value tables are not touched.
		/// </summary>
		public void MultipleDelete( DALExecuteArgs args, t_nLongDesc BOMDoorHeaderIDStr, t_nLongDesc BOMDoorParmIDStr)
		{
            var coll_Param = new TSDbParameterCollection();
            coll_Param.Add(new TSDbParameter("BOMDoorHeaderIDStr", BOMDoorHeaderIDStr));
            coll_Param.Add(new TSDbParameter("BOMDoorParmIDStr", BOMDoorParmIDStr));

            string strSQL = @"

delete dbo.MMBOMDoorHeaderParm
where BOMDoorParmID in (" + ToIdList(BOMDoorParmIDStr.Value) + @") and
    BOMDoorHeaderID in (" + ToIdList(BOMDoorHeaderIDStr.Value) + @")
";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, coll_Param, true);
		}

		#region 2013-07-22
		/// <summary>
		/// Returns the BDNCode rows whose ParentNCodeItemID is the given ID, that is, its direct
		/// children.
		/// </summary>
		public DataTable GetChildItemProperty(DALExecuteArgs args, t_BigID ItemPropertyNCodeID01 )
		{
			const string	strSQL		= @"
select *
from	dbo.BDNCode
where ParentNCodeItemID = @ItemPropertyNCodeID01";
			var coll_Param = new TSDbParameterCollection();
			coll_Param.Add(new TSDbParameter("ItemPropertyNCodeID01",ItemPropertyNCodeID01));
			return (DataTable)DBHelper.ExecuteQueryUnCommitted( args, strSQL, coll_Param );
		}
		
		/// <summary>
		/// Returns the BDNCode row or rows whose NCodeItemID equals the given ID.
		/// </summary>
		public DataTable GetCurrentItemProperty(DALExecuteArgs args, t_BigID ItemPropertyNCodeID01 )
		{
			const string	strSQL		= @"
select *
from dbo.BDNCode
where NCodeItemID = @ItemPropertyNCodeID01";
			var coll_Param = new TSDbParameterCollection();
			coll_Param.Add(new TSDbParameter("ItemPropertyNCodeID01",ItemPropertyNCodeID01));
			return (DataTable)DBHelper.ExecuteQueryUnCommitted( args, strSQL, coll_Param );
		}
		#endregion

	    /// <summary>
	    /// Sets ForbiddenToNetOrder on one pair, leaving the other columns untouched.
	    /// </summary>
	    public void BLLMMBOMDoorHeaderParm_UpdateForbiddenToNetOrder(DALExecuteArgs args, t_BigID BOMDoorParmID, t_BigID BOMDoorHeaderID, t_Bool ForbiddenToNetOrder)
	    {
            string strSQL = @"
update  dbo.MMBOMDoorHeaderParm
set     ForbiddenToNetOrder=@ForbiddenToNetOrder
where   BOMDoorParmID=@BOMDoorParmID and 
        BOMDoorHeaderID=@BOMDoorHeaderID
            ";
            var coll_Param = new TSDbParameterCollection();
            coll_Param.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            coll_Param.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            coll_Param.Add(new TSDbParameter("ForbiddenToNetOrder", ForbiddenToNetOrder));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, coll_Param, true);
	    }

        /// <summary>
        /// Copies the ForbiddenToNetOrder value of the pair on OriginalBOMDoorHeaderID to the same
        /// parameter on every header in the list. If the original pair has no row, the variable
        /// stays null and the target rows get null.
        /// </summary>
        public void BLLMMBOMDoorHeaderParm_BatchUpdateForbiddenToNetOrder(DALExecuteArgs args, t_BigID BOMDoorParmID, t_BigID OriginalBOMDoorHeaderID, t_nLongDesc BOMDoorHeaderIDs)
        {
            string strSQL = @"
declare @ForbiddenToNetOrder    t_Bool

select  @ForbiddenToNetOrder=ForbiddenToNetOrder
from    MMBOMDoorHeaderParm
where   BOMDoorHeaderID=@OriginalBOMDoorHeaderID and 
        BOMDoorParmID = @BOMDoorParmID

update  dbo.MMBOMDoorHeaderParm
set     ForbiddenToNetOrder=@ForbiddenToNetOrder
where   BOMDoorHeaderID in ({0}) and 
        BOMDoorParmID = @BOMDoorParmID
            ";
            var idsStr = BOMDoorHeaderIDs.Value;
            // An empty list becomes "0", so the clause reads IN (0) instead of an empty IN ().
            if (idsStr == "")
                idsStr = "0";
            // string.Format fills the {0} placeholder, and ToIdList removes braces, so the
            // inserted list adds no further placeholders.
            strSQL = string.Format(strSQL, ToIdList(idsStr));
            var coll_Param = new TSDbParameterCollection();
            coll_Param.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            coll_Param.Add(new TSDbParameter("OriginalBOMDoorHeaderID", OriginalBOMDoorHeaderID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, coll_Param, true);
        }

        /// <summary>
        /// Keeps only digits, commas, minus signs, single quotes and whitespace, dropping every
        /// other character, and returns an empty string for null. Example: "12, 34;x" becomes "12,
        /// 34". Callers place the result directly inside IN (...) clauses.
        /// </summary>
        private static string ToIdList(string ids)
        {
            if (ids == null)
                return "";
            var sb = new System.Text.StringBuilder(ids.Length);
            foreach (char c in ids)
            {
                if ((c >= '0' && c <= '9') || c == ',' || c == '-' || c == '\'' || char.IsWhiteSpace(c))
                    sb.Append(c);
            }
            return sb.ToString();
        }
	}
}
