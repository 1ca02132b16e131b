/*
 * Reads and writes the WPFactorySeriesDrainPCode table, which links a factory series and one of
 * its structure rows to a generated ID. Each method builds a TSDbParameterCollection and SQL text,
 * then hands them to DBHelper. The class holds no fields, so no state is shared between calls.
 * Save creates the row whose ID the produce-code joins in GetView key on. GetView widens each
 * structure row into one row per device and flattens two kinds of produce codes into side-by-side
 * column groups.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Implements the IDALWP contract with inline SQL text. The SessionID arguments are accepted
    /// but not used by any method here.
    /// </summary>
    public class DALWPFactorySeriesDrainPCode : ZENROVIO.IDALWP.IDALWPFactorySeriesDrainPCode
    {
        #region IDALWPFactorySeriesDrainPCode Members

        ///<summary>
        ///保存/更新泄压码 
        /// </summary>
        /// <param name="FactorySeriesDrainPCodeID">工厂门系列泄压码 ID</param>
        /// <param name="FactorySeriesID">工厂系列ID</param>
        /// <param name="FactorySeriesStructID">工厂系列组成结构 ID</param>
        public void WPFactorySeriesDrainPCode_Save(DALExecuteArgs args, t_BigID SessionID, ref t_BigID FactorySeriesDrainPCodeID, t_BigID FactorySeriesID, t_BigID FactorySeriesStructID)
        {

            TSDbParameterCollection pCollection = new TSDbParameterCollection();
            // The true flag goes with the read-back at the end of the method. The script assigns
            // the new identity to this parameter, so its value must come back out after execution.
            pCollection.Add(new TSDbParameter("FactorySeriesDrainPCodeID", FactorySeriesDrainPCodeID,true));
            pCollection.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            pCollection.Add(new TSDbParameter("FactorySeriesStructID", FactorySeriesStructID));
            // Only the insert branch runs, because the update block is inside a SQL comment. If a
            // row with the given ID already exists, nothing is written and the ID comes back
            // unchanged. Otherwise a row is inserted with only the series and structure IDs, and
            // scope_identity() takes the identity made in this scope. For example, a caller
            // passing 0 gets back the new identity, such as 57.
            string sql = @"
/*update	dbo.WPFactorySeriesDrainPCode
set	--FactorySeriesID = @FactorySeriesID,
	--WPDeviceID = @WPDeviceID,
	--FactorySeriesStructID = @FactorySeriesStructID,
	DrainActPCode = @DrainActPCode,
	DrainFixPCode = @DrainFixPCode
where	FactorySeriesStructID = @FactorySeriesStructID and WPDeviceID = @WPDeviceID
*/

if  not exists(select 1 from dbo.WPFactorySeriesDrainPCode where FactorySeriesDrainPCodeID = @FactorySeriesDrainPCodeID)
begin
    insert	dbo.WPFactorySeriesDrainPCode
    (	FactorySeriesID, FactorySeriesStructID )
    values(	@FactorySeriesID, @FactorySeriesStructID)

    set	@FactorySeriesDrainPCodeID = scope_identity()
