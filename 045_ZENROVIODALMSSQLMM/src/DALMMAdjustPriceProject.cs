/*
 * Stores price-adjustment projects in SQL Server by running parameterized text batches through
 * DBHelper.ExecuteNonQuery. Each method builds a TSDbParameterCollection whose names match the @
 * placeholders in its SQL. Insert and Copy create a project row and read its new identity back
 * through a parameter. Update and UpdateParmsFormula rewrite columns of one existing row and stamp
 * the caller's login name and the server time. Delete detaches door headers and removes the
 * project's child rows before the project itself. Copy clones a source project with its bill
 * parameters, formula blocks, formula details and pricing items, and re-keys each one to the new
 * project.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALMM;

namespace ZENROVIO.DALMSSQLMM
{
    public class DALMMAdjustPriceProject : IDALMMAdjustPriceProject
    {
        #region Insert
        /// <summary>
        /// Creates a project with only its name and audit fields, so formula and parameter columns
        /// keep the table's defaults until UpdateParmsFormula fills them. The new key comes back
        /// through ProjectID, which holds a value only after the batch has run.
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID ProjectID, t_nDesc ProjectName)
        {
            ProjectID = new t_BigID();

            t_nUser CreateBy = new t_nUser(args.LoginName);
			TSDbParameterCollection parameters = new TSDbParameterCollection();
			// scope_identity() returns the identity generated by the insert in this same batch and
			// scope, so an identity produced by another session does not reach ProjectID.
			string tsCommandText = @"
            insert into dbo.MMAdjustPriceProject(ProjectName,CreateBy,CreateTime)
            values(@ProjectName, @CreateBy, getdate()) 
            
            set	@ProjectID = scope_identity()
            ";

			parameters.Add(new TSDbParameter("ProjectName", ProjectName));

			parameters.Add(new TSDbParameter("CreateBy", CreateBy));

			// The true flag goes with the parameter that the batch's set @ProjectID writes to and
			// whose value is read back below.
			parameters.Add(new TSDbParameter("ProjectID", ProjectID, true));


			DBHelper.ExecuteNonQuery(args, CommandType.Text, tsCommandText, parameters, true);

			// Copies the identity assigned by the server into the out value; without this step the
			// caller would get back the empty ID created at the top.
			ProjectID.SetValueWithObject(parameters["ProjectID"].Value);
		}
        #endregion

        #region Update
        /// <summary>
        /// Renames one project and records who changed it. If no row has the given ProjectID, the
        /// statement matches nothing and the shown SQL raises no error.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID ProjectID, t_nDesc ProjectName)
        {
            // The audit user comes from the execution arguments rather than from a method
            // parameter, so callers cannot choose ChangedBy themselves.
            t_nUser ChangedBy = new t_nUser(args.LoginName);

            TSDbParameterCollection parameters = new TSDbParameterCollection();
            string tsCommandText = @"
            update dbo.MMAdjustPriceProject
            set ProjectName = @ProjectName,
                ChangedBy = @ChangedBy,
                ChangeTime = getdate()
            where ProjectID=@ProjectID
            ";

            parameters.Add(new TSDbParameter("ProjectID", ProjectID));

            parameters.Add(new TSDbParameter("ProjectName", ProjectName));

            parameters.Add(new TSDbParameter("ChangedBy", ChangedBy));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, tsCommandText, parameters, true);
		}
        #endregion

        #region Delete
        public void Delete(DALExecuteArgs args, t_BigID ProjectID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            // Door headers that point at the project are kept, but their link is set to null.
            // Parameter, formula-detail, formula and item rows are deleted, and the project row
            // goes last, so none of these tables is left referencing a missing ProjectID at any
            // step.
            string tsCommandText = @"
            update dbo.MMBOMDoorHeader
            set ProjectID = Null
            where ProjectID = @ProjectID
            
            delete dbo.MMAdjustPriceBillParm
            where ProjectID = @ProjectID

            delete dbo.MMAdjustPriceBOMDoorDetail
            where ProjectID = @ProjectID

            delete dbo.MMAdjustPriceBOMDoorFormula
            where ProjectID = @ProjectID

            delete dbo.MMAdjustPriceItem
            where ProjectID = @ProjectID

            delete dbo.MMAdjustPriceProject
            where ProjectID = @ProjectID
            ";

            parameters.Add(new TSDbParameter("ProjectID", ProjectID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, tsCommandText, parameters, true);
        }
        #endregion

        #region UpdateParmsFormula
        /// <summary>
        /// Overwrites twelve configuration columns of one project in a single statement. Every one
        /// of them is assigned, so a caller that wants to keep a value must pass the current one
        /// back. The PriceFormulaValue, MeterialDiscountFormulaValue and DiscountFormulaValue
        /// columns that Copy carries over are not written here.
        /// </summary>
        public void UpdateParmsFormula(DALExecuteArgs args, t_BigID ProjectID, t_Formula PriceFormula, t_nDesc ProductName, t_Qty PriceAreaQty, t_Qty DoorFanQty, t_Bool IsForbidEditPrice, t_nDesc CustomerName, t_Bool IsShowZeroAdjustPriceItem, t_nDesc CustomerRegionNCodeName, t_nDesc ProductClassification, t_BigID CreditLevelNCodeID, t_Formula MeterialDiscountFormula, t_Formula DiscountFormula)
        {
            t_nUser ChangedBy = new t_nUser(args.LoginName);
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            string tsCommandText = @"
            update dbo.MMAdjustPriceProject
            set PriceFormula=@PriceFormula,
                ProductName=@ProductName,
                PriceAreaQty=@PriceAreaQty,
                DoorFanQty=@DoorFanQty,
                IsForbidEditPrice=@IsForbidEditPrice,
                CustomerName=@CustomerName,
                IsShowZeroAdjustPriceItem=@IsShowZeroAdjustPriceItem,
                CustomerRegionNCodeName=@CustomerRegionNCodeName,
                ProductClassification=@ProductClassification,
                CreditLevelNCodeID=@CreditLevelNCodeID,
                MeterialDiscountFormula=@MeterialDiscountFormula,
                DiscountFormula=@DiscountFormula,
                ChangedBy=@ChangedBy,
                ChangeTime=getdate()
            where ProjectID = @ProjectID
            ";
            parameters.Add(new TSDbParameter("ProjectID", ProjectID));
        
            parameters.Add(new TSDbParameter("PriceFormula", PriceFormula));
        
            parameters.Add(new TSDbParameter("ProductName", ProductName));
        
            parameters.Add(new TSDbParameter("PriceAreaQty", PriceAreaQty));
        
            parameters.Add(new TSDbParameter("DoorFanQty", DoorFanQty));
        
            parameters.Add(new TSDbParameter("IsForbidEditPrice", IsForbidEditPrice));
        
            parameters.Add(new TSDbParameter("CustomerName", CustomerName));
        
            parameters.Add(new TSDbParameter("IsShowZeroAdjustPriceItem", IsShowZeroAdjustPriceItem));
        
            parameters.Add(new TSDbParameter("CustomerRegionNCodeName", CustomerRegionNCodeName));
        
            parameters.Add(new TSDbParameter("ProductClassification", ProductClassification));
        
            parameters.Add(new TSDbParameter("CreditLevelNCodeID", CreditLevelNCodeID));
        
            parameters.Add(new TSDbParameter("MeterialDiscountFormula", MeterialDiscountFormula));
        
            parameters.Add(new TSDbParameter("DiscountFormula", DiscountFormula));

            parameters.Add(new TSDbParameter("ChangedBy", ChangedBy));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, tsCommandText, parameters, true);
        }
        #endregion

        #region Copy
        /// <summary>
        /// Clones the project named by SourceProjectID under a new ProjectName and returns the new
        /// key through ProjectID, which is filled only after the whole batch has finished.
        /// </summary>
        public void Copy(DALExecuteArgs args, out t_BigID ProjectID, t_BigID SourceProjectID, t_nDesc ProjectName)
        {
            ProjectID = new t_BigID();

            // CreateBy stamps the copied formula blocks and pricing items as well as the project
            // row, so every copy carries the caller's login instead of the source creator's.
            t_nUser CreateBy = new t_nUser(args.LoginName);
			// Inside the cursor loop each formula code is checked before it is inserted. The batch
			// raises error 80000 and returns in three cases: the right-trimmed code equals one of
			// the listed codes, the code already exists in the new project, or the trimmed code
			// starts with a character from the bracketed set and the rest is numeric. In any of
			// these cases later formulas and the pricing items are not copied. For example, 'a12'
			// fails the pattern check, while 'ab' and 'x1' pass it.
			TSDbParameterCollection parameters = new TSDbParameterCollection();
			// The project row is cloned first, so scope_identity() yields the new ProjectID that
			// every later insert uses. Bill parameters are copied in one set-based insert. Formula
			// blocks go through a cursor because each new formula's identity is needed to re-key
			// its detail rows: if source formula 10 becomes formula 57, the details with
			// BOMDoorFormulaID 10 are copied with 57. Pricing items are copied last and keep their
			// AdjustNCodeItemID.
			string tsCommandText = @"
            --方案
            insert into dbo.MMAdjustPriceProject(ProjectName,CreateBy,CreateTime,PriceFormula,ProductName,PriceAreaQty,PriceFormulaValue,DoorFanQty,IsForbidEditPrice,CustomerName,IsShowZeroAdjustPriceItem,CustomerRegionNCodeName,ProductClassification,CreditLevelNCodeID,MeterialDiscountFormula,MeterialDiscountFormulaValue,DiscountFormula,DiscountFormulaValue)
            select @ProjectName,@CreateBy,getdate(),PriceFormula,ProductName,PriceAreaQty,PriceFormulaValue,DoorFanQty,IsForbidEditPrice,CustomerName,IsShowZeroAdjustPriceItem,CustomerRegionNCodeName,ProductClassification,CreditLevelNCodeID,MeterialDiscountFormula,MeterialDiscountFormulaValue,DiscountFormula,DiscountFormulaValue
            from dbo.MMAdjustPriceProject
            where ProjectID=@SourceProjectID

            set	@ProjectID = scope_identity()
            
            --参数
            insert into dbo.MMAdjustPriceBillParm(ProjectID,BOMDoorParmID,BOMDoorParmValue)
            select @ProjectID,BOMDoorParmID,BOMDoorParmValue
            from dbo.MMAdjustPriceBillParm
            where ProjectID=@SourceProjectID

            --公式块
            declare MMAdjustPriceBOMDoorFormula_cursor cursor for
            select BOMDoorFormulaID,FormulaCode,FormulaName,FormulaDBType,FormulaType,FormulaValue,FormulaSQL,BOMDoorParmID from MMAdjustPriceBOMDoorFormula
            where ProjectID=@SourceProjectID
                        
            declare @SourceBOMDoorFormulaID t_BigID
            declare @BOMDoorFormulaID t_BigID
            declare @FormulaCode t_nCode
            declare @FormulaName t_nDesc
            declare @FormulaDBType t_Status
            declare @FormulaType t_Status
            declare @FormulaValue t_nDesc
            declare @FormulaSQL t_Formula
            declare @BOMDoorParmID t_BigID

            open MMAdjustPriceBOMDoorFormula_cursor
            fetch next from MMAdjustPriceBOMDoorFormula_cursor
            into @SourceBOMDoorFormulaID,@FormulaCode,@FormulaName,@FormulaDBType,@FormulaType,@FormulaValue,@FormulaSQL,@BOMDoorParmID
                
            while @@fetch_status=0
            begin                
            
                if(rtrim(@FormulaCode)='CPMC' or 
                rtrim(@FormulaCode)='JJMJ' or 
                rtrim(@FormulaCode)='CPSS' or 
                rtrim(@FormulaCode)='KHMC' or 
                rtrim(@FormulaCode)='KHQY' or 
                rtrim(@FormulaCode)='CPLB' or 
                rtrim(@FormulaCode)='KHDJ')
                begin
                    -- 该公式块编码已存在！
	                raiserror( 80000, 11, 1, 63354 ) with seterror
	                return
                end
                if exists (
	                select 1 
	                from dbo.MMAdjustPriceBOMDoorFormula
	                where rtrim(FormulaCode) = rtrim(@FormulaCode)
                     and ProjectID = @ProjectID
                )
                begin
	                -- 该公式块编码已存在！
	                raiserror( 80000, 11, 1, 63354 ) with seterror
	                return
                end

                set @FormulaCode=ltrim(rtrim(@FormulaCode))
                if patindex('%[abcdefji]%',@FormulaCode)=1		and 
	                (len(@FormulaCode)>1	and ISNUMERIC(substring(@FormulaCode,2,len(@FormulaCode)-1) ) =1)
                begin
	                -- 校验， 表头参数代码不能在A-F范围内，且长度只能是一位。
	                raiserror( 80000, 11, 1, 63204 ) with seterror
	                return	
                end
                Insert into dbo.MMAdjustPriceBOMDoorFormula(ProjectID,FormulaCode,FormulaName,FormulaDBType,FormulaType,FormulaValue,FormulaSQL,BOMDoorParmID,CreateBy,CreateTime)
                Values(@ProjectID,@FormulaCode,@FormulaName,@FormulaDBType,@FormulaType,@FormulaValue,@FormulaSQL,@BOMDoorParmID,@CreateBy,getdate());

                set	@BOMDoorFormulaID = scope_identity()

                Insert into dbo.MMAdjustPriceBOMDoorDetail(BOMDoorFormulaID,ConditionFormula,ValueFormula,ProjectID)
                select @BOMDoorFormulaID,ConditionFormula,ValueFormula,@ProjectID
                from dbo.MMAdjustPriceBOMDoorDetail
                where BOMDoorFormulaID=@SourceBOMDoorFormulaID

                fetch next from MMAdjustPriceBOMDoorFormula_cursor
                into @SourceBOMDoorFormulaID,@FormulaCode,@FormulaName,@FormulaDBType,@FormulaType,@FormulaValue,@FormulaSQL,@BOMDoorParmID
             
            end
            close MMAdjustPriceBOMDoorFormula_cursor
            deallocate MMAdjustPriceBOMDoorFormula_cursor

            --计价项目
            Insert into dbo.MMAdjustPriceItem(AdjustNCodeItemID,ProjectID,PriceFormula,PriceFormulaTestValue,NumFormula,NumFormulaTestValue,ConditionFormula,ConditionFormulaTestValue,DiscountFormula,DiscountFormulaTestValue,RoundType,CreateBy,CreateTime)
            select AdjustNCodeItemID,@ProjectID,PriceFormula,PriceFormulaTestValue,NumFormula,NumFormulaTestValue,ConditionFormula,ConditionFormulaTestValue,DiscountFormula,DiscountFormulaTestValue,RoundType,@CreateBy,getdate()
            from dbo.MMAdjustPriceItem
            where ProjectID=@SourceProjectID
            ";
            
            // SourceProjectID is only read by the batch, while ProjectID, added with the true
            // flag, is the value written back.
            parameters.Add(new TSDbParameter("SourceProjectID", SourceProjectID));

			parameters.Add(new TSDbParameter("ProjectName", ProjectName));

			parameters.Add(new TSDbParameter("CreateBy", CreateBy));

			parameters.Add(new TSDbParameter("ProjectID", ProjectID, true));


			// The clone, its parameters, formulas, details and items all run as one batch, so an
			// error raised inside the cursor loop ends the remaining statements.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, tsCommandText, parameters, true);

			// If SourceProjectID matched no project row, nothing was inserted, and the value read
			// back here comes from whatever scope_identity() produced in that case.
			ProjectID.SetValueWithObject(parameters["ProjectID"].Value);
		}
        #endregion
    }
}
