/*
 * Groups a window handle, an ID, a callback message and an icon handle, with two reserved fields.
 */
using System;

namespace CYSAREX.ControlLibV2.Models.Structs
{
    internal struct TRAYDATA
    {
        public IntPtr hwnd;
        public uint uID;
        public uint uCallbackMessage;
        public uint bReserved0;
        public uint bReserved1;
        public IntPtr hIcon;
    }
}