end
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, pCollection,true);
            // Copies the parameter's final value into the ref argument, so the caller sees either
            // the new identity or the ID it passed in.
            FactorySeriesDrainPCodeID.SetValueWithObject(pCollection["FactorySeriesDrainPCodeID"].Value);
        }

        ///<summary>
        ///删除泄压码 
        /// </summary>
        /// <param name="FactorySeriesID">工厂系列ID</param>
        public void WPFactorySeriesDrainPCode_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesID)
        {

            TSDbParameterCollection pCollection = new TSDbParameterCollection();
            // Removes every row of the series at once, across all of its structure rows. A series
            // with no rows is a no-op.
            pCollection.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            string sql = @"

delete	dbo.WPFactorySeriesDrainPCode
where	FactorySeriesID = @FactorySeriesID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, pCollection,true);
        }

        ///<summary>
        ///获取泄压码 
        /// </summary>
        /// <param name="FactorySeriesID">工厂系列ID</param>
        public DataTable WPFactorySeriesDrainPCode_Get( DALExecuteArgs args, t_BigID FactorySeriesID)
        {

            TSDbParameterCollection pCollection = new TSDbParameterCollection();
            string sql = "";

            pCollection.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            sql += @"
select * 
from dbo.WPFactorySeriesDrainPCode
where FactorySeriesID = @FactorySeriesID
";

            // The `as` cast yields null rather than throwing if the helper returns something other
            // than a DataTable.
            return DBHelper.ExecuteQueryUnCommitted(args, sql, pCollection) as DataTable;
        }

        ///<summary>
        ///获取泄压码视图 
        /// </summary>
        /// <param name="FactorySeriesID">工厂系列ID</param>
        public DataTable WPFactorySeriesDrainPCode_GetView(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc BOMDoorStructTypeStr)
        {

            // Returns one row per structure row per device of WPDeviceType 1. The full join's
            // condition does not involve ss, so it pairs every structure row with every such
            // device. For example, 3 structure rows and 2 devices give 6 rows. If no such device
            // exists, the structure rows still appear, with null device columns. The Act columns
            // come from ProduceType 3 and the Fix columns from ProduceType 4, each matched on the
            // same device. Structure rows without a drain-code row keep null dc and code columns
            // because those joins are left joins.
            TSDbParameterCollection pCollection = new TSDbParameterCollection();
            string sql = "";

            pCollection.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // The IN list is built by string concatenation, not as a parameter, so it must only
            // ever come from ToIntegerList. If no types parse, the list is "null", so no rows
            // match.
            sql += @"
select 
dc.FactorySeriesDrainPCodeID, wd.WPDeviceID, ss.FactorySeriesStructID, 
ss.FactorySeriesMaterialID, ss.MaterialStructID, s.BOMDoorStructType, fs.FactorySeriesID, fs.DoorStructSeriesID, 
wd.WPDeviceModel, wd.WPDeviceFactory, mt.MaterialTypeID, mt.MaterialTypeName, m.ChildItemNCodeID,
i.NCode as ChildItemNCode, i.NCodeName as ChildItemNCodeName, m.SeriesMaterialName,
c1.ProduceCode as DrainActPCode, c1.IsManualTran as ActPIsManualTran, c1.AutoProduceCodeID as ActAutoProduceCodeID, 
pc1.ProduceCode as ActAutoProduceCode, c1.AutoProduceX as ActAutoProduceX, 

c1.ManualAProduceCodeID as ActManualAProduceCodeID,pact1.ProduceCode as ActManualAProduceCode, c1.ManualAProduceX as ActManualAProduceX,c1.ManualAProduceY as ActManualAProduceY, 
c1.ManualBProduceCodeID as ActManualBProduceCodeID,pact2.ProduceCode as ActManualBProduceCode, c1.ManualBProduceX as ActManualBProduceX,c1.ManualBProduceY as ActManualBProduceY, 
c1.ManualCProduceCodeID as ActManualCProduceCodeID,pact3.ProduceCode as ActManualCProduceCode, c1.ManualCProduceX as ActManualCProduceX,c1.ManualCProduceY as ActManualCProduceY, 
c1.ManualDProduceCodeID as ActManualDProduceCodeID,pact4.ProduceCode as ActManualDProduceCode, c1.ManualDProduceX as ActManualDProduceX,c1.ManualDProduceY as ActManualDProduceY,
c1.ManualAProduceDepth as ActManualAProduceDepth,c1.ManualBProduceDepth as ActManualBProduceDepth,c1.ManualCProduceDepth as ActManualCProduceDepth,c1.ManualDProduceDepth as ActManualDProduceDepth,

c2.ProduceCode as DrainFixPCOde, c2.IsManualTran as FixPIsManualTran, c2.AutoProduceCodeID as FixAutoProduceCodeID, 
pc2.ProduceCode as FixAutoProduceCode, c2.AutoProduceX as FixAutoProduceX, 
c2.ManualAProduceCodeID as FixManualAProduceCodeID,pfix1.ProduceCode as FixManualAProduceCode, c2.ManualAProduceX as FixManualAProduceX,c2.ManualAProduceY as FixManualAProduceY, 
c2.ManualBProduceCodeID as FixManualBProduceCodeID,pfix2.ProduceCode as FixManualBProduceCode, c2.ManualBProduceX as FixManualBProduceX,c2.ManualBProduceY as FixManualBProduceY,
c2.ManualCProduceCodeID as FixManualCProduceCodeID,pfix3.ProduceCode as FixManualCProduceCode, c2.ManualCProduceX as FixManualCProduceX,c2.ManualCProduceY as FixManualCProduceY,
c2.ManualDProduceCodeID as FixManualDProduceCodeID,pfix4.ProduceCode as FixManualDProduceCode, c2.ManualDProduceX as FixManualDProduceX,c2.ManualDProduceY as FixManualDProduceY,
c2.ManualAProduceDepth as FixManualAProduceDepth,c2.ManualBProduceDepth as FixManualBProduceDepth,c2.ManualCProduceDepth as FixManualCProduceDepth,c2.ManualDProduceDepth as FixManualDProduceDepth
from
WPFactorySeriesStruct ss
full join WPDevice wd on wd.WPDeviceType = 1
inner join WPMaterialStruct s on ss.MaterialStructID = s.MaterialStructID
inner join WPFactorySeriesMaterial m on ss.FactorySeriesMaterialID = m.FactorySeriesMaterialID
inner join WPMaterialType mt on m.MaterialTypeID = mt.MaterialTypeID
inner join WPFactorySeries fs on m.FactorySeriesID = fs.FactorySeriesID
left join WPFactorySeriesDrainPCode dc on ss.FactorySeriesStructID = dc.FactorySeriesStructID
inner join MMItemBase i on m.ChildItemNCodeID = i.NCodeItemID
left join WPFactorySeriesProduceCode c1 on c1.FactorySeriesDrainPCodeID = dc.FactorySeriesDrainPCodeID and c1.ProduceType=3 and c1.WPDeviceID=wd.WPDeviceID
left join WPFactorySeriesProduceCode c2 on c2.FactorySeriesDrainPCodeID = dc.FactorySeriesDrainPCodeID and c2.ProduceType=4 and c2.WPDeviceID=wd.WPDeviceID
left join WPFactoryProduceCode pc1 on pc1.ProduceCodeID = c1.AutoProduceCodeID
left join WPFactoryProduceCode pc2 on pc2.ProduceCodeID = c2.AutoProduceCodeID
left join WPFactoryProduceCode pact1 on pact1.ProduceCodeID = c1.ManualAProduceCodeID
left join WPFactoryProduceCode pact2 on pact2.ProduceCodeID = c1.ManualBProduceCodeID
left join WPFactoryProduceCode pact3 on pact3.ProduceCodeID = c1.ManualCProduceCodeID
left join WPFactoryProduceCode pact4 on pact4.ProduceCodeID = c1.ManualDProduceCodeID
left join WPFactoryProduceCode pfix1 on pfix1.ProduceCodeID = c2.ManualAProduceCodeID
left join WPFactoryProduceCode pfix2 on pfix2.ProduceCodeID = c2.ManualBProduceCodeID
left join WPFactoryProduceCode pfix3 on pfix3.ProduceCodeID = c2.ManualCProduceCodeID
left join WPFactoryProduceCode pfix4 on pfix4.ProduceCodeID = c2.ManualDProduceCodeID
where
mt.IsNeedProduce = 1 and
    fs.FactorySeriesID = @FactorySeriesID and
    s.BOMDoorStructType in (" + ToIntegerList(BOMDoorStructTypeStr.Value) + @")
order by mt.MaterialTypeID asc,s.BOMDoorStructType asc
";

            // Only material types with IsNeedProduce = 1 are returned. Rows are sorted by material
            // type and then by BOMDoorStructType. Rows within one structure type have no further
            // order.
            return DBHelper.ExecuteQueryUnCommitted(args, sql, pCollection) as DataTable;
        }

        #endregion

        /// <summary>
        /// Turns a comma-separated value into a list of integers that can be placed directly in the
        /// SQL text. Every item is parsed as a long, and only items that parse are kept. For
        /// example, "'1', 2,x" becomes "1,2". If no item parses, the result is "null", which
        /// matches nothing.
        /// </summary>
        private static string ToIntegerList(object value)
        {
            List<string> items = new List<string>();
            // Convert.ToString turns a null value into an empty string. That splits into a single
            // empty item, which fails to parse, so null input also ends up as "null".
            foreach (string item in Convert.ToString(value).Split(','))
            {
                long number;
                // Spaces are trimmed first and single quotes second, so " '3' " parses as 3.
                // Values outside the range of long fail TryParse and are dropped rather than
                // raising an error. Negative numbers such as "-4" are kept.
                if (long.TryParse(item.Trim().Trim('\''), out number))
                {
                    // Only the re-formatted number reaches the SQL, never the caller's text. This
                    // also normalizes forms such as "007" to "7".
                    items.Add(number.ToString());
                }
            }
            // Duplicates are kept, so "1,1" yields "1,1". That is harmless inside an IN list.
            return items.Count == 0 ? "null" : string.Join(",", items.ToArray());
        }
    }
}
