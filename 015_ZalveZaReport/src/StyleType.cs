/*
 * Holds one report item's style settings (colours, fonts, borders, padding, text layout and a
 * background image) as editable values that can be undone, converted to and from the
 * RdlReport.StyleType form, and serialized. The RdlReport constructor reads that form's parallel
 * Items and ItemsElementName arrays into the properties, and Create rebuilds those arrays in a
 * fixed order, so Copy is a round trip through both. Most setters log the change with
 * AddEvaluateUndoUnit before assigning it. Undo then writes the old value back through the string
 * indexer, which assigns fields without logging. Nested border and image objects get this object's
 * UndoEngine whenever they are assigned through their properties or the engine itself changes.
 */
using System;
using System.IO;
using System.Data;
using System.Runtime.Serialization;
using System.Web;
using System.Web.UI.WebControls;

namespace ZalveZa.Report
{
    /// <summary>
    /// Style settings for one report item. Strings and nested objects use null for "not set". Unit
    /// fields use Unit.Empty for the same thing, and Create turns both into null entries.
    /// </summary>
    [Serializable()]
    public class StyleType : ZalveZa.Report.UndoUnitItem, ISerializable
    { 
        /// <summary>
        /// The text members keep whatever string they are given. No setter checks the format, so
        /// any value read from a report is kept as it is.
        /// </summary>
        private System.String _BackgroundColor;

        private System.String _BackgroundGradientEndColor;

        private System.String _BackgroundGradientType;

        /// <summary>
        /// Null when the style has no background image. The indexer's BackgroundImage-* cases
        /// create one on their first write.
        /// </summary>
        private BackgroundImageType _BackgroundImage;

        /// <summary>
        /// Border colour held as a BorderColorStyleWidthType with Default, Left, Top, Right and
        /// Bottom parts. It is null until it is assigned or until a BorderColor-* key is written
        /// through the indexer.
        /// </summary>
        private BorderColorStyleWidthType _BorderColor;

        /// <summary>
        /// Same shape as _BorderColor, holding the line style for each side.
        /// </summary>
        private BorderColorStyleWidthType _BorderStyle;

        /// <summary>
        /// Same shape as _BorderColor, holding the width for each side.
        /// </summary>
        private BorderColorStyleWidthType _BorderWidth;

        private System.String _Calendar;

        private System.String _Color;

        private System.String _Direction;

        private System.String _FontFamily;

        /// <summary>
        /// Raw font size text behind both FontSize and FontSizeValue. The indexer, the undo log and
        /// serialization all refer to it by the key FontSize.
        /// </summary>
        private System.String _FontSizeValue;

        private System.String _FontStyle;

        private System.String _FontWeight;

        private System.String _Format;

        private System.String _Language;

        /// <summary>
        /// Unit is a struct, so this field and the four padding fields can never be null. Their
        /// default value equals Unit.Empty, which stands for "not set".
        /// </summary>
        private Unit _LineHeight;

        private System.String _NumeralLanguage;

        private System.String _NumeralVariant;

        private Unit _PaddingBottom;

        private Unit _PaddingLeft;

        private Unit _PaddingRight;

        private Unit _PaddingTop;

        private System.String _TextAlign;

        private System.String _TextDecoration;

        private System.String _UnicodeBiDi;

        private System.String _VerticalAlign;

        private System.String _WritingMode;

        /// <summary>
        /// Hands the new engine down to each nested border and image object that exists, so edits
        /// made on them are logged in the same history. Nested objects attached later receive the
        /// engine from their own property setters instead.
        /// </summary>
        public override UndoEngine UndoEngine
        {
            set 
            {
                base.UndoEngine = value;
                if (_BorderColor != null)
                {
                    _BorderColor.UndoEngine = base.UndoEngine;
                }
                if (_BackgroundImage != null)
                {
                    _BackgroundImage.UndoEngine = base.UndoEngine;
                }
                if (_BorderStyle != null)
                {
                    _BorderStyle.UndoEngine = base.UndoEngine;
                }
                if (_BorderWidth != null)
                {
                    _BorderWidth.UndoEngine = base.UndoEngine;
                }
            }
        }

        /// <summary>
        /// Restores the named member through the indexer rather than the property, because the
        /// indexer assigns fields directly and so the undo is not itself logged as a new change.
        /// The member name must be an indexer key: FontSizeValue logs under FontSize, which the
        /// indexer maps to _FontSizeValue. A name the indexer does not know is ignored.
        /// </summary>
        public override void Undo(ChangeAction action)
        {
            base.Undo(action);
            this[action.MemberName] = action.LastMember;
        }

        public string BackgroundColor 
        { 
            get 
            {
                return _BackgroundColor;
            }
            set 
            { 
                // The old value is handed to the undo log before the assignment overwrites it.
                // Undo later writes that old value back through the indexer under the same name.
                AddEvaluateUndoUnit("BackgroundColor", value, this._BackgroundColor);
                _BackgroundColor = value;
            }
        }

