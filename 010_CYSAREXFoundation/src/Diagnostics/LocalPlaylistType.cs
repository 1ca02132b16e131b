// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Diagnostics
{
    public enum LocalPlaylistType
    {
        tUnknow,
    }
}
