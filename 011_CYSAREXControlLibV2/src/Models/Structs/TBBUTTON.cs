/*
 * Win32 toolbar button layout for interop; Pack = 1 stops the marshaler inserting padding between
 * fields.
 */
using System;
using System.Runtime.InteropServices;

namespace CYSAREX.ControlLibV2.Models.Structs
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TBBUTTON
    {
        public int iBitmap;
        public int idCommand;
        public IntPtr fsStateStylePadding;
        public IntPtr dwData;
        public IntPtr iString;
    }
}
