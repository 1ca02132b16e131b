/*
 * Base event-argument type whose single property holds an integer error code.
 */
using System;

namespace CYSAREX.Foundation.Message
{
    public class ErrorMessage : EventArgs
    {
        public int ErrorCode { get; set; }
    }
}
