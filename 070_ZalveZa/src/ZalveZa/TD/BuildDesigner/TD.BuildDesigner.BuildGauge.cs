/*
 * A ruler item whose geometry is the inherited base entity read as a single line, carrying a text
 * label and the view plane the ruler is drawn in.
 */
using devDept.Eyeshot.Entities;
using devDept.Eyeshot;
using devDept.Eyeshot.Labels;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;


using Microsoft.Win32;


namespace ZalveZa.TD.BuildDesigner
{
    public class BuildGauge : BuildItem
    {
        #region 属性
        private Label _GaugeLabel;       //标尺的标签     
        public Label GaugeLabel
        {
            get { return _GaugeLabel; }
            set { _GaugeLabel = value; }
        }
        /// <summary>
        /// A new ruler is placed in the top view until this is set.
        /// </summary>
        private viewType _ViewType = viewType.Top;      //标尺的平面        
        public viewType ViewType
        {
            get { return _ViewType; }
            set { _ViewType = value; }
        }

        /// <summary>
        /// 显示的名称
        /// </summary>
        public override string DisplayClassName
        {
            get { return "标尺"; }
        }

        /// <summary>
        /// 基本线，加工图上的标尺基本元素就是一直线。
        /// </summary>
        public Line BaseLine
        {
            get
            {
                // Direct cast: a null base entity gives null here, while any entity that is not a
                // line throws InvalidCastException.
                return (Line)this.BaseEntity;
            }
        }
        #endregion

    }
}
