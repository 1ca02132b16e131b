/*
 * Holds one caption and value pair with its grid position for the invoice header layout.
 */
using ZalveZa.AM;
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.Contracts;
using Bootstrap;

namespace ZalveZa.AM.FollowBill
{
    public partial class FieldObject
    {
        public String Caption;
        public String FieldValue;
        public int RowIndex;
        public int ColumnIndex;
        public int SpanColumn;
        public FieldObject()
        {
            InitializeRuntime();
            Caption = "";
            FieldValue = "";
            // A field covers one column unless SpanColumn is raised, and RowIndex and ColumnIndex
            // start at zero.
            SpanColumn = 1;
            InitializeBase(this);
        }

        internal static void InitializeRuntime()
        {
            ModuleInitializer.Initialize();
        }
    }
}
