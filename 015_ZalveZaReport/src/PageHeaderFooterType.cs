/*
 * Models an RDL page header or footer as an editable object. The RDL constructor reads a generated
 * RdlReport.PageHeaderFooterType element by element into properties. Create turns the properties
 * back into a fresh RDL object, and the ISerializable pair (GetObjectData and the protected
 * constructor) stores and restores the same values under fixed keys. Height, ReportItems and Style
 * come from the PageContainer base, and only the two print flags and the Created marker are kept
 * here. Width is never stored; it is derived from, and written back to, the owning Report's body
 * layout.
 */
using System;
using System.Web.UI.WebControls;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using ZalveZa.Report.Util;


namespace ZalveZa.Report
{
    /// <summary>
    /// PageHeaderFooterType objects contain models for Rdl's PageHeaderFooterType objects.
    /// </summary>
    [Serializable]
    public class PageHeaderFooterType :PageContainer ,ISerializable
    {
        /// <summary>
        /// Stays false while the RDL constructor applies element values and becomes true once its
        /// loop has finished. The parameterless and parent-only constructors chain to that
        /// constructor with null RDL, so they also end with it true.
        /// </summary>
        private bool _Created;
        /// <summary>
        /// Both print flags start true in every constructor, so an RDL element that omits them
        /// yields a header or footer printed on the first and last pages.
        /// </summary>
        private bool _PrintOnFirstPage;
        private bool _PrintOnLastPage;
        /// <summary>
        /// Created.
        /// </summary>
        /// <returns></returns>
        public bool Created
        {
            // Read-only from outside; the underlying field is assigned only inside the RDL
            // constructor.
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _Created;
            }
        }

