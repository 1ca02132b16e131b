using System;
using ZalveZa.RdlReport;
using System.Runtime.Serialization;
using System.Web.UI.WebControls;

namespace ZalveZa.Report
{
    /// <summary>
    /// A class that contains information about the Body of a Report
    /// </summary>
    [Serializable]
    public class BodyType : PageContainer, ISerializable
    {
        ///<summary>
        /// <para>
        /// Width of space between columns. Only schema-defined values are valid.
        /// </para>        
        ///</summary>
        private Unit _ColumnSpacing;
        /// <summary>
        /// A negative stored spacing reads as Unit.Empty, so Create writes no spacing element for
        /// it.
        /// </summary>
        public Unit ColumnSpacing // Unit 
        {
            get
            {
                if (this._ColumnSpacing.Value < 0)
                    return Unit.Empty;
                return this._ColumnSpacing;
            }
            set { this._ColumnSpacing = value; }
        }
        ///<summary>
        /// <para>
        /// Identifies the number of columns in the body of the report.
        /// </para>        
        ///</summary>
        private uint _Columns = 1;
        public uint Columns // System.UInt32 
        {
            get
            {
                return this._Columns;
            }
            set { this._Columns = value; }
        }

        /// <summary>
        /// The total width of the Report Width in <see cref="System.Web.UI.WebControls.Unit">Unit</see> see the report definition file for restrictions
        /// </summary>
        public override Unit Width
        {
            // The body holds no width of its own: it reads and writes the owning report's width,
            // reads Unit.Empty without a report, and drops a set value without one.
            get
            {
                if (this.Report != null)
                    return Report.Width;
                return Unit.Empty;
            }
            set
            {
                if (this.Report != null)
                    this.Report.Width = value;
            }
        }

        /// <summary>
        /// Creates a new BodyType instance
        /// </summary>
        public BodyType()
            : this(null, null)
        {
        }

        /// <summary>
        /// Creates a new BodyType instance
        /// </summary>
        /// <param name="parentNode">The Report object that is the parent of this object</param>
        public BodyType(Report parentNode)
            : this(parentNode, null)
        {
        }

        /// <summary>
        /// Creates a new BodyType instance and initializes it with values from a WebControlReport.BodyType object
        /// </summary>
        /// <param name="parentNode">The Report object that is the parent of this object</param>
        /// <param name="rdlBodyType">A BodyType object used to initialize this object</param>
        public BodyType(Report parentNode, ZalveZa.RdlReport.BodyType rdlBodyType)
        {
            // initialize the object
            this._Created = false;
            // The parent is set before the items are read, so the ReportItems setter below already
            // sees this body as owner.
            this.ParentNode = parentNode;

            if (rdlBodyType != null && rdlBodyType.Items != null)
            {
                // Items and ItemsElementName are parallel arrays: each element name says how to
                // cast the value at the same index. ID entries are skipped, and unknown names are
                // ignored.
                for (int ir = 0; ir < rdlBodyType.ItemsElementName.Length; ir++)
                {
                    object item = ((object[])rdlBodyType.Items)[ir];
                    switch (rdlBodyType.ItemsElementName[ir])
                    {
                        case ItemsChoiceType30.ID:
                            continue;
                        case ItemsChoiceType30.Columns:
                            // A definition holding Columns overrides the default of 1.
                            this.Columns = (uint)item;
                            break;
                        case ItemsChoiceType30.ColumnSpacing:
                            this.ColumnSpacing = new System.Web.UI.WebControls.Unit(((string)item));
                            break;
                        case ItemsChoiceType30.Height:
                            this.Height = new System.Web.UI.WebControls.Unit(((string)item));
                            break;
                        case ItemsChoiceType30.ReportItems:
                            this.ReportItems = new ReportItemsType(this, (ZalveZa.RdlReport.ReportItemsType)item);
                            break;
                        case ItemsChoiceType30.Style:
                            this.Style = new StyleType((ZalveZa.RdlReport.StyleType)item);
                            break;
                    }
                }
            }

            // turn on the dirty flag
            this._Created = true;
        }

        /// <summary>
        /// Retrieves a WebControlReport.BodyType object that has the same values as this object
        /// </summary>
        /// <returns>A WebControlReport.BodyType object initialized with the same settings as this object</returns>
        internal ZalveZa.RdlReport.BodyType Create()
        {
            ZalveZa.RdlReport.BodyType rdlBodyType = new ZalveZa.RdlReport.BodyType();
            // This order must match the element names below index by index. Empty units, a missing
            // or empty item list and a missing style are written as null.
            rdlBodyType.Items = new object[]  { 
			ColumnSpacing.IsEmpty? null : this.ColumnSpacing.ToString(), 
			Columns, 
			Height.IsEmpty? null : this.Height.ToString(), 
			ReportItems == null || ReportItems.Count == 0? null : this.ReportItems.Create(), 
			Style == null? null : this.Style.Create()
			};
            rdlBodyType.ItemsElementName = new ItemsChoiceType30[]  { 
			ItemsChoiceType30.ColumnSpacing, 
			ItemsChoiceType30.Columns, 
			ItemsChoiceType30.Height, 
			ItemsChoiceType30.ReportItems, 
			ItemsChoiceType30.Style
			};
            return rdlBodyType;
        }

        // Special constructor used for deserialization
        protected BodyType(SerializationInfo info, StreamingContext context)
        {
            // Columns and spacing go straight to the fields, skipping the property logic; Height,
            // ReportItems and Style go through their setters, so ReportItems is re-parented under
            // this body.
            this._Columns = (uint)info.GetValue("Columns", typeof(uint));
            this._ColumnSpacing = (System.Web.UI.WebControls.Unit)info.GetValue("ColumnSpacing", typeof(System.Web.UI.WebControls.Unit));
            this.Height = (System.Web.UI.WebControls.Unit)info.GetValue("Height", typeof(System.Web.UI.WebControls.Unit));
            this.ReportItems = (ReportItemsType)info.GetValue("ReportItems", typeof(ReportItemsType));
            this.Style = (StyleType)info.GetValue("Style", typeof(StyleType));
        }

        /// <summary>
        /// Writes ColumnSpacing through its getter, so a negative spacing is stored as Unit.Empty.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Columns", this.Columns, typeof(uint));
            info.AddValue("ColumnSpacing", this.ColumnSpacing, typeof(Unit));
            info.AddValue("Height", this.Height, typeof(Unit));
            info.AddValue("ReportItems", this.ReportItems, typeof(ReportItemsType));
            info.AddValue("Style", this.Style, typeof(StyleType));
        }
    }
}
