/*
 * Loads one factory-series material-type record for display. OnPerformQuery reads
 * FactorySeriesMaterialTypeID from the adapter object and passes it to GetMaterialTypeView, then
 * returns the resulting DataView through e.Tag rather than through an adapter key. The view joins
 * the material type to its material names and colour lacquer names. The edge-material columns are
 * always null and IsSelect is always 0.
 */
using System;
using System.Data;
using System.Linq;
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

namespace ZalveZa.WP.Presentation
{
    public class WPMaterialType_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            long lgFactorySeriesMaterialTypeID = Convert.ToInt64(e.AdapterObj["FactorySeriesMaterialTypeID"]);
            DataView dvWPMaterialType = GetMaterialTypeView(lgFactorySeriesMaterialTypeID);
            e.Tag = dvWPMaterialType;
        }




        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
        }

        private DataView GetMaterialTypeView(long lgFactorySeriesMaterialTypeID)
        {
            // The inner join drops any FactorySeriesMaterialType row whose MaterialTypeID has no
            // MaterialType_L entry. The left join keeps rows that have no colour lacquer and
            // leaves ColourLacquerCode and ColourLacquerName null for them.
            string strSql = @" 
                select 
                o.FactorySeriesMaterialTypeID
               , o.MaterialTypeID
               , o.MaterialCode
               , o.MaterialName
               , o.ColourLacquerID
               , o.ColourLacquerCode
               , o.ColourLacquerName
               , o.EdgeMaterialID
               , o.EdgeMaterialCode
               , o.EdgeMaterialName 
               ,IsSelect
from

(
select FactorySeriesMaterialType.FactorySeriesMaterialTypeID
,FactorySeriesMaterialType.MaterialTypeID
,t1.MaterialCode
,t1.MaterialName
,FactorySeriesMaterialType.ColourLacquerID
,t2.ColourLacquerCode
,t2.ColourLacquerName
,null as EdgeMaterialID
,null as EdgeMaterialCode
,null as EdgeMaterialName
,0 as IsSelect
from 
dbo.FactorySeriesMaterialType 
with(nolock)
               inner join MaterialType_L t1 with(nolock) on FactorySeriesMaterialType.MaterialTypeID = t1.MaterialTypeID
               LEFT join dbo.ColourLacquer_L t2 with(nolock) on dbo.FactorySeriesMaterialType.ColourLacquerID = t2.ColourLacquerID

)
 o where o.FactorySeriesMaterialTypeID=@FactorySeriesMaterialTypeID
          ";
            SqlDb sqlDb = this.GlobalizationLoadDB();
            sqlDb.AddRealParameter("@FactorySeriesMaterialTypeID", lgFactorySeriesMaterialTypeID);

            // PerformSQLTransSQL's result is cast to DataTable, and DefaultView gives a view over
            // all returned rows with no filter or sort applied here.
            DataView dMaterialType = ((DataTable)this.PerformSQLTransSQL(sqlDb, strSql, "MaterialType_LdddBuildingTroubleSolution_T")).DefaultView;

            return dMaterialType;
        }


    }
}
