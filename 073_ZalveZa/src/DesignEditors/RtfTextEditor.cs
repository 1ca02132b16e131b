/*
 * A design-time property editor that opens a modal RTF editing form for a string value. It hands
 * back the edited text only when the dialog closes with OK, and otherwise returns the original
 * value unchanged.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using ZalveZa.UIControl.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace DesignEditors
{
    class RtfTextEditor : UITypeEditor
    {   
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Without a context, the base class picks the style; with a context, the property grid
            // offers a button that opens a modal dialog.
            if (context == null)
            {
                return base.GetEditStyle(context);
            }
            return UITypeEditorEditStyle.Modal;  
        }

        public override object EditValue(ITypeDescriptorContext context,
                       IServiceProvider provider, object value)
        {
            if ((context != null) && (provider != null)){
            IWindowsFormsEditorService myEditorService =
              (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (myEditorService != null)
            {  
              
                using (TSRichTextBoxRtfEditorForm f = new TSRichTextBoxRtfEditorForm())
                {
                    // A value that is not a string is not copied into the form, so the form keeps
                    // whatever value it starts with.
                    if (value is string)
                    {
                        f.Value = (string)value;
                    }
                    if (myEditorService.ShowDialog(f) == DialogResult.OK)
                    { 
                        value = f.Value;
                    }
                }
            }
            }
            // A missing context, provider or editor service, or a cancelled dialog, all fall
            // through to return the value passed in.
            return value;
        }
    }
}
