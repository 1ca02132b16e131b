using System;

namespace CYSAREX.ControlLibV2.Extends
{
    public static class ObjectExtends
    {
        /// <summary>
        /// The value as a T: a T is returned as it is, anything else is parsed from its text (a member name or
        /// number). Throws when it names no member.
        /// </summary>
        public static T ToEnum<T>(this object value) where T : struct
        {
            if (value is T enumValue)
            {
                return enumValue;
            }
            return (T)Enum.Parse(typeof(T), value.ToString(), true);
        }
    }
}
