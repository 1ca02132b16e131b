/*
 * A different IProcessor from the one in Core: it lives in the Process namespace and takes an
 * untyped object.
 */
namespace CYSAREX.Service
{
    namespace Process
    {
        public interface IProcessor
        {
            int Process(object data);
        }
    }
}
