// Event data of ZalveZa.Wizard.PageEventHandler (declared in 073 TSDataGridView.22.cs); no caller reads a member.
using System;

namespace ZalveZa.Wizard
{
    public class PageEventArgs : EventArgs
    {
    }
}
