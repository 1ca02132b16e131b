/*
 * Reads column metadata from the SQL Server system catalogs. GetFieldDbType takes a
 * comma-separated field list, rebuilds it through QuoteFieldList as N-prefixed string literals,
 * and returns the type name of each matching column in user tables. GetTableFields lists one
 * table's columns with type names and a primary-key flag. Both put values into the SQL text by
 * formatting, not by binding parameters, so the escaping done here keeps them inside their
 * literals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSBBase;

namespace ZENROVIO.DALMSSQLSBBase
{
    /// <summary>
    /// 类库：ZENROVIO.DALMSSQLSBBase
    /// 类名称: DALERPFieldEntity
    /// 数据库：MSSQL
    /// 功能描述: ERP_FieldEntity 表的数据访问类
    /// (完成对表的数据访问数据功能)
    /// </summary>
    public class DALERPFieldEntity : IDALERPFieldEntity
    {

        public DataTable GetFieldDbType(DALExecuteArgs args, string strFields)
        {
                    
            // Distinct folds the same column name and type found in several tables into a single
            // row.
            string cmdText=@"
select	distinct c.name as FieldName, t.name as DataType
from	syscolumns c
	inner join dbo.systypes t on
		c.xusertype = t.xusertype
	inner join sysobjects b on
		c.id = b.id
	left outer join ERP_FieldEntity f on
		c.name = f.FieldName
where	b.xtype in ( 'U' )	and
	t.usertype > 255	and
	c.name in ( {0} )
";
            cmdText=String.Format(cmdText,QuoteFieldList(strFields));
            DataTable retTable=(DataTable)DBHelper.ExecuteQueryUnCommitted(args, cmdText);
            return retTable;

        }

        private static string QuoteFieldList(string strFields)
        {
            List<string> names = new List<string>();
            int i = 0;
            int len = strFields == null ? 0 : strFields.Length;
            while (i < len)
            {
                char ch = strFields[i];
                if (ch == ',' || char.IsWhiteSpace(ch)) { i++; continue; }
                // An N before a quote marks a Unicode literal; the N is dropped and the item is
                // then read as a quoted one.
                if ((ch == 'N' || ch == 'n') && i + 1 < len && strFields[i + 1] == '\'') { i++; ch = '\''; }
                StringBuilder name = new StringBuilder();
                if (ch == '\'')
                {
                    i++;
                    while (i < len)
                    {
                        if (strFields[i] == '\'')
                        {
                            // Inside quotes a doubled quote stands for one literal quote, so
                            // 'b''c' yields b'c; any text after the closing quote up to the next
                            // comma is skipped.
                            if (i + 1 < len && strFields[i + 1] == '\'') { name.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        name.Append(strFields[i]);
                        i++;
                    }
                    while (i < len && strFields[i] != ',') i++;
                    names.Add(name.ToString());
                }
                else
                {
                    // An unquoted item runs to the next comma and is trimmed, so the input a , b
                    // yields a and b.
                    while (i < len && strFields[i] != ',') { name.Append(strFields[i]); i++; }
                    names.Add(name.ToString().Trim());
                }
            }
            // With no names the IN list becomes null, which matches no column, rather than an
            // empty list, which would be a syntax error.
            if (names.Count == 0) return "null";
            // Every name is escaped again, so the input a, N'b''c' becomes N'a', N'b''c'.
            return string.Join(", ", names.Select(n => "N'" + n.Replace("'", "''") + "'"));
        }
        
        /// <summary>
        /// 获取表字段
        /// </summary>
        /// <param name="strTableName">数据表名</param>
        /// <returns>DataTable</returns>
        public DataTable GetTableFields(DALExecuteArgs args, string strTableName)
        {
            string cmdText = @"select	c.name as ColumnName, t.name as TypeName, case when k.id is not null then 1 else 0 end as IsPKey
from	syscolumns c
	inner join dbo.systypes t on
		c.xusertype = t.xusertype
	left outer join sysobjects b on
		c.id = b.parent_obj and
		b.xtype = 'PK'
	left outer join sysindexes i on
		c.id = i.id and		
		b.name = i.name
	left outer join sysindexkeys k on
		k.id = c.id and
		k.indid = i.indid and
		c.colid = k.colid
where	c.id = object_id('{0}') ";

            // Quotes in the table name are doubled so it stays inside the object_id literal.
            // IsPKey is 1 when the column is among the keys of the index named after the table's
            // PK constraint.
            cmdText = string.Format(cmdText, strTableName == null ? null : strTableName.Replace("'", "''"));
            DataTable retTable = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, cmdText);
            return retTable;


        }
    }
}
