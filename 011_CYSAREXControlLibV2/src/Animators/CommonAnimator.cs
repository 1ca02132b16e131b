/*
 * Attached properties that tie a Storyboard to a FrameworkElement and replay it with the element's
 * life cycle. Setting IsOpen to true plays the stored storyboard at once if the element is already
 * loaded. It also hooks Loaded, Unloaded and IsVisibleChanged, so the storyboard begins on each
 * load or on becoming visible, and stops on unload or when hidden. Setting IsOpen to false unhooks
 * those handlers, clears RenderTransform and stops the storyboard. The Storyboard property is read
 * only inside these callbacks, so changing it on a loaded, open element plays nothing until the
 * next trigger.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace CYSAREX.ControlLibV2.Animators
{
    public class CommonAnimator
    {
        /// <summary>
        /// Holds the storyboard to run and is null by default; every use goes through a
        /// null-conditional call, so an element without a storyboard is simply left alone.
        /// </summary>
        public static readonly DependencyProperty StoryboardProperty =
            DependencyProperty.RegisterAttached("Storyboard", typeof(Storyboard), typeof(CommonAnimator), new PropertyMetadata(null));

        public static Storyboard GetStoryboard(DependencyObject dp)
        {
            return (Storyboard)dp.GetValue(StoryboardProperty);
        }

        public static void SetStoryboard(DependencyObject dp, Storyboard value)
        {
            dp.SetValue(StoryboardProperty, value);
        }

        #region IsOpen
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.RegisterAttached("IsOpen", typeof(bool), typeof(CommonAnimator), new PropertyMetadata(false, IsOpenChanged));

        public static bool GetIsOpen(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsOpenProperty);
        }

        public static void SetIsOpen(DependencyObject dp, bool value)
        {
            dp.SetValue(IsOpenProperty, value);
        }

        /// <summary>
        /// Runs only when IsOpen actually changes, because the property system raises no callback
        /// when the same value is set again, so the handlers are not added twice; targets that are
        /// not FrameworkElements are ignored.
        /// </summary>
        private static void IsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement sender = d as FrameworkElement;
            if (sender == null)
            {
                return;
            }
            if ((bool)e.NewValue)
            {
                // Already loaded: the storyboard plays now and the handlers are hooked so later
                // reloads or visibility changes replay it.
                if (sender.IsLoaded)
                {
                    var storyboard1 = GetStoryboard(sender);
                    storyboard1?.Begin();
                    sender.Loaded += Element_Loaded;
                    sender.Unloaded += Element_Unloaded;
                    sender.IsVisibleChanged += Element_IsVisibleChanged;
                }
                else
                {
                    sender.Loaded += Element_Loaded;
                    sender.Unloaded += Element_Unloaded;
                    sender.IsVisibleChanged += Element_IsVisibleChanged;
                }
            }
            else
            {
                // Removes the handlers added when IsOpen turned true, whether or not it was
                // already loaded then.
                sender.Loaded -= Element_Loaded;
                sender.Unloaded -= Element_Unloaded;
                sender.IsVisibleChanged -= Element_IsVisibleChanged;
                // Clears whatever transform the element has, including one the storyboard
                // animated, and then stops the storyboard.
                sender.RenderTransform = null;
                var storyboard2 = GetStoryboard(sender);
                storyboard2?.Stop();
            }
        }

        /// <summary>
        /// Stops the storyboard and clears RenderTransform when the element leaves the tree, so the
        /// next Loaded starts again from an untransformed element.
        /// </summary>
        private static void Element_Unloaded(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement element)
            {
                Storyboard storyboard = GetStoryboard(element);
                storyboard?.Stop();
                element.RenderTransform = null;
            }

        }

        private static void Element_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement element)
            {
                Storyboard storyboard = GetStoryboard(element);
                storyboard?.Begin();
            }
        }

        private static void Element_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

            if (sender is FrameworkElement element)
            {
                // Visibility changes before the element is loaded are ignored; in that state the
                // Loaded handler starts the storyboard instead.
                if (!element.IsLoaded)
                    return;

                if ((bool)e.NewValue)
                {
                    Storyboard storyboard = GetStoryboard(element);
                    storyboard?.Begin();
                }
                else
                {
                    Storyboard storyboard = GetStoryboard(element);
                    storyboard?.Stop();
                }
            }
        }
        #endregion
    }
}
