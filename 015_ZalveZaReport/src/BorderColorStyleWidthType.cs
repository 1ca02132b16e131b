/*
 * Holds the five border strings of a report element (bottom, default, left, right and top) and
 * moves them between this editable form and the ZalveZa.RdlReport counterpart: the constructor
 * reads a choice-tagged item array, and Create builds one back. Each property setter passes the
 * member name, new value and old value to AddEvaluateUndoUnit, and Undo restores a field by
 * matching that same name string. ISerializable support writes and reads the backing fields under
 * fixed entry names, so both sides must use the same names.
 */
using System;
using ZalveZa.RdlReport;

using System.Runtime.Serialization;

namespace ZalveZa.Report
{
    /// <summary>
    /// The protected deserialization constructor and GetObjectData together let binary
    /// serialization round-trip the five strings without going through the property setters.
    /// </summary>
    [Serializable]
    public class BorderColorStyleWidthType : UndoUnitItem, ISerializable
    {
        ///<summary>
        /// <para>
        /// Border color.
        /// </para>        
        ///</summary>
        private string _Bottom;
        public string Bottom // System.String 
        {
            get
            {
                return this._Bottom;
            }
            set
            {
                // The old value is passed before the field is overwritten; reversing these two
                // lines would hand the new value to the undo unit as both the new and the previous
                // value.
                this.AddEvaluateUndoUnit("Bottom", value, this._Bottom);
                this._Bottom = value;
            }
        }
        ///<summary>
        /// <para>
        /// Border color for all sides of the object. If one or more specific sides was also specified, the specific value is used for the side.
        /// </para>        
        ///</summary>
        private string _Default;
        public string Default // System.String 
        {
            get
            {
                return this._Default;
            }
            set
            {
                this.AddEvaluateUndoUnit("Default", value, this._Default);
                this._Default = value;
            }
        }
        ///<summary>
        /// <para>
        /// Border color.
        /// </para>        
        ///</summary>
        private string _Left;
        public string Left // System.String 
        {
            get
            {
                return this._Left;
            }
            set
            {
                this.AddEvaluateUndoUnit("Left", value, this._Left);
                this._Left = value;
            }
        }
        ///<summary>
        /// <para>
        /// Border color.
        /// </para>        
        ///</summary>
        private string _Right;
        public string Right // System.String 
        {
            get
            {
                return this._Right;
            }
            set
            {
                this.AddEvaluateUndoUnit("Right", value, this._Right);
                this._Right = value;
            }
        }
        ///<summary>
        /// <para>
        /// Border color.
        /// </para>        
        ///</summary>
        private string _Top;
        public string Top // System.String 
        {
            get
            {
                return this._Top;
            }
            set
            {
                this.AddEvaluateUndoUnit("Top", value, this._Top);
                this._Top = value;
            }
        }

        public override void Undo(ChangeAction action)
        {
            // Fields are assigned directly rather than through the setters, so restoring a value
            // does not record a fresh undo unit. A member name not listed here leaves every field
            // unchanged.
            base.Undo(action);
            switch (action.MemberName)
            {
                case "Bottom":
                    this._Bottom = (string)action.LastMember;
                    break;
                case "Default":
                    this._Default = (string)action.LastMember;
                    break;
                case "Left":
                    this._Left = (string)action.LastMember;
                    break;
                case "Right":
                    this._Right = (string)action.LastMember;
                    break;
                case "Top":
                    this._Top = (string)action.LastMember;
                    break;
            }
        }


        /// <summary>
        /// Creates a new BorderColorStyleWidthType instance
        /// </summary>
        public BorderColorStyleWidthType()
            : this(null)
        {
        }

