/*
 * Plain holder for a status code, a message and an untyped data payload.
 */
using System;

namespace CYSAREX.Common.Helper
{
    public class WebTrackVerifyResult
    {
        public int status { get; set; }
        public string msg { get; set; }
        public Object data { get; set; }
    }
}
