/*
 * Holds a show flag and a style, converting to and from the RDL MinorGridLinesType and supporting
 * binary serialization.
 */
using System;
using System.Xml.Serialization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Runtime.Serialization;
using System.Data.OleDb;
using System.Data.SqlClient;

using ZalveZa.RdlReport;

namespace ZalveZa.Report
{
    [Serializable()]
    public class MinorGridLinesType:ISerializable
    {
        private bool _ShowGridLines;  
        private StyleType _Style;
        public bool ShowGridLines
        {
            get { return this._ShowGridLines; }
            set { this._ShowGridLines = value; }
        }
        public StyleType Style
        {
            get { return this._Style; }
            set { this._Style = value; }
        }

        public MinorGridLinesType() { }

        public MinorGridLinesType(ZalveZa.RdlReport.MinorGridLinesType rdlMinorGridLinesType)
        {
            // The RDL Items list is untyped, so each entry is sorted by its runtime type: a
            // Boolean sets ShowGridLines and an RDL style becomes a wrapped StyleType.
            if (rdlMinorGridLinesType.Items != null)
            {
                for (int i = 0; i < ((object[])rdlMinorGridLinesType.Items).Length; i++)
                {
                    object item = ((object[])rdlMinorGridLinesType.Items)[i];

                    // Entries of any other type are ignored, and a repeated entry overwrites the
                    // earlier one.
                    if (item is Boolean)
                    {
                        this.ShowGridLines = (bool)item;
                    }
                    else if (item is ZalveZa.RdlReport.StyleType)
                    {
                        this.Style = new StyleType((ZalveZa.RdlReport.StyleType)item);
                    }
                }
            }
        }

        internal ZalveZa.RdlReport.MinorGridLinesType Create()
        {
            ZalveZa.RdlReport.MinorGridLinesType rdlMinorGridLinesType = new ZalveZa.RdlReport.MinorGridLinesType();
            // Always emits two items, the flag first and then the style; a missing style is
            // written as a null entry rather than left out.
            rdlMinorGridLinesType.Items = new object[] { this._ShowGridLines, this._Style==null?null:this._Style.Create() };

            return rdlMinorGridLinesType;
        }

        #region ISerializable 成员
        /// <summary>
        /// Reads back exactly the two keys written by GetObjectData; a missing key throws
        /// SerializationException.
        /// </summary>
        protected MinorGridLinesType(SerializationInfo info, StreamingContext context)
        {
            this._ShowGridLines = (bool)info.GetValue("ShowGridLines", typeof(bool));
            this._Style = (StyleType)info.GetValue("Style", typeof(StyleType));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ShowGridLines", this._ShowGridLines, typeof(bool));
            info.AddValue("Style", this._Style, typeof(StyleType));
        }
        #endregion
    }
}
