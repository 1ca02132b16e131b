/*
 * Sets up a plain user query form by returning, through the overridden Type properties, the
 * button, result and presentation types that the UIQuery base builds. InitializeComponent creates
 * the components container and sets font-based scaling, and Dispose releases that container before
 * the base dispose runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.IAdapter;
using ZalveZa.UIBase;

namespace ZalveZa.SBBase
{
    public partial class UserQuery : UIQuery
    {
        protected override System.Type AdapterButtonType
        {
            get
            {
                System.Type i = typeof(ZalveZa.SBBase.Adapter.UserQuery_Button);
                return i;
            }
        }
        protected override System.Type AdapterResultType
        {
            get
            {
                System.Type i = typeof(ZalveZa.SBBase.Adapter.UserQuery_Result);
                return i;
            }
        }
        protected override System.Type PresentationQueryType
        {
            get
            {
                System.Type i = typeof(ZalveZa.SBBase.Presentation.UserQuery_Presentation);
                return i;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The container created here is the same one that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
