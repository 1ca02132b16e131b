/*
 * Lets a receiver of the ready event cancel by setting UICancel, which defaults to false.
 */
namespace ZalveZa.BaseType
{
    public class UIReadyEventArgs
    {
        private bool _UICancel;

        public bool UICancel
        {
            get { return _UICancel; }
            set { _UICancel = value; }
        }

    }
}
