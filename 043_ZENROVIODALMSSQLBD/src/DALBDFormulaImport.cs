/*
 * Reads and writes formula-import data for door pictures. GetTable runs a select built from
 * caller-supplied table, column and filter text. The picture methods keep the
 * MMBOMDoorWPPictureParm link rows and the matching columns of MMBOMDoorWPPictureDetail, and the
 * last method looks up a factory's code item. All SQL goes through DBHelper with the caller's
 * args, and reads use the uncommitted query path.
 */
using System.Data;
using System.Data.SqlClient;

using ZENROVIO.DALFactory ;
using ZENROVIO.IDALBD;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.ExceptionProcess;

namespace ZENROVIO.DALMSSQLBD
{
    public class DALBDFormulaImport:IDALBDFormulaImport 
    {
        public DataTable GetTable(DALExecuteArgs args, t_nDesc TableName, t_nLongDesc TableFilter, t_nLongDesc FieldFilter)
        {
           // The placeholders are the column list, the table name and an optional where clause;
           // for example an empty FieldFilter, TableName BDNCode and TableFilter "NCodeClassID =
           // 1009" give "select * from BDNCode where NCodeClassID = 1009".
           string strSQL="select {0} from {1} {2}" ;
            TableFilter.IsNullToEmpty();
            FieldFilter.IsNullToEmpty();
           string strTableName=TableName.Value ;
           string strOrderBy;
           // strOrderBy holds the select list, not an ordering, and an empty field filter selects
           // every column.
           if(FieldFilter.Value=="") strOrderBy="*";
           else  strOrderBy = FieldFilter.Value;
           string strUse="";
           if(TableFilter.Value!="")
           {        
             strUse = "where " + TableFilter.Value;
            }
           string strFinalSQL=string.Format(strSQL,strOrderBy,strTableName,strUse);
           return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strFinalSQL);
        }

	    /// <summary>
	    /// 向MMBOMDoorWPPictureParm表中添加一条记录
	    /// </summary>
        public void IDALBDFormulaImport_MMBOMDoorWPPictureParmInsert(DALExecuteArgs args, t_BigID BOMDoorWPPictureID ,t_BigID BOMDoorParmID, string ColunmName)
        {
           TSDbParameterCollection parms = null ;
           string strSQL;
           
	        // One batch inserts the link row, then adds each of two nullable columns to the detail
	        // table only when no column of that name exists yet, so repeating a parameter name
	        // adds nothing new.
	        strSQL = @"	
insert dbo.MMBOMDoorWPPictureParm
(BOMDoorWPPictureID, BOMDoorParmID)
values
(@BOMDoorWPPictureID, @BOMDoorParmID)

if not exists( select 1 from dbo.syscolumns c inner join dbo.sysobjects o on c.id = o.id 
	where o.id = object_id( 'dbo.MMBOMDoorWPPictureDetail' ) and c.name = '{0}' )		
begin
	alter table dbo.MMBOMDoorWPPictureDetail
		add [{2}]	t_Status	Null								
end

if not exists( select 1 from dbo.syscolumns c inner join dbo.sysobjects o on c.id = o.id 
	where o.id = object_id( 'dbo.MMBOMDoorWPPictureDetail' ) and c.name = '{1}' )		
begin
	alter table dbo.MMBOMDoorWPPictureDetail
		add [{3}]	t_nDesc	Null								
end
";

            string strColumnName = ColunmName ?? "";
            string strOperatorColumnName = strColumnName + "_Operator";
            // Names inside quoted literals ({0}, {1}) get single quotes doubled, and bracketed
            // names ({2}, {3}) get ] doubled; ColunmName "Width" checks for and adds
            // Width_Operator as t_Status and Width as t_nDesc, and a null name is treated as
            // empty.
            strSQL = string.Format(strSQL,
                strOperatorColumnName.Replace("'", "''"), strColumnName.Replace("'", "''"),
                strOperatorColumnName.Replace("]", "]]"), strColumnName.Replace("]", "]]"));


            parms = new TSDbParameterCollection() ;            
            parms.Add(new TSDbParameter("BOMDoorWPPictureID",BOMDoorWPPictureID)) ;            
            parms.Add(new TSDbParameter("BOMDoorParmID",BOMDoorParmID)) ;            
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
        }

        

        public void IDALBDFormulaImport_MMBOMDoorWPPicture_DeleteDetail(DALExecuteArgs args, t_BigID BOMDoorWPPictureID)
        {
            TSDbParameterCollection parms = null ;
            string strSQL;
            // The picture's link rows and detail rows are removed in one batch, while columns
            // added by the insert method stay on the table.
            strSQL = @"	
Delete dbo.MMBOMDoorWPPictureParm
Where BOMDoorWPPictureID=@BOMDoorWPPictureID

Delete MMBOMDoorWPPictureDetail
where BOMDoorWPPictureID=@BOMDoorWPPictureID
";

            parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorWPPictureID",BOMDoorWPPictureID)) ;  

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
        }

       public DataTable IDALDALBDFormulaImport_GetFactoryShortNameNCodeID(DALExecuteArgs args,
            t_nDesc FactoryShortName, t_BigID DoorStructSeriesID, t_Status ItemCategoryStatus)
        {
            TSDbParameterCollection parms = null ;
            string strSQL ; 
	        // isnull on both sides lets a null DoorStructSeriesID match categories whose series is
	        // null or 0; each row returns NCodeItemID and FactorySeriesLevelID.
	        strSQL = @"	
Select nc.NCodeItemID,ic.FactorySeriesLevelID
from BDNCode nc 
left join dbo.MMItemCategory ic on
    ic.NCodeItemID= nc.NCodeItemID
where nc.NCodeName = @FactoryShortName and
    isnull( ic.DoorStructSeriesID,0 ) = isnull( @DoorStructSeriesID,0 ) and 
    nc.NCodeClassID = 1009 and 
    ItemCategoryStatus = @ItemCategoryStatus
";
			parms = new TSDbParameterCollection();
			parms.Add(new TSDbParameter("FactoryShortName",FactoryShortName));
            
			parms.Add(new TSDbParameter("DoorStructSeriesID",DoorStructSeriesID));
            
			parms.Add(new TSDbParameter("ItemCategoryStatus",ItemCategoryStatus));
			
            
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);

        }


    }
}
