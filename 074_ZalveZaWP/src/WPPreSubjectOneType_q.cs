/*
 * A query form with no controls of its own that sets font-based scaling and then reports its size
 * to the Page_q host so the host can resize around it. It supplies null for both the presentation
 * query type and the adapter result type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using ZalveZa;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using CYSAREX.DWPUB.Contants;
using RCTD;
using ZalveZa.StyleResource;
using ZalveZa.TD;

namespace ZalveZa.WP
{
    /// <summary>
    /// 被细分产品
    /// </summary>
    public class WPPreSubjectOneType_q : UIQuery
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
public WPPreSubjectOneType_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();

            Application.EnableVisualStyles();

            // The host page is fetched by name, and changeFormSize is only called when a handler
            // is attached, so construction goes on without a resize handler.
            Page_q page = ((Page_q)UIAssistant.GetUI("Page_q"));
            if (page.changeFormSize != null)
            {
                // The size is read after InitializeComponent, so it reflects the scaling set
                // there.
                page.changeFormSize(this.Size.Width, this.Size.Height);
            }
        }

        protected override Type PresentationQueryType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        protected override Type AdapterResultType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "WPPreSubjectOneType_q";
            this.ResumeLayout(false);
        }
    }
}
