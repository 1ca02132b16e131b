/*
 * Business logic for door BOM formulas: it checks each formula's code, sends header operations to
 * one DAL object and keeps each formula's condition/value detail rows in step through a second DAL
 * object. The constructor creates both DAL objects, and every method shares them. Insert and
 * Update write the header first and touch detail rows only when the formula ID is positive and a
 * detail table was supplied. The query merges per-header values into the general formula list and
 * returns the table through args.SelectResult. OnGetSPTypeMethod maps numeric codes to the names
 * of these methods.
 */
using System;
using System.Data;
using ZENROVIO.IDALMM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// BLL类:
    /// 1、在ui层调用。
    /// 2、实现业务逻辑，调用idalXX层。
    /// 3、由BLL创建的目的是为了方便通过反射调用，减少ui层代码量和农和。。。
    /// </summary>
    public class BLLMMBOMDoorFormula : BLLObjectBase 
    {
        public IDALMMBOMDoorFormula mMMBOMDoorFormula;
        private IDALMMBOMDoorFormulaDetail mMMBOMDoorFormulaDetail;
        /// <summary>
        /// 构造函数：
        /// 1、初始化dal对象。
        /// </summary>
        public BLLMMBOMDoorFormula()
        {
            // Both factory results are cast to their interfaces, so a factory object of another
            // type makes the constructor throw InvalidCastException.
            mMMBOMDoorFormula =(IDALMMBOMDoorFormula)DataOpeartion.CreateMMBOMDoorFormula();
            mMMBOMDoorFormulaDetail =(IDALMMBOMDoorFormulaDetail)DataOpeartion.CreateMMBOMDoorFormulaDetail();
        }

        /// <summary>
        /// 得到sql语句对应的存储过程名称。如果子孙类不重载，默认为“”，此时用
        /// 基类的方法。
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPMethod;
            // For example, 255004 yields "Update4Detail". Any code outside 255000–255005 yields an
            // empty string.
            switch (iSPType) 
            {
                case 255000:
                    strSPMethod = "Insert";
                    break;
                case 255001:
                    strSPMethod = "Update";
                    break;
                case 255002:
                    strSPMethod = "Delete";
                    break;
                case 255003:
                    strSPMethod = "GetMMBOMDoorFormula";
                    break;
				case 255004:
                    strSPMethod = "Update4Detail";
                    break;
				case 255005:
                    strSPMethod = "Copy";
                    break;                
                default:
                    strSPMethod = "";
                    break;
            }
            return strSPMethod;
        }
		
        /// <summary>
        /// 插入。
        /// </summary>
        public void Insert(
		DALExecuteArgs args
 		,out t_BigID    BOMDoorFormulaID    
		,t_BigID    BOMDoorHeaderID   	
		,t_Code    FormulaCode   	
		,t_nDesc    FormulaName   	
		,t_Status    DoorParmDBType   	
		,t_nText    ParmFormula   	
		,t_nDesc    FormulaValue   	
		,t_nDesc    Description   	
		,t_Status    FormulaType   	
		,t_Status    BOMFormulaType   	
		,t_Formula    FinalFormula   	
		,t_Status    InputType   	
		,t_Table dtdBOMDoorFormulaDetailCondition )
        {
            // Gives the out parameter a value before validation can throw. The DAL Insert call
            // below then sets the real new ID.
            BOMDoorFormulaID = default(t_BigID);
			// A null or empty code is rejected before any database call.
			if (string.IsNullOrEmpty((string)FormulaCode.Value))
			{
				throw (new Exception("编码不能为空。"));
			}
			CommonHelper.CodeCheckSQLWord((string)(FormulaCode.Value.ToString()));
			mMMBOMDoorFormula.Insert(args,out BOMDoorFormulaID,BOMDoorHeaderID,FormulaCode,FormulaName,DoorParmDBType,ParmFormula,FormulaValue,Description,FormulaType,BOMFormulaType,FinalFormula,InputType);
            DataTable dtBOMDoorFormulaDetailCondition = dtdBOMDoorFormulaDetailCondition.Value;
			// Detail rows are written only for a positive new ID and a non-null table. Otherwise
			// they are skipped without error.
			if (BOMDoorFormulaID.Value > 0 && dtBOMDoorFormulaDetailCondition != null)
			{
                foreach (DataRow dr in dtBOMDoorFormulaDetailCondition.Rows)
                {
                    t_BigID lvBOMDoorFormulaDetailID = default(t_BigID);
                    string lvConditionFormula = dr["ConditionFormula"].ToString();
                    t_nDesc lvValueFormula = new t_nDesc(dr["ValueFormula"].ToString());
                    // Rows whose ConditionFormula is empty or DBNull (ToString gives "") are
                    // skipped, even if ValueFormula is set.
                    if (lvConditionFormula != null && lvConditionFormula != "")
                    {
                        mMMBOMDoorFormulaDetail.Insert(args, out lvBOMDoorFormulaDetailID, BOMDoorFormulaID, new t_nDesc(lvConditionFormula), lvValueFormula);
                    }
                }
			}
        }
		
		/// <summary>
		/// 更新。
		/// </summary>
		public void Update(
        DALExecuteArgs args
		,t_BigID    BOMDoorFormulaID   	
		,t_BigID    BOMDoorHeaderID   	
		,t_Code    FormulaCode   	
		,t_nDesc    FormulaName   	
		,t_Status    DoorParmDBType   	
		,t_nText    ParmFormula   	
		,t_nDesc    FormulaValue   	
		,t_nDesc    Description   	
		,t_Status    FormulaType   	
		,t_Status    BOMFormulaType   	
		,t_Formula    FinalFormula   	
		,t_Status    InputType   	
		,t_Table dtdBOMDoorFormulaDetailCondition )
		{			
			if (string.IsNullOrEmpty((string)FormulaCode.Value))
			{
				throw (new Exception("编码不能为空。"));
			}
			CommonHelper.CodeCheckSQLWord((string)(FormulaCode.Value.ToString()));
            DataTable dtBOMDoorFormulaDetailCondition = dtdBOMDoorFormulaDetailCondition.Value;
			mMMBOMDoorFormula.Update(args,BOMDoorFormulaID,BOMDoorHeaderID,FormulaCode,FormulaName,DoorParmDBType,ParmFormula,FormulaValue,Description,FormulaType,BOMFormulaType,FinalFormula,InputType);
            // Without a positive ID or a detail table, only the header is updated and existing
            // detail rows are left as they are.
            if (!(BOMDoorFormulaID.Value > 0) || dtBOMDoorFormulaDetailCondition == null)
            {
                return;
            }
			// The list starts with "0" so it is never empty. For example, rows with detail IDs 12
			// and 15 give "0,12,15".
			string lvDeleteBOMDoorFormulaDetailIDs = "0";
            // AcceptChanges removes rows marked Deleted from Rows. Their IDs are therefore left
            // out of the list and they are not saved again below.
            dtBOMDoorFormulaDetailCondition.AcceptChanges();
            foreach (DataRow dr in dtBOMDoorFormulaDetailCondition.Rows)
            {
                // TrimEnd with an empty array trims trailing whitespace, so an ID of only spaces
                // counts as empty, as DBNull does.
                string lvBOMDoorFormulaDetailID = dr["BOMDoorFormulaDetailID"].ToString().TrimEnd(new char[] { });
                if (lvBOMDoorFormulaDetailID != null && lvBOMDoorFormulaDetailID != "")
                {
                    lvDeleteBOMDoorFormulaDetailIDs += "," + lvBOMDoorFormulaDetailID;
                }
            }
			// This runs before the loop below, so the list holds only IDs that existed before this
			// update. Rows without an ID are inserted afterwards.
			mMMBOMDoorFormulaDetail.DeleteBOMDoorFormulaDetailID(args,BOMDoorFormulaID,new t_nDesc(lvDeleteBOMDoorFormulaDetailIDs));
            foreach (DataRow dr in dtBOMDoorFormulaDetailCondition.Rows)
            {
                string lvDetailIDText = dr["BOMDoorFormulaDetailID"].ToString().TrimEnd(new char[] { });
                string lvConditionFormula = dr["ConditionFormula"].ToString();
                t_BigID lvBOMDoorFormulaDetailID = default(t_BigID);
                t_nDesc lvCondition = new t_nDesc(lvConditionFormula);
                t_nDesc lvValueFormula = new t_nDesc(dr["ValueFormula"].ToString());
                // A row without a detail ID is new and is inserted, but only when it has a
                // condition. A row with an ID is updated in place.
                if (lvDetailIDText == null || lvDetailIDText == "")
                {
                    if (lvConditionFormula != null && lvConditionFormula != "")
                    {
                        mMMBOMDoorFormulaDetail.Insert(args, out lvBOMDoorFormulaDetailID, BOMDoorFormulaID, lvCondition, lvValueFormula);
                    }
                }
				else
				{
					// The formula ID is replaced with the row's own BOMDoorFormulaID, and later
					// new rows in this loop are inserted under that value. Convert.ToInt64 throws
					// if either column is DBNull.
					BOMDoorFormulaID.SetValueWithObject(Convert.ToInt64(dr["BOMDoorFormulaID"]));
					lvBOMDoorFormulaDetailID.SetValueWithObject(Convert.ToInt64(dr["BOMDoorFormulaDetailID"]));
					mMMBOMDoorFormulaDetail.Update(args,lvBOMDoorFormulaDetailID,BOMDoorFormulaID,lvCondition,lvValueFormula);
				}
			}
		}
		
		
		/// <summary>
		/// 删除。
		/// </summary>
		public void Delete(DALExecuteArgs args,t_BigID BOMDoorFormulaID)
		{
		    mMMBOMDoorFormula.Delete(args,BOMDoorFormulaID);
		}

		/// <summary>
		/// 查询。
		/// </summary>
        public void GetMMBOMDoorFormula(DALExecuteArgs args
		,t_BigID    BOMDoorHeaderID   	)
        {
            DataTable dt;
            // The full formula list comes from args alone. The header ID only narrows the value
            // lookup on the next line.
            dt=mMMBOMDoorFormula.GetMMBOMDoorFormula(args);
            DataTable dtBOMDoorFormulaValue = mMMBOMDoorFormula.GetMMBOMDoorFormulaValue(args,BOMDoorHeaderID);
            foreach (DataRow dr in dt.Rows)
            {
              // An empty or non-numeric ID makes Convert.ToInt64 throw FormatException.
              long lvBOMDoorFormulaID = Convert.ToInt64(dr["BOMDoorFormulaID"].ToString().TrimEnd(new char[] { }));
              // For ID 7 the filter is "BOMDoorFormulaID = 7". The first matching row supplies
              // FormulaValue and BOMDoorHeaderID, and rows with no match keep their own values.
              dtBOMDoorFormulaValue.DefaultView.RowFilter ="BOMDoorFormulaID = " + lvBOMDoorFormulaID;
              if (dtBOMDoorFormulaValue.DefaultView.Count > 0)
               {
               dr["FormulaValue"] = dtBOMDoorFormulaValue.DefaultView[0]["FormulaValue"];
               dr["BOMDoorHeaderID"]= dtBOMDoorFormulaValue.DefaultView[0]["BOMDoorHeaderID"];
               }
            }
            // The result goes back to the caller through args, not through a return value.
            args.SelectResult=dt;
        }
	    
		/// <summary>
		/// 未确认时更新。
		/// </summary>
		public void Update4Detail(DALExecuteArgs args,t_BigID BOMDoorFormulaID,t_Code FormulaCode,t_nDesc FormulaName,t_Status FormulaType)
		{			
		    // Only the ID, code, name and type are passed on. There is no code check and no detail
		    // handling here.
		    mMMBOMDoorFormula.Update4Detail(args,BOMDoorFormulaID,FormulaCode,FormulaName,FormulaType);
		}
		
		/// <summary>
		/// 新增时复制。
		/// </summary>
		public void Copy(
		DALExecuteArgs args
 		,out t_BigID    BOMDoorFormulaID    
		,t_BigID    SourceBOMDoorFormulaID   	
		,t_Code    FormulaCode   	
		,t_nDesc    FormulaName   			)
		{			
		    // Unlike Insert, the code is not checked before the DAL call. The new formula's ID
		    // comes back through the out parameter.
		    mMMBOMDoorFormula.Copy(args,out BOMDoorFormulaID,SourceBOMDoorFormulaID,FormulaCode,FormulaName);
		}		
		
    }
}
