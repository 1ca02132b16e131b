/*
 * Subclasses PresentationQuery with an empty perform step and constant-valued properties: 0 for
 * each ID and true for IsScreen.
 */
using ZalveZa.BaseType;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    public partial class WPFactorySeriesLockConfig_Query : PresentationQuery
    {
        #region "变量申明"
        public long FactorySeriesID
        {
            get { return 0; }
        }
        public long DoorStructSeriesID
        {
            get { return 0; }
        }
        /// <summary>
        /// Both this setter and the IsScreen setter discard the value, so a read after a set still
        /// gives 0 or true.
        /// </summary>
        public long FactorySeriesMaterialID
        {
            get { return 0; }
            set { }
        }
        public bool IsScreen
        {
            get { return true; }
            set { }
        }

        #endregion
        #region 执行方法


        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {

        }

        #endregion


    }

}
