/*
 * Saves the detail rows of one picture record by turning three tables of pending changes into
 * calls on a data-access object created in the constructor. The save method handles inserted rows
 * first, then updated rows, then deleted rows, each through its own data-access call. Inserts and
 * updates send ordinary columns as SQL text fragments with bracket-quoted names and single-quoted
 * values. The two picture columns go as separate image arguments, and the key, audit and flag
 * columns are left out. A numeric type code maps to the save method's name.
 */
using System;
using System.Data;
using System.Text;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALMM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLMM
{
    public class BLLMMBOMDoorWPPictureDetail : BLLObjectBase
    {  
        /// <summary>
        /// Set once in the constructor; every save step goes through it.
        /// </summary>
        private IDALMMBOMDoorWPPictureDetail dal;

         #region  构造函数
        public BLLMMBOMDoorWPPictureDetail()
        {
             dal = (IDALMMBOMDoorWPPictureDetail)DataOpeartion.CreateMMBOMDoorWPPictureDetail();
        }
         #endregion
         
         #region  重写类成员
        /// <summary>
        /// Only code 2000500 yields a method name, the save method below; any other code returns an
        /// empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            switch (iSPType)
            {
                case 2000500:
                    return "BLLMMBOMDoorWPPictureDetail_Save";
                default:
                    return "";
            }
            
        }

        #endregion
        #region Auto create
        /// <summary>
        /// Inserted rows are linked to BOMDoorWPPictureID, while updated and deleted rows are
        /// identified by the BOMDoorWPPictureDetailID read from each row.
        /// </summary>
        public void BLLMMBOMDoorWPPictureDetail_Save(DALExecuteArgs args, t_BigID BOMDoorWPPictureID, t_Table DTInsert, t_Table DTUpdate, t_Table DTDelete)
        {       
                //处理新增
                string ColumnNames,ColumnValues;
                foreach (DataRow dr in DTInsert.Value.Rows)
                {
                    // A row is inserted only when no column other than the two image columns holds
                    // an empty string; otherwise it is skipped without error.
                    if (Judge_Update_Value(dr))
                    {
                        ColumnNames = "";
                        ColumnValues = "";
                        foreach (DataColumn dc in dr.Table.Columns)
                        {
                            string sColumnName = dc.ColumnName;
                            if (sColumnName == "BOMDoorWPPictureDetailID")
                                continue;
                            if (sColumnName == "BOMDoorWPPictureID")
                                continue;
                            if (sColumnName == "ChangedBy")
                                continue;
                            if (sColumnName == "ChangeTime")
                                continue;
                            if (sColumnName == "WPPictureSerialize")
                                continue;
                            if (sColumnName == "WPPictureImage")
                                continue;
                            if (sColumnName == "IsHasPicture")
                                continue;

                            // Null and DBNull values are also left out, so no value is sent for
                            // those columns. Example: a row with Code "A'1" gives the name
                            // "[Code]" and the value "'A''1'", with the inner quote doubled.
                            if (dr[sColumnName] != null && dr[sColumnName] != System.DBNull.Value && dr[sColumnName].ToString() != "")
                            {
                                if(ColumnNames!="")
                                    ColumnNames = ColumnNames + ", ";
                                ColumnNames = ColumnNames + QuoteColumnName(sColumnName);
                                if (ColumnValues != "")
                                    ColumnValues = ColumnValues + ", ";
                                ColumnValues = ColumnValues + "'" + dr[sColumnName].ToString().Replace("'", "''") + "'";
                            }
                        }
                        // Both lists get a leading ", " even when no column qualified, in which
                        // case each becomes just ", ".
                        ColumnNames = ", " + ColumnNames;
                        ColumnValues = ", " + ColumnValues;
                        t_nLongDesc ColumnNameList = new t_nLongDesc(ColumnNames);
                        t_nLongDesc ColumnValueList = new t_nLongDesc(ColumnValues);
                        // The picture columns bypass the text lists and are passed as typed image
                        // values.
                        t_Image WPPictureSerialize = new t_Image(dr["WPPictureSerialize"]);
                        t_Image WPPictureImage = new t_Image(dr["WPPictureImage"]);
                        dal.MMBOMDoorWPPictureDetail_Insert(args, BOMDoorWPPictureID, WPPictureSerialize, WPPictureImage, ColumnNameList, ColumnValueList);
                    }
                }
                //处理修改
                foreach (DataRow dr in DTUpdate.Value.Rows)
                {
                    // Update rows are not filtered by Judge_Update_Value, so every row in the
                    // table produces an update call.
                    StringBuilder sbColumnNameList = new StringBuilder();
                    // Convert.ToInt64 throws if the ID is DBNull or non-numeric, which stops the
                    // save partway through.
                    long BOMDoorWPPictureDetailID = Convert.ToInt64(dr["BOMDoorWPPictureDetailID"]);
                    t_Image WPPictureSerialize = new t_Image(dr["WPPictureSerialize"]);
                    t_Image WPPictureImage = new t_Image(dr["WPPictureImage"]);
                    foreach (DataColumn dc in dr.Table.Columns)
                    {
                        string sColumnName = dc.ColumnName;
                        if (sColumnName == "BOMDoorWPPictureDetailID")
                            continue;
                        if (sColumnName == "BOMDoorWPPictureID")
                            continue;
                        if (sColumnName == "ChangedBy")
                            continue;
                        if (sColumnName == "ChangeTime")
                            continue;
                        if (sColumnName == "WPPictureSerialize")
                            continue;
                        if (sColumnName == "WPPictureImage")
                            continue;
                        if (sColumnName == "IsHasPicture")
                            continue;

                        // Every remaining column is written, including null ones: Convert.ToString
                        // turns DBNull into "", so such a column is set to ''. Each fragment
                        // starts with a comma and ends with a newline, e.g. ",[Code] = 'A1'".
                        sbColumnNameList.AppendLine("," + QuoteColumnName(sColumnName) + " = '" + Convert.ToString(dr[sColumnName]).Replace("'", "''") + "'");                        
                    }
                    string ColumnNameList = sbColumnNameList.ToString();
                    dal.MMBOMDoorWPPictureDetail_Update(args, new t_BigID(BOMDoorWPPictureDetailID), WPPictureSerialize, WPPictureImage, new t_nLongDesc(ColumnNameList));
                }
                //处理删除
                DataTable dtOld = DTDelete.Value;
                // IDs are joined as, for example, "12, 15". Passing each through Convert.ToInt64
                // makes it a plain number and throws on anything non-numeric.
                string  sBOMDoorWPPictureDetailIds="";
                int nCount = dtOld.Rows.Count;
                for (int i = 0; i < nCount; i++)
                {                    
                    if (sBOMDoorWPPictureDetailIds != "")
                        sBOMDoorWPPictureDetailIds = sBOMDoorWPPictureDetailIds + ", ";
                    sBOMDoorWPPictureDetailIds = sBOMDoorWPPictureDetailIds + Convert.ToInt64(dtOld.Rows[i]["BOMDoorWPPictureDetailID"].ToString().Trim()).ToString();
                }                
                // The delete call is skipped when the delete table has no rows.
                if (sBOMDoorWPPictureDetailIds != "")
                    dal.MMBOMDoorWPPictureDetail_Delete(args, new t_nLongDesc(sBOMDoorWPPictureDetailIds));
        }
        #endregion
        /// <summary>
        /// Wraps a name in brackets and doubles any "]" inside it, so "a]b" becomes "[a]]b]".
        /// </summary>
        private static string QuoteColumnName(string sColumnName)
        {
            return "[" + sColumnName.Replace("]", "]]") + "]";
        }

        //用于保存方法中判断有无输入值
        private bool Judge_Update_Value(DataRow dr)
        {
            // Starts true and flips to false at the first non-image column whose value converts to
            // an empty string; null and DBNull do not count as empty here.
            bool Judge = true;

            foreach (DataColumn dc in dr.Table.Columns)
            {
                string sColumnName = dc.ColumnName;
                if (sColumnName == "WPPictureSerialize")
                    continue;
                if (sColumnName == "WPPictureImage")
                    continue;

                if (dr[sColumnName] != null && dr[sColumnName] != System.DBNull.Value && dr[sColumnName].ToString() == "")
                {
                    Judge = false;
                    break;
                }
            }
            return Judge;
        }

    }
}
