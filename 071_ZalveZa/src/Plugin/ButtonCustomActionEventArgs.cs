/*
 * Read-only pair of the clicked button's action string and a ButtonCustomActionType, both stored
 * by the constructor.
 */
namespace ZalveZa.Plugin
{
    public class ButtonCustomActionEventArgs
    {
        private string fButtonAction;
        private ButtonCustomActionType fCustomActionType;

        public string ButtonAction //点击的按钮
        {
            get
            {
                return fButtonAction;
            }
        }
        
        /// <summary>
        /// Lets a handler branch on the kind of custom action as well as on the button string.
        /// </summary>
        public ButtonCustomActionType CustomActionType
        {
            get
            {
                return fCustomActionType;
            }
        }

        public ButtonCustomActionEventArgs(string strButtonAction, ButtonCustomActionType enCustomActionType)
        {
            fButtonAction = strButtonAction;
            fCustomActionType = enCustomActionType;
        }
    }
}
