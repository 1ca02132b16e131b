/*
 * An editor control that keeps a class ID and, whenever page parameters are requested, writes that
 * ID and its caption into the parameter dictionary, replacing any earlier entries under the same
 * keys.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace k
{
    partial class af : ZalveZa.Controls.TSEditor
    {

        public af()
        {
            u.ba.ytt();
            // gyi runs before InitializeComponent, so components is still null at that point.
            gyi(this);
            InitializeComponent();
        }

        private int classId;

        public int fTVNCodeClassID
        {
            get { return classId; }
            set { classId = value; }
        }

        protected override void OnPromptParmsNeed(ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            base.OnPromptParmsNeed(e);
            // PageParms must be a Dictionary<string, string>; another type throws
            // InvalidCastException here, and null fails at ContainsKey.
            Dictionary<string, string> parms = (Dictionary<string, string>)e.PageParms;
            // This adds or replaces the entry, so a class ID of 5 ends up as "5" whether or not
            // the key was already there.
            if (!parms.ContainsKey("fTVNCodeClassID"))
            {
                parms.Add("fTVNCodeClassID", fTVNCodeClassID.ToString());
            }
            else
            {
                parms["fTVNCodeClassID"] = fTVNCodeClassID.ToString();
            }
            if (!parms.ContainsKey("EditorCaption"))
            {
                // Caption is read through a TSTextBox cast, so at run time this control must
                // derive from that type.
                parms.Add("EditorCaption", ((ZalveZa.UIControl.TSTextBox)this).Caption);
            }
            else
            {
                parms["EditorCaption"] = ((ZalveZa.UIControl.TSTextBox)this).Caption;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private global::System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.Name = "ITSEditorNew";
        }
    }
}
