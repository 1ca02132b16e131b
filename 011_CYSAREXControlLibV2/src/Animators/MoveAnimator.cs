/*
 * Attached properties that slide a WPF element along one axis in an endless loop while its IsOpen
 * property is true. Setting IsOpen to true hooks the element's Loaded, Unloaded and
 * IsVisibleChanged events, and those handlers call StartAnimator or StopStoryboard, so the motion
 * runs only while the element is loaded and visible. StartAnimator builds a fresh
 * TranslateTransform and one DoubleAnimation from the From, To, Duration and Orientation values
 * read at that moment. It keeps the running Storyboard in a read-only attached property, which
 * StopStoryboard reads to halt it. Changing From, To, Duration or Orientation later has no effect
 * until the next start.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace CYSAREX.ControlLibV2.Animators
{
    public class MoveAnimator
    {
        /// <summary>
        /// Read-only attached property that holds the running Storyboard; only this class can set
        /// or clear it, through the key, while outside code can read it with GetStoryboard.
        /// </summary>
        static readonly DependencyPropertyKey StoryboardPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("Storyboard", typeof(Storyboard), typeof(MoveAnimator), new PropertyMetadata(null));

        public static DependencyProperty StoryboardProperty = StoryboardPropertyKey.DependencyProperty;

        public static Storyboard GetStoryboard(DependencyObject obj)
        {
            return (Storyboard)obj.GetValue(StoryboardProperty);
        }

        /// <summary>
        /// Start offset in device-independent units; null lets DoubleAnimation start from the
        /// offset's current value, which is 0 on the freshly created TranslateTransform.
        /// </summary>
        public static readonly DependencyProperty FromProperty =
            DependencyProperty.RegisterAttached("From", typeof(double?), typeof(MoveAnimator), new PropertyMetadata(null));

        public static double? GetFrom(DependencyObject dp)
        { return (double?)dp.GetValue(FromProperty); }

        public static void SetFrom(DependencyObject dp, double? value)
        { dp.SetValue(FromProperty, value); }

        /// <summary>
        /// End offset; null leaves the end to DoubleAnimation's default, which is the offset's base
        /// value.
        /// </summary>
        public static readonly DependencyProperty ToProperty =
            DependencyProperty.RegisterAttached("To", typeof(double?), typeof(MoveAnimator), new PropertyMetadata(null));

        public static double? GetTo(DependencyObject dp)
        { return (double?)dp.GetValue(ToProperty); }

        public static void SetTo(DependencyObject dp, double? value)
        { dp.SetValue(ToProperty, value); }

        /// <summary>
        /// The default Duration is Automatic, which a DoubleAnimation treats as one second per
        /// cycle.
        /// </summary>
        public static readonly DependencyProperty DurationProperty =
            DependencyProperty.RegisterAttached("Duration", typeof(Duration), typeof(MoveAnimator), new PropertyMetadata(new Duration()));

        public static Duration GetDuration(DependencyObject dp)
        { return (Duration)dp.GetValue(DurationProperty); }

        public static void SetDuration(DependencyObject dp, Duration value)
        { dp.SetValue(DurationProperty, value); }

        /// <summary>
        /// Vertical animates TranslateTransform.Y; any other value, including the Horizontal
        /// default, animates X.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.RegisterAttached("Orientation", typeof(Orientation), typeof(MoveAnimator), new PropertyMetadata(Orientation.Horizontal));

        public static Orientation GetOrientation(DependencyObject dp)
        { return (Orientation)dp.GetValue(OrientationProperty); }

        public static void SetOrientation(DependencyObject dp, Orientation value)
        { dp.SetValue(OrientationProperty, value); }

        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.RegisterAttached("IsOpen", typeof(bool), typeof(MoveAnimator),
            new PropertyMetadata(false, IsOpenChanged));

        public static bool GetIsOpen(DependencyObject dp)
        { return (bool)dp.GetValue(IsOpenProperty); }

        public static void SetIsOpen(DependencyObject dp, bool value)
        { dp.SetValue(IsOpenProperty, value); }

        /// <summary>
        /// IsOpen must be attached to a FrameworkElement, because this cast throws for any other
        /// DependencyObject.
        /// </summary>
        private static void IsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = (FrameworkElement)d;

            if (element == null)
            {
                return;
            }

            if ((bool)e.NewValue == true)
            {
                // If the element is already loaded, it starts now; Loaded, Unloaded and
                // IsVisibleChanged handlers are attached either way, so later hide or unload
                // events pause it.
                if (element.IsLoaded)
                {
                    StartAnimator(element);
                    element.Loaded += Element_Loaded;
                    element.Unloaded += Element_Unloaded;
                    element.IsVisibleChanged += Element_IsVisibleChanged;
                }
                else
                {
                    // Each change of IsOpen to true adds one subscription of the same handlers.
                    element.Loaded += Element_Loaded;
                    element.Unloaded += Element_Unloaded;
                    element.IsVisibleChanged += Element_IsVisibleChanged;
                }
            }
            else
            {
                // Removes the subscription added when IsOpen turned true, in either branch.
                element.Loaded -= Element_Loaded;
                element.Unloaded -= Element_Unloaded;
                element.IsVisibleChanged -= Element_IsVisibleChanged;

                // Stops the motion at once, and the offset returns to 0; the TranslateTransform
                // stays on the element until the next start or unload.
                StopStoryboard(element);
            }
        }

        private static void Element_Unloaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement element;

            if ((element = sender as FrameworkElement) != null)
            {
                StopStoryboard(element);
                // Dropping the transform leaves no offset behind after unload; StartAnimator
                // installs a new one on the next Loaded.
                element.RenderTransform = null;
            }
        }

        private static void Element_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement element;
            if ((element = sender as FrameworkElement) != null)
            {
                StartAnimator(element);
            }
        }

        private static void Element_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement element;

            if ((element = sender as FrameworkElement) != null)
            {
                // Before load, a visibility change is ignored, because the Loaded handler starts
                // the motion instead.
                if (!element.IsLoaded)
                {
                    return;
                }

                // Becoming visible restarts from the From value rather than resuming where the
                // motion stopped.
                if ((bool)e.NewValue == true)
                {
                    StartAnimator(element);
                }
                else
                {
                    StopStoryboard(element);
                }
            }
        }

        /// <summary>
        /// Stop removes the animated value, and clearing the key makes a second call do nothing.
        /// </summary>
        static void StopStoryboard(FrameworkElement element)
        {
            var storyboard = GetStoryboard(element);
            if (storyboard != null)
            {
                storyboard.Stop();
                element.SetValue(StoryboardPropertyKey, null);
            }
        }


        private static void StartAnimator(FrameworkElement element)
        {
            // Stopping first means a restart never leaves two storyboards driving the same
            // element.
            StopStoryboard(element);

            // A new transform is required because the property paths below reach X or Y through
            // RenderTransform; any transform set elsewhere on the element is replaced.
            element.RenderTransform = new TranslateTransform();

            var storyboard = new Storyboard();

            var animator = new DoubleAnimation()
            {
                From = GetFrom(element),
                To = GetTo(element),
                Duration = GetDuration(element),
            };

            // Asks WPF to render this animation at about five frames per second, so the slide
            // advances in coarse steps.
            Timeline.SetDesiredFrameRate(animator, 5);
            Storyboard.SetTarget(animator, element);

            if (Orientation.Vertical.Equals(GetOrientation(element)))
            {
                Storyboard.SetTargetProperty(animator, new PropertyPath("(FrameworkElement.RenderTransform).(TranslateTransform.Y)"));
            }
            else
            {
                Storyboard.SetTargetProperty(animator, new PropertyPath("(FrameworkElement.RenderTransform).(TranslateTransform.X)"));
            }

            // Each cycle runs from From to To and then jumps back to From: with From 0, To 100 and
            // a two-second Duration, the element slides 100 units in two seconds, snaps back and
            // repeats.
            animator.RepeatBehavior = RepeatBehavior.Forever;

            storyboard.Children.Add(animator);
            storyboard.Begin();
            // Stored after Begin so StopStoryboard can find and stop this storyboard later. Any
            // earlier storyboard is stopped first.
            element.SetValue(StoryboardPropertyKey, storyboard);
        }
    }
}
