/*
 * Declares, inside the partial TSDrawWindowCal user control, a small settings holder that pairs a
 * System.Drawing.Image with a DoorFrame through plain get/set properties.
 */
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.DoorDesign;
using ZalveZa.UIControl;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Graphics;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.PERef;
using System.Drawing.Drawing2D;
using Microsoft.Win32.SafeHandles;

namespace ZalveZa.WP.Controls.DrawWindow
{
    public partial class TSDrawWindowCal : System.Windows.Forms.UserControl
    {
        #region 配置类
        /// <summary>
        /// Mutable holder with no constructor, validation or events; the image field starts as null
        /// until it is assigned.
        /// </summary>
        public class SMInvoiceDetailWindSetting
        {
            private System.Drawing.Image sdimagefieldField;

            private ZalveZa.DoorDesign.DoorFrame doorframefieldField;

            /// <summary>
            /// The getter and setter pass straight through to the backing field, so assigning null
            /// is accepted and later reads return null.
            /// </summary>
            public System.Drawing.Image sdimage
            {
                get
                {
                    return this.sdimagefieldField;
                }
                set
                {
                    this.sdimagefieldField = value;
                }
            }

            public ZalveZa.DoorDesign.DoorFrame doorframe
            {
                get
                {
                    return this.doorframefieldField;
                }
                set
                {
                    this.doorframefieldField = value;
                }
            }
        }
        #endregion
    }
}
