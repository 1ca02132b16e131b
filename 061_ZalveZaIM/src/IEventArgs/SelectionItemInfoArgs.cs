/*
 * Holds a list of ItemInfo for a selection. The empty constructor leaves the list null until a
 * caller assigns it.
 */
using System.Collections.Generic;


namespace ZalveZa.IM.IEventArgs
{
    public class SelectionItemInfoArgs
    {
        public SelectionItemInfoArgs()
        {
        }
        private List<ItemInfo> lstItemInfo;
        public List<ItemInfo> LstItemInfo
        {
            get { return lstItemInfo; }
            set { lstItemInfo = value; }
        }
    }

}
