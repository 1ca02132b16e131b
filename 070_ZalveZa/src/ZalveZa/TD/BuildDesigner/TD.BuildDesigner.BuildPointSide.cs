using System.Drawing;

using devDept.Eyeshot.Entities;
using devDept.Eyeshot;
using devDept.Eyeshot.Labels;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;


using Microsoft.Win32;


namespace ZalveZa.TD.BuildDesigner
{
    /// <summary>
    /// 侧边方向的点
    /// </summary>
    public class BuildPointSide : BuildPoint
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BuildPointSide()
        {
            //不应该允许被删除
            this.AllowDelete = false;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="basePoint"></param>
        public BuildPointSide(devDept.Eyeshot.Entities.Point basePoint)
            : base(basePoint)
        {
            //不应该允许被删除
            this.AllowDelete = false;
        }

    }
}
