/*
 * Manages custom program categories in dbo.WPUnitProgramCustomCategory and the category references
 * held in dbo.WPUnitProgramCustom. Insert and update stamp each row with the login from
 * args.LoginName and with server times from getdate(), so callers never supply timestamps. Insert
 * returns the new identity through its ref argument, and update and delete find rows by that ID. A
 * separate method moves WPUnitProgramCustom rows from a given category to category ID 1. Every
 * statement runs as plain SQL text through DBHelper.ExecuteNonQuery, with a parameter collection
 * built for each call.
 */
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// 程序定制分类数据库访问类。
    /// </summary>
    internal class DALWPUnitProgramCustomCategory : IDALWPUnitProgramCustomCategory
    {
        /// <summary>
        /// 插入程序定制分类。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPUnitProgramCustomCategory_Insert(DALExecuteArgs args, ref t_BigID UnitProgramCustomCategoryID, t_nDesc CategoryName)
        {


            TSDbParameterCollection loTSDbParameterCollection;
            string lsSql;

            loTSDbParameterCollection = new TSDbParameterCollection();
            // The caller's own t_BigID instance is bound here and later filled in place, so
            // passing null would make the later SetValueWithObject call throw a
            // NullReferenceException.
            loTSDbParameterCollection.Add(new TSDbParameter("UnitProgramCustomCategoryID", UnitProgramCustomCategoryID, true));
            loTSDbParameterCollection.Add(new TSDbParameter("CategoryName", CategoryName));
            // The login comes from the execution arguments rather than from the method's own
            // parameters, wrapped in t_nUser.
            loTSDbParameterCollection.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            // CreateTime and ChangeTime are both set from getdate() at insert, and the trailing
            // SET returns the new identity through scope_identity().
            lsSql = @"
insert dbo.WPUnitProgramCustomCategory
(CategoryName, CreateTime, LoginName,ChangeTime)
values(@CategoryName, getdate(), @LoginName,getdate())

set	@UnitProgramCustomCategoryID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, lsSql, loTSDbParameterCollection, false);
            UnitProgramCustomCategoryID.SetValueWithObject(((TSDbParameter)loTSDbParameterCollection["UnitProgramCustomCategoryID"]).Value);
        }
        /// <summary>
        /// 更新程序定制分类。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPUnitProgramCustomCategory_Update(DALExecuteArgs args, t_BigID UnitProgramCustomCategoryID, t_nDesc CategoryName)
        {


            TSDbParameterCollection loTSDbParameterCollection;
            string lsSql;

            loTSDbParameterCollection = new TSDbParameterCollection();
            loTSDbParameterCollection.Add(new TSDbParameter("UnitProgramCustomCategoryID", UnitProgramCustomCategoryID));
            loTSDbParameterCollection.Add(new TSDbParameter("CategoryName", CategoryName));
            loTSDbParameterCollection.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            // CreateTime is left untouched, so it keeps the insert time while LoginName and
            // ChangeTime record the latest editor and edit.
            lsSql = @"
update dbo.WPUnitProgramCustomCategory 
set CategoryName = @CategoryName,
    LoginName = @LoginName,
    ChangeTime=getdate() 
where   UnitProgramCustomCategoryID = @UnitProgramCustomCategoryID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, lsSql, loTSDbParameterCollection, false);
        }


/// <summary>
/// 删除程序定制分类
/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public void WPUnitProgramCustomCategory_Delete(DALExecuteArgs args, t_BigID UnitProgramCustomCategoryID)
{

TSDbParameterCollection loTSDbParameterCollection;
string lsSql;

loTSDbParameterCollection = new TSDbParameterCollection();
loTSDbParameterCollection.Add(new TSDbParameter("UnitProgramCustomCategoryID", UnitProgramCustomCategoryID));
				
// This does not touch rows in WPUnitProgramCustom that still reference the deleted ID;
// WPUnitProgramCustomCategory_UpdateCategory is the method that moves them.
lsSql = @"
delete from WPUnitProgramCustomCategory 
where   UnitProgramCustomCategoryID = @UnitProgramCustomCategoryID
";

DBHelper.ExecuteNonQuery(args,CommandType.Text,lsSql,loTSDbParameterCollection,false);
}

        /// <summary>
        /// 更新WPUnitProgramCustom中的分类ID
        /// </summary>
        /// <param name="UnitProgramCustomCategoryID">softUnitProgramCustomCategoryID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPUnitProgramCustomCategory_UpdateCategory(DALExecuteArgs args, t_BigID UnitProgramCustomCategoryID)
        {


            TSDbParameterCollection loTSDbParameterCollection;
            string lsSql;

            loTSDbParameterCollection = new TSDbParameterCollection();
            loTSDbParameterCollection.Add(new TSDbParameter("UnitProgramCustomCategoryID", UnitProgramCustomCategoryID));

            // Every WPUnitProgramCustom row carrying the given category ID is set to category 1.
            // For example, with ID 7, rows holding 7 become 1 and all other rows stay as they are.
            // Passing 1 itself changes nothing.
            lsSql = @"
update dbo.WPUnitProgramCustom set UnitProgramCustomCategoryID=1 
where   UnitProgramCustomCategoryID = @UnitProgramCustomCategoryID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, lsSql, loTSDbParameterCollection, false);
        }

    }

}
