/*
 * Data-access methods for factory series and related code and BOM records, each building a T-SQL
 * text and running it through TSSqlHelper, either as a non-query or as a DataTable read, with the
 * given DALExecuteArgs. Most methods bind their values through a TSDbParameterCollection, and the
 * verify methods turn a row count above zero into true. The delete methods remove child rows in a
 * fixed order, so that rows reached through joins or subqueries go before the rows those lookups
 * depend on. Other helpers read the system catalog, run caller-built SQL, fetch a first matching
 * row or find the highest user-defined code class.
 */
using System.Data;
using ZENROVIO;
using ZENROVIO.DALFactory;
using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;
using ZENROVIO.BLL;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using ZENROVIO.DALMSSQLWP;

namespace ZENROVIO.DALMSSQLWP
{
    public partial class DALWPFactorySeries : IDALWPFactorySeries
    {
        /// <summary>
        /// Clears the forbidden flag for each ID in a comma-separated list, one ID at a time,
        /// writing the current login and server time into ForbiddenBy and ForbiddenTime.
        /// </summary>
        public void WPFactorySeries_UnForbid(DALExecuteArgs args, t_nDesc FactorySeriesIDStr)
        {
            TSDbParameterCollection parameters = null;

            // Trace for '12,34': the first pass finds the comma at 3, takes '12' and keeps '34';
            // the second pass finds no comma, takes '34', leaves Index_ID at 0 and breaks after
            // that ID. A null list becomes '' and returns at once, and empty segments such as in
            // '12,,34' are skipped. A listed series that is not forbidden raises the error and
            // stops the script there, so later IDs are not processed; an ID with no row passes the
            // check and updates nothing.
            string SQLString = @"
set	@FactorySeriesIDStr = isnull( @FactorySeriesIDStr, '' )

declare	@Index_ID	int
declare	@IDStrFront	varchar(20)
declare	@FactorySeriesID	t_BigID

if	@FactorySeriesIDStr = ''
	return

while(1 = 1)
begin
	set	@Index_ID = charindex( ',', @FactorySeriesIDStr )

	if	@Index_ID > 0 
	begin
		set	@IDStrFront = substring( @FactorySeriesIDStr, 1, @Index_ID - 1 )
		set	@FactorySeriesIDStr = substring( @FactorySeriesIDStr, @Index_ID + 1, len(@FactorySeriesIDStr) - @Index_ID )
	end
	else
	begin
		set	@IDStrFront = @FactorySeriesIDStr
		set	@FactorySeriesIDStr = ''
	end

	if @IDStrFront<>''
	begin
		set	@FactorySeriesID = cast (@IDStrFront as bigint)
        if exists(select 1
		    from dbo.WPFactorySeries
		    where (FactorySeriesID = @FactorySeriesID and
			         Forbidden = 0))
		begin
			-- 当前编码没有被禁用，不能反禁用。
			raiserror( 80000, 11, 1, 63254 ) with seterror
			return
		end

       update	dbo.WPFactorySeries
       set	Forbidden = 0,
            ForbiddenBy=@LoginName,
            ForbiddenTime=getdate()
           where	FactorySeriesID = @FactorySeriesID 
    end


	if	@Index_ID <= 0
			break
end

";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FactorySeriesIDStr", FactorySeriesIDStr));
            // The script reads @LoginName for ForbiddenBy, so this parameter must be bound; it
            // comes from the caller's execute args.
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            TSSqlHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, parameters);

        }

        /// <summary>
        /// Sets the version column of one series; an ID with no row changes nothing and raises no
        /// error.
        /// </summary>
        public void WPFactorySeries_UpdateVersion(DALExecuteArgs args, 
			t_BigID FactorySeriesID
			,t_BigID FactorySeriesVersion
			)
        {
            TSDbParameterCollection parameters = null;

            string SQLString = @"
update	dbo.WPFactorySeries
set	FactorySeriesVersion = @FactorySeriesVersion
where	FactorySeriesID = @FactorySeriesID 
";


			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
			parameters.Add(new TSDbParameter("FactorySeriesVersion", FactorySeriesVersion));

            TSSqlHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, parameters);
        }

        /// <summary>
        /// Returns true when a series with a different ID already has this name, so a series being
        /// edited does not match its own row; trailing spaces of the input are trimmed before
        /// comparing.
        /// </summary>
        public bool VerifyExistsFactorySeriesName(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc FactorySeriesName)
        {
            TSDbParameterCollection parameters = null;
            string SQLString = string.Empty;

            SQLString = @"
select 1
from dbo.WPFactorySeries
where FactorySeriesID<>@FactorySeriesID and
    FactorySeriesName = rtrim(@FactorySeriesName)
";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            parameters.Add(new TSDbParameter("FactorySeriesName", FactorySeriesName));
            if (TSSqlHelper.ExecuteDataTable(args, SQLString, parameters).Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
		/// <summary>
		/// With no ID to exclude, any existing series with the trimmed name gives true.
		/// </summary>
		public bool VerifyExistsFactorySeriesName(DALExecuteArgs args, t_nDesc FactorySeriesName)
        {
            TSDbParameterCollection parameters = null;
            string SQLString = string.Empty;

            SQLString = @"
select 1
from dbo.WPFactorySeries
where FactorySeriesName = rtrim(@FactorySeriesName)
";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FactorySeriesName", FactorySeriesName));
            if (TSSqlHelper.ExecuteDataTable(args, SQLString, parameters).Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Level names only clash within the same DoorStructSeriesID: the same name under another
        /// door structure series gives false.
        /// </summary>
        public bool VerifyExistsFactorySeriesLevel(DALExecuteArgs args, t_nDesc FactorySeriesLevelName,t_BigID DoorStructSeriesID)
        {
            string SQLString = string.Empty;
            TSDbParameterCollection parameters = null;
            
            SQLString = @"
select 1
from dbo.WPFactorySeriesLevel
where   FactorySeriesLevelName = rtrim(@FactorySeriesLevelName) and
        DoorStructSeriesID=@DoorStructSeriesID
    
";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FactorySeriesLevelName", FactorySeriesLevelName));
            parameters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            if (TSSqlHelper.ExecuteDataTable(args, SQLString, parameters).Rows.Count > 0)
            {
                return true;
            }
            
            return false;
        }

		/// <summary>
		/// Removes the BOM door header of an item together with every listed dependent table, the
		/// header row last. If no header matches, the variable stays null and every delete matches
		/// nothing; if several match, the select assigns from one of them only.
		/// </summary>
		public void MMBOMDoorHeader_DeleteDetail(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            string SQLString = string.Empty;
            TSDbParameterCollection parameters = null;

            // Formula rows are found through subqueries on detail and image rows, so they must be
            // deleted before MMBOMDoorDetail and MMBOMDoorDetailImage; the other order would leave
            // them behind, because the subqueries would then return nothing.
            SQLString = @"
declare @BOMDoorHeaderID    bigint

select @BOMDoorHeaderID = BOMDoorHeaderID
from MMBOMDoorHeader
where ItemNCodeID = @ItemNCodeID

delete dbo.MMBOMDoorParmValue
where BOMDoorHeaderID = @BOMDoorHeaderID

delete MMBOMDoorDetailFormu
where BomDetailID in (select BomDetailID from MMBOMDoorDetail where BOMDoorHeaderID = @BOMDoorHeaderID)

delete MMBOMDoorDetail
where BOMDoorHeaderID = @BOMDoorHeaderID

delete MMBOMDoorHeaderParm
where BOMDoorHeaderID = @BOMDoorHeaderID

delete MMBOMDoorSNFormula
where BOMDoorHeaderID = @BOMDoorHeaderID

delete MMBOMDoorParmValueLimit
where BOMDoorHeaderID = @BOMDoorHeaderID

delete MMBOMDoorDetailImageFormula
where BOMDoorDetailImageID in (select BOMDoorDetailImageID from dbo.MMBOMDoorDetailImage where BOMDoorHeaderID = @BOMDoorHeaderID)

delete MMBOMDoorDetailImage
where BOMDoorHeaderID = @BOMDoorHeaderID

delete MMBOMDoorHeader
where BOMDoorHeaderID = @BOMDoorHeaderID
";


            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

            TSSqlHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, parameters);
        }

		/// <summary>
		/// Deletes the child rows of one series from each listed table; the WPFactorySeries row
		/// itself is left in place.
		/// </summary>
		public void WPFactorySeries_DeleteDetail(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            string SQLString = string.Empty;
            TSDbParameterCollection parameters = null;

            // Struct detail, struct and material parameter rows are reached only by joining
            // through WPFactorySeriesMaterial, so they run before the material delete; the where
            // on m.FactorySeriesID makes these left joins act as inner joins.
            SQLString = @"
--WPFactorySeriesSpecialUnit
delete  dbo.WPFactorySeriesSpecialUnit
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesForbidCustomUnit
delete  dbo.WPFactorySeriesForbidCustomUnit
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesForbidUnit
delete  dbo.WPFactorySeriesForbidUnit
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesHingeFitting
delete  dbo.WPFactorySeriesHingeFitting
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesGemelFitting
delete  dbo.WPFactorySeriesGemelFitting
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesBindDetail
delete  dbo.WPFactorySeriesBindDetail
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesFitting
delete  dbo.WPFactorySeriesFitting
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesParmValue
delete  dbo.WPFactorySeriesParmValue
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesPushImage 暂时没用

--WPFactorySeriesDefaultStruct
delete  dbo.WPFactorySeriesDefaultStruct
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesStructDetail
delete  d
from    dbo.WPFactorySeriesStructDetail d
left join dbo.WPFactorySeriesStruct s on
    s.FactorySeriesStructID = d.FactorySeriesStructID
left join dbo.WPFactorySeriesMaterial m on
    m.FactorySeriesMaterialID = s.FactorySeriesMaterialID
where   m.FactorySeriesID = @FactorySeriesID

--WPFactorySeriesStruct
delete  s
from    dbo.WPFactorySeriesStruct s
left join dbo.WPFactorySeriesMaterial m on
    m.FactorySeriesMaterialID = s.FactorySeriesMaterialID
where   m.FactorySeriesID = @FactorySeriesID

--WPFactoryMaterialParmValue
delete  v
from    dbo.WPFactoryMaterialParmValue v
left join dbo.WPFactorySeriesMaterial m on
    m.FactorySeriesMaterialID = v.FactorySeriesMaterialID
where   m.FactorySeriesID = @FactorySeriesID

--WPFactorySeriesMaterial
delete  dbo.WPFactorySeriesMaterial
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesUnitConfig
delete  dbo.WPFactorySeriesUnitConfig
where   FactorySeriesID = @FactorySeriesID

/*delete  dbo.WPFactorySeries
where   FactorySeriesID = @FactorySeriesID*/
";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            TSSqlHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, parameters);
        }

        /// <summary>
        /// Lists column names and colstat for the user table (xtype 'U') with the given name, read
        /// from the sysobjects and syscolumns catalog views; an unknown name gives an empty table.
        /// </summary>
        public DataTable GetSysobjects(DALExecuteArgs args, t_nDesc TableName)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
           
            parameters.Add(new TSDbParameter("TableName",TableName));
            
            string SQLString = @"