        /// <summary>
        /// Width.
        /// </summary>
        /// <returns>Width.</returns>
        public override Unit Width
        {
            // Covers all body columns plus the gaps between them, computed in centimetres from
            // Report.Width, Report.Body.Columns and Report.Body.ColumnSpacing via
            // UnitUtil.ConvertToCm. Nothing is cached, so the result follows later changes to the
            // report.
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                double width;
                // Without an owning Report there is nothing to derive the width from, so
                // Unit.Empty is returned.
                if (Report != null)
                {
                    // Example: Report.Width 5 cm, 2 columns and 1 cm spacing give 5 × 2 + 1 × (2 −
                    // 1) = 11 cm.
                    width = UnitUtil.ConvertToCm(Report.Width).Value * Report.Body.Columns + UnitUtil.ConvertToCm(Report.Body.ColumnSpacing).Value *
                        (Report.Body.Columns - 1u);
                    return new Unit(width, UnitType.Cm);
                }
                return Unit.Empty;
            }
            // Inverse of the getter: instead of storing the value, it rewrites Report.Width (the
            // width of one column) so that the getter then returns the assigned total. With no
            // Report the assignment is dropped.
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                double width;
                if (Report != null)
                {
                    // Example: setting 11 cm with 2 columns and 1 cm spacing gives (11 − 1 × (2 −
                    // 1)) / 2 = 5 cm for Report.Width.
                    width = (UnitUtil.ConvertToCm(value).Value -
                        UnitUtil.ConvertToCm(Report.Body.ColumnSpacing).Value * (Report.Body.Columns - 1u)) / Report.Body.Columns;
                    Report.Width = new Unit(width, UnitType.Cm);
                }
            }
        }

        /// <summary>
        /// PrintOnFirstPage.
        /// </summary>
        /// <returns>True or False.</returns>
        public bool PrintOnFirstPage
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get 
            {
                return _PrintOnFirstPage;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                _PrintOnFirstPage = value;
            }
        }


        /// <summary>
        /// PrintOnLastPage.
        /// </summary>
        /// <returns>True or False.</returns>
        public bool PrintOnLastPage
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _PrintOnLastPage;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                _PrintOnLastPage = value;
            }
        }

        /// <summary>
        /// PageHeaderFooterType.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public PageHeaderFooterType() : this(null, null) { }

        /// <summary>
        /// PageHeaderFooterType.
        /// </summary>
        /// <param name="parentNode"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public PageHeaderFooterType(Report parentNode) : this(parentNode, null) { }

        /// <summary>
        /// PageHeaderFooterType.
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="rdlPageHeaderFooterType"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public PageHeaderFooterType(Report parentNode, RdlReport.PageHeaderFooterType rdlPageHeaderFooterType)
        {
            _PrintOnFirstPage = true;
            _PrintOnLastPage = true;
            _Created = false;
            ParentNode = parentNode;
            // A null element, or one without items, leaves the defaults set above in place.
            if (rdlPageHeaderFooterType != null && rdlPageHeaderFooterType.Items != null)
            {
                // Items and ItemsElementName are parallel arrays: the enum at an index names which
                // RDL element the object at the same index holds, and each cast below relies on
                // that pairing. If a kind appears twice, the later value overwrites the earlier
                // one, and kinds not listed here are skipped.
                for (int index = 0; index < rdlPageHeaderFooterType.ItemsElementName.Length;index++)
                {
                    switch (rdlPageHeaderFooterType.ItemsElementName[index])
                    {
                        case RdlReport.ItemsChoiceType34.Height:
                            // The height arrives as text and is parsed by the Unit string
                            // constructor; for example "2.5cm" becomes 2.5 centimetres.
                            Height = new Unit((string)rdlPageHeaderFooterType.Items[index]);
                            break;
                        case RdlReport.ItemsChoiceType34.PrintOnFirstPage:
                            PrintOnFirstPage = (bool)rdlPageHeaderFooterType.Items[index];
                            break;
                        case RdlReport.ItemsChoiceType34.PrintOnLastPage:
                            PrintOnLastPage = (bool)rdlPageHeaderFooterType.Items[index];
                            break;
                        case RdlReport.ItemsChoiceType34.ReportItems:
                            // This object is passed as the parent of the converted report items.
                            ReportItems = new ReportItemsType(this, (RdlReport.ReportItemsType)rdlPageHeaderFooterType.Items[index]);
                            break;
                        case RdlReport.ItemsChoiceType34.Style:
                            Style = new StyleType((RdlReport.StyleType)rdlPageHeaderFooterType.Items[index]);
                            break;
                    }
                }
            }
            _Created = true;
        }


        /// <summary>
        /// Create.
        /// </summary>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal RdlReport.PageHeaderFooterType Create()
        {
            RdlReport.PageHeaderFooterType rdlPageHeaderFooterType = new RdlReport.PageHeaderFooterType();
            // Always emits all five slots in a fixed order, even when a value is absent. An empty
            // Height, a null or empty ReportItems and a null Style are written as null, while both
            // flags are always written.
            rdlPageHeaderFooterType.Items = new object[]
            {
                (Height.IsEmpty) ? null : Height.ToString(),
                (PrintOnFirstPage),
                (PrintOnLastPage),
                (ReportItems == null || ReportItems.Count == 0) ? null : ReportItems.Create(),
                (Style == null) ? null : Style.Create()
            };
            // Must stay in the same order as the Items array above, because each name labels the
            // object at its index.
            rdlPageHeaderFooterType.ItemsElementName = new RdlReport.ItemsChoiceType34[]
            {
                RdlReport.ItemsChoiceType34.Height,
                RdlReport.ItemsChoiceType34.PrintOnFirstPage,
                RdlReport.ItemsChoiceType34.PrintOnLastPage,
                RdlReport.ItemsChoiceType34.ReportItems,
                RdlReport.ItemsChoiceType34.Style
            };
            return rdlPageHeaderFooterType;
        }


        /// <summary>
        /// PageHeaderFooterType.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected PageHeaderFooterType(SerializationInfo info, StreamingContext context)
        {
            // Rebuilds the object from the keys written by GetObjectData; key strings and types
            // must match exactly between the two methods.
            _PrintOnFirstPage = true;
            _PrintOnLastPage = true;
            Height = (Unit)info.GetValue("Height", typeof(Unit));
            PrintOnFirstPage = (bool)info.GetValue("PrintOnFirstPage", typeof(bool));
            PrintOnLastPage = (bool)info.GetValue("PrintOnLastPage", typeof(bool));
            ReportItems = (ReportItemsType)info.GetValue("ReportItems", typeof(ReportItemsType));
            Style = (StyleType)info.GetValue("Style", typeof(StyleType));
        }


        /// <summary>
        /// GetObjectData.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Height, ReportItems and Style are read through the base-class properties and the
            // flags straight from the fields. Any key added here needs a matching read in the
            // protected constructor.
            info.AddValue("Height", Height, typeof(Unit));
            info.AddValue("PrintOnFirstPage", _PrintOnFirstPage, typeof(bool));
            info.AddValue("PrintOnLastPage", _PrintOnLastPage, typeof(bool));
            info.AddValue("ReportItems", ReportItems, typeof(ReportItemsType));
            info.AddValue("Style", Style, typeof(StyleType));
        }
    }
}
