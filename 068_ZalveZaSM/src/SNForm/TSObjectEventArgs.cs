/*
 * Carries up to three untyped result objects, which stay null until a caller assigns them.
 */
namespace ZalveZa.SM.SNForm
{
    public class TSObjectEventArgs
    {
        public object ReturnObject1;

        public object ReturnObject2;

        public object ReturnObject3;

        public TSObjectEventArgs()
        {
        }
    }  
}
