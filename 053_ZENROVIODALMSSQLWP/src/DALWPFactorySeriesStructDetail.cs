/*
 * Data-access routines for rows of dbo.WPFactorySeriesStructDetail. Each method builds a
 * TSDbParameterCollection of named values and runs a text SQL command through DBHelper with the
 * caller's DALExecuteArgs. Insert and update write the same column set: both first call the same
 * three methods on DetailIndex, Description and DetailColorType, take ChangedBy from
 * args.LoginName, and set ChangeTime with the server's getdate(). The bulk delete removes a parent
 * structure's details except those listed in a comma-separated string, which ToSafeIDList reduces
 * to parsed integers before they are placed into the SQL text. The query returns one series
 * material's structures joined to their details.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Class DALWPFactorySeriesStructDetail.
    /// </summary>
	public class DALWPFactorySeriesStructDetail : IDALWPFactorySeriesStructDetail
	{
        /// <summary>
        /// 新增记录
        /// </summary>
        public void WPFactorySeriesStructDetail_Insert(DALExecuteArgs args,out t_BigID FactorySeriesStructDetailID, t_BigID FactorySeriesStructID, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ChildItemQtyFormula, t_Formula ChildItemSndQtyFormula, t_Formula DoorIncisionFormula, t_Status BOMDoorFormulaType, t_nDesc Description, t_ID DetailIndex, t_Status IsNotGenToChild, t_Desc InStallDirection, t_Status DetailColorType, t_Bool IsRelateProductionTask, t_Status ChildMaterialClassType, t_nDesc SeriesMaterialName, t_Status UseQtyFormulaType, t_Desc ProduceRemarks, t_Bool NotMerge)
        {
            TSDbParameterCollection paramCollection = null;

// The trailing select copies scope_identity() into the output parameter. It returns the identity
// created by this insert in the current scope, so rows inserted elsewhere by triggers do not
// change the returned ID. ChangeTime has no parameter because the server fills it.
string sql = @"
insert dbo.WPFactorySeriesStructDetail(FactorySeriesStructID, BOMDoorStructNCodeID, ChildItemNCodeID, ItemAttrib1Formula, ItemAttrib2Formula,
    ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ChildItemQtyFormula, 
    ChildItemSndQtyFormula, DoorIncisionFormula, BOMDoorFormulaType, Description, DetailIndex, 
    IsNotGenToChild, InStallDirection, ChangedBy, ChangeTime, DetailColorType, IsRelateProductionTask, ChildMaterialClassType,
    SeriesMaterialName, UseQtyFormulaType,ProduceRemarks,NotMerge)
values(@FactorySeriesStructID, @BOMDoorStructNCodeID, @ChildItemNCodeID, @ItemAttrib1Formula, @ItemAttrib2Formula,
    @ItemAttrib3Formula, @ItemAttrib4Formula, @ItemAttrib5Formula, @ItemAttrib6Formula, @ChildItemQtyFormula, 
    @ChildItemSndQtyFormula, @DoorIncisionFormula, @BOMDoorFormulaType, @Description, @DetailIndex, 
    @IsNotGenToChild, @InStallDirection, @ChangedBy, getdate(), @DetailColorType, @IsRelateProductionTask, @ChildMaterialClassType,
    @SeriesMaterialName, @UseQtyFormulaType,@ProduceRemarks,@NotMerge)
select @FactorySeriesStructDetailID = scope_identity()
";

            // An out parameter must be assigned before it is read. It is read on the next use,
            // when it becomes the initial value of the output parameter. If execution throws, the
            // caller keeps this default.
            FactorySeriesStructDetailID = default(t_BigID);
            // These three calls also come before the update. Keep both lists the same so that
            // inserted and updated rows prepare these columns in the same way.
            DetailIndex.IsNullToZero();
            Description.IsNullToEmpty();
            DetailColorType.IsNullToZero();

            paramCollection = new TSDbParameterCollection();
            // Only this parameter gets the extra true argument. Its Value is read back after
            // execution, where the SQL's select has put the new identity.
            paramCollection.Add(new TSDbParameter("FactorySeriesStructDetailID", FactorySeriesStructDetailID, true));
            paramCollection.Add(new TSDbParameter("FactorySeriesStructID", FactorySeriesStructID));
            paramCollection.Add(new TSDbParameter("BOMDoorStructNCodeID", BOMDoorStructNCodeID));
            paramCollection.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));

            paramCollection.Add(new TSDbParameter("ItemAttrib1Formula", ItemAttrib1Formula));
            paramCollection.Add(new TSDbParameter("ItemAttrib2Formula", ItemAttrib2Formula));
            paramCollection.Add(new TSDbParameter("ItemAttrib3Formula", ItemAttrib3Formula));
            paramCollection.Add(new TSDbParameter("ItemAttrib4Formula", ItemAttrib4Formula));
            paramCollection.Add(new TSDbParameter("ItemAttrib5Formula", ItemAttrib5Formula));
            paramCollection.Add(new TSDbParameter("ItemAttrib6Formula", ItemAttrib6Formula));
            paramCollection.Add(new TSDbParameter("ChildItemQtyFormula", ChildItemQtyFormula));
            paramCollection.Add(new TSDbParameter("ChildItemSndQtyFormula", ChildItemSndQtyFormula));
            paramCollection.Add(new TSDbParameter("DoorIncisionFormula", DoorIncisionFormula));
            paramCollection.Add(new TSDbParameter("BOMDoorFormulaType", BOMDoorFormulaType));
            paramCollection.Add(new TSDbParameter("Description", Description));
            paramCollection.Add(new TSDbParameter("DetailIndex", DetailIndex));
            paramCollection.Add(new TSDbParameter("IsNotGenToChild", IsNotGenToChild));
            paramCollection.Add(new TSDbParameter("InStallDirection", InStallDirection));
            // The audit author comes from the execution context, not from the caller's field
            // values, so callers cannot set ChangedBy directly.
            paramCollection.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
            paramCollection.Add(new TSDbParameter("DetailColorType", DetailColorType));
            paramCollection.Add(new TSDbParameter("IsRelateProductionTask", IsRelateProductionTask));
            paramCollection.Add(new TSDbParameter("ChildMaterialClassType", ChildMaterialClassType));
            paramCollection.Add(new TSDbParameter("SeriesMaterialName", SeriesMaterialName));
            paramCollection.Add(new TSDbParameter("UseQtyFormulaType", UseQtyFormulaType));
            paramCollection.Add(new TSDbParameter("ProduceRemarks", ProduceRemarks));
            paramCollection.Add(new TSDbParameter("NotMerge", NotMerge));
            // Every @name in the insert statement needs a matching Add above. A column added to
            // the SQL without its parameter leaves an undeclared variable in the batch.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paramCollection, true);

            // This copies the identity from the output parameter into the caller's out object. It
            // runs only if ExecuteNonQuery returned normally.
            FactorySeriesStructDetailID.SetValueWithObject(((TSDbParameter)paramCollection["FactorySeriesStructDetailID"]).Value);
        }
        
        
        /// <summary>
        /// 修改记录
        /// </summary>
        public void WPFactorySeriesStructDetail_Update(DALExecuteArgs args, t_BigID FactorySeriesStructDetailID, t_BigID FactorySeriesStructID, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ChildItemQtyFormula, t_Formula ChildItemSndQtyFormula, t_Formula DoorIncisionFormula, t_Status BOMDoorFormulaType, t_nDesc Description, t_ID DetailIndex, t_Status IsNotGenToChild, t_Desc InStallDirection, t_Status DetailColorType, t_Bool IsRelateProductionTask, t_Status ChildMaterialClassType, t_nDesc SeriesMaterialName, t_Status UseQtyFormulaType, t_Desc ProduceRemarks, t_Bool NotMerge)
        {
            TSDbParameterCollection paramCollection = null;

            // Every listed column is overwritten with its parameter, so a null argument stores
            // null. The exception is IsRelateProductionTask, whose isnull keeps the stored value:
            // with a null parameter, a stored 1 stays 1. If no row has the given ID, nothing
            // changes and the statement itself raises no error.
            string sql = @"
update dbo.WPFactorySeriesStructDetail
set FactorySeriesStructID = @FactorySeriesStructID, 
    BOMDoorStructNCodeID = @BOMDoorStructNCodeID, 
    ChildItemNCodeID = @ChildItemNCodeID, 
    ItemAttrib1Formula = @ItemAttrib1Formula,  
    ItemAttrib2Formula = @ItemAttrib2Formula,  
    ItemAttrib3Formula = @ItemAttrib3Formula,  
    ItemAttrib4Formula = @ItemAttrib4Formula,  
    ItemAttrib5Formula = @ItemAttrib5Formula, 
    ItemAttrib6Formula = @ItemAttrib6Formula, 
    ChildItemQtyFormula = @ChildItemQtyFormula, 
    ChildItemSndQtyFormula = @ChildItemSndQtyFormula, 
    DoorIncisionFormula = @DoorIncisionFormula, 
    BOMDoorFormulaType = @BOMDoorFormulaType, 
    Description = @Description, 
    DetailIndex = @DetailIndex, 
    IsNotGenToChild = @IsNotGenToChild, 
    InStallDirection = @InStallDirection, 
    ChangedBy = @ChangedBy,
    ChangeTime = getdate(),
    DetailColorType = @DetailColorType,
    IsRelateProductionTask = isnull(@IsRelateProductionTask, IsRelateProductionTask),
    ChildMaterialClassType = @ChildMaterialClassType,
    SeriesMaterialName = @SeriesMaterialName,
    UseQtyFormulaType = @UseQtyFormulaType,
    ProduceRemarks=@ProduceRemarks,
    NotMerge=@NotMerge
where FactorySeriesStructDetailID = @FactorySeriesStructDetailID
";

            // These are the same preparation calls as in the insert, in the same order, so an
            // edited row is stored like a new one.
            DetailIndex.IsNullToZero();
            Description.IsNullToEmpty();
            DetailColorType.IsNullToZero();

            paramCollection = new TSDbParameterCollection();
            // The key is used only in the where clause. It is a plain input here, unlike the
            // output parameter in the insert.
            paramCollection.Add(new TSDbParameter("FactorySeriesStructDetailID", FactorySeriesStructDetailID));
            paramCollection.Add(new TSDbParameter("FactorySeriesStructID", FactorySeriesStructID));
            paramCollection.Add(new TSDbParameter("BOMDoorStructNCodeID", BOMDoorStructNCodeID));
            paramCollection.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));

            paramCollection.Add(new TSDbParameter("ItemAttrib1Formula", ItemAttrib1Formula));
            paramCollection.Add(new TSDbParameter("ItemAttrib2Formula", ItemAttrib2Formula));
            paramCollection.Add(new TSDbParameter("ItemAttrib3Formula", ItemAttrib3Formula));
            paramCollection.Add(new TSDbParameter("ItemAttrib4Formula", ItemAttrib4Formula));
            paramCollection.Add(new TSDbParameter("ItemAttrib5Formula", ItemAttrib5Formula));
            paramCollection.Add(new TSDbParameter("ItemAttrib6Formula", ItemAttrib6Formula));
            paramCollection.Add(new TSDbParameter("ChildItemQtyFormula", ChildItemQtyFormula));
            paramCollection.Add(new TSDbParameter("ChildItemSndQtyFormula", ChildItemSndQtyFormula));
            paramCollection.Add(new TSDbParameter("DoorIncisionFormula", DoorIncisionFormula));
            paramCollection.Add(new TSDbParameter("BOMDoorFormulaType", BOMDoorFormulaType));
            paramCollection.Add(new TSDbParameter("Description", Description));
            paramCollection.Add(new TSDbParameter("DetailIndex", DetailIndex));
            paramCollection.Add(new TSDbParameter("IsNotGenToChild", IsNotGenToChild));
            paramCollection.Add(new TSDbParameter("InStallDirection", InStallDirection));
            paramCollection.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
            paramCollection.Add(new TSDbParameter("DetailColorType", DetailColorType));
            paramCollection.Add(new TSDbParameter("IsRelateProductionTask", IsRelateProductionTask));
            paramCollection.Add(new TSDbParameter("ChildMaterialClassType", ChildMaterialClassType));
            paramCollection.Add(new TSDbParameter("SeriesMaterialName", SeriesMaterialName));
            paramCollection.Add(new TSDbParameter("UseQtyFormulaType", UseQtyFormulaType));
            paramCollection.Add(new TSDbParameter("ProduceRemarks", ProduceRemarks));
            paramCollection.Add(new TSDbParameter("NotMerge", NotMerge));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paramCollection, true);
        }

        
        /// <summary>
        /// 删除记录
        /// </summary>
        public void WPFactorySeriesStructDetail_Delete(DALExecuteArgs args, t_BigID FactorySeriesStructDetailID)
        {
            TSDbParameterCollection paramCollection;

            // The delete is by primary key, so at most one row goes. An unknown ID deletes
            // nothing.
            string sql = @"
delete dbo.WPFactorySeriesStructDetail
where FactorySeriesStructDetailID = @FactorySeriesStructDetailID
";

            paramCollection = new TSDbParameterCollection();
            paramCollection.Add(new TSDbParameter("FactorySeriesStructDetailID", FactorySeriesStructDetailID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paramCollection, true);
        }

        
        /// <summary>
        /// 删除记录
        /// </summary>
        public void WPFactorySeriesStructDetail_DeleteIDNotInStr(DALExecuteArgs args, t_BigID FactorySeriesStructID, t_nDesc FactorySeriesStructDetailIDstr)
        {
            TSDbParameterCollection paramCollection = null;

            // The IDs are concatenated into the SQL text instead of being bound as parameters, so
            // they first pass through ToSafeIDList. Any non-integer token throws before a command
            // is built.
            string idList = ToSafeIDList(FactorySeriesStructDetailIDstr.Value);
            // Example: "12, '15'" yields "and FactorySeriesStructDetailID not in(12,15)", which
            // keeps details 12 and 15 and deletes the structure's other details. A null, empty or
            // all-blank list yields no filter, and every detail of the structure is deleted.
            string sql = string.Format(@"
delete  dbo.WPFactorySeriesStructDetail
where   FactorySeriesStructID = @FactorySeriesStructID{0}
", idList.Length == 0 ? string.Empty : " and FactorySeriesStructDetailID not in(" + idList + ")");

            paramCollection = new TSDbParameterCollection();
            paramCollection.Add(new TSDbParameter("FactorySeriesStructID", FactorySeriesStructID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paramCollection, true);
        }


        /// <summary>
        /// 获取系列配件
        /// </summary>
        public DataTable WPFactorySeriesStructDetail_GetAll(DALExecuteArgs args, t_BigID FactorySeriesMaterialID)
        {
            TSDbParameterCollection paramCollection = null;

            // The left join starts from the structures. A structure with no details still returns
            // one row, with all d.* columns null, and in SQL Server those null keys sort first.
            // FactorySeriesStructID_P carries the parent's ID because d.FactorySeriesStructID is
            // null on such rows.
            string sql = @"
select  d.*, s.MaterialStructID, s.IsEffect, s.DeviationQty, s.MaterialDetailCount, s.IsRemoveSelf,
        s.FactorySeriesMaterialID, s.FactorySeriesStructID as FactorySeriesStructID_P, s.PressBaseInstallType,
        s.IsUseTrack,s.HighTrack,s.MiddleTrack,s.LowTrack
from    dbo.WPFactorySeriesStruct s
    left join dbo.WPFactorySeriesStructDetail d on
        d.FactorySeriesStructID = s.FactorySeriesStructID
where   s.FactorySeriesMaterialID = @FactorySeriesMaterialID
order   by d.FactorySeriesStructID
";

            paramCollection = new TSDbParameterCollection();
            paramCollection.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));

            return (DataTable)DBHelper.ExecuteQuery(args, sql, paramCollection,DBHelper.enQueryTransType.Normal);
        }


        /// <summary>
        /// 将逗号分隔的ID串规范为只含数字的列表
        /// </summary>
        private static string ToSafeIDList(object idStr)
        {
            // Convert.ToString turns a null object into an empty string, so null and "" both take
            // the early return.
            string text = Convert.ToString(idStr, CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            List<string> ids = new List<string>();
            // Empty pieces from doubled or trailing commas, as in "3,,4,", are skipped below
            // instead of failing the parse.
            foreach (string item in text.Split(','))
            {
                // Spaces are trimmed, then any surrounding single quotes, then spaces again, so "
                // '15' " and "15" both become "15".
                string token = item.Trim().Trim('\'').Trim();
                if (token.Length == 0)
                {
                    continue;
                }
                long id;
                // NumberStyles.Integer accepts a leading sign and surrounding whitespace. So "-3"
                // passes, while "1.5", "abc" and values beyond the range of long fail and raise
                // the exception.
                if (!long.TryParse(token, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    throw new ArgumentException("Invalid ID list.", "idStr");
                }
                // The parsed number is written out again instead of the raw token, so "007"
                // becomes "7". The result holds only digits and an optional minus sign.
                ids.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            // If every piece was blank, for example ", ,", the result is empty. The caller then
            // drops its not-in filter and deletes every detail of the structure.
            return string.Join(",", ids);
        }

	}
}
