/*
 * Reads and saves system configuration values through ClientExcuteSQL.ExecuteSP, using one numeric
 * procedure code per value type. Each getter overload builds a one-row DataTable that carries the
 * key, runs its procedure and reads column "@SBSystemValue" from the first row of the first
 * returned table. It converts that value to the type of the out parameter. When no table or row
 * comes back, or the value is DBNull, the out parameter keeps its default of 0, false or "". The
 * save method sends the value as text.
 */
using System;
using System.Data;
using ZalveZa.UIBase;

namespace ZalveZa.PageCommon.PageCommonHelper
{
    /// <summary>
    /// 系统配置取值（配置值类型根据登记的字段类型进行有类型转化）
    /// </summary>
    public class SBSystemValue
    {

        #region 取配置值

        /// <summary>
        /// 根据配置键值取Int64类型配置沿用（如果为空返回0）
        /// </summary>
        public static void SBSystemValue_Get(string strSBSystemKey, out Int64 lSBSystemValue)
        { 
            //设置变量
            lSBSystemValue = 0;
            // The request table holds a single row in which only the key is filled; the value
            // column stays null.
            DataTable dt = new DataTable();
            DataView dvResult = null;
            DataSet dsResult = null;
            //获取数据
            dt.Columns.Add("SBSystemKey", typeof(String));
            dt.Columns.Add("SBSystemValue", typeof(Int64));
            DataRow dr = (DataRow)dt.NewRow();
            dr["SBSystemKey"] = strSBSystemKey;
            dt.Rows.Add(dr);

            // ExecuteSP fills dsResult through ref, and the lines below read only dsResult, not
            // dvResult.
            ClientExcuteSQL.ExecuteSP(1025002, dt, ref dvResult, ref dsResult);
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                // Skipping DBNull leaves lSBSystemValue at its initial 0.
                if (dsResult.Tables[0].Rows[0]["@SBSystemValue"] != System.DBNull.Value)
                {
                    // If the stored value is a string such as "42", it is parsed to 42; text that
                    // is not numeric makes Convert throw.
                    lSBSystemValue = Convert.ToInt64(dsResult.Tables[0].Rows[0]["@SBSystemValue"]);                    
                }
            }
            
        }


        /// <summary>
        /// 根据配置键值取Bool类型配置沿用（如果为空返回false）
        /// </summary>
        public static void SBSystemValue_Get(string strSBSystemKey, out bool bolSBSystemValue)
        { 
            //设置变量
            bolSBSystemValue = false;
            DataTable dt = new DataTable();
            DataView dvResult = null;
            DataSet dsResult = null;
            //获取数据
            dt.Columns.Add("SBSystemKey", typeof(String));
            dt.Columns.Add("SBSystemValue", typeof(bool));
            DataRow dr = (DataRow)dt.NewRow();
            dr["SBSystemKey"] = strSBSystemKey;
            dt.Rows.Add(dr);

            // The bool lookup uses its own procedure code, 1025001, while the Int64 lookup uses
            // 1025002.
            ClientExcuteSQL.ExecuteSP(1025001, dt, ref dvResult, ref dsResult);
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                if (dsResult.Tables[0].Rows[0]["@SBSystemValue"] != System.DBNull.Value)
                {
                    // A string value must read "True" or "False" in any case; a string such as "1"
                    // makes Convert.ToBoolean throw.
                    bolSBSystemValue = Convert.ToBoolean(dsResult.Tables[0].Rows[0]["@SBSystemValue"]);                     
                }
            }
        }

        /// <summary>
        /// 根据配置键值取String类型配置沿用（如果为空返回""）
        /// </summary>
        public static void SBSystemValue_Get(string strSBSystemKey, out string strSBSystemValue)
        {
            //设置变量
            strSBSystemValue = "";
            DataTable dt = new DataTable();
            DataView dvResult = null;
            DataSet dsResult = null;
            //获取数据
            dt.Columns.Add("SBSystemKey", typeof(String));
            dt.Columns.Add("SBSystemValue", typeof(String));
            DataRow dr = (DataRow)dt.NewRow();
            dr["SBSystemKey"] = strSBSystemKey;
            dt.Rows.Add(dr);

            ClientExcuteSQL.ExecuteSP(1025003, dt, ref dvResult, ref dsResult);
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                if (dsResult.Tables[0].Rows[0]["@SBSystemValue"] != System.DBNull.Value)
                {
                    // Without a DBNull value, an existing but empty string is returned as "" as
                    // well.
                    strSBSystemValue = Convert.ToString(dsResult.Tables[0].Rows[0]["@SBSystemValue"]);                   
                }
            }
        }
        #endregion

        #region 保存配置

        /// <summary>
        /// 保存配置
        /// </summary>
        public static void SBSystemValue_Save(string strSBSystemKey, object objSBSystemValue)
        { 
            
            DataTable dt = new DataTable();
            //获取数据
      
            dt.Columns.Add("SBSystemKey", typeof(String));
            dt.Columns.Add("SBSystemValue", typeof(String));
            DataRow dr = (DataRow)dt.NewRow();
            dr["SBSystemKey"] = strSBSystemKey;
            // Any value is stored as text, so true is saved as "True", which the bool getter can
            // read back; objSBSystemValue must not be null.
            dr["SBSystemValue"] = objSBSystemValue.ToString();
            dt.Rows.Add(dr);
            DataView dvResult = null;
            DataSet dsResult = null; 
            // Nothing from dvResult or dsResult is checked, so the caller gets no confirmation
            // that the value was saved.
            ClientExcuteSQL.ExecuteSP(1025000, dt, ref dvResult, ref dsResult);
        }
        #endregion        
    }
}