        public string BackgroundGradientEndColor 
        { 
            get 
            {
                return _BackgroundGradientEndColor;
            }
            // Assigns without calling AddEvaluateUndoUnit, so no undo step is logged for this
            // property. The same holds for BackgroundGradientType, Calendar, Direction, Language,
            // NumeralLanguage, NumeralVariant, UnicodeBiDi and WritingMode.
            set
            {
                _BackgroundGradientEndColor = value;
            } 
        }

        public string BackgroundGradientType 
        { 
            get 
            {
                return _BackgroundGradientType;
            }
            set
            {
                _BackgroundGradientType = value;
            } 
        }

        public BackgroundImageType BackgroundImage 
        { 
            get 
            {
                return _BackgroundImage;
            }
            set 
            { 
                // The previous object reference is logged as the old value, so undo deals with the
                // image as a whole rather than its individual parts. A new image that is not null
                // is given this object's UndoEngine so its own edits join the same history.
                // Assigning null only clears the field.
                AddEvaluateUndoUnit("BackgroundImage", value, this._BackgroundImage);
                _BackgroundImage = value;
                if (_BackgroundImage != null)
                {
                    _BackgroundImage.UndoEngine = base.UndoEngine;
                }
            }
        }

        public BorderColorStyleWidthType BorderColor 
        { 
            get 
            {
                return _BorderColor;
            }
            set 
            { 
                // Follows the BackgroundImage pattern: log the old reference, assign, then pass
                // the UndoEngine on if the new value is not null.
                AddEvaluateUndoUnit("BorderColor", value, this._BorderColor);
                _BorderColor = value;
                if (_BorderColor != null)
                {
                    _BorderColor.UndoEngine = base.UndoEngine;
                }
            }
        }

        public BorderColorStyleWidthType BorderStyle 
        { 
            get 
            {
                return _BorderStyle;
            }
            set 
            { 
                // Same pattern as BorderColor. BorderWidth below repeats it for the width object.
                AddEvaluateUndoUnit("BorderStyle", value, this._BorderStyle);
                _BorderStyle = value;
                if (_BorderStyle != null)
                {
                    _BorderStyle.UndoEngine = base.UndoEngine;
                }
            }
        }

        public BorderColorStyleWidthType BorderWidth 
        { 
            get 
            {
                return _BorderWidth;
            }
            set 
            { 
                AddEvaluateUndoUnit("BorderWidth", value, this._BorderWidth);
                _BorderWidth = value;
                if (_BorderWidth != null)
                {
                    _BorderWidth.UndoEngine = base.UndoEngine;
                }
            }
        }

        public string Calendar 
        { 
            get 
            {
                return _Calendar;
            }
            set
            {
                _Calendar = value;
            } 
        }

        public string Color 
        { 
            get 
            {
                return _Color;
            }
            set 
            { 
                AddEvaluateUndoUnit("Color", value, this._Color);
                _Color = value;
            }
        }

        public string Direction 
        { 
            get 
            {
                return _Direction;
            }
            set
            {
                _Direction = value;
            } 
        }

        public string FontFamily 
        { 
            get 
            {
                return _FontFamily;
            }
            set 
            { 
                AddEvaluateUndoUnit("FontFamily", value, this._FontFamily);
                _FontFamily = value;
            }
        }

        /// <summary>
        /// Parsed view of the stored font size text that never reports an unset size. For example,
        /// "12pt" gives 12pt, while null, empty or malformed text such as "abc" all give the 10pt
        /// default.
        /// </summary>
        public Unit FontSize 
        { 
            get 
            {
                Unit srcValue = Unit.Empty;
                // Any exception from Unit.Parse is swallowed here, leaving srcValue empty so that
                // the 10pt fallback below applies.
                try { srcValue = Unit.Parse(_FontSizeValue) ; } catch { }
                if (!srcValue.IsEmpty) return srcValue;
                return new Unit("10pt");
            }
            set 
            { 
                // Stores the Unit's text form, so a 14-point Unit becomes "14pt", and an empty
                // Unit clears the value to null. Unlike FontSizeValue, this setter logs no undo
                // step.
                _FontSizeValue = (value.IsEmpty? null : value.ToString()); 
            }
        }

        public string FontSizeValue
        {
            get
            {
                // An empty string is reported as null, so callers and Create see only null for "no
                // size".
                return (_FontSizeValue != "" ? _FontSizeValue : null);
            }
            set
            {
                // Logged under the key FontSize rather than FontSizeValue, because that is the
                // indexer key for _FontSizeValue. Undo relies on the two matching.
                AddEvaluateUndoUnit("FontSize", value, _FontSizeValue);
                _FontSizeValue = value;
            }
        }

