/*
 * Reads door bill-of-materials and pricing data from SQL Server for a BOM calculation, mostly
 * through single-value lookups that return through output parameters. Each lookup builds a
 * parameter collection, runs a text command through DBHelper, then copies the output value back
 * into the caller's typed variable with SetValueWithObject. GetSQLValue runs formulas stored as
 * SQL text and writes each result back into the shared parameter dictionary. The remaining methods
 * are independent and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using ZENROVIO.DALProfile;

using ZENROVIO.IDALMM;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLMM
{
    public partial class DALMMBOMHeaderCal : IDALMMBOMHeaderCal
    {
        public void GetSQLValue(DALExecuteArgs args, t_BigID InvoiceDetailID, ref Dictionary<string, ParamCodeInfo> dictParmInfo, List<string> lstAdvancedFormulaCode)
        {
            // Each requested code is evaluated in list order, so an earlier formula's stored value
            // is already in the dictionary before a later one runs.
            foreach (var Value in lstAdvancedFormulaCode)
            {
                // Codes with no dictionary entry are skipped silently rather than raising an
                // error.
                if (!dictParmInfo.ContainsKey(Value))
                {
                    continue;
                }

                var ParamCodeInfo = dictParmInfo[Value];

                ITSDbType Param;

                // The output parameter's type follows DoorParmDBType: 0 text, 1 boolean, 2 big ID,
                // 3 quantity, 4 small date. Any other value falls back to text.
                switch (ParamCodeInfo.DoorParmDBType)
                {
                    case 0:
                        Param = new t_nDesc();
                        break;
                    case 1:
                        Param = new t_Bool();
                        break;
                    case 2:
                        Param = new t_BigID();
                        break;
                    case 3:
                        Param = new t_Qty();
                        break;
                    case 4:
                        Param = new t_DTSmall();
                        break;
                    default:
                        Param = new t_nDesc();
                        break;
                }

                TSDbParameterCollection Parms = new TSDbParameterCollection();
                // The formula text is executed as the command itself. It can read @InvoiceDetailID
                // and is expected to assign @ReturnValue, which is marked as an output parameter.
                Parms.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
                Parms.Add(new TSDbParameter("ReturnValue", Param, true));

                string SQLCommand = ParamCodeInfo.ParmFormula;
                // After a formula runs, its ParmFormula is cleared below. A code listed twice is
                // therefore evaluated only once, and an entry with no formula keeps its existing
                // ParmValue.
                if (SQLCommand != "")
                {
                    try
                    {
                        DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLCommand, Parms, true);
                    }
                    catch (Exception err)
                    {
                        // Any database error is rethrown as a new exception. Its message holds the
                        // parameter's ParmName, the original error message and the SQL text, which
                        // locates the failing formula.
                        throw new Exception("计算[" + dictParmInfo[Value].ParmName + "]的公式时出错:\n" + err.Message + " \n 语句：" + SQLCommand);
                    }

                    if (dictParmInfo.ContainsKey(Value))
                    {
                        // For quantity results a failed parse leaves temp at 0, so a NULL result
                        // (whose text is empty) is stored as "0.00". A result of 12.5 is stored as
                        // "12.50".
                        if (dictParmInfo[Value].DoorParmDBType == 3)
                        {
                            decimal temp;
                            decimal.TryParse(Parms["ReturnValue"].Value.ToString(), out temp);
                            dictParmInfo[Value].ParmValue = temp.ToString("0.00");
                        }
                        else
                        {
                            // For the other types a NULL result becomes "0"; anything else is
                            // stored as its default string form.
                            dictParmInfo[Value].ParmValue = Parms["ReturnValue"].Value == DBNull.Value ? "0" : Parms["ReturnValue"].Value.ToString();
                        }
                        // ParamCodeInfo is a reference type, since its members are assigned
                        // through the indexer, so these changes update the caller's dictionary
                        // entries in place.
                        dictParmInfo[Value].ParmFormula = "";
                    }
                }
            }
        }

        /// <summary>
        /// Fills three values for an item in one round trip: its door BOM header, its factory
        /// series and the series' door structure series.
        /// </summary>
        public void GetBOMDoorByItemID(DALExecuteArgs args, t_BigID ItemNCodeID, ref t_BigID BOMDoorHeaderID, ref t_BigID WPFactorySeriesID, ref t_BigID DoorStructSeriesID)
        {
            TSDbParameterCollection param;
            string SQLCommand;

            param = new TSDbParameterCollection();
            param.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            // The ref arguments' current values are the output parameters' starting values. Where
            // a select finds no row the variable is not assigned, so that value is what gets
            // copied back.
            param.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID, true));
            param.Add(new TSDbParameter("WPFactorySeriesID", WPFactorySeriesID, true));
            param.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID, true));

            // The second select uses a left outer join, so an item with no matching factory series
            // row still yields WPFactorySeriesID, while DoorStructSeriesID comes back NULL.
            SQLCommand = @"
select @BOMDoorHeaderID = BOMDoorHeaderID
from dbo.MMBOMDoorHeader
where ItemNCodeID = @ItemNCodeID 

select @WPFactorySeriesID = WPFactorySeriesID, @DoorStructSeriesID = w.DoorStructSeriesID
from dbo.MMItemBase i
    left outer join dbo.WPFactorySeries w on
        i.WPFactorySeriesID = w.FactorySeriesID
where NCodeItemID = @ItemNCodeID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLCommand, param, true);

            BOMDoorHeaderID.SetValueWithObject(param["BOMDoorHeaderID"].Value);

            DoorStructSeriesID.SetValueWithObject(param["DoorStructSeriesID"].Value);

            WPFactorySeriesID.SetValueWithObject(param["WPFactorySeriesID"].Value);
        }

        /// <summary>
        /// Looks up the structure code ID mapped to a door structure type. If no row matches, the
        /// output keeps the default passed in.
        /// </summary>
        public void GetBOMDoorStructNCodeIDByStructType(DALExecuteArgs args, t_ID BOMDoorStructType, out t_BigID BOMDoorStructNCodeID)
        {
            BOMDoorStructNCodeID = default(t_BigID);

            TSDbParameterCollection param = new TSDbParameterCollection();
            param.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));
            param.Add(new TSDbParameter("BOMDoorStructNCodeID", BOMDoorStructNCodeID, true));

            string SQLCommand = @"
select @BOMDoorStructNCodeID = BOMDoorStructNCodeID
from dbo.WPBOMDoorStructRefNCode
where BOMDoorStructType = @BOMDoorStructType
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLCommand, param, true);

            BOMDoorStructNCodeID.SetValueWithObject(param["BOMDoorStructNCodeID"].Value);
        }

        /// <summary>
        /// Returns every column of the item base rows for the given item ID; an unmatched ID gives
        /// an empty table.
        /// </summary>
        public DataTable GetMMItemBaseByNCodeItemID(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            DataTable MyReturnValue;

            TSDbParameterCollection param = new TSDbParameterCollection();

            param.Add(new TSDbParameter("NCodeItemID", NCodeItemID));

            string SQLCommand = @"
select * 
from MMItemBase
where NCodeItemID = @NCodeItemID
";

            MyReturnValue = (DataTable)DBHelper.ExecuteQuery(args, SQLCommand, param);

            return MyReturnValue;
        }

        /// <summary>
        /// Same lookup as GetMMItemBaseByNCodeItemID but limited to the seven columns the price
        /// computation reads.
        /// </summary>
        public DataTable GetMMItemBaseByNCodeItemIDFew(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            DataTable MyReturnValue;

            TSDbParameterCollection param = new TSDbParameterCollection();

            param.Add(new TSDbParameter("NCodeItemID", NCodeItemID));

            string SQLCommand = @"
select NCodeItemID, ItemType, ItemEvaluatePrice,DoorComputePriceMinArea, ItemSndUOMRate,MSItemNCodeID,MBItemNCodeID
from MMItemBase
where NCodeItemID = @NCodeItemID
";

            MyReturnValue = (DataTable)DBHelper.ExecuteQuery(args, SQLCommand, param);

            return MyReturnValue;
        }

        /// <summary>
        /// Reads the material price of the row flagged as the base price.
        /// </summary>
        public void GetItemBaseMeterialPrice(DALExecuteArgs args, out t_Price MeterialPrice)
        {
            MeterialPrice = default(t_Price);

            TSDbParameterCollection param = new TSDbParameterCollection();
            param.Add(new TSDbParameter("MeterialPrice", MeterialPrice, true));

            // When no base-price row exists, or its price is NULL, isnull turns the result into 0
            // instead of NULL. If several rows are flagged, the assignment keeps one of them.
            string SQLCommand = @"
select @MeterialPrice = MeterialPrice
from dbo.MMItemBaseMeterialPrice
where IsBasePrice = 1

set @MeterialPrice= isnull(@MeterialPrice,0)
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLCommand, param, true);

            MeterialPrice.SetValueWithObject(param["MeterialPrice"].Value);
        }

        /// <summary>
        /// Reads an item's color price. As with the base material price, a missing row or NULL
        /// price is returned as 0.
        /// </summary>
        public void GetColorPriceByNCodeItemID(DALExecuteArgs args, t_BigID NCodeItemID, out t_Price ColorPrice)
        {
            ColorPrice = default(t_Price);

            TSDbParameterCollection param = new TSDbParameterCollection();

            param.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            param.Add(new TSDbParameter("ColorPrice", ColorPrice, true));

            string SQLCommand = @"
select @ColorPrice = ColorPrice
from dbo.MMItemBaseColorPrice
where NCodeItemID = @NCodeItemID

set @ColorPrice = isnull(@ColorPrice,0)
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLCommand, param, true);

            ColorPrice.SetValueWithObject(param["ColorPrice"].Value);
        }

        /// <summary>
        /// Resolves an item ID from its code name. Without a match the output stays at the default
        /// value passed in.
        /// </summary>
        public void GetNCodeItemIDByNCodeName(DALExecuteArgs args, t_nDesc NCodeName, out t_BigID NCodeItemID)
        {
            NCodeItemID = default(t_BigID);

            TSDbParameterCollection param = new TSDbParameterCollection();
            param.Add(new TSDbParameter("NCodeName", NCodeName));
            param.Add(new TSDbParameter("NCodeItemID", NCodeItemID, true));

            string SQLCommand = @"
select @NCodeItemID = NCodeItemID
from dbo.BDNCode
where NCodeName = @NCodeName
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLCommand, param, true);

            NCodeItemID.SetValueWithObject(param["NCodeItemID"].Value);
        }

        /// <summary>
        /// Lists the parameter values saved for a BOM header, with each parameter's content and the
        /// item's compute and secondary units.
        /// </summary>
        public DataTable MMBOMHeaderParmValueList_Get(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            DataTable MyReturnValue;

            TSDbParameterCollection param = new TSDbParameterCollection();

            param.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));

            // The inner join drops value rows whose BOMDoorParmID has no parameter definition. The
            // left joins keep rows whose item or unit is missing, giving NULL UOM or SndUOM.
            string SQLCommand = @"
select t.*,p.ParmCodeContent,m.UOM,m1.UOM as SndUOM
from MMBOMHeaderParmValueList t
    inner join dbo.MMBOMDoorParm p on
        p.BOMDoorParmID = t.BOMDoorParmID
    left outer join MMItembase  i on
        i.NCodeItemID = t.NCodeItemID
    left outer join dbo.MMUOM m on
        m.UOMID = i.ComputeUOMID
    left outer join dbo.MMUOM m1 on
        m1.UOMID = i.SndUOMID
where BOMHeaderID = @BOMHeaderID
";

            MyReturnValue = (DataTable)DBHelper.ExecuteQuery(args, SQLCommand, param);

            return MyReturnValue;
        }

        /// <summary>
        /// Finds the child item linked to a factory series material row; an unknown ID leaves the
        /// default output.
        /// </summary>
        public void WPFactorySeriesMaterial_GetItem(DALExecuteArgs args, t_BigID FactorySeriesMaterialID, out t_BigID ChildItemNCodeID)
        {
            ChildItemNCodeID = default(t_BigID);
            TSDbParameterCollection param = new TSDbParameterCollection();
            param.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            param.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID, true));

            string SQLCommand = @"
select @ChildItemNCodeID = ChildItemNCodeID
from dbo.WPFactorySeriesMaterial
where FactorySeriesMaterialID = @FactorySeriesMaterialID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLCommand, param, false);

            ChildItemNCodeID.SetValueWithObject(param["ChildItemNCodeID"].Value);
        }

        /// <summary>
        /// The left join still returns the invoice detail when it has no door info row, in which
        /// case MaterialClassTypeInfo is assigned NULL.
        /// </summary>
        public void GetSMInvoiceDetailWPDoorInfo_MaterialClassTypeInfo(DALExecuteArgs args, t_BigID InvoiceDetailID, ref t_Formula MaterialClassTypeInfo)
        {
            TSDbParameterCollection param;
            string SQLCommand;

            param = new TSDbParameterCollection();
            // The ref argument's value seeds the output, so it is returned unchanged only when no
            // invoice detail row matches.
            param.Add(new TSDbParameter("MaterialClassTypeInfo", MaterialClassTypeInfo, true));
            param.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            SQLCommand = @"
select @MaterialClassTypeInfo = w.MaterialClassTypeInfo
from dbo.SMInvoiceDetail d
left join dbo.SMInvoiceDetailWPDoorInfo w on
    d.InvoiceDetailWPDoorInfoID = w.InvoiceDetailWPDoorInfoID
where d.InvoiceDetailID = @InvoiceDetailID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLCommand, param, false);

            MaterialClassTypeInfo.SetValueWithObject(param["MaterialClassTypeInfo"].Value);
        }

        /// <summary>
        /// Reads one named factory product setting as text; an unknown name leaves the default
        /// output.
        /// </summary>
        public void GetWPFactoryProductSetting(DALExecuteArgs args, t_nDesc ProductSettingName, out t_nDesc ProductSettingValue)
        {
            ProductSettingValue = default(t_nDesc);

            TSDbParameterCollection param = new TSDbParameterCollection();
            param.Add(new TSDbParameter("ProductSettingName", ProductSettingName));
            param.Add(new TSDbParameter("ProductSettingValue", ProductSettingValue, true));

            string SQLCommand = @"
select @ProductSettingValue = ProductSettingValue
from dbo.WPFactoryProductSetting
where ProductSettingName = @ProductSettingName
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLCommand, param, true);

            ProductSettingValue.SetValueWithObject(param["ProductSettingValue"].Value);
        }

        public DataTable GetSMInvoiceDetailWPDoorInfo(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            DataTable MyReturnValue;
            TSDbParameterCollection param;
            string SQLCommand;

            param = new TSDbParameterCollection();
            param.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            // Returns one row per door record under the invoice detail's door info. The inner
            // joins drop info without a door record, and the left join gives a NULL MaterialTypeID
            // when the door has no matching series material.
            SQLCommand = @"
select f.WindowParmInfo, r.WPDoorName, r.ComboBindDoorName, fsm.MaterialTypeID,f.MaterialClassTypeInfo
from dbo.SMInvoiceDetailWPDoorInfo f
	inner join dbo.SMInvoiceDetail d on
		d.InvoiceDetailWPDoorInfoID = f.InvoiceDetailWPDoorInfoID
	inner join dbo.SMInvoiceDetailWPDoor r on
		r.InvoiceDetailWPDoorInfoID = f.InvoiceDetailWPDoorInfoID
    left join WPFactorySeriesMaterial fsm on 
        r.FactorySeriesMaterialID = fsm.FactorySeriesMaterialID
where d.InvoiceDetailID=@InvoiceDetailID
";

            MyReturnValue = (DataTable)DBHelper.ExecuteQuery(args, SQLCommand, param);

            return MyReturnValue;
        }
    }
}
