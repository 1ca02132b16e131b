/*
 * Reads and writes rows of dbo.WPFittingItemBase by building T-SQL text and a
 * TSDbParameterCollection, then handing both to DBHelper with the caller's DALExecuteArgs. Insert,
 * Update and Delete each change one row chosen by FittingItemBaseID, and Insert passes the new
 * identity value back to the caller. GetFittings turns a series code and an install code into a
 * where clause over the flag columns. VerifyBeForeInsertUpdate checks whether an ItemNCodeID is
 * already held by a different row. No state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALMSSQLWP
{
    using CYSAREX.DWPUB.BLL;
    /// <summary>
    /// Every method builds its own parameter collection and command text, so calls do not depend on
    /// each other or on call order.
    /// </summary>
    public class DALWPFittingItemBase : IDALWPFittingItemBase
    {

        /// <summary>
        /// Adds one row from fourteen column values and passes the generated key back through the
        /// out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, out t_BigID FittingItemBaseID, t_BigID ItemNCodeID, t_Status WPFittingType, t_Bool IsCasementGlassFan, t_Bool IsCasementScreenFan, t_Bool IsSlidingGlassFan, t_Bool IsSlidingScreenFan, t_Bool FittingInstallA, t_Bool FittingInstallB, t_Bool FittingInstallC, t_Bool FittingInstallD, t_Bool FittingInstallE, t_Bool FittingInstallF, t_Bool FittingInstallG, t_Bool FittingInstallH)
        { TSDbParameterCollection parameters; string strCmdText; 

// The out parameter has to be assigned before it is used in the collection below; the value read
// back after execution replaces it.
FittingItemBaseID=default(t_BigID);

parameters=new TSDbParameterCollection();
// The insert column list leaves out this key, so the table generates it; the batch then sets
// @FittingItemBaseID from scope_identity(), which returns the identity created in this scope.
parameters.Add(new TSDbParameter("FittingItemBaseID", FittingItemBaseID, true));
parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
parameters.Add(new TSDbParameter("WPFittingType", WPFittingType));
parameters.Add(new TSDbParameter("IsCasementGlassFan", IsCasementGlassFan));
parameters.Add(new TSDbParameter("IsCasementScreenFan", IsCasementScreenFan));
parameters.Add(new TSDbParameter("IsSlidingGlassFan", IsSlidingGlassFan));
parameters.Add(new TSDbParameter("IsSlidingScreenFan", IsSlidingScreenFan));
parameters.Add(new TSDbParameter("FittingInstallA", FittingInstallA));
parameters.Add(new TSDbParameter("FittingInstallB", FittingInstallB));
parameters.Add(new TSDbParameter("FittingInstallC", FittingInstallC));
parameters.Add(new TSDbParameter("FittingInstallD", FittingInstallD));
parameters.Add(new TSDbParameter("FittingInstallE", FittingInstallE));
parameters.Add(new TSDbParameter("FittingInstallF", FittingInstallF));
parameters.Add(new TSDbParameter("FittingInstallG", FittingInstallG));
parameters.Add(new TSDbParameter("FittingInstallH", FittingInstallH));

strCmdText=@"
insert dbo.WPFittingItemBase
(	ItemNCodeID, WPFittingType,
	IsCasementGlassFan, IsCasementScreenFan, IsSlidingGlassFan, IsSlidingScreenFan,
	FittingInstallA, FittingInstallB, FittingInstallC, FittingInstallD,
	FittingInstallE, FittingInstallF, FittingInstallG, FittingInstallH)
values
(
	@ItemNCodeID, @WPFittingType,
	@IsCasementGlassFan, @IsCasementScreenFan, @IsSlidingGlassFan, @IsSlidingScreenFan,
	@FittingInstallA, @FittingInstallB, @FittingInstallC, @FittingInstallD,
	@FittingInstallE, @FittingInstallF, @FittingInstallG, @FittingInstallH
)

set @FittingItemBaseID = scope_identity()
";

DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strCmdText, parameters, true);
// Reads the parameter by the same name it was added under, after the batch has run, and copies
// that value into the out argument.
FittingItemBaseID.SetValueWithObject(((TSDbParameter)parameters["FittingItemBaseID"]).Value);
return;
        }

        /// <summary>
        /// Overwrites all fourteen non-key columns of the row with the given key, so every flag
        /// must be passed even if it is unchanged. If no row has that key, nothing is changed, and
        /// the affected-row count is not checked here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID FittingItemBaseID, t_BigID ItemNCodeID, t_Status WPFittingType, t_Bool IsCasementGlassFan, t_Bool IsCasementScreenFan, t_Bool IsSlidingGlassFan, t_Bool IsSlidingScreenFan, t_Bool FittingInstallA, t_Bool FittingInstallB, t_Bool FittingInstallC, t_Bool FittingInstallD, t_Bool FittingInstallE, t_Bool FittingInstallF, t_Bool FittingInstallG, t_Bool FittingInstallH)
        { TSDbParameterCollection parameters; string strCmdText; 

strCmdText=@"
update dbo.WPFittingItemBase
set ItemNCodeID=@ItemNCodeID,
	WPFittingType=@WPFittingType,
	IsCasementGlassFan=@IsCasementGlassFan,
	IsCasementScreenFan=@IsCasementScreenFan,
	IsSlidingGlassFan=@IsSlidingGlassFan,
	IsSlidingScreenFan=@IsSlidingScreenFan,
	FittingInstallA=@FittingInstallA,
	FittingInstallB=@FittingInstallB,
	FittingInstallC=@FittingInstallC,
	FittingInstallD=@FittingInstallD,
	FittingInstallE=@FittingInstallE,
	FittingInstallF=@FittingInstallF,
	FittingInstallG=@FittingInstallG,
	FittingInstallH=@FittingInstallH
where FittingItemBaseID=@FittingItemBaseID
";

parameters=new TSDbParameterCollection();
parameters.Add(new TSDbParameter("FittingItemBaseID", FittingItemBaseID));
parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
parameters.Add(new TSDbParameter("WPFittingType", WPFittingType));
parameters.Add(new TSDbParameter("IsCasementGlassFan", IsCasementGlassFan));
parameters.Add(new TSDbParameter("IsCasementScreenFan", IsCasementScreenFan));
parameters.Add(new TSDbParameter("IsSlidingGlassFan", IsSlidingGlassFan));
parameters.Add(new TSDbParameter("IsSlidingScreenFan", IsSlidingScreenFan));
parameters.Add(new TSDbParameter("FittingInstallA", FittingInstallA));
parameters.Add(new TSDbParameter("FittingInstallB", FittingInstallB));
parameters.Add(new TSDbParameter("FittingInstallC", FittingInstallC));
parameters.Add(new TSDbParameter("FittingInstallD", FittingInstallD));
parameters.Add(new TSDbParameter("FittingInstallE", FittingInstallE));
parameters.Add(new TSDbParameter("FittingInstallF", FittingInstallF));
parameters.Add(new TSDbParameter("FittingInstallG", FittingInstallG));
parameters.Add(new TSDbParameter("FittingInstallH", FittingInstallH));
DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strCmdText, parameters, false);
return;
        }

        /// <summary>
        /// Removes the row whose key matches. A key that matches no row deletes nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID FittingItemBaseID)
        { TSDbParameterCollection parameters; string strCmdText; 

parameters=new TSDbParameterCollection();
parameters.Add(new TSDbParameter("FittingItemBaseID", FittingItemBaseID, true));

strCmdText=@"
delete dbo.WPFittingItemBase 
where  FittingItemBaseID=@FittingItemBaseID

";

DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strCmdText, parameters, false);
return;
        }

        /// <summary>
        /// Returns the ItemNCodeID values whose BDNCode entry has NCodeClassID 3 and NCodeForbidden
        /// 0, narrowed by the series code and the install code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetFittings(DALExecuteArgs args, t_BigID FactorySeriesID, t_ID FittingInstallType)
        { string s = null; int opType; long seriesType;
            string strWhere = "";
            // Both codes are parsed from their string form, so a value that is not an integer
            // makes int.Parse or long.Parse throw FormatException.
            opType = int.Parse(FittingInstallType.Value.ToString());
            seriesType = long.Parse(FactorySeriesID.Value.ToString());
            // Series 1 and 2 accept either the glass or the screen flag for casement or sliding.
            // Series 6 and 7 accept only the screen flag. Series 3 to 5 and any other value add no
            // series condition. isnull(...,0) counts a NULL flag as not set.
            switch (seriesType)
            { case 1:
                    strWhere = "(isnull(IsCasementGlassFan,0)=1 or isnull(IsCasementScreenFan,0)=1  )";
                    break;
                case 2:
                    strWhere = "(isnull(IsSlidingGlassFan,0)=1 or isnull(IsSlidingScreenFan,0)=1) ";
                    break;
                case 3:
                case 4:
                case 5:
                    break;
                case 6:
                    strWhere = "isnull(IsCasementScreenFan,0)=1";
                    break;
                case 7:
                    strWhere = "isnull(IsSlidingScreenFan,0)=1";
                    break;
                default:
                    break;
            }

            // Install codes 1 to 8 each require one of FittingInstallA to FittingInstallH. The
            // condition is joined with " and " only when a series condition already exists.
            // Example: series 2 with code 3 gives the sliding "or" condition in parentheses, then
            // " and isnull(FittingInstallC,0)=1". The parentheses keep the "or" from binding with
            // the "and".
            switch (opType)
            { case 1: if(strWhere!="")
                    strWhere += " and ";
                strWhere += "isnull(FittingInstallA,0)=1";
                    break;
                case 2: if(strWhere!="")
                    strWhere += " and ";
                strWhere += "isnull(FittingInstallB,0)=1";
                    break;
                case 3: if(strWhere!="")
                    strWhere += " and ";
                strWhere += "isnull(FittingInstallC,0)=1";
                    break;
                case 4: if(strWhere!="")
                    strWhere += " and ";
                strWhere += "isnull(FittingInstallD,0)=1";
                    break;
                case 5: if(strWhere!="")
                    strWhere += " and ";
                strWhere += "isnull(FittingInstallE,0)=1";
                    break;
                case 6: if(strWhere!="")
                    strWhere += " and ";
                strWhere += "isnull(FittingInstallF,0)=1";
                    break;
                case 7: if(strWhere!="")
                    strWhere += " and ";
                strWhere += "isnull(FittingInstallG,0)=1";
                    break;
                case 8: if(strWhere!="")
                    strWhere += " and ";
                strWhere += "isnull(FittingInstallH,0)=1";
                break;
            }
            // When neither switch produces a condition, the where clause matches every row. For
            // example, series 4 with type 9 adds no filter.
            s = @"
select ItemNCodeID
from WPFittingItemBase b 
	inner join dbo.BDNCode n on
		n.NCodeItemID = b.ItemNCodeID and
		n.NCodeForbidden = 0 and
		n.NCodeClassID = 3
where " + (strWhere == "" ? "1=1" : strWhere);

            // No parameters are passed because the where text is built only from the fixed
            // fragments above.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, s);
        }

        /// <summary>
        /// Returns true when no row holds ItemNCodeID, or when the row holding it is the one with
        /// the given key; otherwise it returns false. Example: if row 12 has ItemNCodeID 40,
        /// checking key 12 returns true and checking key 15 returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Boolean VerifyBeForeInsertUpdate(DALExecuteArgs args, t_BigID FittingItemBaseID, t_BigID ItemNCodeID)
        { TSDbParameterCollection parameters; string strCmdText; DataTable dtTemp;

parameters=new TSDbParameterCollection();
parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID, true));

strCmdText=@"
Select FittingItemBaseID from dbo.WPFittingItemBase 
where  ItemNCodeID=@ItemNCodeID 
		
";

dtTemp=(DataTable)DBHelper.ExecuteQueryUnCommitted(args, strCmdText, parameters);
        // Only the first row returned is compared. The two keys are compared by their string
        // forms.
        if(dtTemp.Rows.Count>0) 
            return dtTemp.Rows[0]["FittingItemBaseID"].ToString()==FittingItemBaseID.Value.ToString();
        // No row uses this ItemNCodeID, so it is free for any key.
        return true;
        }
    }
}
