using System.Collections.ObjectModel;

namespace CYSAREX.ControlLibV2.Extends
{
    /// <summary>
    /// The observable collection the group controls bind their items to.
    /// </summary>
    public class BindableCollection<T> : ObservableCollection<T>
    {
    }
}
