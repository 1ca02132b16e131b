/*
 * Outcome of an edit: none, add, update or delete; None defaults.
 */
namespace ZalveZa.WP.Controls.WPFitting
{
    public enum ReturnAction
    {
        None,
        Add,
        Update,
        Delete
    }
}
