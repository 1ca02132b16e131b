/*
 * Fills the lookup lists for a hinge-setting screen. OnPerformQuery first checks that a data
 * source is selected in the main form's combo box; if none is, it shows an error and leaves the
 * adapter untouched. Otherwise it stores a DataView under each adapter key, each built by one Get
 * method that runs its own SQL through GlobalizationLoadDB and PerformSQLTransSQL.
 * GetProduceHingeDatas, GetHingeOffsetCategory and GetToolID filter by the ProduceHingeID,
 * ProduceOffsetType and HingeProduceMaterial properties rather than by their arguments, so these
 * properties must be set before the query runs.
 */
using System.Data;
using System.Windows.Forms;

using ZalveZa.Presentation;
using CYSAREX.Com.Base;
using CYSAREX.Data.Base;
using CYSAREX.Data.QueryDataProxy;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZENROVIO.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.WP.TSEnum;

namespace ZalveZa.WP.Presentation
{
    public class WPProduceHingeSetting_Query : PresentationQuery
    {
        public long ProduceHingeID {get; set;}
        public enProduceOffsetType ProduceOffsetType {get; set;}
        public enHingeProduceLocation HingeProduceLocation {get; set;}
        public enHingeProduceMaterial HingeProduceMaterial {get; set;}
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // SelectedIndex is below 0 when nothing is selected. GetToolID later reads
            // SelectedValue of the same combo, and it is only reached when this check passes.
            if (this.FormManagement.myEvent.fMainForm.cbDataSources.SelectedIndex < 0)
            {
                TSMessageBox.ShowTopDW(this, SelectDbPromptStr.TextSelectDbPrompt, MsgBoxType.Error);
            }
            else
            {
                // The right side reads each key's current value before the assignment replaces it.
                // For "HingeType", the same key is read and then overwritten with the view.
                e.AdapterObj["ProduceHingeDatas"] = GetProduceHingeDatas(e.AdapterObj["ProduceHingeDatasID"]);
                e.AdapterObj["ProductionCraftConfiguration"] = GetProductionCraftConfiguration(e.AdapterObj["ProductionCraftConfigurationID"]);
                e.AdapterObj["ColourLacquer"] = GetColourLacquer(e.AdapterObj["ColourLacquerID"], e.AdapterObj["ColourLacquerID2"]);
                e.AdapterObj["PanelThickness"] = GetPanelThickness(e.AdapterObj["PanelThicknessID"], e.AdapterObj["PanelThicknessID2"]);
                e.AdapterObj["Hinge"] = GetHinge(e.AdapterObj["HingeID"]);
                e.AdapterObj["HingeType"] = GetHingeType(e.AdapterObj["HingeType"]);
                e.AdapterObj["HingeOffsetCategory"] = GetHingeOffsetCategory(e.AdapterObj["HingeOffsetCategoryID"]);
                // The comma-separated strings are passed unchanged as the @IDS parameter. The
                // first holds the integers 2 to 20, and the next three hold the multiples of 5
                // from -50 to 40.
                e.AdapterObj["MachiningValue"] = GetMachiningValue("2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20");
                e.AdapterObj["MachiningValue2"] = GetMachiningValue2("-50,-45,-40,-35,-30,-25,-20,-15,-10,-5,0,5,10,15,20,25,30,35,40");
                e.AdapterObj["MachiningValue3"] = GetMachiningValue3("-50,-45,-40,-35,-30,-25,-20,-15,-10,-5,0,5,10,15,20,25,30,35,40");
                e.AdapterObj["MachiningValue4"] = GetMachiningValue4("-50,-45,-40,-35,-30,-25,-20,-15,-10,-5,0,5,10,15,20,25,30,35,40");
                e.AdapterObj["ToolID"] = GetToolID("2,3,4,5,6,8,10,12,14,16,35,12.7");
            }
        }

        /// <summary>
        /// Ignores obj and filters by the ProduceHingeID property. Rows are grouped by hinge, side,
        /// panel title, program option type and parts ID, so each group yields one row. MIN picks a
        /// single BindingComponentName for the group, and dbo.WPGetProduce computes intProduce and
        /// DataSources from that group's option type and parts ID.
        /// </summary>
        protected DataView GetProduceHingeDatas(object obj)
        {
            string strSql = @"SELECT ProduceHingeID,LeftOrRightType,
MIN(BindingComponentName) AS BindingComponentName ,PanelTitle,  
dbo.WPGetProduce('intProduce',ProgramOptType,OptimizeOptPartsID) AS intProduce,
dbo.WPGetProduce('DataSources',ProgramOptType,OptimizeOptPartsID) AS DataSources
  FROM dbo.ProduceHingDatas
WHERE  ProduceHingeID = @ProduceHingeID
GROUP BY ProduceHingeID,LeftOrRightType,PanelTitle,ProgramOptType,
 OptimizeOptPartsID
";
            SqlDb sqlDb = this.GlobalizationLoadDB();
            sqlDb.AddRealParameter("@ProduceHingeID", this.ProduceHingeID);

            DataView ProduceHingeDatas = ((DataTable)this.PerformSQLTransSQL(sqlDb, strSql, "ProduceHingeDatas_Parm")).DefaultView;

            return ProduceHingeDatas;
        }