        public string FontStyle 
        { 
            get 
            {
                return _FontStyle;
            }
            set 
            { 
                AddEvaluateUndoUnit("FontStyle", value, this._FontStyle);
                _FontStyle = value;
            }
        }

        public string FontWeight 
        { 
            get 
            {
                return _FontWeight;
            }
            set 
            { 
                AddEvaluateUndoUnit("FontWeight", value, this._FontWeight);
                _FontWeight = value;
            }
        }

        public string Format 
        { 
            get 
            {
                return _Format;
            }
            set 
            { 
                AddEvaluateUndoUnit("Format", value, this._Format);
                _Format = value;
            }
        }

        public string Language 
        { 
            get 
            {
                return _Language;
            }
            set
            {
                _Language = value;
            } 
        }

        /// <summary>
        /// Create writes a LineHeight entry only when this value is not IsEmpty. A typed zero such
        /// as 0pt is not empty, so it is still written out.
        /// </summary>
        public Unit LineHeight 
        { 
            get 
            {
                return _LineHeight;
            }
            set 
            { 
                AddEvaluateUndoUnit("LineHeight", value, this._LineHeight);
                _LineHeight = value;
            }
        }

        public string NumeralLanguage 
        { 
            get 
            {
                return _NumeralLanguage;
            }
            set
            {
                _NumeralLanguage = value;
            } 
        }

        public string NumeralVariant 
        { 
            get 
            {
                return _NumeralVariant;
            }
            set
            {
                _NumeralVariant = value;
            } 
        }

        public Unit PaddingBottom 
        { 
            get 
            {
                return _PaddingBottom;
            }
            set 
            { 
                // Padding changes are logged with the previous Unit as the old value. The
                // indexer's (Unit) cast later restores it on undo.
                AddEvaluateUndoUnit("PaddingBottom", value, this._PaddingBottom);
                _PaddingBottom = value;
            }
        }

        public Unit PaddingLeft 
        { 
            get 
            {
                return _PaddingLeft;
            }
            set 
            { 
                AddEvaluateUndoUnit("PaddingLeft", value, this._PaddingLeft);
                _PaddingLeft = value;
            }
        }

        public Unit PaddingRight 
        { 
            get 
            {
                return _PaddingRight;
            }
            set 
            { 
                AddEvaluateUndoUnit("PaddingRight", value, this._PaddingRight);
                _PaddingRight = value;
            }
        }

        public Unit PaddingTop 
        { 
            get 
            {
                return _PaddingTop;
            }
            set 
            { 
                AddEvaluateUndoUnit("PaddingTop", value, this._PaddingTop);
                _PaddingTop = value;
            }
        }

        public string TextAlign 
        { 
            get 
            {
                return _TextAlign;
            }
            set 
            { 
                AddEvaluateUndoUnit("TextAlign", value, this._TextAlign);
                _TextAlign = value;
            }
        }

        public string TextDecoration 
        { 
            get 
            {
                return _TextDecoration;
            }
            set 
            { 
                AddEvaluateUndoUnit("TextDecoration", value, this._TextDecoration);
                _TextDecoration = value;
            }
        }

        public string UnicodeBiDi 
        { 
            get 
            {
                return _UnicodeBiDi;
            }
            set
            {
                _UnicodeBiDi = value;
            } 
        }

        public string VerticalAlign 
        { 
            get 
            {
                return _VerticalAlign;
            }
            set 
            { 
                AddEvaluateUndoUnit("VerticalAlign", value, this._VerticalAlign);
                _VerticalAlign = value;
            }
        }

        public string WritingMode 
        { 
            get 
            {
                return _WritingMode;
            }
            set
            {
                _WritingMode = value;
            } 
        }

