/*
 * Attached properties that spin a WPF element endlessly around a chosen point while its IsOpen
 * property is true. Turning IsOpen on subscribes to Loaded, Unloaded and IsVisibleChanged, and
 * those handlers call StartAnimator or StopStoryboard, so the rotation runs only while the element
 * is loaded and visible; turning IsOpen off unsubscribes and stops it. StartAnimator installs a
 * new RotateTransform pivoting at the X, Y fraction of the element and builds one repeating
 * DoubleAnimation on its Angle from From, To and Duration. It saves the Storyboard in a read-only
 * attached property so that StopStoryboard can find it. These values are read only when a start
 * happens.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace CYSAREX.ControlLibV2.Animators
{
    public class RevolveAnimator
    {
        /// <summary>
        /// Holds the storyboard that is currently spinning the element; the private key keeps
        /// writes inside this class.
        /// </summary>
        static readonly DependencyPropertyKey StoryboardPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("Storyboard", typeof(Storyboard),
            typeof(RevolveAnimator), new PropertyMetadata(null));

        public static DependencyProperty StoryboardProperty = StoryboardPropertyKey.DependencyProperty;

        public static Storyboard GetStoryboard(DependencyObject obj)
        {
            return (Storyboard)obj.GetValue(StoryboardProperty);
        }

        /// <summary>
        /// Start angle in degrees; null starts from the current Angle, which is 0 on the freshly
        /// created RotateTransform.
        /// </summary>
        public static readonly DependencyProperty FromProperty =
            DependencyProperty.RegisterAttached("From", typeof(double?), typeof(RevolveAnimator), new PropertyMetadata(null));

        public static double? GetFrom(DependencyObject dp)
        { return (double?)dp.GetValue(FromProperty); }

        public static void SetFrom(DependencyObject dp, double? value)
        { dp.SetValue(FromProperty, value); }

        /// <summary>
        /// End angle in degrees; From 0 and To 360 give one full clockwise turn per cycle.
        /// </summary>
        public static readonly DependencyProperty ToProperty =
            DependencyProperty.RegisterAttached("To", typeof(double?), typeof(RevolveAnimator), new PropertyMetadata(null));

        public static double? GetTo(DependencyObject dp)
        { return (double?)dp.GetValue(ToProperty); }

        public static void SetTo(DependencyObject dp, double? value)
        { dp.SetValue(ToProperty, value); }

        public static readonly DependencyProperty ByProperty =
            DependencyProperty.RegisterAttached("By", typeof(double?), typeof(RevolveAnimator), new PropertyMetadata(null));

        public static double? GetBy(DependencyObject dp)
        { return (double?)dp.GetValue(ByProperty); }

        public static void SetBy(DependencyObject dp, double? value)
        { dp.SetValue(ByProperty, value); }

        /// <summary>
        /// Length of one turn cycle; the default Automatic duration counts as one second for a
        /// DoubleAnimation.
        /// </summary>
        public static readonly DependencyProperty DurationProperty =
            DependencyProperty.RegisterAttached("Duration", typeof(Duration), typeof(RevolveAnimator), new PropertyMetadata(new Duration()));

        public static Duration GetDuration(DependencyObject dp)
        { return (Duration)dp.GetValue(DurationProperty); }

        public static void SetDuration(DependencyObject dp, Duration value)
        { dp.SetValue(DurationProperty, value); }

        /// <summary>
        /// Horizontal pivot as a fraction of the element's rendered width: 0 is the left edge, 1 is
        /// the right edge, and the 0.5 default is the center.
        /// </summary>
        public static readonly DependencyProperty XProperty =
            DependencyProperty.RegisterAttached("X", typeof(double), typeof(RevolveAnimator), new PropertyMetadata(0.5));

        public static double GetX(DependencyObject dp)
        { return (double)dp.GetValue(XProperty); }

        public static void SetX(DependencyObject dp, double value)
        { dp.SetValue(XProperty, value); }

        /// <summary>
        /// Vertical pivot as a fraction of the height, with 0 at the top and 1 at the bottom.
        /// </summary>
        public static readonly DependencyProperty YProperty =
            DependencyProperty.RegisterAttached("Y", typeof(double), typeof(RevolveAnimator), new PropertyMetadata(0.5));

        public static double GetY(DependencyObject dp)
        { return (double)dp.GetValue(YProperty); }

        public static void SetY(DependencyObject dp, double value)
        { dp.SetValue(YProperty, value); }

        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.RegisterAttached("IsOpen", typeof(bool), typeof(RevolveAnimator),
            new PropertyMetadata(false, IsOpenChanged));

        public static bool GetIsOpen(DependencyObject dp)
        { return (bool)dp.GetValue(IsOpenProperty); }

        public static void SetIsOpen(DependencyObject dp, bool value)
        { dp.SetValue(IsOpenProperty, value); }

        private static void IsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // This cast throws for a DependencyObject that is not a FrameworkElement, so IsOpen
            // belongs only on FrameworkElements.
            var element = (FrameworkElement)d;

            if (element == null)
            {
                return;
            }

            if ((bool)e.NewValue == true)
            {
                // When already loaded it starts at once and subscribes, so later hide or
                // unload events pause it.
                if (element.IsLoaded)
                {
                    StartAnimator(element);
                    element.Loaded += Element_Loaded;
                    element.Unloaded += Element_Unloaded;
                    element.IsVisibleChanged += Element_IsVisibleChanged;
                }
                else
                {
                    // Subscribed whenever IsOpen turns true; each such change adds
                    // another set of the same handlers.
                    element.Loaded += Element_Loaded;
                    element.Unloaded += Element_Unloaded;
                    element.IsVisibleChanged += Element_IsVisibleChanged;
                }
            }
            else
            {
                // Removes one set of the handlers added when IsOpen became true.
                element.Loaded -= Element_Loaded;
                element.Unloaded -= Element_Unloaded;
                element.IsVisibleChanged -= Element_IsVisibleChanged;

                // Stopping drops the animated Angle, so the element snaps back to its unrotated
                // position.
                StopStoryboard(element);
            }
        }

        private static void Element_Unloaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement element;

            if ((element = sender as FrameworkElement) != null)
            {
                // This handler only stops the spin; the RotateTransform and origin stay set, and
                // the next Loaded replaces them with new ones.
                StopStoryboard(element);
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
                // Visibility changes are ignored until the element is loaded, because
                // Element_Loaded starts the spin then.
                if (!element.IsLoaded)
                {
                    return;
                }

                // Showing the element again restarts from the From angle instead of resuming.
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
            // Clears any storyboard from an earlier start so that only the newest one drives the
            // Angle.
            StopStoryboard(element);

            // Replaces whatever RenderTransform the element had, because the property path below
            // expects RenderTransform to be a RotateTransform.
            element.RenderTransform = new RotateTransform();
            // RenderTransformOrigin is relative, so X 0.5 and Y 0.5 on a 100 by 40 element put the
            // pivot at the point 50, 20.
            element.RenderTransformOrigin = new Point(GetX(element), GetY(element));

            var animator = new DoubleAnimation
            {
                From = GetFrom(element),
                To = GetTo(element),
                Duration = GetDuration(element),
            };

            // Requests about five frames per second, so the turn advances in coarse steps.
            Timeline.SetDesiredFrameRate(animator, 5);

            var storyboard = new Storyboard();

            Storyboard.SetTarget(animator, element);
            Storyboard.SetTargetProperty(animator, new PropertyPath("RenderTransform.Angle"));

            // Each cycle goes from From to To and then restarts at From; with From 0 and To 360
            // the end and start angles coincide, so the spin looks continuous.
            animator.RepeatBehavior = RepeatBehavior.Forever;

            storyboard.Children.Add(animator);
            storyboard.Begin();
            element.SetValue(StoryboardPropertyKey, storyboard);
        }
    }
}
