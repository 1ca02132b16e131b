/*
 * An input editor based on TSEditor that adds a subject class ID and its caption to the parameters
 * of its prompt, and colors its caption by editing style. It also stores a parameter name, an
 * edited flag and an edited time. The style setter and the CaculateCanEdit setter both write
 * CaptionForeColor, so whichever runs last decides the color.
 */
using System.Windows.Forms;using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.Enums;
namespace ZalveZa.UIBase_Perm.Controls
{
    /// <summary>
    /// 输入框-基础控件库
    /// </summary>
    public class ITSEditorNew : TSEditor
    {
        private System.ComponentModel.IContainer components = null;

        public ITSEditorNew()
        {
            InitializeComponent();
            // Sets the field directly rather than the property, so the constructor does not change
            // CaptionForeColor.
            _TSEditorStyle = EditorStyle.DefaultStyle;
        }

        #region

        private Int32 _fTVNCodeClassID = 0;
        /// <summary>
        /// 科目类ID
        /// </summary>
        public Int32 fTVNCodeClassID
        {
            get
            {
                return _fTVNCodeClassID;
            }
            set { _fTVNCodeClassID = value; }
        }

        
        /// <summary>Whether the prompt's manage button shows (RP's payment filter sets it); the files show no more of it.</summary>
        public bool PopupManageButtonVisible { get; set; }

        // The parameter an editor of CM's bill parameter panel edits (its key in the panel), and when it was last edited.
        public string ParamName { get; set; }
        public bool IsEdited { get; set; }
        public DateTime EditedTime { get; set; }

        private bool _CaculateCanEdit = false;
        public bool CaculateCanEdit
        {
            get
            {
                return _CaculateCanEdit;
            }
            set
            {
                _CaculateCanEdit = value;
                // Only true changes the color, to blue; setting false leaves the caption's current
                // color in place.
                if (value)
                {
                    this.CaptionForeColor = Color.Blue;
                }
            }
        }




        /// <summary>
        /// 参照控件的风格
        /// </summary>
        /// 
        private EditorStyle _TSEditorStyle;
        public EditorStyle TSEditorStyle
        {
            get
            {
                return _TSEditorStyle;
            }
            set
            {
                // CaculateCanEdit gives blue, DefaultStyle black and ParmTypeError red; any other
                // style value is stored without changing the color.
                _TSEditorStyle = value;
                if (_TSEditorStyle == EditorStyle.CaculateCanEdit)
                {
                    this.CaptionForeColor = Color.Blue;
                }
                else if (_TSEditorStyle == EditorStyle.DefaultStyle)
                {
                    this.CaptionForeColor = Color.Black;
                }
                else if (_TSEditorStyle == EditorStyle.ParmTypeError)
                {
                    this.CaptionForeColor = Color.Red;
                }
            }
        }

        #endregion 
        protected override void OnPromptParmsNeed(PromptParmsNeedArgs e)
        {
            // Base parameters are filled first, so the two entries below override any same-named
            // ones it sets.
            base.OnPromptParmsNeed(e);

            // PageParms must be a Dictionary<string, string>, otherwise the cast throws. Each key
            // is overwritten when present and added otherwise, so repeated prompts never hit Add's
            // duplicate-key exception; e.g. an ID of 12 is sent as "12".
            if (((Dictionary<string, string>)e.PageParms).ContainsKey("fTVNCodeClassID") == true)
            {
                ((Dictionary<string, string>)e.PageParms)["fTVNCodeClassID"] = fTVNCodeClassID.ToString();
            }
            else
            {
                ((Dictionary<string, string>)e.PageParms).Add("fTVNCodeClassID", fTVNCodeClassID.ToString());
            }

            if (((Dictionary<string, string>)e.PageParms).ContainsKey("EditorCaption") == true)
            {
                ((Dictionary<string, string>)e.PageParms)["EditorCaption"] = (string)this.Caption;
            }
            else
            {
                ((Dictionary<string, string>)e.PageParms).Add("EditorCaption", (string)this.Caption);
            }

        }
        /// <summary>
        /// 释放掉这些资源.
        /// </summary>
        /// <param name="disposing">true-释放;false-不释放.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
     
    }
}