        /// <summary>
        /// Reads or writes a style value by member name, which Undo uses and any other caller may
        /// use. Plain names match the properties, except that FontSize stands for the raw
        /// _FontSizeValue string rather than the parsed Unit. Names of the form Part-Side reach
        /// into the nested border and image objects.
        /// </summary>
        public Object this[string name]
        {
            get
            {
                switch (name){
                case "BackgroundColor":return _BackgroundColor;
                case "BackgroundGradientEndColor":return _BackgroundGradientEndColor;
                case "BackgroundGradientType":return _BackgroundGradientType;
                case "BackgroundImage":return _BackgroundImage;
                case "BorderColor":return _BorderColor;
                case "BorderStyle":return _BorderStyle;
                case "BorderWidth":return _BorderWidth;
                case "Calendar":return _Calendar;
                case "Color":return _Color;
                case "Direction":return _Direction;
                case "FontFamily":return _FontFamily;
                case "FontSize":return _FontSizeValue;
                case "FontStyle":return _FontStyle;
                case "FontWeight":return _FontWeight;
                case "Format":return _Format;
                case "Language":return _Language;
                case "LineHeight":return _LineHeight;
                case "NumeralLanguage":return _NumeralLanguage;
                case "NumeralVariant":return _NumeralVariant;
                case "PaddingBottom":return _PaddingBottom;
                case "PaddingLeft":return _PaddingLeft;
                case "PaddingRight":return _PaddingRight;
                case "PaddingTop":return _PaddingTop;
                case "TextAlign":return _TextAlign;
                case "TextDecoration":return _TextDecoration;
                case "UnicodeBiDi":return _UnicodeBiDi;
                case "VerticalAlign":return _VerticalAlign;
                case "WritingMode":return _WritingMode;
                
                // Reading one part of a missing border or image object yields null instead of
                // creating that object, so reads never change the style. Unknown names also read
                // as null.
                case "BorderColor-Default":
                    return _BorderColor == null? null : _BorderColor.Default;
                case "BorderColor-Left":
                    return _BorderColor == null? null : _BorderColor.Left;
                case "BorderColor-Top":
                    return _BorderColor == null? null : _BorderColor.Top;
                case "BorderColor-Right":
                    return _BorderColor == null? null : _BorderColor.Right;
                case "BorderColor-Bottom":
                    return _BorderColor == null? null : _BorderColor.Bottom;
                case "BorderStyle-Default":
                    return _BorderStyle == null? null : _BorderStyle.Default;
                case "BorderStyle-Left":
                    return _BorderStyle == null? null : _BorderStyle.Left;
                case "BorderStyle-Top":
                    return _BorderStyle == null? null : _BorderStyle.Top;
                case "BorderStyle-Right":
                    return _BorderStyle == null? null : _BorderStyle.Right;
                case "BorderStyle-Bottom":
                    return _BorderStyle == null? null : _BorderStyle.Bottom;
                case "BorderWidth-Default":
                    return _BorderWidth == null? null : _BorderWidth.Default;
                case "BorderWidth-Left":
                    return _BorderWidth == null? null : _BorderWidth.Left;
                case "BorderWidth-Top":
                    return _BorderWidth == null? null : _BorderWidth.Top;
                case "BorderWidth-Right":
                    return _BorderWidth == null? null : _BorderWidth.Right;
                case "BorderWidth-Bottom":
                    return _BorderWidth == null? null : _BorderWidth.Bottom;
                case "BackgroundImage-Source":
                    return _BackgroundImage == null? null : _BackgroundImage.Source;
                case "BackgroundImage-Value":
                    return _BackgroundImage == null? null : _BackgroundImage.Value;
                case "BackgroundImage-MIMEType":
                    return _BackgroundImage == null? null : _BackgroundImage.MIMEType;
                case "BackgroundImage-BackgroundRepeat":
                    return _BackgroundImage == null? null : _BackgroundImage.BackgroundRepeat;
                default:
                    return null;
                }
            }
            // Writes fields directly, so no undo step is logged. Whole BackgroundImage or Border*
            // objects assigned here do not receive the UndoEngine. Each cast needs the matching
            // runtime type: a string for text members and a Unit for padding and line height,
            // where a null value cannot be unboxed and throws. A name that matches no case is
            // ignored.
            set
            {
                switch (name){
                case "BackgroundColor":_BackgroundColor = (System.String)(value);break;
                case "BackgroundGradientEndColor":_BackgroundGradientEndColor = (System.String)(value);break;
                case "BackgroundGradientType":_BackgroundGradientType = (System.String)(value);break;
                case "BackgroundImage":_BackgroundImage = (BackgroundImageType)(value);break;
                case "BorderColor":_BorderColor = (BorderColorStyleWidthType)(value);break;
                case "BorderStyle":_BorderStyle = (BorderColorStyleWidthType)(value);break;
                case "BorderWidth":_BorderWidth = (BorderColorStyleWidthType)(value);break;
                case "Calendar":_Calendar = (System.String)(value);break;
                case "Color":_Color = (System.String)(value);break;
                case "Direction":_Direction = (System.String)(value);break;
                case "FontFamily":_FontFamily = (System.String)(value);break;
                case "FontSize":_FontSizeValue = (System.String)(value);break;
                case "FontStyle":_FontStyle = (System.String)(value);break;
                case "FontWeight":_FontWeight = (System.String)(value);break;
                case "Format":_Format = (System.String)(value);break;
                case "Language":_Language = (System.String)(value);break;
                case "LineHeight":_LineHeight = (Unit)(value);break;
                case "NumeralLanguage":_NumeralLanguage = (System.String)(value);break;
                case "NumeralVariant":_NumeralVariant = (System.String)(value);break;
                case "PaddingBottom":_PaddingBottom = (Unit)(value);break;
                case "PaddingLeft":_PaddingLeft = (Unit)(value);break;
                case "PaddingRight":_PaddingRight = (Unit)(value);break;
                case "PaddingTop":_PaddingTop = (Unit)(value);break;
                case "TextAlign":_TextAlign = (System.String)(value);break;
                case "TextDecoration":_TextDecoration = (System.String)(value);break;
                case "UnicodeBiDi":_UnicodeBiDi = (System.String)(value);break;
                case "VerticalAlign":_VerticalAlign = (System.String)(value);break;
                case "WritingMode":_WritingMode = (System.String)(value);break;
                
                // A write to one part of a missing border first creates an empty
                // BorderColorStyleWidthType. So setting BorderColor-Left alone yields an object
                // whose other parts keep that new object's initial values.
                case "BorderColor-Default":
                    if (_BorderColor == null) _BorderColor = new BorderColorStyleWidthType();
                    _BorderColor.Default = (System.String)(value);
                    break;
                case "BorderColor-Left":
                    if (_BorderColor == null) _BorderColor = new BorderColorStyleWidthType();
                    _BorderColor.Left = (System.String)(value);
                    break;
                case "BorderColor-Top":
                    if (_BorderColor == null) _BorderColor = new BorderColorStyleWidthType();
                    _BorderColor.Top = (System.String)(value);
                    break;
                case "BorderColor-Right":
                    if (_BorderColor == null) _BorderColor = new BorderColorStyleWidthType();
                    _BorderColor.Right = (System.String)(value);
                    break;
                case "BorderColor-Bottom":
                    if (_BorderColor == null) _BorderColor = new BorderColorStyleWidthType();
                    _BorderColor.Bottom = (System.String)(value);
                    break;
                case "BorderStyle-Default":
                    if (_BorderStyle == null) _BorderStyle = new BorderColorStyleWidthType();
                    _BorderStyle.Default = (System.String)(value);
                    break;
                case "BorderStyle-Left":
                    if (_BorderStyle == null) _BorderStyle = new BorderColorStyleWidthType();
                    _BorderStyle.Left = (System.String)(value);
                    break;
                case "BorderStyle-Top":
                    if (_BorderStyle == null) _BorderStyle = new BorderColorStyleWidthType();
                    _BorderStyle.Top = (System.String)(value);
                    break;
                case "BorderStyle-Right":
                    if (_BorderStyle == null) _BorderStyle = new BorderColorStyleWidthType();
                    _BorderStyle.Right = (System.String)(value);
                    break;
                case "BorderStyle-Bottom":
                    if (_BorderStyle == null) _BorderStyle = new BorderColorStyleWidthType();
                    _BorderStyle.Bottom = (System.String)(value);
                    break;
                case "BorderWidth-Default":
                    if (_BorderWidth == null) _BorderWidth = new BorderColorStyleWidthType();
                    _BorderWidth.Default = (System.String)(value);
                    break;
                case "BorderWidth-Left":
                    if (_BorderWidth == null) _BorderWidth = new BorderColorStyleWidthType();
                    _BorderWidth.Left = (System.String)(value);
                    break;
                case "BorderWidth-Top":
                    if (_BorderWidth == null) _BorderWidth = new BorderColorStyleWidthType();
                    _BorderWidth.Top = (System.String)(value);
                    break;
                case "BorderWidth-Right":
                    if (_BorderWidth == null) _BorderWidth = new BorderColorStyleWidthType();
                    _BorderWidth.Right = (System.String)(value);
                    break;
                case "BorderWidth-Bottom":
                    if (_BorderWidth == null) _BorderWidth = new BorderColorStyleWidthType();
                    _BorderWidth.Bottom = (System.String)(value);
                    break;
                // Unlike the other background image parts, Source is cast to
                // BackgroundImageTypeSource rather than to string.
                case "BackgroundImage-Source":
                    if (_BackgroundImage == null) _BackgroundImage = new BackgroundImageType();
                    _BackgroundImage.Source = (BackgroundImageTypeSource)(value);
                    break;
                case "BackgroundImage-Value":
                    if (_BackgroundImage == null) _BackgroundImage = new BackgroundImageType();
                    _BackgroundImage.Value = (System.String)(value);
                    break;
                case "BackgroundImage-MIMEType":
                    if (_BackgroundImage == null) _BackgroundImage = new BackgroundImageType();
                    _BackgroundImage.MIMEType = (System.String)(value);
                    break;
                case "BackgroundImage-BackgroundRepeat":
                    if (_BackgroundImage == null) _BackgroundImage = new BackgroundImageType();
                    _BackgroundImage.BackgroundRepeat = (System.String)(value);
                    break;
                }
            }
        }

