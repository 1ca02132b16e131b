/*
 * Reads and writes the rows of dbo.WPFormulaMoreCondition, each holding one vertical condition,
 * twenty horizontal conditions, a row flag and a DetailIndex, all keyed by FormulaID. Every method
 * builds a SQL text, binds its values through a TSDbParameterCollection and runs it with DBHelper
 * under the caller's DALExecuteArgs. Insert adds one row and returns its identity, Get lists a
 * formula's rows in DetailIndex order, and Copy clones those rows to another FormulaID. The two
 * delete methods clear a formula's rows, and one of them also rewrites the parent dbo.WPFormula
 * row.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls.
    /// </summary>
    public class DALWPFormulaMoreCondition : IDALWP.IDALWPFormulaMoreCondition
    {
        public DALWPFormulaMoreCondition()  
	    {
        }  
        //N
        public void WPFormulaMoreCondition_Insert(ZENROVIO.DALProfile.DALExecuteArgs args, 
		t_BigID FormulaID, 
		t_Formula VerCondition, 
		t_Formula HorCondition1, 
		t_Formula HorCondition2, 
		t_Formula HorCondition3, 
		t_Formula HorCondition4, 
		t_Formula HorCondition5, 
		t_Formula HorCondition6, 
		t_Formula HorCondition7, 
		t_Formula HorCondition8, 
		t_Formula HorCondition9, 
		t_Formula HorCondition10, 
		t_Formula HorCondition11, 
		t_Formula HorCondition12, 
		t_Formula HorCondition13, 
		t_Formula HorCondition14, 
		t_Formula HorCondition15, 
		t_Formula HorCondition16, 
		t_Formula HorCondition17, 
		t_Formula HorCondition18, 
		t_Formula HorCondition19, 
		t_Formula HorCondition20, 
		t_Bool RowIsHorConditon,
        t_ID DetailIndex,
		out t_BigID FormulaMoreConditionID)
        {
            // Every input except FormulaID goes through IsNullToZero or IsNullToEmpty before
            // binding, so FormulaID reaches the insert exactly as given.
            DetailIndex.IsNullToZero();
            VerCondition.IsNullToEmpty();
            HorCondition1.IsNullToEmpty();
            HorCondition2.IsNullToEmpty();
            HorCondition3.IsNullToEmpty();
            HorCondition4.IsNullToEmpty();
            HorCondition5.IsNullToEmpty();
            HorCondition6.IsNullToEmpty();
            HorCondition7.IsNullToEmpty();
            HorCondition8.IsNullToEmpty();
            HorCondition9.IsNullToEmpty();
            HorCondition10.IsNullToEmpty();
            HorCondition11.IsNullToEmpty();
            HorCondition12.IsNullToEmpty();
            HorCondition13.IsNullToEmpty();
            HorCondition14.IsNullToEmpty();
            HorCondition15.IsNullToEmpty();
            HorCondition16.IsNullToEmpty();
            HorCondition17.IsNullToEmpty();
            HorCondition18.IsNullToEmpty();
            HorCondition19.IsNullToEmpty();
            HorCondition20.IsNullToEmpty();
            RowIsHorConditon.IsNullToZero();
            // C# requires an out parameter to be assigned before it is read, and it is read below
            // when it is bound as a parameter.
            FormulaMoreConditionID = default(t_BigID);
		    // The insert and the scope_identity() read run in one batch, so the ID handed back is
		    // the identity created by this insert and not one made in another scope, such as by a
		    // trigger. FormulaMoreConditionID is not in the column list, so it comes from the
		    // table.
		    string SQLString = 
		    @"
insert	dbo.WPFormulaMoreCondition
( FormulaID, VerCondition, 
HorCondition1, HorCondition2, HorCondition3, HorCondition4, HorCondition5, 
HorCondition6, HorCondition7, HorCondition8, HorCondition9, HorCondition10,
HorCondition11, HorCondition12, HorCondition13, HorCondition14, HorCondition15, 
HorCondition16, HorCondition17, HorCondition18, HorCondition19, HorCondition20, 
RowIsHorConditon, DetailIndex)
values
( @FormulaID, @VerCondition,
@HorCondition1, @HorCondition2, @HorCondition3, @HorCondition4, @HorCondition5, 
@HorCondition6, @HorCondition7, @HorCondition8, @HorCondition9, @HorCondition10, 
@HorCondition11, @HorCondition12, @HorCondition13, @HorCondition14, @HorCondition15, 
@HorCondition16, @HorCondition17, @HorCondition18, @HorCondition19, @HorCondition20, 
@RowIsHorConditon, @DetailIndex)
set @FormulaMoreConditionID= scope_identity()
";
            TSDbParameterCollection parm = new TSDbParameterCollection(); 
			parm.Add(new TSDbParameter("FormulaID",FormulaID)); 
			parm.Add(new TSDbParameter("VerCondition",VerCondition)); 
			parm.Add(new TSDbParameter("HorCondition1",HorCondition1)); 
			parm.Add(new TSDbParameter("HorCondition2",HorCondition2)); 
			parm.Add(new TSDbParameter("HorCondition3",HorCondition3)); 
			parm.Add(new TSDbParameter("HorCondition4",HorCondition4)); 
			parm.Add(new TSDbParameter("HorCondition5",HorCondition5)); 
			parm.Add(new TSDbParameter("HorCondition6",HorCondition6)); 
			parm.Add(new TSDbParameter("HorCondition7",HorCondition7)); 
			parm.Add(new TSDbParameter("HorCondition8",HorCondition8)); 
			parm.Add(new TSDbParameter("HorCondition9",HorCondition9)); 
			parm.Add(new TSDbParameter("HorCondition10",HorCondition10)); 
			parm.Add(new TSDbParameter("HorCondition11",HorCondition11)); 
			parm.Add(new TSDbParameter("HorCondition12",HorCondition12)); 
			parm.Add(new TSDbParameter("HorCondition13",HorCondition13)); 
			parm.Add(new TSDbParameter("HorCondition14",HorCondition14)); 
			parm.Add(new TSDbParameter("HorCondition15",HorCondition15)); 
			parm.Add(new TSDbParameter("HorCondition16",HorCondition16)); 
			parm.Add(new TSDbParameter("HorCondition17",HorCondition17)); 
			parm.Add(new TSDbParameter("HorCondition18",HorCondition18)); 
			parm.Add(new TSDbParameter("HorCondition19",HorCondition19)); 
			parm.Add(new TSDbParameter("HorCondition20",HorCondition20)); 
			parm.Add(new TSDbParameter("RowIsHorConditon",RowIsHorConditon)); 
			parm.Add(new TSDbParameter("DetailIndex", DetailIndex));
			// This is the only parameter bound with a trailing true. After execution the code
			// takes its value back from the collection by name, not from the local variable.
			parm.Add(new TSDbParameter("FormulaMoreConditionID",FormulaMoreConditionID,true));      
			DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, parm, false);  
			// SetValueWithObject copies the new identity into the out argument, so the caller's
			// FormulaMoreConditionID holds it after the method returns.
			FormulaMoreConditionID.SetValueWithObject(parm["FormulaMoreConditionID"].Value);
       }       
		
        //U
        public void WPFormulaMoreCondition_Delete(ZENROVIO.DALProfile.DALExecuteArgs args,  
		t_BigID FormulaID,
		t_Formula ElseValueFormula,
		t_ID MoreConditionColumnCount) 
		{ 
			// Removes every condition row of the formula and, in the same batch, writes
			// ElseValueFormula and MoreConditionColumnCount onto the parent dbo.WPFormula row. If
			// the formula has no condition rows, the delete affects nothing and the update still
			// runs.
			string SQLString = 
			@"
delete	dbo.WPFormulaMoreCondition
where	FormulaID = @FormulaID

update dbo.WPFormula
set ElseValueFormula =@ElseValueFormula,
    MoreConditionColumnCount= @MoreConditionColumnCount
where   FormulaID = @FormulaID
";
            TSDbParameterCollection parm = new TSDbParameterCollection(); 
			parm.Add(new TSDbParameter("FormulaID",FormulaID)); 
			parm.Add(new TSDbParameter("ElseValueFormula",ElseValueFormula));
            parm.Add(new TSDbParameter("MoreConditionColumnCount", MoreConditionColumnCount));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, parm, false);   
		}
		
        //D
        public void WPFormulaMoreCondition_DeleteOnly(ZENROVIO.DALProfile.DALExecuteArgs args,  
		t_BigID FormulaID) 
		{ 
			// Removes the condition rows only and leaves dbo.WPFormula untouched. At the SQL
			// level, a FormulaID with no rows deletes nothing and raises no error.
			string SQLString = 
			@"
delete	dbo.WPFormulaMoreCondition
where	FormulaID = @FormulaID
";
            TSDbParameterCollection parm = new TSDbParameterCollection(); 
			parm.Add(new TSDbParameter("FormulaID",FormulaID)); 
			DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, parm, true);   
		}
		
        //Q
        public DataTable WPFormulaMoreCondition_Get(DALExecuteArgs args, t_BigID FormulaID) 
		{ 
			// DetailIndex sets the row order but is not returned, so callers only see positional
			// order. For example, rows stored with DetailIndex 2, 0, 1 come back as 0, 1, 2. An
			// unknown FormulaID yields an empty table.
			string SQLString = 
			@"
select  FormulaMoreConditionID, FormulaID, VerCondition,
        HorCondition1, HorCondition2, HorCondition3, HorCondition4, HorCondition5,
        HorCondition6, HorCondition7, HorCondition8, HorCondition9, HorCondition10,
        HorCondition11, HorCondition12, HorCondition13, HorCondition14, HorCondition15, 
        HorCondition16, HorCondition17, HorCondition18, HorCondition19, HorCondition20, 
        RowIsHorConditon  
from    dbo.WPFormulaMoreCondition
where   FormulaID = @FormulaID
order   by DetailIndex
"; 
			TSDbParameterCollection parm = new TSDbParameterCollection(); 
		 	parm.Add(new TSDbParameter("FormulaID",FormulaID)); 
			return (DataTable)DBHelper.ExecuteQuery(args, SQLString, parm, DBHelper.enQueryTransType.Normal);
		} 
		
        //Copy
        public void WPFormulaMoreCondition_Copy(ZENROVIO.DALProfile.DALExecuteArgs args,  
		t_BigID FormulaID,
		t_BigID FormulaIDNew) 
		{ 
			// Copies every condition row of FormulaID to FormulaIDNew in one insert-select.
			// DetailIndex is kept, so Get on the new formula returns the same order, and each copy
			// gets a fresh FormulaMoreConditionID. For example, three rows under formula 5 copied
			// to 9 give three new rows under 9 and leave the rows under 5 in place. Copying onto a
			// formula that already has rows adds to them without removing any.
			string SQLString = 
			@"
insert	dbo.WPFormulaMoreCondition
( FormulaID, VerCondition, 
HorCondition1, HorCondition2, HorCondition3, HorCondition4, HorCondition5, 
HorCondition6, HorCondition7, HorCondition8, HorCondition9, HorCondition10,
HorCondition11, HorCondition12, HorCondition13, HorCondition14, HorCondition15, 
HorCondition16, HorCondition17, HorCondition18, HorCondition19, HorCondition20, 
RowIsHorConditon, DetailIndex)
select  @FormulaIDNew, VerCondition, 
        HorCondition1, HorCondition2, HorCondition3, HorCondition4, HorCondition5, 
        HorCondition6, HorCondition7, HorCondition8, HorCondition9, HorCondition10, 
        HorCondition11, HorCondition12, HorCondition13, HorCondition14, HorCondition15, 
        HorCondition16, HorCondition17, HorCondition18, HorCondition19, HorCondition20, 
        RowIsHorConditon, DetailIndex
from    dbo.WPFormulaMoreCondition
where   FormulaID = @FormulaID
"; 
			 TSDbParameterCollection parm = new TSDbParameterCollection(); 
			parm.Add(new TSDbParameter("FormulaID",FormulaID)); 
			parm.Add(new TSDbParameter("FormulaIDNew",FormulaIDNew)); 
			DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, parm, true);  
		}
    } 
}
