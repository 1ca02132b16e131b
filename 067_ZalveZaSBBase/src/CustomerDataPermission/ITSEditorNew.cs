/*
 * An editor control built on TSEditor that colours its caption by style and writes two values into
 * the page parameters whenever prompt parameters are requested. The colour can be set through
 * either of two properties, CaculateCanEdit or TSEditorStyle. The code ID and the caption are
 * added after the base class has filled in its own parameters.
 */
using ZalveZa.Enums;
namespace ZalveZa.SBBase.CustomerDataPermission
{
    public class ITSEditorNew : ZalveZa.Controls.TSEditor
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public ITSEditorNew()
        {
            this.InitializeComponent();
            // The field is assigned directly rather than through TSEditorStyle, so the caption
            // colour setter does not run and the caption keeps whatever colour the base control
            // gives it.
            _TSEditorStyle = EditorStyle.DefaultStyle;
        }
         
        int _fTVNCodeClassID;
        public int fTVNCodeClassID
        {
            get { return _fTVNCodeClassID; }
            set { _fTVNCodeClassID = value; }
        }
 
        bool _CaculateCanEdit;
        public bool CaculateCanEdit
        {
            get { return _CaculateCanEdit; }
            set
            {           
                _CaculateCanEdit = value;

                // Only true changes the colour. Setting false leaves the caption blue and does not
                // reset _TSEditorStyle.
                if (value)
                {
                    this.CaptionForeColor = System.Drawing.Color.Blue;
                } 
            }
        }

        EditorStyle _TSEditorStyle;
        public EditorStyle TSEditorStyle
        {
            get
            {
                return _TSEditorStyle;
            }

            set
            {
                _TSEditorStyle = value;

                // Any EditorStyle value other than these three still gets stored but leaves the
                // caption colour unchanged.
                if (_TSEditorStyle == EditorStyle.CaculateCanEdit)
                    this.CaptionForeColor = System.Drawing.Color.Blue;
                else if (_TSEditorStyle == EditorStyle.DefaultStyle)
                    this.CaptionForeColor = System.Drawing.Color.Black;
                else if (_TSEditorStyle == EditorStyle.ParmTypeError)
                    this.CaptionForeColor = System.Drawing.Color.Red;
            }
        }

        protected override void OnPromptParmsNeed(ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            // The base runs first, so the two entries written below replace any values it placed
            // under the same keys.
            base.OnPromptParmsNeed(e);

            // An existing key is overwritten and a missing key is added, so repeated prompts never
            // add a key twice. An unset ID is sent as "0".
            if (e.PageParms.ContainsKey("fTVNCodeClassID"))
                e.PageParms["fTVNCodeClassID"] = _fTVNCodeClassID.ToString();
            else
                e.PageParms.Add("fTVNCodeClassID", _fTVNCodeClassID.ToString());

            if (e.PageParms.ContainsKey("EditorCaption"))
                e.PageParms["EditorCaption"] = this.Caption;
            else
                e.PageParms.Add("EditorCaption", this.Caption);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }


    }

}