        /// <summary>
        /// Passes null to the RdlReport constructor, which skips its load loop and leaves every
        /// member unset.
        /// </summary>
        public StyleType() : this(null)
        {
        }

        /// <summary>
        /// Duplicates the style by writing it out with Create and reading it back through the
        /// RdlReport constructor. Nested border and image objects are therefore rebuilt as new
        /// wrappers rather than shared with the source style.
        /// </summary>
        public StyleType Copy()
        {
            RdlReport.StyleType srcStyleType = Create();
            return new StyleType(srcStyleType);
        }

        public StyleType(RdlReport.StyleType rdlStyleType)
        {
            // Serializing is raised for the whole load and lowered at the end. The values still
            // pass through the public setters, including their AddEvaluateUndoUnit calls.
            Serializing = true;
            // Items and ItemsElementName are parallel arrays: entry i of Items holds the value
            // whose kind is named at index i. The loop length comes from ItemsElementName, so both
            // arrays are expected to have the same length.
            if (rdlStyleType != null && rdlStyleType.Items != null)
            {
                for (int i = 0; i < rdlStyleType.ItemsElementName.Length; i++)
                {
                    // Each entry is taken as an object and cast below to the type its kind
                    // requires. A mismatch throws InvalidCastException.
                    object _rdlStyleType = ((object[])rdlStyleType.Items)[i];
                    switch (rdlStyleType.ItemsElementName[i])
                    {
                        // Entries of kind Item are skipped and leave nothing in this object.
                        case RdlReport.ItemsChoiceType5.Item:
                            break;
                        case RdlReport.ItemsChoiceType5.BackgroundColor:
                        BackgroundColor = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.BackgroundGradientEndColor:
                        BackgroundGradientEndColor = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.BackgroundGradientType:
                        BackgroundGradientType = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.BackgroundImage:
                        // Nested Rdl objects are wrapped in new objects of this library's types.
                        // The property setters then pass the UndoEngine on to them.
                        BackgroundImage = new BackgroundImageType((RdlReport.BackgroundImageType)_rdlStyleType);
                            break;
                        case RdlReport.ItemsChoiceType5.BorderColor:
                        BorderColor = new BorderColorStyleWidthType((RdlReport.BorderColorStyleWidthType)_rdlStyleType);
                            break;
                        case RdlReport.ItemsChoiceType5.BorderStyle:
                        BorderStyle = new BorderColorStyleWidthType((RdlReport.BorderColorStyleWidthType)_rdlStyleType);
                            break;
                        case RdlReport.ItemsChoiceType5.BorderWidth:
                        BorderWidth = new BorderColorStyleWidthType((RdlReport.BorderColorStyleWidthType)_rdlStyleType);
                            break;
                        case RdlReport.ItemsChoiceType5.Calendar:
                        Calendar = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.Color:
                        Color = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.Direction:
                        Direction = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.FontFamily:
                        FontFamily = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.FontSize:
                        // The font size is kept as text through FontSizeValue and is not parsed
                        // here. Malformed text is therefore kept, and only falls back to 10pt when
                        // FontSize is read.
                        FontSizeValue = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.FontStyle:
                        FontStyle = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.FontWeight:
                        FontWeight = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.Format:
                        Format = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.Language:
                        Language = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.LineHeight:
                        // Lengths such as "2pt" are parsed by the Unit constructor, which throws
                        // on text it cannot read, unlike the forgiving FontSize getter.
                        LineHeight = new Unit((string)_rdlStyleType);
                            break;
                        case RdlReport.ItemsChoiceType5.NumeralLanguage:
                        NumeralLanguage = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.NumeralVariant:
                        NumeralVariant = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.PaddingBottom:
                        PaddingBottom = new Unit((string)_rdlStyleType);
                            break;
                        case RdlReport.ItemsChoiceType5.PaddingLeft:
                        PaddingLeft = new Unit((string)_rdlStyleType);
                            break;
                        case RdlReport.ItemsChoiceType5.PaddingRight:
                        PaddingRight = new Unit((string)_rdlStyleType);
                            break;
                        case RdlReport.ItemsChoiceType5.PaddingTop:
                        PaddingTop = new Unit((string)_rdlStyleType);
                            break;
                        case RdlReport.ItemsChoiceType5.TextAlign:
                        TextAlign = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.TextDecoration:
                        TextDecoration = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.UnicodeBiDi:
                        UnicodeBiDi = (string)_rdlStyleType;
                            break;
                        case RdlReport.ItemsChoiceType5.VerticalAlign:
                        VerticalAlign = (string)_rdlStyleType;
                            break; 
                        case RdlReport.ItemsChoiceType5.WritingMode:
                        WritingMode = (string)_rdlStyleType;
                        break; 
                    }
                }
            }
            Serializing = false;
        }

