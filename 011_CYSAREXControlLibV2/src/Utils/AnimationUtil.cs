using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace CYSAREX.ControlLibV2.Utils
{
    /// <summary>
    /// Builds the plain linear animations the controls start; durations are in milliseconds.
    /// </summary>
    public static class AnimationUtil
    {
        /// <summary>
        /// Animates from the property's current value to toValue.
        /// </summary>
        public static DoubleAnimation CreateAnimation(double toValue, double milliseconds)
        {
            return new DoubleAnimation(toValue, new Duration(TimeSpan.FromMilliseconds(milliseconds)));
        }

        public static ThicknessAnimation CreateAnimation(Thickness fromValue, Thickness toValue, double milliseconds)
        {
            return new ThicknessAnimation(fromValue, toValue, new Duration(TimeSpan.FromMilliseconds(milliseconds)));
        }
    }
}
