/*
 * Data-access methods for BOM calculation, each of which builds a parameter collection and a SQL
 * batch and passes both to DBHelper, either as a query that returns a DataTable or as a non-query.
 * They look up items by trimmed name and type, test invoice details and BOM headers for matching
 * rows, copy a BOM header row, delete a header along with its door detail rows, link an invoice
 * detail to a header, resolve an item to its MS/MB items, and read the DigitFormulaType setting.
 * None of these methods reads or writes fields, so they can be called in any order.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLMM
{
    public partial class DALMMBOMHeaderCal : IDALMMBOMHeaderCal
    {
        #region IDALMMBOMHeaderCal 成员

        /// <summary>
        /// Returns every MMItemBase row whose NCodeName, after rtrim, equals the given name and
        /// whose ItemType matches. The table holds several rows if names repeat, and is empty when
        /// nothing matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetItemInfoByNameFew(DALExecuteArgs args, t_nDesc ItemNCodeName, t_Status ItemType)
        {
            TSDbParameterCollection theparas;
            string sqltext;

            theparas = new TSDbParameterCollection();
            theparas.Add(new TSDbParameter("ItemNCodeName", ItemNCodeName));
            theparas.Add(new TSDbParameter("ItemType", ItemType));

            sqltext = @"
select  NCodeItemID, ItemType, ItemEvaluatePrice,DoorComputePriceMinArea, ItemSndUOMRate,MSItemNCodeID,MBItemNCodeID
from    dbo.MMItemBase i
where   rtrim(i.NCodeName) = @ItemNCodeName and i.ItemType=@ItemType
";

            return (DataTable)DBHelper.ExecuteQuery(args, sqltext, theparas);
        }

        /// <summary>
        /// Returns true when at least one invoice detail with this ID belongs to an invoice header
        /// whose PreferenceBill is 2, and false otherwise, including when the ID does not exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VerifyIfRepairBill(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection theparas;
            string sqltext;

            theparas = new TSDbParameterCollection();
            theparas.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            sqltext = @" 
                select * 
                from dbo.SMInvoiceHeader h
                    inner join dbo.SMInvoiceDetail d on
                        h.InvoiceNo = d.InvoiceNo
                where PreferenceBill = 2 and
                        InvoiceDetailID = @InvoiceDetailID
";
            if (((DataTable)DBHelper.ExecuteQuery(args, sqltext, theparas)).Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检验是否存在下料配置
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VierifyExistsCutOff(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            TSDbParameterCollection theparas;
            string sqltext;


            theparas = new TSDbParameterCollection();
            theparas.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));

            // The join supplies each child item's IsCutoffMeterial flag. Only the row count is
            // tested, so the query selects the constant 1.
            sqltext = @" 
                select 1 
                from dbo.MMBOMDoorDetailCustomer m
                    inner join dbo.MMItemBase i on
                        i.NCodeItemID = m.ChildItemNCodeID
                where IsCutoffMeterial = 1 and
                        BOMHeaderID = @BOMHeaderID
";
            if (((DataTable)DBHelper.ExecuteQuery(args, sqltext, theparas)).Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 联表复制一个BOM头資料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OldBOMHeaderID"></param>
        /// <param name="NewBOMHeaderID"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyBOMHeader(DALExecuteArgs args, t_BigID OldBOMHeaderID, out t_BigID NewBOMHeaderID)
        {
            TSDbParameterCollection theparas;
            string sqltext;

            // The out argument must be assigned before it can be wrapped in the parameter that the
            // batch fills in.
            NewBOMHeaderID = default(t_BigID);

            theparas = new TSDbParameterCollection();
            theparas.Add(new TSDbParameter("OldBOMHeaderID", OldBOMHeaderID));
            theparas.Add(new TSDbParameter("NewBOMHeaderID", NewBOMHeaderID, true));
            // Every listed column is copied from the old header except IsResultBOM, which the new
            // row always receives as 1. Only the header row is copied. scope_identity() returns
            // the identity created by this insert, so the value read back afterwards is the new
            // BOMHeaderID.
            sqltext = @" 
                insert dbo.MMBOMHeader
(
BOMGroupNCodeID, ItemNCodeID, AttributeID, Description, ApproveStatus, ApproveBy, ApproveTime, PostInUse, IsDefaultDefine, BOMHeaderName, BOMCostPrice, BOMPicItemStructure, BOMPicItemAppearance, ChangedBy, ChangeTime, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, SalesOrderNo, BOMDoorHeaderID, BOMSteelHeaderID, RouteNCodeID, BOMItemQty, UOMID, ConfigurationHeaderID, IsResultBOM
)
select BOMGroupNCodeID, ItemNCodeID, AttributeID, Description, ApproveStatus, ApproveBy, ApproveTime, PostInUse, IsDefaultDefine, BOMHeaderName, BOMCostPrice, BOMPicItemStructure, BOMPicItemAppearance, ChangedBy, ChangeTime, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, SalesOrderNo, BOMDoorHeaderID, BOMSteelHeaderID, RouteNCodeID, BOMItemQty, UOMID, ConfigurationHeaderID, 1
from dbo.MMBOMHeader
where BOMHeaderID = @OldBOMHeaderID 

set @NewBOMHeaderID =  scope_identity()
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqltext, theparas, false);
            NewBOMHeaderID.SetValueWithObject(((TSDbParameter)theparas["NewBOMHeaderID"]).Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteCFBOMHeader(DALExecuteArgs args, t_BigID CFBOMHeaderID)
        {
            TSDbParameterCollection theparas;
            string sqltext;

            theparas = new TSDbParameterCollection();
            theparas.Add(new TSDbParameter("CFBOMHeaderID", CFBOMHeaderID));

            // The door detail rows are deleted before the header, so that no detail rows are left
            // pointing at a removed header. If the ID matches nothing, both statements delete zero
            // rows without raising an error.
            sqltext = @" 
                delete dbo.MMBOMDoorDetailCustomer
                where BOMHeaderID = @CFBOMHeaderID

                delete dbo.MMBOMHeader
                where BOMHeaderID = @CFBOMHeaderID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqltext, theparas, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateInvoiceDetailCFBOMHeader(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID CFBOMHeaderID)
        {
            TSDbParameterCollection theparas;
            string sqltext;

            theparas = new TSDbParameterCollection();
            theparas.Add(new TSDbParameter("CFBOMHeaderID", CFBOMHeaderID));
            theparas.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // If no invoice detail has this ID, no row is changed and no error is raised.
            sqltext = @" 
                update dbo.SMInvoiceDetail
                set CFBOMHeaderID = @CFBOMHeaderID
                where InvoiceDetailID = @InvoiceDetailID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqltext, theparas, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetCutoffMeterial(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection theparas;
            string sqltext;
            theparas = new TSDbParameterCollection();
            theparas.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

            // If the item is not found, the three variables stay null, so the else branch runs and
            // returns an empty table. For a flagged item with MSItemNCodeID 10 and MBItemNCodeID
            // 20, the result has the row for item 10 with MTType 1 and the row for item 20 with
            // MTType 2. An unflagged item comes back as its own row with MTType 0.
            sqltext = @" 
                declare @MSItemNCodeID        bigint
                declare @MBItemNCodeID        bigint
                declare @IsCutoffMeterial       int

select @MSItemNCodeID = MSItemNCodeID, @MBItemNCodeID = MBItemNCodeID,@IsCutoffMeterial = isnull(IsCutoffMeterial,0)
from dbo.MMItemBase 
where NCodeItemID = @ItemNCodeID

if @IsCutoffMeterial = 1
begin
    select *, 1 as MTType
    from dbo.MMItemBase
    where NCodeItemID = @MSItemNCodeID
    union
    select *, 2
    from dbo.MMItemBase
    where NCodeItemID =  @MBItemNCodeID 
end
else
begin
    select *, 0 as MTType
    from dbo.MMItemBase
    where NCodeItemID = @ItemNCodeID
end
";
            return (DataTable)DBHelper.ExecuteQuery(args, sqltext, theparas);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetCalSBConfig(DALExecuteArgs args)
        {
            TSDbParameterCollection theparas;
            string sqltext;
            DataTable _dt;
            int value = 0;

            theparas = new TSDbParameterCollection();

            // When SBConfigValue has no DigitFormulaType row, @@ROWCOUNT is 0 and the default from
            // SBConfig is selected instead. It is aliased as ConfigValue so the C# code reads a
            // single column name either way.
            sqltext = @" 

select ConfigValue
from SBConfigValue
where ConfigKey = 'DigitFormulaType'
if @@ROWCOUNT =0
begin
	select DefaultValue as ConfigValue
	from [SBConfig]
	where [ConfigKey] = 'DigitFormulaType'
end
";

            _dt = (DataTable)DBHelper.ExecuteQuery(args, sqltext, theparas);
            // A missing row or a null value both yield 1. Any other value goes through
            // Convert.ToInt32, so a stored "2" gives 2, while a non-numeric string throws a
            // FormatException.
            if (_dt.Rows.Count > 0)
            {
                object _evalue = _dt.Rows[0]["ConfigValue"];

                if (_evalue == DBNull.Value)
                    _evalue = 1;

                value = Convert.ToInt32(_evalue);
            }
            else
            {
                value = 1;
            }

            return value;
        }

        #endregion
    }

}