        /// <summary>
        /// Returns every column of all ProductionCraftConfiguration rows not marked deleted, sorted
        /// by code ascending; the argument does not affect the result.
        /// </summary>
        protected DataView GetProductionCraftConfiguration(object obj)
        {
            string strSql = @"
SELECT *  FROM dbo.ProductionCraftConfiguration WITH(NOLOCK)
WHERE IsDeleted = 0 
                ORDER BY ProductionCraftConfiguration.ProductionCraftConfigurationCode ASC 
                ";
            SqlDb sqlDb = this.GlobalizationLoadDB();

            DataView ProductionCraftConfiguration = ((DataTable)this.PerformSQLTransSQL(sqlDb, strSql, "ProductionCraftConfiguration")).DefaultView;

            return ProductionCraftConfiguration;
        }

        /// <summary>
        /// Both arguments are ignored. The UNION appends a row with ColourLacquerID 0 and a null
        /// code as an empty choice; UNION also removes duplicate rows, and the combined set is
        /// sorted by ID. Only lacquers that are neither deleted nor stopped are listed, and IsStop
        /// != 1 also drops rows whose IsStop is null.
        /// </summary>
        protected DataView GetColourLacquer(object obj,object obj1)
        {
            string strSql = @"SELECT ColourLacquer.ColourLacquerID,ColourLacquer.ColourLacquerCode FROM dbo.ColourLacquer WITH(NOLOCK)
WHERE ColourLacquer.IsDeleted = 0 AND ColourLacquer.IsStop != 1
UNION SELECT 0,NULL
                ORDER BY ColourLacquerID
                ";
            SqlDb sqlDb = this.GlobalizationLoadDB();

            DataView ColourLacquer = ((DataTable)this.PerformSQLTransSQL(sqlDb, strSql, "ColourLacquer")).DefaultView;

            return ColourLacquer;
        }

        /// <summary>
        /// Follows the same pattern as GetColourLacquer: it returns panel thicknesses not marked
        /// deleted, plus a row with ID 0 and a null code, sorted by ID, and ignores both arguments.
        /// </summary>
        protected DataView GetPanelThickness(object obj,object obj1)
        {
            string strSql = @"SELECT PanelThickness.PanelThicknessID,PanelThickness.PanelThicknessCode FROM dbo.PanelThickness WITH(NOLOCK)
WHERE PanelThickness.IsDeleted = 0
UNION SELECT 0,NULL
                ORDER BY PanelThicknessID
                ";
            SqlDb sqlDb = this.GlobalizationLoadDB();

            DataView PanelThickness = ((DataTable)this.PerformSQLTransSQL(sqlDb, strSql, "PanelThickness")).DefaultView;

            return PanelThickness;
        }

        /// <summary>
        /// Returns all non-deleted hinges with every column, highest HingeID first; obj is not
        /// read.
        /// </summary>
        protected DataView GetHinge(object obj)
        {
            string strSql = @"
SELECT * FROM dbo.Hinge WITH(NOLOCK)
WHERE Hinge.IsDeleted = 0 
                ORDER BY Hinge.HingeID DESC 
                ";
            SqlDb sqlDb = this.GlobalizationLoadDB();

            DataView Hinge = ((DataTable)this.PerformSQLTransSQL(sqlDb, strSql, "Hinge")).DefaultView;

            return Hinge;
        }

        /// <summary>
        /// Lists the values of the enumeration type whose code is 'HingeType', skipping deleted
        /// rows and rows with IsNoUsing set to 1. If no type has that code, the subquery yields
        /// null and the view is empty. If several types share the code, SQL Server raises an error,
        /// because a subquery compared with = must return a single value.
        /// </summary>
        protected DataView GetHingeType(object obj)
        {
            string strSql = @"SELECT EnumberValue.EnumberValueID,EnumberValue.EnumCode FROM dbo.EnumberValue WITH(NOLOCK) 
WHERE EnumberValue.IsDeleted = 0
AND EnumberValue.IsNoUsing!=1
AND EnumberValue.EnumberTypeID=(SELECT EnumberType.EnumberTypeID FROM dbo.EnumberType WITH(NOLOCK) WHERE EnumberType.EnumberTypeCode='HingeType')
";
            SqlDb sqlDb = this.GlobalizationLoadDB();

            DataView HingeType = ((DataTable)this.PerformSQLTransSQL(sqlDb, strSql, "HingeType")).DefaultView;

            return HingeType;
        }

