/*
 * Carries a pipe name as its single settable string property.
 */
namespace CYSAREX.Foundation.Message
{
    public class TSManagerMessage
    {
        public string PipeName { get; set; }
    }
}
