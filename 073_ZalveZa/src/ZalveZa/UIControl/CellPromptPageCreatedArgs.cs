/*
 * Reports which grid cell a newly created prompt page belongs to. The column comes from X and the
 * row from Y of the page's PromptCellAddress, and both read -1 when PromptPage is null.
 */
namespace ZalveZa.UIControl
{
    public class CellPromptPageCreatedArgs : PromptPageCreatedArgs 
    {
        public CellPromptPageCreatedArgs(ITSPromptForm ipage) : base(ipage)
        { }

        public int ColumnIndex
        {
            get
            {
                if (PromptPage != null)
                {
                    return PromptPage.PromptCellAddress.X;
                }
                return -1;
            }
        }

        public int RowIndex
        {
            get
            {
                if (PromptPage != null)
                {
                    return PromptPage.PromptCellAddress.Y;
                }
                return -1;
            }
        }


    }
}
