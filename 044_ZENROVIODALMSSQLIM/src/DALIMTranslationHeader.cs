/*
 * Creates and deletes IMTranslationHeader rows. Insert writes a header with fixed defaults, stamps
 * it with the login name, and hands the new identity back through an out parameter. Delete removes
 * a header by its number.
 */
using DWPUB = CYSAREX.DWPUB;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.DALMSSQLIM
{
    public class DALIMTranslationHeader: ZENROVIO.IDALIM.IDALIMTranslationHeader
    {

		/// <summary>
		/// The new header gets TranslationMode 1, empty StockOutMan and StockInMan,
		/// IsAllowSameWarehouseLocation 1 and IsReturned 0. The login name is written to both
		/// MarkUser and ChangedBy, and ChangeTime is the server time. scope_identity returns the
		/// identity created by this statement's insert, so an identity generated by a trigger does
		/// not leak into it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DALIMTranslationHeader_Insert( DALExecuteArgs args, out DWPUB.BLL.t_BigID TranslationHeaderNo, DWPUB.BLL.t_nDesc Description )
		{
			string sqlText;
			TSDbParameterCollection paraCollection;
			TranslationHeaderNo = new DWPUB.BLL.t_BigID();
			if( true)
				{
				t_nUser CurrentUserGuid = new t_nUser(args.LoginName);
				paraCollection = new TSDbParameterCollection();

				sqlText = @"
insert	dbo.IMTranslationHeader
    (TranslationMode,StockOutMan,StockInMan,MarkUser,
    IsAllowSameWarehouseLocation,IsReturned,Description,ChangedBy,ChangeTime)
values
    (1, '', '', @LoginName, 
    1, 0, @Description, @LoginName, getdate())

set	@TranslationHeaderNo = scope_identity()
            ";

				// This parameter receives @TranslationHeaderNo from the batch. After the command
				// runs, its Value is copied into the out argument.
				paraCollection.Add(new TSDbParameter("TranslationHeaderNo",TranslationHeaderNo,true));
				{paraCollection.Add(new TSDbParameter("LoginName",CurrentUserGuid));}
				{paraCollection.Add(new TSDbParameter("Description",Description));}
			
				DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlText,paraCollection,true);
				TranslationHeaderNo.SetValueWithObject(paraCollection["TranslationHeaderNo"].Value);
				}
		}

		/// <summary>
		/// Deletes the header with the given number. The SQL removes no other rows, and an unknown
		/// number deletes nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DALIMTranslationHeader_Delete( DALExecuteArgs args, DWPUB.BLL.t_BigID TranslationHeaderNo )
		{
			string sqlText;
			TSDbParameterCollection paraCollection;
			if( true)
				{
				paraCollection = new TSDbParameterCollection();

				sqlText = @"
delete dbo.IMTranslationHeader
where TranslationHeaderNo = @TranslationHeaderNo
";
				{paraCollection.Add(new TSDbParameter("TranslationHeaderNo",TranslationHeaderNo));}

			
				DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlText,paraCollection,true);

				}
		}
          /// <summary>	
          /// 构造函数
          /// </summary>
          
          [MethodImpl(MethodImplOptions.NoInlining)]
          public DALIMTranslationHeader()
          {
          }
    }
}
