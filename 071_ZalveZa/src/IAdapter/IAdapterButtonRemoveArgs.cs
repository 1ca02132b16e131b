/*
 * Wraps the single button to be removed; the reference is fixed at construction and exposed
 * read-only.
 */
namespace ZalveZa.IAdapter
{
    public class IAdapterButtonRemoveArgs
    {
        private BaseType.IERPButton button;

        public IAdapterButtonRemoveArgs(BaseType.IERPButton button)
        {
            this.button = button;
        }

        public BaseType.IERPButton Button
        {
            get { return button; }
        }
    }
}
