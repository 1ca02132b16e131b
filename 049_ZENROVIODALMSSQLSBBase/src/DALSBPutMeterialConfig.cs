// The configured materials (dbo.SBPutMeterialConfig, read by select type 245400 with their codes): the accessory
// materials page (233) saves its ticked categories (the non-leaf codes among them) by SP 245400 as one list of ids.
using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSBBase;

namespace ZENROVIO.DALMSSQLSBBase
{
    public class DALSBPutMeterialConfig : IDALSBPutMeterialConfig
    {
        /// <summary>The ticked categories become the list's: the categories' rows go, each listed id is added.</summary>
        public void SaveCategories(DALExecuteArgs args, t_BigDesc ItemNCodeIDStr)
        {
            DBHelper.ExecuteNonQuery(args, CommandType.Text, @"
delete	dbo.SBPutMeterialConfig
where	ItemNCodeID in ( select NCodeItemID from dbo.BDNCode where NCodeIsLeaf = 0 )", new TSDbParameterCollection(), false);
            foreach (string id in (ItemNCodeIDStr.Value ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                TSDbParameterCollection p = new TSDbParameterCollection();
                p.Add(new TSDbParameter("ItemNCodeID", new t_BigID(Convert.ToInt64(id.Trim()))));
                p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
                DBHelper.ExecuteNonQuery(args, CommandType.Text, @"
insert	dbo.SBPutMeterialConfig ( ItemNCodeID, ChangedBy, ChangeTime )
values	( @ItemNCodeID, @LoginName, getdate() )", p, false);
            }
        }
    }
}
