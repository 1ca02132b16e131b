// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Common.PList.Nodes
{
    public class BooleanNode
    {
        public bool Value { get; set; }
    }
    public class DateNode
    {
        public global::System.DateTime Value { get; set; }
    }
    public class PNode
    {
    }
    public class StringNode
    {
        public string Value { get; set; }
    }
}
