/*
 * Subclasses PresentationQuery with a data-source setter, a result getter, a perform step that
 * looks up named items via Find, a custom-action switch and an input-changed check.
 */
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    public class WPFactorySeriesMaterialDetail_Query : PresentationQuery
    {
        public void setDataSource(DataTable dtSource)
        {

        }

        public DataTable getResult()
        {
            return null;
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {


            // Each Find check tests a named item for presence, and every branch body is empty, so
            // the outcome is the same either way.
            if (Find("dtpContract_CreateDate") != null)
            {

            }
            if (Find("dtpContract_SignDate") != null)
            {

            }
            if (Find("dtpProject_CreateDate") != null)
            {
 
            }

            // Walks every item in the State of the "IsBoundFactorySeriesMaterial" lookup without
            // acting on any of them.
            foreach (ITSObjectState state in Find("IsBoundFactorySeriesMaterial").State.AllItems)
            {

           }

            if (Find("FacSerialMaterialState") != null)
            {

            }

            if (Find("col_utMaterial_UnitPrice") != null)
            {

            }



        }


        #region 自定义动作处理
        protected override void CustomAction(string strAction)
        {
            switch (strAction)
            {
                case "SetMaterial":
                    break;
                case "SetMeterDetailString":

                    break;
            }
        }
        #endregion

        #region 重写查询条件改变时触发
        /// <summary>
        /// Returning true unconditionally reports the query input as changed on every call.
        /// </summary>
        public override bool IsInputChanged()
        {

            return true;
        }
        #endregion


    }
}