select syscolumns.name  as ColumnName,colstat
from sysobjects 
    inner join syscolumns on 
        sysobjects.id = syscolumns.id 
where sysobjects.name=@TableName and sysobjects.xtype='U'";

            return TSSqlHelper.ExecuteDataTable(args, SQLString, parameters);
        }

        /// <summary>
        /// Runs the caller's SQL text with a scope_identity select appended, so the identity comes
        /// from the insert in this same batch and not from a trigger.
        /// </summary>
        public void TableCommonInsert(DALExecuteArgs args,
            t_BigDesc SQLString
            ,out t_BigID KeyID
            )
        {
            string SQL = "";
            DataTable dt = null;
            long LastID;
            TSDbParameterCollection parameters = new TSDbParameterCollection();

            KeyID = default(t_BigID);
            parameters.Add(new TSDbParameter("KeyID", KeyID, true));

            SQL = SQLString.Value;
            SQL = SQL + "  select scope_identity() as KeyID";

            // If the SQL creates no identity, scope_identity returns null, ToString gives an empty
            // string, TryParse fails and sets LastID to 0, so KeyID is set to 0; an empty result
            // leaves KeyID at its default.
            dt = TSSqlHelper.ExecuteDataTable(args, SQL);

            if (dt != null && dt.Rows.Count > 0)
            {
                long.TryParse(dt.Rows[0]["KeyID"].ToString(), out LastID);
                KeyID.SetValueWithObject(LastID);
            }
        }

        /// <summary>
        /// Returns the first row of the named table that matches the filter text, or null when none
        /// does; an empty filter reads the whole table and returns its first row.
        /// </summary>
        public DataRow ExistsData(DALExecuteArgs args, t_nDesc TableName, t_nDesc Filter)
        {
            string SQLString = null;
            DataTable dt = null;
            SQLString = "select * from " + TableName.Value + (Filter.Value != "" ? " where " + Filter.Value : "");
            dt = TSSqlHelper.ExecuteDataTable(args, SQLString);
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the highest NCodeClassID among user-defined classes, for example 10005 when
        /// 10001 and 10005 exist, or 10000 when there are none.
        /// </summary>
        public int GetMaxBDNCodeClassID(DALExecuteArgs args)
        {
            int ret;
            string SQLString = null;
            DataTable dt = null;

            SQLString = "select top 1 NCodeClassID from BDNCodeClass where ClassIsUserDefine=1 order by NCodeClassID desc";

            dt = TSSqlHelper.ExecuteDataTable(args, SQLString);
            if (dt != null && dt.Rows.Count > 0)
            {
                ret = dt.Rows[0]["NCodeClassID"].ToC32();
            }
            else
            {
                ret = 10000;
            }

            return ret;
        }

        /// <summary>
        /// True only for a leaf code in the given class whose code equals the trimmed input; a
        /// non-leaf code with the same value does not count.
        /// </summary>
        public bool VerifyExistsItemNCode(DALExecuteArgs args, t_nDesc NCode, t_ID NCodeClassID)
        {
            TSDbParameterCollection parameters = null;
            string SQLString = string.Empty;

            SQLString = @"
select 1
from dbo.BDNCode
where NCode = rtrim(@NCode) and NCodeClassID = @NCodeClassID and NCodeIsLeaf = 1
";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            parameters.Add(new TSDbParameter("NCode", NCode));

            if (TSSqlHelper.ExecuteDataTable(args, SQLString, parameters).Rows.Count > 0)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// True when the trimmed code is already held by a record whose name differs from the
        /// trimmed name; the same code with the same name gives false, so re-saving an unchanged
        /// pair passes.
        /// </summary>
        public bool VerifyExistsNCode(DALExecuteArgs args, t_nDesc NCode,t_nDesc NCodeName)
        {
            string SQLString = string.Empty;
            TSDbParameterCollection parameters = null;

            SQLString = @"
select 1
from dbo.BDNCode
where NCode = rtrim(@NCode) and NCodeName <> rtrim(@NCodeName)
";
                parameters = new TSDbParameterCollection();
                parameters.Add(new TSDbParameter("NCode", NCode));
                parameters.Add(new TSDbParameter("NCodeName", NCodeName));

            if (TSSqlHelper.ExecuteDataTable(args, SQLString, parameters).Rows.Count > 0)
            {
                return true;
            }


            return false;
        }

    }
}
