/*
 * Abstract base for a build item tied to a BuildPage, which is taken from the constructor or from
 * a BuildPage parent and preferred by FindPage. BuildHouse is a template step: it asks the virtual
 * ReadBuildHouseParmValue for name/value parameters and passes them, with the stored page, to
 * BuildHelper.BuildHouse. Most other virtual members are defaults that return empty, null or fixed
 * values, or do nothing, so subclasses override only the parts their model needs.
 */
using System.Collections.Generic;
using ZalveZa.TD.BuildDesigner.Utils;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using ZalveZa.TD.BuildDesigner;
using ZalveZa.DoorDesign;

namespace ZalveZa.TD.BuildDesigner
{
    /// <summary>
    /// 阳光房设计项,阳光房中包含具体的造型
    /// </summary>
    public abstract class BuildHourse : BuildItem
    {
        protected BuildHourse()
        {
        }

        /// <summary>
        /// Binds the page from the start, so FindPage can return it before any parent is set.
        /// </summary>
        protected BuildHourse(BuildPage page)
        {
            m_page = page;
        }

        #region Fields
        //所属图纸
        BuildPage m_page;
        #endregion

        #region Properties
        /// <summary>
        /// 阳光房单元ID
        /// </summary>
        public abstract int HourseUnitID { get; }
        public BuildPage Page { get { return m_page; } }

        /// <summary>
        /// Fixed label shown for every subclass unless overridden.
        /// </summary>
        public override string DisplayClassName
        {
            get
            {
                return "阳光房";
            }
        }
        #endregion

        /// <summary>
        /// The parent is recorded by the base first. The cached page changes only when the new
        /// parent is itself a BuildPage. With any other parent, including null, the previous page
        /// is kept.
        /// </summary>
        protected internal override void SetParentItem(BuildItem parent)
        {
            base.SetParentItem(parent);
            BuildPage page = null;
            if (parent is BuildPage) //如果父类是页面
            {
                page = (BuildPage)parent;
            }
            if (m_page != page && page != null) //如果所属图纸不相同
            {
                m_page = page;
            }
        }

        /// <summary>
        /// A page from the constructor or a BuildPage parent takes priority. The base lookup runs
        /// only while no page has been stored.
        /// </summary>
        public override BuildPage FindPage()
        {
            if (m_page != null)
                return m_page;
            return base.FindPage();
        }

        /// <summary>
        /// 读取阳光房参数
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<string, string> ReadBuildHouseParmValue()
        {
            // The default yields no parameters, so BuildHouse passes an empty dictionary unless a
            // subclass supplies values.
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// 设置阳光房参数
        /// </summary>
        /// <returns></returns>
        public virtual void SetBuildHouseParmValue(string strParmName, float fValue)
        {
        }

        /// <summary>
        /// 获取视图方向
        /// </summary>
        /// <param name="face"></param>
        /// <returns></returns>
        public virtual Vector3D GetViewVector(BuildSurface face)
        {
            // Default view direction is +Z for every surface, whatever face is passed.
            return new Vector3D(0, 0, 1);
        }

        /// <summary>
        /// 构建阳光房造型
        /// </summary>
        /// <returns></returns>
        public virtual void BuildHouse()
        {
            // Calls the virtual reader first, so the parameters a subclass overrides are the ones
            // used to build.
            Dictionary<string, string> dicGaugeValue = ReadBuildHouseParmValue();
            // m_page may still be null here if no page was ever bound.
            BuildHelper.BuildHouse(m_page, dicGaugeValue);
        }

        /// <summary>
        /// 初始化阳光房
        /// </summary>
        /// <returns></returns>
        public virtual void InitHourse()
        {
        }

        /// <summary>
        /// 初始化阳光房造型
        /// </summary>
        /// <returns></returns>
        public virtual void InitHouseGauge()
        {
        }

        /// <summary>
        /// 选中造型
        /// </summary>
        /// <returns></returns>
        public virtual void SelectedHouseGauge(string strGaugeCode)
        {
        }

        /// <summary>
        /// 获得造型类
        /// </summary>
        /// <returns></returns>
        public virtual BuildGauge GetHouseGauge(string strGaugeCode)
        {
            // Default has no gauges to look up, so every code returns null.
            return null;
        }

        /// <summary>
        /// 序列化和反序列化函数
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
        }

        /// <summary>
        /// 获得靠墙面
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public virtual List<Plane> GetCutPlanes(BuildItem item)
        {
            // Null, not an empty list, is the default, so callers of the base version get no list.
            return null;
        }

        /// <summary>
        /// 阳光房专用的弧形方法，给线设置定点提供参数
        /// </summary>
        /// <param name="buildLine"></param>
        public virtual void ApplyBuildLineArc(BuildLine buildLine)
        {
            BuildHelper.ResetBuildLineArc(buildLine);
        }

        /// <summary>
        /// 阳光房设置板块默认边框
        /// </summary>
        /// <returns></returns>
        public virtual void GetBuildSurfaceDefaultFrame(BuildSurface buildSurface, out int iItemType, out Dictionary<string, float> dicGauge, out List<DoorSide> lstDoorSide)
        {
            // Fixed default item type. Subclasses override to choose another.
            iItemType = 201;

            dicGauge = new Dictionary<string, float>();
            // Default frame size is the surface's clean width and height, under keys "W" and "H".
            dicGauge.Add("W", buildSurface.CleanerWidth);
            dicGauge.Add("H", buildSurface.CleanerHeight);

            // No door sides by default.
            lstDoorSide = null;
        }

        /// <summary>
        ///     设置定点
        /// </summary>
        public virtual void SetExtendPointLocation()
        {

        }

        /// <summary>
        /// 重新计算页面所有定点坐标
        /// </summary>
        public virtual void CalPoint(BuildPage page, Dictionary<string, string> dictValue)
        {

        }

        /// <summary>
        /// 重新封装横竖线纵横距离计算
        /// </summary>
        public virtual void ChooseLine(BuildSurface face, ref BuildLine lineHor, ref BuildLine lineVer)
        {

        }
    }
}