        /// <summary>
        /// Builds the RdlReport form with one entry for each of the 28 members, writing unset
        /// members as null entries rather than leaving them out. Index i of Items must line up with
        /// index i of ItemsElementName, so a member added to one list must go in the same position
        /// in the other.
        /// </summary>
        internal RdlReport.StyleType Create()
        {
            RdlReport.StyleType rdlStyleType = new RdlReport.StyleType();
            // Unit members are written as text, so a PaddingLeft of 2pt becomes "2pt". An empty
            // Unit, and a null or empty font size, become null.
            rdlStyleType.Items = new object[] {
                this.BackgroundColor,
                this.BackgroundGradientEndColor,
                this.BackgroundGradientType,
                _BackgroundImage == null? null: _BackgroundImage.Create(),
                BorderColor == null? null: BorderColor.Create(),
                BorderStyle == null? null: BorderStyle.Create(),
                BorderWidth == null? null: BorderWidth.Create(),
                this.Calendar,
                this.Color,
                this.Direction,
                this.FontFamily,
                FontSizeValue == null || FontSizeValue == ""? null: this.FontSizeValue,
                this.FontStyle,
                this.FontWeight,
                this.Format,
                this.Language,
                this.LineHeight.IsEmpty? null: this.LineHeight.ToString(),
                this.NumeralLanguage,
                this.NumeralVariant,
                this.PaddingBottom.IsEmpty? null: this.PaddingBottom.ToString(),
                this.PaddingLeft.IsEmpty? null: this.PaddingLeft.ToString(),
                this.PaddingRight.IsEmpty? null: this.PaddingRight.ToString(),
                this.PaddingTop.IsEmpty? null: this.PaddingTop.ToString(),
                this.TextAlign,
                this.TextDecoration,
                this.UnicodeBiDi,
                this.VerticalAlign,
                this.WritingMode};
                // The kinds listed here name the values above, position by position, starting with
                // BackgroundColor at index 0 and ending with WritingMode at index 27.
                rdlStyleType.ItemsElementName = new RdlReport.ItemsChoiceType5[] {
                RdlReport.ItemsChoiceType5.BackgroundColor,
                RdlReport.ItemsChoiceType5.BackgroundGradientEndColor,
                RdlReport.ItemsChoiceType5.BackgroundGradientType,
                RdlReport.ItemsChoiceType5.BackgroundImage,
                RdlReport.ItemsChoiceType5.BorderColor,
                RdlReport.ItemsChoiceType5.BorderStyle,
                RdlReport.ItemsChoiceType5.BorderWidth,
                RdlReport.ItemsChoiceType5.Calendar,
                RdlReport.ItemsChoiceType5.Color,
                RdlReport.ItemsChoiceType5.Direction,
                RdlReport.ItemsChoiceType5.FontFamily,
                RdlReport.ItemsChoiceType5.FontSize,
                RdlReport.ItemsChoiceType5.FontStyle,
                RdlReport.ItemsChoiceType5.FontWeight,
                RdlReport.ItemsChoiceType5.Format,
                RdlReport.ItemsChoiceType5.Language,
                RdlReport.ItemsChoiceType5.LineHeight,
                RdlReport.ItemsChoiceType5.NumeralLanguage,
                RdlReport.ItemsChoiceType5.NumeralVariant,
                RdlReport.ItemsChoiceType5.PaddingBottom,
                RdlReport.ItemsChoiceType5.PaddingLeft,
                RdlReport.ItemsChoiceType5.PaddingRight,
                RdlReport.ItemsChoiceType5.PaddingTop,
                RdlReport.ItemsChoiceType5.TextAlign,
                RdlReport.ItemsChoiceType5.TextDecoration,
                RdlReport.ItemsChoiceType5.UnicodeBiDi,
                RdlReport.ItemsChoiceType5.VerticalAlign,
                RdlReport.ItemsChoiceType5.WritingMode};
                return rdlStyleType;
        }

