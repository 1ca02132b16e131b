/*
 * Models an RDL chart plot area, which here carries only an optional style. The RDL constructor
 * picks the style out of the generated object's Items, and Create wraps the converted style back
 * into a one-item array. The ISerializable pair saves and restores the style under the key Style.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace ZalveZa.Report
{
    /// <summary>
    /// PlotAreaType contains the model for RDL's PlotAreaType structure.
    /// </summary>
    [Serializable]
    public class PlotAreaType : ISerializable
    {
        /// <summary>
        /// Null when the plot area has no style; Create and serialization carry the null through.
        /// </summary>
        private StyleType _Style;
        /// <summary>
        /// Style.
        /// </summary>
        /// <returns></returns>
        public StyleType Style
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _Style;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                _Style = value;
            }
        }


        /// <summary>
        /// PlotAreaType.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public PlotAreaType() { }

        /// <summary>
        /// PlotAreaType.
        /// </summary>
        /// <param name="rdlPlotAreaType"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public PlotAreaType(RdlReport.PlotAreaType rdlPlotAreaType)
        {
            if (rdlPlotAreaType.Items != null)
            {
                // Items are recognised by runtime type rather than by an element-name array.
                // Anything that is not an RDL StyleType is skipped, and if several are present the
                // last one becomes the style.
                for (int index = 0; index < rdlPlotAreaType.Items.Length; index++)
                {
                    if (rdlPlotAreaType.Items[index] is RdlReport.StyleType)
                    {
                        Style = new StyleType((RdlReport.StyleType)rdlPlotAreaType.Items[index]);
                    }
                }
            }
        }


        /// <summary>
        /// Create.
        /// </summary>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal RdlReport.PlotAreaType Create()
        {
            RdlReport.PlotAreaType rdlPlotAreaType = new RdlReport.PlotAreaType();
            // Always a single slot, which holds null when no style is set.
            rdlPlotAreaType.Items = new object[]
            {
                (_Style == null) ? null : _Style.Create()
            };
            return rdlPlotAreaType;
        }

        /// <summary>
        /// PlotAreaType.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected PlotAreaType(SerializationInfo info, StreamingContext context)
        {
            // Reads the key Style that GetObjectData writes; the names must agree.
            _Style = (StyleType)info.GetValue("Style", typeof(StyleType));
        }

        /// <summary>
        /// GetObjectData.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Style", _Style, typeof(StyleType));
        }
    }
}
