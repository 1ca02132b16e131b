// The docking library's close-request arguments of a dockable form (DockContainer.FormClosing, handled in 061,
// 064, 066, 068): the form and Cancel, as FormEventArgs carries them. Written from its callers.
namespace ZalveZa.Jalnelia.Public.Docking.IEventArgs
{
    public class DockableFormClosingEventArgs : FormEventArgs
    {
    }
}