        /// <summary>
        /// Reads each field straight from the stream by the keys GetObjectData writes, bypassing
        /// the setters. So no undo steps are logged, and nested objects get no UndoEngine until one
        /// is next assigned. A missing key makes GetValue throw, except for FontSize.
        /// </summary>
        protected StyleType(SerializationInfo info, StreamingContext context)
        {
            Serializing = true;
            _BackgroundColor = (System.String)info.GetValue("BackgroundColor", typeof(System.String));
            _BackgroundGradientEndColor = (System.String)info.GetValue("BackgroundGradientEndColor", typeof(System.String));
            _BackgroundGradientType = (System.String)info.GetValue("BackgroundGradientType", typeof(System.String));
            _BackgroundImage = (BackgroundImageType)info.GetValue("BackgroundImage", typeof(BackgroundImageType));
            _BorderColor = (BorderColorStyleWidthType)info.GetValue("BorderColor", typeof(BorderColorStyleWidthType));
            _BorderStyle = (BorderColorStyleWidthType)info.GetValue("BorderStyle", typeof(BorderColorStyleWidthType));
            _BorderWidth = (BorderColorStyleWidthType)info.GetValue("BorderWidth", typeof(BorderColorStyleWidthType));
            _Calendar = (System.String)info.GetValue("Calendar", typeof(System.String));
            _Color = (System.String)info.GetValue("Color", typeof(System.String));
            _Direction = (System.String)info.GetValue("Direction", typeof(System.String));
            _FontFamily = (System.String)info.GetValue("FontFamily", typeof(System.String));
            // FontSize is first read as a string. If that throws, it is read again as a Unit and
            // stored through the FontSize setter, which turns it into text such as "12pt". If both
            // attempts fail, the size stays null and the getter reports 10pt.
            try
            {
            _FontSizeValue = (System.String)info.GetValue("FontSize", typeof(System.String));
            }
            catch
            {
                try
                {
                    FontSize = (Unit)info.GetValue("FontSize", typeof(Unit));
                }
                catch
                {
                }
            }
            _FontStyle = (System.String)info.GetValue("FontStyle", typeof(System.String));
            _FontWeight = (System.String)info.GetValue("FontWeight", typeof(System.String));
            _Format = (System.String)info.GetValue("Format", typeof(System.String));
            _Language = (System.String)info.GetValue("Language", typeof(System.String));
            _LineHeight = (Unit)info.GetValue("LineHeight", typeof(Unit));
            _NumeralLanguage = (System.String)info.GetValue("NumeralLanguage", typeof(System.String));
            _NumeralVariant = (System.String)info.GetValue("NumeralVariant", typeof(System.String));
            _PaddingBottom = (Unit)info.GetValue("PaddingBottom", typeof(Unit));
            _PaddingLeft = (Unit)info.GetValue("PaddingLeft", typeof(Unit));
            _PaddingRight = (Unit)info.GetValue("PaddingRight", typeof(Unit));
            _PaddingTop = (Unit)info.GetValue("PaddingTop", typeof(Unit));
            _TextAlign = (System.String)info.GetValue("TextAlign", typeof(System.String));
            _TextDecoration = (System.String)info.GetValue("TextDecoration", typeof(System.String));
            _UnicodeBiDi = (System.String)info.GetValue("UnicodeBiDi", typeof(System.String));
            _VerticalAlign = (System.String)info.GetValue("VerticalAlign", typeof(System.String));
            _WritingMode = (System.String)info.GetValue("WritingMode", typeof(System.String));
            Serializing = false;
        }

