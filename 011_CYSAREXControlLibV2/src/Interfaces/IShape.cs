using System;
using System.Windows;
using System.Windows.Media;
using CYSAREX.ControlLibV2.Enums;

namespace CYSAREX.ControlLibV2.Interfaces
{
    /// <summary>
    /// シェイプインターフェイス
    /// </summary>
    public interface IShape
    {
        /// <summary>
        /// 背景色
        /// </summary>
        Brush Fill
        {
            get;
            set;
        }

        /// <summary>
        /// レンダリングジオメトリのサイズ
        /// </summary>
        Thickness GeometryMargin
        {
            // Read-only; implementations supply the margin around the rendered geometry.
            get;
        }

        /// <summary>
        /// ジオメトリ変更イベント
        /// </summary>
        event EventHandler RenderedGeometryChanged;

        /// <summary>
        /// レンダリングジオメトリ
        /// </summary>
        Geometry RenderedGeometry
        {
            get;
        }

        
        /// <summary>
        /// Stretchプロパティ
        /// </summary>
        Stretch Stretch
        {
            get;
            set;
        }

        /// <summary>
        /// 縁の色
        /// </summary>
        Brush Stroke
        {
            get;
            set;
        }

        /// <summary>
        /// 縁の厚み
        /// </summary>
        double StrokeThickness
        {
            get;
            set;
        }

        /// <summary>
        /// ジオメトリ無効化
        /// </summary>
        void InvalidateGeometry(InvalidateGeometryReasons reasons);
    }
}