        protected DataView GetHingeOffsetCategory(object obj)
        {
            string strSql = @"SELECT HingeOffsetCategory.HingeOffsetCategoryID,HingeOffsetCategory.HingeOffsetCategoryCode FROM dbo.HingeOffsetCategory WITH(NOLOCK)
WHERE HingeOffsetCategory.IsDeleted = 0 AND HingeOffsetCategory.ProduceOffsetType=@ProduceOffsetType
                ORDER BY HingeOffsetCategory.HingeOffsetCategoryCode #DESC 
                ";
            SqlDb sqlDb = this.GlobalizationLoadDB();
            // Maps the offset type to its stored number: Hinge gives 1, LockLap gives 0, and any
            // other value gives 2.
            sqlDb.AddRealParameter("@ProduceOffsetType", this.ProduceOffsetType == enProduceOffsetType.Hinge ? 1 :this.ProduceOffsetType == enProduceOffsetType.LockLap?0:2);

            DataView HingeOffsetCategory = ((DataTable)this.PerformSQLTransSQL(sqlDb, strSql, "HingeOffsetCategory")).DefaultView;

            return HingeOffsetCategory;
        }

        protected DataView GetMachiningValue(object obj)
        {
            string strSql = @"SELECT ItemCode,ItemEnumValue,ItemValue FROM dbo.LanguageItem WITH(NOLOCK) 
WHERE LanguageItem.IsDeleted = 0 
    AND LanguageItem.ItemValue CYSAREX.Data.Contants.PKeyValue @IDS
AND LanguageItem.ItemName =#@ItemName 
                ORDER BY LanguageItem.ItemCode ASC 
                ";
            SqlDb sqlDb = this.GlobalizationLoadDB();
            sqlDb.AddRealParameter("@IDS", obj);

            DataView MachiningValue = ((DataTable)this.PerformSQLTransSQL(sqlDb, strSql, "MachiningValue")).DefaultView;

            return MachiningValue;
        }

        protected DataView GetMachiningValue2(object obj)
        {
            string strSql = @"SELECT ItemCode,ItemEnumValue,ItemValue FROM dbo.LanguageItem WITH(NOLOCK) 
WHERE LanguageItem.IsDeleted = 0 
    AND LanguageItem.ItemValue CYSAREX.Data.Contants.PKeyValue @IDS
AND LanguageItem.ItemName =#@ItemName 
                ORDER BY LanguageItem.ItemCode ASC 
                ";
            SqlDb sqlDb = this.GlobalizationLoadDB();
            sqlDb.AddRealParameter("@IDS", obj);

            DataView MachiningValue = ((DataTable)this.PerformSQLTransSQL(sqlDb, strSql, "MachiningValue2")).DefaultView;

            return MachiningValue;
        }

        protected DataView GetMachiningValue3(object obj)
        {
            string strSql = @"SELECT ItemCode,ItemEnumValue,ItemValue FROM dbo.LanguageItem WITH(NOLOCK) 
WHERE LanguageItem.IsDeleted = 0 
    AND LanguageItem.ItemValue CYSAREX.Data.Contants.PKeyValue @IDS
AND LanguageItem.ItemName =#@ItemName 
                ORDER BY LanguageItem.ItemCode ASC 
                ";
            SqlDb sqlDb = this.GlobalizationLoadDB();
            sqlDb.AddRealParameter("@IDS", obj);

            DataView MachiningValue = ((DataTable)this.PerformSQLTransSQL(sqlDb, strSql, "MachiningValue3")).DefaultView;

            return MachiningValue;
        }

        protected DataView GetMachiningValue4(object obj)
        {
            string strSql = @"SELECT ItemCode,ItemEnumValue,ItemValue FROM dbo.LanguageItem WITH(NOLOCK) 
WHERE LanguageItem.IsDeleted = 0 
    AND LanguageItem.ItemValue CYSAREX.Data.Contants.PKeyValue @IDS
AND LanguageItem.ItemName =#@ItemName 
                ORDER BY LanguageItem.ItemCode ASC 
                ";
            SqlDb sqlDb = this.GlobalizationLoadDB();
            sqlDb.AddRealParameter("@IDS", obj);

            DataView MachiningValue = ((DataTable)this.PerformSQLTransSQL(sqlDb, strSql, "MachiningValue4")).DefaultView;

            return MachiningValue;
        }

        /// <summary>
        /// The SQL text comes from m_TDataProgram.GetToolIDData, called with three values: 0 for
        /// PanelFurniture material and 1 for any other, the main form's selected data source as a
        /// long, and the tool list as a string. No parameters are added to sqlDb.
        /// </summary>
        protected DataView GetToolID(object obj)
        {
            string strSql = m_TDataProgram.GetToolIDData(this.HingeProduceMaterial == enHingeProduceMaterial.PanelFurniture? 0 : 1, this.FormManagement.myEvent.fMainForm.cbDataSources.SelectedValue.tToLong(), System.Convert.ToString(obj));
            SqlDb sqlDb = this.GlobalizationLoadDB();

            DataView ToolID = ((DataTable)this.PerformSQLTransSQL(sqlDb, strSql, "ToolID")).DefaultView;

            return ToolID;
        }
    }
}
