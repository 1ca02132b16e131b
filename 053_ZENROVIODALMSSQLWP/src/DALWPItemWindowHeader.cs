/*
 * Reads and writes rows of dbo.WPItemWindowHeader, the window headers that belong to one item
 * code, by running inline SQL through DBHelper. Each public method builds its own
 * TSDbParameterCollection whose names match the @ placeholders in its SQL, then runs one batch
 * with the caller's DALExecuteArgs. On every write, args.LoginName is stamped into ChangedBy and
 * the server's getdate() into ChangeTime. Insert and ExistDefault return their results through
 * parameters that the SQL assigns, which are read back from the collection after the batch runs.
 * ImportFromWindowHeader copies rows from dbo.WPWindowHeader, and it uses ToIdList to reduce the
 * caller's id string to plain numbers before that string goes into the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP ;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Holds no fields, so each call stands alone; the only shared step is the constructor handing
    /// the instance to DALWPItemWindowHeaderExt.New.
    /// </summary>
    public class DALWPItemWindowHeader : IDALWPItemWindowHeader
    {
        //add a item window header of one item ncode
        public void WPItemWindowHeader_Insert(DALExecuteArgs args
                                              ,ref t_BigID ItemWindowHeaderID
                                              ,t_BigID ItemNCodeID
                                              ,t_nDesc ItemWindowHeaderName
                                              ,t_Image ItemWindowSerialize
                                              ,t_Status FixedCount
                                              ,t_Status ActivityCount
                                              ,t_nDesc ItemWindowMoreInfo
                                              ,t_nDesc Description
                                              ,t_Image ItemWindowImage
                                              ,t_Bool IsDefault 
                                              ,t_Status GlassFanCount
                                              ,t_Status ScreenFanCount )

        {
            TSDbParameterCollection tsParamCol = new TSDbParameterCollection();

            // scope_identity() returns the identity created by this insert in this batch, so an
            // identity created by a trigger on the table is not what comes back as the new id.
            string strSql = @"
insert	dbo.WPItemWindowHeader
(	ItemNCodeID, ItemWindowHeaderName, ChangedBy, ChangeTime, ItemWindowSerialize, FixedCount, ActivityCount, ItemWindowMoreInfo, Description, ItemWindowImage, IsDefault,GlassFanCount,ScreenFanCount )
values(	@ItemNCodeID, @ItemWindowHeaderName, @LoginName, getdate(), @ItemWindowSerialize, @FixedCount, @ActivityCount, @ItemWindowMoreInfo, @Description, @ItemWindowImage, @IsDefault,@GlassFanCount,@ScreenFanCount )

set	@ItemWindowHeaderID = scope_identity()
";
            tsParamCol.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            // The true flag marks the parameters that the SQL assigns. The incoming
            // ItemWindowHeaderID value is never read by the insert; only the value set after
            // execution matters.
            tsParamCol.Add(new TSDbParameter("ItemWindowHeaderID", ItemWindowHeaderID, true));
            tsParamCol.Add( new TSDbParameter("ItemNCodeID",ItemNCodeID));
            tsParamCol.Add(new TSDbParameter("ItemWindowHeaderName", ItemWindowHeaderName));
            tsParamCol.Add(new TSDbParameter("ItemWindowSerialize", ItemWindowSerialize));
            tsParamCol.Add(new TSDbParameter("FixedCount", FixedCount));
            tsParamCol.Add(new TSDbParameter("ActivityCount", ActivityCount));
            tsParamCol.Add(new TSDbParameter("ItemWindowMoreInfo", ItemWindowMoreInfo));
            Description.IsNullToEmpty();
            tsParamCol.Add(new TSDbParameter("Description", Description));
            tsParamCol.Add(new TSDbParameter("ItemWindowImage", ItemWindowImage));
            tsParamCol.Add(new TSDbParameter("IsDefault", IsDefault)); 
            GlassFanCount.IsNullToZero();
            tsParamCol.Add(new TSDbParameter("GlassFanCount", GlassFanCount));
            ScreenFanCount.IsNullToZero();
            tsParamCol.Add(new TSDbParameter("ScreenFanCount", ScreenFanCount));
           
            // Must run before the id is read back below, because @ItemWindowHeaderID only receives
            // a value from the set line at the end of the batch.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, tsParamCol, false);

            //back value
            ItemWindowHeaderID.SetValueWithObject(((TSDbParameter)tsParamCol["ItemWindowHeaderID"]).Value);

        }

        //update a item window header of one item ncode
        public void WPItemWindowHeader_Update(DALExecuteArgs args
                                              ,t_BigID ItemWindowHeaderID
                                              ,t_BigID ItemNCodeID
                                              ,t_nDesc ItemWindowHeaderName
                                              ,t_Image ItemWindowSerialize
                                              ,t_Status FixedCount
                                              ,t_Status ActivityCount
                                              ,t_nDesc ItemWindowMoreInfo
                                              ,t_nDesc Description
                                              ,t_Image ItemWindowImage
                                              ,t_Status GlassFanCount
                                              ,t_Status ScreenFanCount )
        {
            TSDbParameterCollection tsParamCol = new TSDbParameterCollection();

            // The ItemNCodeID assignment is commented out inside the SQL, so the row keeps its
            // item code even though the parameter is still bound. IsDefault and
            // ItemWindowHeaderNum are not touched here; only
            // WPItemWindowHeader_UpdateNameAndIsDefault changes them.
            string strSql = @"
update	dbo.WPItemWindowHeader
set	--ItemNCodeID = @ItemNCodeID,
	ItemWindowHeaderName = @ItemWindowHeaderName,
	ChangedBy = @LoginName,
	ChangeTime = getdate(),
	ItemWindowSerialize = @ItemWindowSerialize,
	FixedCount = @FixedCount,
	ActivityCount = @ActivityCount,
	ItemWindowMoreInfo = @ItemWindowMoreInfo,
	Description = @Description,
	ItemWindowImage = @ItemWindowImage,
	GlassFanCount = @GlassFanCount,
	ScreenFanCount = @ScreenFanCount
where	ItemWindowHeaderID = @ItemWindowHeaderID
";
            tsParamCol.Add(new TSDbParameter("ItemWindowHeaderID", ItemWindowHeaderID));
            tsParamCol.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            tsParamCol.Add(new TSDbParameter("ItemWindowHeaderName", ItemWindowHeaderName));
            tsParamCol.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            tsParamCol.Add(new TSDbParameter("ItemWindowSerialize", ItemWindowSerialize));
            tsParamCol.Add(new TSDbParameter("FixedCount", FixedCount));
            tsParamCol.Add(new TSDbParameter("ActivityCount", ActivityCount));
            tsParamCol.Add(new TSDbParameter("ItemWindowMoreInfo", ItemWindowMoreInfo));
            Description.IsNullToEmpty();
            tsParamCol.Add(new TSDbParameter("Description", Description));
            tsParamCol.Add(new TSDbParameter("ItemWindowImage", ItemWindowImage));
            GlassFanCount.IsNullToZero();
            tsParamCol.Add(new TSDbParameter("GlassFanCount", GlassFanCount));
            ScreenFanCount.IsNullToZero();
            tsParamCol.Add(new TSDbParameter("ScreenFanCount", ScreenFanCount));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, tsParamCol, false);
        }

        //delete a item window header
        public void WPItemWindowHeader_Delete(DALExecuteArgs args
                                              ,t_BigID ItemWindowHeaderID)
        {
            TSDbParameterCollection tsParamCol = new TSDbParameterCollection();

            // Removes the row with this id. An id that matches nothing deletes zero rows, and the
            // SQL itself raises no error for that.
            string strSql = @"
delete	dbo.WPItemWindowHeader
where	ItemWindowHeaderID = @ItemWindowHeaderID
";
            tsParamCol.Add(new TSDbParameter("ItemWindowHeaderID", ItemWindowHeaderID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, tsParamCol, false);
        }

        //update one item window header
        public void WPItemWindowHeader_UpdateNameAndIsDefault( DALExecuteArgs args
                                                              ,t_BigID ItemWindowHeaderID
                                                              ,t_nDesc ItemWindowHeaderName
                                                              ,t_Bool IsDefault
                                                              ,t_ID ItemWindowHeaderNum )
        {
            TSDbParameterCollection tsParamCol = new TSDbParameterCollection();

            // Writes only the name, the default flag, the number and the audit columns. The flag
            // on other headers of the same item code is left as it is, so
            // WPItemWindowHeader_ExistDefault is the way to see whether another default already
            // exists.
            string strSql = @"
update	dbo.WPItemWindowHeader
set	ItemWindowHeaderName = @ItemWindowHeaderName,
	ChangedBy = @LoginName,
	ChangeTime = getdate(),
	IsDefault = @IsDefault,
	ItemWindowHeaderNum = @ItemWindowHeaderNum
where	ItemWindowHeaderID = @ItemWindowHeaderID
";
            tsParamCol.Add(new TSDbParameter("ItemWindowHeaderID", ItemWindowHeaderID));
            tsParamCol.Add(new TSDbParameter("ItemWindowHeaderName", ItemWindowHeaderName));
            tsParamCol.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            tsParamCol.Add(new TSDbParameter("IsDefault", IsDefault));
            tsParamCol.Add(new TSDbParameter("ItemWindowHeaderNum", ItemWindowHeaderNum));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, tsParamCol, false);
        }

        //check whether exist default item window header of the itemncode
        public void WPItemWindowHeader_ExistDefault(DALExecuteArgs args
                                                   , t_BigID ItemWindowHeaderID
                                                   , t_BigID ItemNCodeID
                                                   , ref t_Bool Exists )
        {
            TSDbParameterCollection tsParamCol = new TSDbParameterCollection();

            // Example: header 7 with a null ItemNCodeID first takes its item code from row 7, say
            // 3. Then @Exists becomes 1 only if some other header of code 3 has IsDefault = 1. If
            // row 7 is the only default, the result stays 0 because it excludes itself. If header
            // 7 does not exist and no code is passed, the code stays null, nothing matches and the
            // result is 0.
            string strSql = @"
set @Exists = 0

if  @ItemNCodeID is null
    select  @ItemNCodeID = ItemNCodeID
    from    dbo.WPItemWindowHeader
    where   ItemWindowHeaderID = @ItemWindowHeaderID

if  exists  (select 1
             from   dbo.WPItemWindowHeader
             where  ItemNCodeID = @ItemNCodeID and
                    ItemWindowHeaderID <> @ItemWindowHeaderID and
                    IsDefault = 1)
    set @Exists = 1
";
            tsParamCol.Add(new TSDbParameter("ItemWindowHeaderID", ItemWindowHeaderID));
            tsParamCol.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            // Bound with the true flag so the value set by the batch can be copied back into the
            // caller's Exists after execution.
            tsParamCol.Add(new TSDbParameter("Exists", Exists, true));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, tsParamCol, false);

            //back value
            Exists.SetValueWithObject(((TSDbParameter)tsParamCol["Exists"]).Value);
        }

        //import the item window header from window header of one item ncode
        public void WPItemWindowHeader_ImportFromWindowHeader( DALExecuteArgs args
                                                              ,t_BigID ItemNCodeID
                                                              ,t_BigDesc RefWindowHeaderIDStr )
        {
            TSDbParameterCollection tsParamCol = new TSDbParameterCollection();

            // The id list is spliced into the SQL text because a parameter cannot stand for an IN
            // list; ToIdList keeps only parsed integers, so nothing else from the caller reaches
            // the statement. An empty or all-invalid list inserts nothing and runs no statement.
            string idList = ToIdList(RefWindowHeaderIDStr.Value);
            if (idList.Length == 0)
                return;
            // Each matching source header is copied once under @ItemNCodeID with IsDefault forced
            // to 0, so an import never adds a second default. A repeated id in the list still
            // copies that header once because IN ignores duplicates. An id with no WPWindowHeader
            // row adds nothing. GlassFanCount and ScreenFanCount are not in the column list, so
            // the new rows get whatever the table gives them by default.
            string strSql = string.Format(@"
insert	dbo.WPItemWindowHeader
(	ItemNCodeID, ItemWindowHeaderName, ChangedBy, ChangeTime, ItemWindowSerialize, FixedCount, ActivityCount, ItemWindowMoreInfo, Description, ItemWindowImage, IsDefault )
select  @ItemNCodeID, WindowHeaderName, @LoginName, getdate(), WindowSerialize, FixedCount, ActivityCount, 
        WindowMoreInfo, Description, WindowImage, 0
from    dbo.WPWindowHeader
where   WindowHeaderID in ({0})
", idList);

            tsParamCol.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            tsParamCol.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, tsParamCol, false);
        }

        //keep only numeric ids of a comma separated list
        private static string ToIdList(object value)
        {
            List<string> ids = new List<string>();
            // Convert.ToString turns a null value into an empty string, so a null input yields one
            // empty part, which fails to parse and leaves the list empty.
            foreach (string part in Convert.ToString(value).Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    ids.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            // An empty list joins to "", which is the signal the import checks to skip running its
            // SQL.
            return string.Join(",", ids.ToArray());
        }

        //get the item window header by Id
        public DataTable WPItemWindowHeader_Get( DALExecuteArgs args
                                                ,t_BigID ItemWindowHeaderID )
        {
            TSDbParameterCollection tsParamCol = new TSDbParameterCollection();

            // Returns only the ItemNCodeID column. An id that matches no row gives a table with
            // zero rows, which callers must handle before reading row 0.
            string strSql = @"
select ItemNCodeID
from    dbo.WPItemWindowHeader
where	ItemWindowHeaderID = @ItemWindowHeaderID
";
            tsParamCol.Add(new TSDbParameter("ItemWindowHeaderID", ItemWindowHeaderID));

            return DBHelper.ExecuteQuery(args, strSql, tsParamCol, DBHelper.enQueryTransType.Normal);
        }

        public DALWPItemWindowHeader()
        {
            // Passes this new instance to DALWPItemWindowHeaderExt.New as soon as it is
            // constructed.
            DALWPItemWindowHeaderExt.New(this);
        }
    }

}
