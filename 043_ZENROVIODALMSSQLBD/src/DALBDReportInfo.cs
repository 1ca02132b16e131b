 /*
  * Reads and writes rows of the BDReportInfo table on SQL Server. Each method builds a
  * TSDbParameterCollection, writes a parameterised T-SQL statement, and passes both to DBHelper
  * along with the caller's DALExecuteArgs. Changes go through ExecuteNonQuery, and reads go
  * through ExecuteQueryUnCommitted and come back as a DataTable. Insert hands the new key back
  * through an output parameter, and CheckNameExist also looks at names in BDReportTemplate. The
  * class has no fields, so each call stands on its own.
  */
 using System.Data; 
 using System.Data.SqlClient; 
 using ZENROVIO.DALFactoryBD; 
 using ZENROVIO.IDALBD; 
 using CYSAREX.DWPUB.Contants; 
 using ZENROVIO.DALProfile; 
 using CYSAREX.DWPUB.BLL; 
 
 namespace ZENROVIO.DALMSSQLBD 
 { 
     public class DALBDReportInfo : IDALBDReportInfo 
     { 
         #region 函数实现 
 
         /// <summary>
         /// The key is not in the insert column list, so the database generates it and the method
         /// returns it through the out parameter ReportInfoID.
         /// </summary>
         public void Insert(DALExecuteArgs args, out t_BigID ReportInfoID, t_BigID ReportTypeID, t_nDesc ReportInfoName, t_Image TemplateData, t_ID ReportTemplateTypeID, t_Image TemplateDataImage) 
         { 
             TSDbParameterCollection cmdParms; 
             string strSql; 
 
             // An out parameter must be assigned before it is read, and this default value is what
             // goes into the ReportInfoID SQL parameter before execution.
             ReportInfoID = default(t_BigID); 

             //初化参数化SQL中的参数 
             cmdParms = new TSDbParameterCollection(); 
             // The ReportInfoID parameter is flagged with true, and its value is read back after
             // execution. scope_identity() fills it with the identity created by this insert in
             // the same scope, so identities produced by triggers in other scopes do not leak in.
             cmdParms.Add(new TSDbParameter("ReportInfoID", ReportInfoID, true)); 
             cmdParms.Add(new TSDbParameter("ReportTypeID", ReportTypeID)); 
             cmdParms.Add(new TSDbParameter("ReportInfoName", ReportInfoName)); 
             cmdParms.Add(new TSDbParameter("TemplateData", TemplateData)); 
             cmdParms.Add(new TSDbParameter("ReportTemplateTypeID", ReportTemplateTypeID)); 
             cmdParms.Add(new TSDbParameter("TemplateDataImage", TemplateDataImage)); 

             //插入数据 
 strSql = @" 
                               insert into BDReportInfo( ReportTypeID , ReportInfoName , TemplateData , ReportTemplateTypeID , TemplateDataImage) 
                               values(@ReportTypeID , @ReportInfoName , @TemplateData , @ReportTemplateTypeID ,@TemplateDataImage) 

                                set @ReportInfoID = scope_identity()"; 

             //执行SQL 
             DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, cmdParms, true); 

             //取回输出参数 
             ReportInfoID.SetValueWithObject(cmdParms["ReportInfoID"].Value); 
         } 
 
 
         /// <summary>
         /// ISNULL keeps the stored value for any parameter that reaches SQL as NULL, so callers
         /// can update only some columns. ReportTemplateTypeID has no ISNULL, so a NULL there
         /// clears the stored value.
         /// </summary>
         public void Update(DALExecuteArgs args, t_BigID ReportInfoID, t_BigID ReportTypeID, t_nDesc ReportInfoName, t_Image TemplateData , t_ID ReportTemplateTypeID , t_Image TemplateDataImage ) 
         { 
             TSDbParameterCollection cmdParms; 
             string strSql; 
 
             cmdParms = new TSDbParameterCollection(); 
             cmdParms.Add(new TSDbParameter("ReportInfoID", ReportInfoID)); 
             cmdParms.Add(new TSDbParameter("ReportTypeID", ReportTypeID)); 
             cmdParms.Add(new TSDbParameter("ReportInfoName", ReportInfoName)); 
             cmdParms.Add(new TSDbParameter("TemplateData", TemplateData)); 
             cmdParms.Add(new TSDbParameter("ReportTemplateTypeID", ReportTemplateTypeID)); 
             cmdParms.Add(new TSDbParameter("TemplateDataImage", TemplateDataImage)); 

             strSql = @"update BDReportInfo set 
                                        ReportTypeID = ISNULL(@ReportTypeID,ReportTypeID), 
                                        ReportInfoName = ISNULL(@ReportInfoName,ReportInfoName), 
                                        TemplateData = ISNULL(@TemplateData,TemplateData), 
                                        ReportTemplateTypeID = @ReportTemplateTypeID, 
                                        TemplateDataImage = ISNULL(@TemplateDataImage,TemplateDataImage) 
                              where ReportInfoID = @ReportInfoID"; 
             DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, cmdParms, true); 
         }         
 
 
         /// <summary>
         /// Removes the row with the given key. If no row matches, the statement affects zero rows.
         /// </summary>
         public void Delete(DALExecuteArgs args,t_BigID ReportInfoID) 
         { 
             TSDbParameterCollection cmdParms; 
             string strSql; 
 
             strSql = @"delete BDReportInfo where ReportInfoID = @ReportInfoID"; 
             //参数化SQL中的参数赋值 
             cmdParms = new TSDbParameterCollection(); 
             cmdParms.Add(new TSDbParameter("ReportInfoID", ReportInfoID)); 
             //执行SQL 
             DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, cmdParms, true); 
         } 
 
 
         /// <summary>
         /// Returns true when another BDReportInfo row already has this name, or when a
         /// BDReportTemplate row tied to a different ReportInfoID has a name equal to
         /// dbo.FN_BDReportTemplate_SetName applied to that row's BizObjID, the given name and its
         /// IsQueryPage. For a new record, pass an ID that matches no row so every row is compared.
         /// </summary>
         public bool CheckNameExist(DALExecuteArgs args,t_BigID ReportInfoID, t_nDesc ReportInfoName) 
         { 
             TSDbParameterCollection cmdParms; 
             string strSql; 
 
             //局部变量声明 
            cmdParms = new TSDbParameterCollection(); 
             // Both branches select the constant 1, and UNION removes duplicates, so the result
             // has either zero rows or one. If ReportInfoID reaches SQL as NULL, the <> test is
             // never true under standard null comparison, and the query finds nothing.
             strSql = @" 
                            select 1 from BDReportInfo 
                            where ReportInfoName=@ReportInfoName and ReportInfoID<>@ReportInfoID
                            union
                            select 1 from BDReportTemplate
                            where ReportTemplateName=dbo.FN_BDReportTemplate_SetName(BizObjID,@ReportInfoName,IsQueryPage) and ReportInfoID<>@ReportInfoID";

             //参数赋值 
             cmdParms.Add(new TSDbParameter("ReportInfoID", ReportInfoID)); 
             cmdParms.Add(new TSDbParameter("ReportInfoName", ReportInfoName)); 
 
             // Any row in the result means the name is taken.
             if ((DBHelper.ExecuteQueryUnCommitted(args, strSql, cmdParms)as DataTable).Rows.Count>0) 
             { 
                 return true; 
             } 
             else 
             { 
                 return false; 
             } 
         } 
 
         /// <summary>
         /// Overwrites TemplateData only, and there is no ISNULL here, so a NULL template clears
         /// the column. TemplateDataImage is left unchanged.
         /// </summary>
         public void UpdateTemplateData(DALExecuteArgs args,t_BigID ReportInfoID, t_Image TemplateData) 
         { 
             TSDbParameterCollection cmdParms; 
             string strSql;
            
             //初化参数化SQL中的参数 
             cmdParms = new TSDbParameterCollection(); 
             cmdParms.Add(new TSDbParameter("ReportInfoID", ReportInfoID)); 
             cmdParms.Add(new TSDbParameter("TemplateData", TemplateData)); 
 
 
 
           strSql = @"
                              update BDReportInfo set
                                    TemplateData = @TemplateData
                              where ReportInfoID = @ReportInfoID";
             DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, cmdParms, true); 
         } 
 
         /// <summary>
         /// Returns every column of every row with this type. The table is empty when no row
         /// matches.
         /// </summary>
         public DataTable GetBDReportInfoByTypeID(DALExecuteArgs args, t_BigID ReportTypeID) 
         { 
             TSDbParameterCollection cmdParms; 
             string strSql; 
 
             cmdParms = new TSDbParameterCollection(); 
             cmdParms.Add(new TSDbParameter("ReportTypeID", ReportTypeID)); 
             strSql = @" 
                            select * 
                            from BDReportInfo
                            where ReportTypeID = @ReportTypeID
                            "; 
             return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql, cmdParms); 
         } 
 
         /// <summary> 
         /// 按名稱查詢報表信息表 
         /// </summary> 
         public DataTable GetBDReportInfoByReportInfoName(DALExecuteArgs args, t_nDesc ReportInfoName) 
         { 
             TSDbParameterCollection cmdParms; 
             string strSql; 
 
             cmdParms = new TSDbParameterCollection(); 
             cmdParms.Add(new TSDbParameter("ReportInfoName", ReportInfoName)); 
             // Uses an exact equality match and returns every matching row, so callers get a table
             // rather than a single record.
             strSql = @" 
                            select * 
                            from BDReportInfo
                            where ReportInfoName = @ReportInfoName
                            "; 
 
 
             //执行SQL语句; 
 
             return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql, cmdParms); 
 
         }

        /// <summary>
        /// Deletes all rows whose ReportTypeID is 10, whatever their key.
        /// </summary>
        public void Delete4SOLRELIA(DALExecuteArgs args)
        {
             TSDbParameterCollection cmdParms;
             string strSql;

             //参数化SQL中的参数赋值
             cmdParms = new TSDbParameterCollection();
             // The statement has no parameters, so the collection passed to DBHelper stays empty.
             strSql = @"delete BDReportInfo where ReportTypeID=10";
             //执行SQL
             DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, cmdParms, true);
        }

        /// <summary>
        /// 修改模编名称
        /// </summary>
        public void UpdateTemplateName(DALExecuteArgs args,t_BigID ReportInfoID, t_nDesc ReportInfoName)
        {
            TSDbParameterCollection cmdParms;
            string strSql;

            // ISNULL leaves the row's name unchanged when the name reaches SQL as NULL, and no
            // other column is touched. This method does not check that the name is unique;
            // CheckNameExist is the separate query for that.
            strSql = @"
update BDReportInfo 
set ReportInfoName = ISNULL(@ReportInfoName,ReportInfoName)
where ReportInfoID = @ReportInfoID";

            cmdParms = new TSDbParameterCollection();
            cmdParms.Add(new TSDbParameter("ReportInfoID", ReportInfoID));
            cmdParms.Add(new TSDbParameter("ReportInfoName", ReportInfoName)); 

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, cmdParms, true);
        }
        #endregion 
     } 
 } 
