/*
 * A WPF adorner base class that wraps the adorned element and carries a string Id fixed at
 * construction, so adorners can be told apart.
 */
using System.Windows;
using System.Windows.Documents;

namespace CYSAREX.ControlLibV2.Bases
{
    public abstract class AdornerBase : Adorner
    {
        public string Id { get; }
        public AdornerBase(UIElement adornedElement, string id)
            : base(adornedElement)
        {
            Id = id;
        }
    }
}