        /// <summary>
        /// Writes every field under the same key the deserializing constructor reads, so the two
        /// lists must be kept in step. The font size always goes out as its string form under
        /// FontSize, which is the first form the constructor tries.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("BackgroundColor", this._BackgroundColor, typeof(System.String));
            info.AddValue("BackgroundGradientEndColor", this._BackgroundGradientEndColor, typeof(System.String));
            info.AddValue("BackgroundGradientType", this._BackgroundGradientType, typeof(System.String));
            info.AddValue("BackgroundImage", this._BackgroundImage, typeof(BackgroundImageType));
            info.AddValue("BorderColor", this._BorderColor, typeof(BorderColorStyleWidthType));
            info.AddValue("BorderStyle", this._BorderStyle, typeof(BorderColorStyleWidthType));
            info.AddValue("BorderWidth", this._BorderWidth, typeof(BorderColorStyleWidthType));
            info.AddValue("Calendar", this._Calendar, typeof(System.String));
            info.AddValue("Color", this._Color, typeof(System.String));
            info.AddValue("Direction", this._Direction, typeof(System.String));
            info.AddValue("FontFamily", this._FontFamily, typeof(System.String));
            info.AddValue("FontSize", this._FontSizeValue, typeof(System.String));
            info.AddValue("FontStyle", this._FontStyle, typeof(System.String));
            info.AddValue("FontWeight", this._FontWeight, typeof(System.String));
            info.AddValue("Format", this._Format, typeof(System.String));
            info.AddValue("Language", this._Language, typeof(System.String));
            info.AddValue("LineHeight", this._LineHeight, typeof(Unit));
            info.AddValue("NumeralLanguage", this._NumeralLanguage, typeof(System.String));
            info.AddValue("NumeralVariant", this._NumeralVariant, typeof(System.String));
            info.AddValue("PaddingBottom", this._PaddingBottom, typeof(Unit));
            info.AddValue("PaddingLeft", this._PaddingLeft, typeof(Unit));
            info.AddValue("PaddingRight", this._PaddingRight, typeof(Unit));
            info.AddValue("PaddingTop", this._PaddingTop, typeof(Unit));
            info.AddValue("TextAlign", this._TextAlign, typeof(System.String));
            info.AddValue("TextDecoration", this._TextDecoration, typeof(System.String));
            info.AddValue("UnicodeBiDi", this._UnicodeBiDi, typeof(System.String));
            info.AddValue("VerticalAlign", this._VerticalAlign, typeof(System.String));
            info.AddValue("WritingMode", this._WritingMode, typeof(System.String));
        }

        /// <summary>
        /// The body is empty, so calling this leaves the style unchanged. DeChinesize below has an
        /// empty body as well.
        /// </summary>
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
        }
    }
}
