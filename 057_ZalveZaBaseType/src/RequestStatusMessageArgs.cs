/*
 * Holds a status message and its type, both set only by the constructor and read-only afterwards;
 * StatusMessageType defines only Normal.
 */
namespace ZalveZa.BaseType
{
    public enum StatusMessageType
    {
        Normal,
    }

    public class RequestStatusMessageArgs
    {
        /// <summary>
        /// The constructor always replaces this empty default, so a null msg gives a null Message.
        /// </summary>
        private string _message = "";
        private StatusMessageType _messageType;

        public RequestStatusMessageArgs(string msg, StatusMessageType msgType)
        {
            _message = msg;
            _messageType = msgType;
        }

        public string Message 
        {
            get { return _message; }
        }

        public StatusMessageType MessageType
        {
            get { return _messageType; }
        }
    }
}