        /// <summary>
        /// Creates a new BorderColorStyleWidthType instance and initializes it with values from a WebControlReport.BorderColorStyleWidthType object
        /// </summary>
        /// <param name="rdlBorderColorStyleWidthType">A BorderColorStyleWidthType object used to initialize this object</param>
        public BorderColorStyleWidthType(ZalveZa.RdlReport.BorderColorStyleWidthType rdlBorderColorStyleWidthType)
        {
            // initialize the object
            this._Created = false;
            // With a null source or null Items, all five strings stay null. Items and
            // ItemsElementName are read as parallel arrays, so the name at index ir says which
            // property the item at index ir fills.
            if (rdlBorderColorStyleWidthType != null && rdlBorderColorStyleWidthType.Items != null)
            {
                for (int ir = 0; ir < rdlBorderColorStyleWidthType.ItemsElementName.Length; ir++)
                {
                    object item = ((object[])rdlBorderColorStyleWidthType.Items)[ir];
                    switch (rdlBorderColorStyleWidthType.ItemsElementName[ir])
                    {
                        // ID entries carry nothing this class keeps, so they are skipped.
                        case ItemsChoiceType3.ID:
                            continue;
                        case ItemsChoiceType3.Bottom:
                            // Values are assigned through the properties, so AddEvaluateUndoUnit
                            // runs for each loaded item while _Created is still false.
                            this.Bottom = (string)item;
                            break;
                        case ItemsChoiceType3.Default:
                            this.Default = (string)item;
                            break;
                        case ItemsChoiceType3.Left:
                            this.Left = (string)item;
                            break;
                        case ItemsChoiceType3.Right:
                            this.Right = (string)item;
                            break;
                        case ItemsChoiceType3.Top:
                            this.Top = (string)item;
                            break;
                    }
                }
            }

            // turn on the dirty flag
            this._Created = true;
        }

        /// <summary>
        /// Retrieves a WebControlReport.BorderColorStyleWidthType object that has the same values as this object
        /// </summary>
        /// <returns>A WebControlReport.BorderColorStyleWidthType object initialized with the same settings as this object</returns>
        internal ZalveZa.RdlReport.BorderColorStyleWidthType Create()
        {
            ZalveZa.RdlReport.BorderColorStyleWidthType rdlBorderColorStyleWidthType = new ZalveZa.RdlReport.BorderColorStyleWidthType();
            // Every slot is written, null values included. For example, with only Default set to
            // "Black", Items becomes {null, "Black", null, null, null}, and index 1 lines up with
            // ItemsChoiceType3.Default below.
            rdlBorderColorStyleWidthType.Items = new object[]  { 
			Bottom, 
			Default, 
			Left, 
			Right, 
			Top
			};
            // The order here must match the Items array above, entry for entry; swapping one list
            // without the other would tag each value with the wrong side.
            rdlBorderColorStyleWidthType.ItemsElementName = new ItemsChoiceType3[]  { 
			ItemsChoiceType3.Bottom, 
			ItemsChoiceType3.Default, 
			ItemsChoiceType3.Left, 
			ItemsChoiceType3.Right, 
			ItemsChoiceType3.Top
			};
            return rdlBorderColorStyleWidthType;
        }

        // Special constructor used for deserialization
        protected BorderColorStyleWidthType(SerializationInfo info, StreamingContext context)
        {
            // Serializing is raised for the whole block of field reads and lowered once all five
            // are restored.
            Serializing = true;

            // The key names must match those written in GetObjectData; SerializationInfo.GetValue
            // throws when an entry is absent.
            this._Bottom = (string)info.GetValue("Bottom", typeof(string));
            this._Default = (string)info.GetValue("Default", typeof(string));
            this._Left = (string)info.GetValue("Left", typeof(string));
            this._Right = (string)info.GetValue("Right", typeof(string));
            this._Top = (string)info.GetValue("Top", typeof(string));

            Serializing = false;
        }

        /// <summary>
        /// The backing fields are written rather than the properties, under the same five names
        /// that the protected constructor reads back.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Bottom", _Bottom, typeof(string));
            info.AddValue("Default", _Default, typeof(string));
            info.AddValue("Left", _Left, typeof(string));
            info.AddValue("Right", _Right, typeof(string));
            info.AddValue("Top", _Top, typeof(string));
        }
    }
}
