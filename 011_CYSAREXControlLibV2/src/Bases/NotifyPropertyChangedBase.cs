/*
 * Raises PropertyChanged for data binding; subclasses call OnPropertyChanged from their setters,
 * and CallerMemberName fills in the calling property's name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CYSAREX.ControlLibV2.Bases
{
    public class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            // The null-conditional call skips raising when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
