/*
 * A criteria adapter that replaces all criteria rows with one "分级过滤" project filtering
 * fTVParentItemID equal to the page parameter of that name. CreateCriteriaProject does this before
 * the base builds its projects and makes it the default, and the public CreateFastCriteriaProject
 * redoes it on the live criteria table and redisplays it. The private overload clears the row
 * filter, deletes every row, adds the single row, accepts the changes and then restores the
 * filter.
 */
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.ConfigData;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.UIControl;
using System.Data;
using ZalveZa.Helper;

namespace ZalveZa.BD.Adapter
{
    /// <summary>
    /// Entity 条件栏适配器
    /// </summary>
    public class NCodePageRight_Criteria : ItemAttribQueryPage_Criteria
    {
        public NCodePageRight_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        private ITSEditor leafEditor;
        private ITSEditor cnEditor;

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            // The editors are looked up only after base.OnEditorCreated has built them.
            this.leafEditor = (ITSEditor)this.GetEditor("NCodeIsLeaf");

        
            this.cnEditor = (ITSEditor)this.GetEditor("NCode");
        }

        protected override void CreateCriteriaProject(System.Data.DataView dvCSTProject, System.Data.DataView dvCSTCriteria, System.Data.DataView dvCSTResult, ref string strDefaultProjectName)
        {
            // This runs before the base call so that the base sees only the new row, and it
            // receives the default project name through the ref parameter.
            CreateFastCriteriaProject(dvCSTCriteria);
            strDefaultProjectName = "分级过滤";

            base.CreateCriteriaProject(dvCSTProject, dvCSTCriteria, dvCSTResult, ref strDefaultProjectName);
        }

        internal void CreateFastCriteriaProject()
        {
            CreateFastCriteriaProject(this.CriteriaProjectTable);

            // The project is redisplayed as if an editor value had changed.
            DisplaySelectedProjectCriteria("分级过滤", enDisplayCriteriaProjectEvent.EditorValueChangedEvent);
        }

        private void CreateFastCriteriaProject(DataView dvCST)
        {
            // The filter is saved and cleared so that the delete loop reaches every row, not only
            // the visible ones.
            string strRowFilter = dvCST.RowFilter;


            dvCST.RowFilter = "";

            // Each deletion drops row 0 from the view, so the loop ends once the view is empty.
            while (dvCST.Count > 0)
            {
                DataRowView drvCST = dvCST[0];
                drvCST.Delete();
            }

            DataRow drCST1 = dvCST.Table.NewRow();

            drCST1["FieldName"]= "fTVParentItemID";
           
            drCST1["FieldValue"] = (this.PageParms)["fTVParentItemID"];
              
            drCST1["FieldCaption"]= "上级流水号";
               
            drCST1["FieldCompare"] = "=";
               
            // FieldLocation 1 and DataType "t_BigID" are values written into the criteria row.
            drCST1["FieldLocation"] =1;
               
            drCST1["DataType"] ="t_BigID";
               
            drCST1["CriteriaProject"] ="分级过滤";                          

            dvCST.Table.Rows.Add(drCST1);


            // AcceptChanges commits the deletions and the new row, leaving only the new row, now
            // unchanged, in the table.
            dvCST.Table.AcceptChanges();

            // The caller's original filter is put back once the rebuild is finished.
            dvCST.RowFilter = strRowFilter;

        }  
 
    }
}
