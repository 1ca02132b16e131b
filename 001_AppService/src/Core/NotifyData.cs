/*
 * Holds one value of any type and raises a "Value" property-changed notification through
 * Caliburn.Micro whenever that value is assigned.
 */
using Caliburn.Micro;

namespace AppService.Core
{
    public class NotifyData<T> : PropertyChangedBase
    {
        private T _value;
        public T Value
        {
            get { return _value; }
            set
            {
                _value = value;
                // Raised on every assignment, even when the new value equals the old one.
                NotifyOfPropertyChange("Value");
            }
        }

        public NotifyData()
        {

        }
        public NotifyData(T t)
        {
            // Sets the field directly, so the initial value raises no notification.
            this._value = t;
        }

    }
}
