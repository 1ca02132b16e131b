/*
 * Lets a FrameworkElement animate named descendants between up to four states, driven by attached
 * properties set in markup. When IsOpen becomes true, each spec string (Locations, Backgrounds,
 * BorderBrushs, Foregrounds, Opacitys, Sizes) is parsed once the element is loaded. The parse sets
 * each named child's starting value and builds one Storyboard per StoryboardType transition. The
 * storyboards are shared in a read-only attached dictionary on the element. Mouse, focus and
 * IsEnabled handlers read that dictionary, pick the storyboard for the current state and Begin it.
 * The Time attached property supplies the duration of every animation.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using CYSAREX.ControlLibV2.Enums;
using CYSAREX.ControlLibV2.Utils;

namespace CYSAREX.ControlLibV2.Animators
{
    /// <summary>
    /// Every spec property uses the form "ChildName:v0;v1;v2;v3|OtherChild:...". Index 0 is the
    /// value set at build time and the source of MouseEnter. Index 1 is the MouseEnter target.
    /// Index 2 is reached by the GotFocus transitions. Index 3 is the disabled value. Values after
    /// index 3 are parsed but never used.
    /// </summary>
    public class CustomAnimator
    {
        #region IsOpen 附加属性

        /// <summary>
        /// Setting this to true builds the storyboards and hooks the element's events. Setting it
        /// to false only unhooks the events; the built storyboards and the seeded child values stay
        /// in place.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.RegisterAttached
            ("IsOpen", typeof(bool), typeof(CustomAnimator), new PropertyMetadata(false, OnIsOpenChanged));

        public static bool GetIsOpen(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsOpenProperty);
        }

        public static void SetIsOpen(DependencyObject dp, bool value)
        {
            dp.SetValue(IsOpenProperty, value);
        }

        /// <summary>
        /// Elements that are not FrameworkElements are ignored. The build step needs the visual
        /// tree, because FindVisualChild walks it, so an element that is not yet loaded defers the
        /// build to its first Loaded event.
        /// </summary>
        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FrameworkElement element)) return;
            if ((bool)e.NewValue)
            {
                if (element.IsLoaded)
                {
                    // SetStoryboards appends to any storyboard already stored. Clearing the
                    // dictionary first stops a second open from stacking duplicate animations onto
                    // the old storyboards.
                    element.ClearValue(StoryboardsPropertyKey);
                    GetLocationsStoryboard(element, GetLocations(element));
                    // The path form "Property.(SolidColorBrush.Color)" animates the Color of the
                    // brush held in that property. GetColorsStoryboard places a fresh
                    // SolidColorBrush there first.
                    GetColorsStoryboard(element, GetBackgrounds(element), "Background.(SolidColorBrush.Color)");
                    GetColorsStoryboard(element, GetBorderBrushs(element), "BorderBrush.(SolidColorBrush.Color)");
                    GetColorsStoryboard(element, GetForegrounds(element), "Foreground.(SolidColorBrush.Color)");
                    GetOpacitysStoryboard(element, GetOpacitys(element));
                    GetSizesStoryboard(element, GetSizes(element));
                    // A disabled element would otherwise show its normal look. Synthetic args with
                    // NewValue false send it through the disable branch, which picks a storyboard
                    // by focus, then mouse-over, then normal.
                    if (!element.IsEnabled)
                        Element_IsEnabledChanged(element, new DependencyPropertyChangedEventArgs(UIElement.IsEnabledProperty, true, false));
                }
                else
                {
                    // The handler is declared as null first so the lambda can refer to itself and
                    // remove itself. As a result it runs only on the first Loaded.
                    RoutedEventHandler onLoaded = null;
                    onLoaded = (sender, args) =>
                    {
                        element.Loaded -= onLoaded;
                        element.ClearValue(StoryboardsPropertyKey);
                        GetLocationsStoryboard(element, GetLocations(element));
                        GetColorsStoryboard(element, GetBackgrounds(element), "Background.(SolidColorBrush.Color)");
                        GetColorsStoryboard(element, GetBorderBrushs(element), "BorderBrush.(SolidColorBrush.Color)");
                        GetColorsStoryboard(element, GetForegrounds(element), "Foreground.(SolidColorBrush.Color)");
                        GetOpacitysStoryboard(element, GetOpacitys(element));
                        GetSizesStoryboard(element, GetSizes(element));

                        // Same as the disable branch of Element_IsEnabledChanged: focus wins over
                        // mouse-over, and mouse-over wins over normal.
                        if (!element.IsEnabled)
                        {
                            ConcurrentDictionary<StoryboardType, Storyboard> storyboards = GetStoryboards(element);
                            if (storyboards == null) return;
                            if (element.IsFocused)
                            {
                                if (storyboards.TryGetValue(StoryboardType.GotFocusToDisable, out Storyboard storyboard))
                                    storyboard.Begin();
                            }
                            else if (element.IsMouseOver)
                            {
                                if (storyboards.TryGetValue(StoryboardType.MouseEnterToDisable, out Storyboard storyboard))
                                    storyboard.Begin();
                            }
                            else
                            {
                                if (storyboards.TryGetValue(StoryboardType.NormalToDisable, out Storyboard storyboard))
                                    storyboard.Begin();
                            }
                        }
                    };
                    element.Loaded += onLoaded;
                }

                // The handlers are attached even before the build has run. Events that arrive
                // before Loaded find no dictionary and return early.
                element.MouseEnter += Element_MouseEnter;
                element.MouseLeave += Element_MouseLeave;
                element.GotFocus += Element_GotFocus;
                element.LostFocus += Element_LostFocus;
                element.IsEnabledChanged += Element_IsEnabledChanged;
            }
            else
            {
                // Detaching leaves the child values wherever the last animation put them.
                element.MouseEnter -= Element_MouseEnter;
                element.MouseLeave -= Element_MouseLeave;
                element.GotFocus -= Element_GotFocus;
                element.LostFocus -= Element_LostFocus;
                element.IsEnabledChanged -= Element_IsEnabledChanged;
            }
        }

        /// <summary>
        /// Plays the MouseEnter storyboard only when one was built, meaning some spec had at least
        /// two values.
        /// </summary>
        private static void Element_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!(sender is FrameworkElement element)) return;
            ConcurrentDictionary<StoryboardType, Storyboard> storyboards = GetStoryboards(element);
            if (storyboards == null || !storyboards.TryGetValue(StoryboardType.MouseEnter, out Storyboard storyboard)) return;
            // While the element is focused and any focus transition exists, hover is ignored so
            // the focused look is not overwritten. The variable storyboard1 is only used for the
            // existence check.
            if (element.IsFocused && (storyboards.TryGetValue(StoryboardType.GotFocusByMouseEnter, out Storyboard storyboard1) || storyboards.TryGetValue(StoryboardType.GotFocusByNormal, out storyboard1))) return;
            storyboard.Begin();
        }

        /// <summary>
        /// Mirrors Element_MouseEnter with the MouseLeave storyboard and the same guard for a
        /// focused element.
        /// </summary>
        private static void Element_MouseLeave(object sender, MouseEventArgs e)
        {
            if (!(sender is FrameworkElement element)) return;
            ConcurrentDictionary<StoryboardType, Storyboard> storyboards = GetStoryboards(element);
            if (storyboards == null || !storyboards.TryGetValue(StoryboardType.MouseLeave, out Storyboard storyboard)) return;
            if (element.IsFocused && (storyboards.TryGetValue(StoryboardType.GotFocusByMouseEnter, out Storyboard storyboard1) || storyboards.TryGetValue(StoryboardType.GotFocusByNormal, out storyboard1))) return;
            storyboard.Begin();
        }

        /// <summary>
        /// Focus gained while hovered starts from the index-1 values; otherwise it starts from the
        /// index-0 values.
        /// </summary>
        private static void Element_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!(sender is FrameworkElement element)) return;
            ConcurrentDictionary<StoryboardType, Storyboard> storyboards = GetStoryboards(element);
            if (storyboards == null) return;
            if (element.IsMouseOver)
            {
                if (storyboards.TryGetValue(StoryboardType.GotFocusByMouseEnter, out Storyboard storyboard))
                    storyboard.Begin();
            }
            else
            {
                if (storyboards.TryGetValue(StoryboardType.GotFocusByNormal, out Storyboard storyboard))
                    storyboard.Begin();
            }
        }

        /// <summary>
        /// Losing focus while hovered returns to the index-1 values. Without hover, it returns to
        /// the index-0 values.
        /// </summary>
        private static void Element_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!(sender is FrameworkElement element)) return;
            ConcurrentDictionary<StoryboardType, Storyboard> storyboards = GetStoryboards(element);
            if (storyboards == null) return;
            if (element.IsMouseOver)
            {
                if (storyboards.TryGetValue(StoryboardType.LostFocusToMouseEnter, out Storyboard storyboard))
                    storyboard.Begin();
            }
            else
            {
                // MouseLeave is started first and LostFocusToNormal second. Begin uses
                // SnapshotAndReplace handoff by default, so on properties animated by both, the
                // later one wins. Children whose spec has only two values have no focus
                // transition, so MouseLeave alone brings them back to index 0.
                if (storyboards.TryGetValue(StoryboardType.MouseLeave, out Storyboard storyboard))
                    storyboard.Begin();

                if (storyboards.TryGetValue(StoryboardType.LostFocusToNormal, out storyboard))
                    storyboard.Begin();
            }
        }

        /// <summary>
        /// Fired by WPF and also called directly from OnIsEnabledChanged with synthetic args. The
        /// state check runs in the order focus, then mouse-over, then normal, in both directions.
        /// </summary>
        private static void Element_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(sender is FrameworkElement element)) return;
            ConcurrentDictionary<StoryboardType, Storyboard> storyboards = GetStoryboards(element);
            if (storyboards == null) return;

            // Re-enabled: animate from the index-3 values back to the values of whichever state
            // the element is now in.
            if ((bool)e.NewValue)
            {
                if (element.IsFocused)
                {
                    if (storyboards.TryGetValue(StoryboardType.DisableToGotFocus, out Storyboard storyboard))
                        storyboard.Begin();
                }
                else if (element.IsMouseOver)
                {
                    if (storyboards.TryGetValue(StoryboardType.DisableToMouseEnter, out Storyboard storyboard))
                        storyboard.Begin();
                }
                else
                {
                    if (storyboards.TryGetValue(StoryboardType.DisableToNormal, out Storyboard storyboard))
                        storyboard.Begin();
                }
            }
            else
            {
                // Disabled: animate from the current state's values to the index-3 values.
                if (element.IsFocused)
                {
                    if (storyboards.TryGetValue(StoryboardType.GotFocusToDisable, out Storyboard storyboard))
                        storyboard.Begin();
                }
                else if (element.IsMouseOver)
                {
                    if (storyboards.TryGetValue(StoryboardType.MouseEnterToDisable, out Storyboard storyboard))
                        storyboard.Begin();
                }
                else
                {
                    if (storyboards.TryGetValue(StoryboardType.NormalToDisable, out Storyboard storyboard))
                        storyboard.Begin();
                }
            }
        }

        #region Location

        /// <summary>
        /// Margin spec, with each value written as "left,top". Example: "Icon:0,0;5,0" sets Icon's
        /// Margin to (0,0,0,0), slides it to (5,0,0,0) on MouseEnter and back on MouseLeave.
        /// </summary>
        public static readonly DependencyProperty LocationsProperty = DependencyProperty.RegisterAttached
            ("Locations", typeof(string), typeof(CustomAnimator), new PropertyMetadata(null));

        public static string GetLocations(DependencyObject dp)
        {
            return (string)dp.GetValue(LocationsProperty);
        }

        public static void SetLocations(DependencyObject dp, string value)
        {
            dp.SetValue(LocationsProperty, value);
        }

        /// <summary>
        /// Builds the Margin storyboards for each "|"-separated child entry and adds them to the
        /// element's shared dictionary.
        /// </summary>
        private static void GetLocationsStoryboard(FrameworkElement element, string location)
        {
            if (string.IsNullOrEmpty(location)) return;
            string[] items = location.Split('|');
            foreach (string item in items)
            {
                // The text before the first ':' is the child's Name. If no descendant has that
                // Name, the entry is skipped.
                FrameworkElement child = FindVisualChild(element, item.Split(':').First());
                if (child == null) continue;
                // The text after the last ':' is the list of coordinates. If an entry has no ':',
                // the same text serves as both the name and the list.
                string[] coors = item.Split(':').Last().Split(';');
                List<Point> points = new List<Point>();
                foreach (string coor in coors)
                {
                    if (string.IsNullOrEmpty(coor)) continue;
                    // The invariant culture means '.' is the decimal separator. A coordinate with
                    // no ',' uses its single number for both X and Y.
                    points.Add(new Point(Convert.ToDouble(coor.Split(',').First(), CultureInfo.InvariantCulture), Convert.ToDouble(coor.Split(',').Last(), CultureInfo.InvariantCulture)));
                }

                // The first point must exist, because First() throws on an empty list. Only Left
                // and Top are set, and Right and Bottom are forced to 0.
                child.Margin = new Thickness(points.First().X, points.First().Y, 0, 0);
                // Created lazily, so the first spec that yields a child creates the dictionary and
                // later specs add to the same one.
                ConcurrentDictionary<StoryboardType, Storyboard> storyboards = GetStoryboards(element);
                if (storyboards == null)
                {
                    storyboards = new ConcurrentDictionary<StoryboardType, Storyboard>();
                    element.SetValue(StoryboardsPropertyKey, storyboards);
                }

                // Each step i adds the transitions between index i and all lower indices. A spec
                // with n values therefore builds storyboards only for states 0 to n-1.
                for (int i = 1; i < points.Count; i++)
                {
                    switch (i)
                    {
                        case 1:
                            SetStoryboards(storyboards, StoryboardType.MouseEnter, GetThicknessAnimation(element, points[0], points[1], child));
                            SetStoryboards(storyboards, StoryboardType.MouseLeave, GetThicknessAnimation(element, points[1], points[0], child));
                            break;
                        // Index 2 is the focus value, reached from either the hover value (1) or
                        // the normal value (0), and left back to either one.
                        case 2:
                            SetStoryboards(storyboards, StoryboardType.GotFocusByMouseEnter, GetThicknessAnimation(element, points[1], points[2], child));
                            SetStoryboards(storyboards, StoryboardType.GotFocusByNormal, GetThicknessAnimation(element, points[0], points[2], child));
                            SetStoryboards(storyboards, StoryboardType.LostFocusToMouseEnter, GetThicknessAnimation(element, points[2], points[1], child));
                            SetStoryboards(storyboards, StoryboardType.LostFocusToNormal, GetThicknessAnimation(element, points[2], points[0], child));
                            break;
                        // Index 3 is the disabled value, with transitions to and from each of
                        // indices 0, 1 and 2.
                        case 3:
                            SetStoryboards(storyboards, StoryboardType.DisableToGotFocus, GetThicknessAnimation(element, points[3], points[2], child));
                            SetStoryboards(storyboards, StoryboardType.DisableToMouseEnter, GetThicknessAnimation(element, points[3], points[1], child));
                            SetStoryboards(storyboards, StoryboardType.DisableToNormal, GetThicknessAnimation(element, points[3], points[0], child));
                            SetStoryboards(storyboards, StoryboardType.GotFocusToDisable, GetThicknessAnimation(element, points[2], points[3], child));
                            SetStoryboards(storyboards, StoryboardType.MouseEnterToDisable, GetThicknessAnimation(element, points[1], points[3], child));
                            SetStoryboards(storyboards, StoryboardType.NormalToDisable, GetThicknessAnimation(element, points[0], points[3], child));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Groups animations by transition type. Every child and property that shares a type is
        /// added to one Storyboard, so a single Begin moves them all together. A null animation,
        /// which comes from equal endpoints, is skipped. When no animation is ever added, no
        /// storyboard is created for that type.
        /// </summary>
        private static void SetStoryboards(ConcurrentDictionary<StoryboardType, Storyboard> storyboards, StoryboardType type, AnimationTimeline animation)
        {
            if (animation == null) return;
            if (storyboards.TryGetValue(type, out Storyboard storyboard))
            {
                storyboard.Children.Add(animation);
            }
            else
            {
                storyboard = new Storyboard();
                storyboard.Children.Add(animation);
                storyboards.TryAdd(type, storyboard);
            }
        }

        /// <summary>
        /// Returns null when both points are equal, so steps that change nothing add no animation.
        /// The animation targets the child's Margin with Right and Bottom held at 0, and its
        /// duration comes from the element's Time property.
        /// </summary>
        private static ThicknessAnimation GetThicknessAnimation(FrameworkElement element, Point start, Point end, FrameworkElement child)
        {
            if (start.Equals(end)) return null;
            ThicknessAnimation thicxknessAnimation = new ThicknessAnimation(
                new Thickness(start.X, start.Y, 0, 0),
                new Thickness(end.X, end.Y, 0, 0),
                GetTime(element));
            Storyboard.SetTarget(thicxknessAnimation, child);
            Storyboard.SetTargetProperty(thicxknessAnimation, new PropertyPath(FrameworkElement.MarginProperty));
            return thicxknessAnimation;
        }

        #endregion Location

        #region Color

        /// <summary>
        /// Background color spec. Each ';'-separated entry is converted by ColorUtil.HexToColor.
        /// </summary>
        public static readonly DependencyProperty BackgroundsProperty = DependencyProperty.RegisterAttached
            ("Backgrounds", typeof(string), typeof(CustomAnimator), new PropertyMetadata(null));

        public static string GetBackgrounds(DependencyObject dp)
        {
            return (string)dp.GetValue(BackgroundsProperty);
        }

        public static void SetBackgrounds(DependencyObject dp, string value)
        {
            dp.SetValue(BackgroundsProperty, value);
        }

        public static readonly DependencyProperty BorderBrushsProperty = DependencyProperty.RegisterAttached
            ("BorderBrushs", typeof(string), typeof(CustomAnimator), new PropertyMetadata(null));

        public static string GetBorderBrushs(DependencyObject dp)
        {
            return (string)dp.GetValue(BorderBrushsProperty);
        }

        public static void SetBorderBrushs(DependencyObject dp, string value)
        {
            dp.SetValue(BorderBrushsProperty, value);
        }

        public static readonly DependencyProperty ForegroundsProperty = DependencyProperty.RegisterAttached
            ("Foregrounds", typeof(string), typeof(CustomAnimator), new PropertyMetadata(null));

        public static string GetForegrounds(DependencyObject dp)
        {
            return (string)dp.GetValue(ForegroundsProperty);
        }

        public static void SetForegrounds(DependencyObject dp, string value)
        {
            dp.SetValue(ForegroundsProperty, value);
        }

        /// <summary>
        /// Shared by the Background, BorderBrush and Foreground specs. targetProperty is both the
        /// animation path and, through its first '.'-separated segment, the selector of which brush
        /// to seed.
        /// </summary>
        private static void GetColorsStoryboard(FrameworkElement element, string color, string targetProperty)
        {

            if (string.IsNullOrEmpty(color)) return;
            string[] items = color.Split('|');
            foreach (string item in items)
            {
                FrameworkElement child = FindVisualChild(element, item.Split(':').First());
                if (child == null) continue;
                // Empty entries, such as the one after a trailing ';', are dropped before
                // conversion.
                List<Color> colors = item.Split(':').Last().Split(';').Where(x => !string.IsNullOrEmpty(x)).Select(x => ColorUtil.HexToColor(x)).ToList();
                // A new SolidColorBrush holding colors[0] is assigned so the color path has a
                // SolidColorBrush to animate. Children of types not listed in the inner switch are
                // not seeded.
                switch (targetProperty.Split('.').First())
                {
                    case "Background":
                        switch (child)
                        {
                            case Border border:
                                // Needs at least one color, because First() throws on an empty
                                // list.
                                border.Background = new SolidColorBrush(colors.First());
                                break;
                            case Control control:
                                control.Background = new SolidColorBrush(colors.First());
                                break;
                        }
                        break;
                    case "BorderBrush":
                        switch (child)
                        {
                            case Border border:
                                border.BorderBrush = new SolidColorBrush(colors.First());
                                break;
                            case Control control:
                                control.BorderBrush = new SolidColorBrush(colors.First());
                                break;
                        }
                        break;
                    case "Foreground":
                        switch (child)
                        {
                            case TextBlock textBlock:
                                textBlock.Foreground = new SolidColorBrush(colors.First());
                                break;
                            case TextBox textBox:
                                textBox.Foreground = new SolidColorBrush(colors.First());
                                break;
                            case Control control:
                                control.Foreground = new SolidColorBrush(colors.First());
                                break;
                        }
                        break;
                }

                ConcurrentDictionary<StoryboardType, Storyboard> storyboards = GetStoryboards(element);
                if (storyboards == null)
                {
                    storyboards = new ConcurrentDictionary<StoryboardType, Storyboard>();
                    element.SetValue(StoryboardsPropertyKey, storyboards);
                }

                // Same state mapping as the Margin spec: index 1 is hover, index 2 is focus and
                // index 3 is disabled.
                for (int i = 1; i < colors.Count; i++)
                {
                    switch (i)
                    {
                        case 1:
                            SetStoryboards(storyboards, StoryboardType.MouseEnter, GetColorAnimation(element, colors[0], colors[1], child, targetProperty));
                            SetStoryboards(storyboards, StoryboardType.MouseLeave, GetColorAnimation(element, colors[1], colors[0], child, targetProperty));
                            break;
                        case 2:
                            SetStoryboards(storyboards, StoryboardType.GotFocusByMouseEnter, GetColorAnimation(element, colors[1], colors[2], child, targetProperty));
                            SetStoryboards(storyboards, StoryboardType.GotFocusByNormal, GetColorAnimation(element, colors[0], colors[2], child, targetProperty));
                            SetStoryboards(storyboards, StoryboardType.LostFocusToMouseEnter, GetColorAnimation(element, colors[2], colors[1], child, targetProperty));
                            SetStoryboards(storyboards, StoryboardType.LostFocusToNormal, GetColorAnimation(element, colors[2], colors[0], child, targetProperty));
                            break;
                        case 3:
                            SetStoryboards(storyboards, StoryboardType.DisableToGotFocus, GetColorAnimation(element, colors[3], colors[2], child, targetProperty));
                            SetStoryboards(storyboards, StoryboardType.DisableToMouseEnter, GetColorAnimation(element, colors[3], colors[1], child, targetProperty));
                            SetStoryboards(storyboards, StoryboardType.DisableToNormal, GetColorAnimation(element, colors[3], colors[0], child, targetProperty));
                            SetStoryboards(storyboards, StoryboardType.GotFocusToDisable, GetColorAnimation(element, colors[2], colors[3], child, targetProperty));
                            SetStoryboards(storyboards, StoryboardType.MouseEnterToDisable, GetColorAnimation(element, colors[1], colors[3], child, targetProperty));
                            SetStoryboards(storyboards, StoryboardType.NormalToDisable, GetColorAnimation(element, colors[0], colors[3], child, targetProperty));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for equal colors. Otherwise it animates the brush color at the given
        /// property path on the child over the element's Time.
        /// </summary>
        private static ColorAnimation GetColorAnimation(FrameworkElement element, Color start, Color end, FrameworkElement child, string targetProperty)
        {
            if (start.Equals(end)) return null;
            ColorAnimation colorAnimation = new ColorAnimation(
                start,
                end,
                GetTime(element));
            Storyboard.SetTarget(colorAnimation, child);
            Storyboard.SetTargetProperty(colorAnimation, new PropertyPath(targetProperty));
            return colorAnimation;
        }

        #endregion Color

        #region Opacity

        /// <summary>
        /// Opacity spec: one number per state, parsed with the invariant culture, for example
        /// "Glow:0;1".
        /// </summary>
        public static readonly DependencyProperty OpacitysProperty = DependencyProperty.RegisterAttached
            ("Opacitys", typeof(string), typeof(CustomAnimator), new PropertyMetadata(null));

        public static string GetOpacitys(DependencyObject dp)
        {
            return (string)dp.GetValue(OpacitysProperty);
        }

        public static void SetOpacitys(DependencyObject dp, string value)
        {
            dp.SetValue(OpacitysProperty, value);
        }

        /// <summary>
        /// Seeds the child's Opacity with the first value and builds the same set of transitions as
        /// the other specs.
        /// </summary>
        private static void GetOpacitysStoryboard(FrameworkElement element, string opacity)
        {
            if (string.IsNullOrEmpty(opacity)) return;
            string[] items = opacity.Split('|');
            foreach (string item in items)
            {
                FrameworkElement child = FindVisualChild(element, item.Split(':').First());
                if (child == null) continue;
                List<double> opacitys = item.Split(':').Last().Split(';').Where(x => !string.IsNullOrEmpty(x)).Select(x => Convert.ToDouble(x, CultureInfo.InvariantCulture)).ToList();
                // Needs at least one value, because First() throws on an empty list.
                child.Opacity = opacitys.First();
                ConcurrentDictionary<StoryboardType, Storyboard> storyboards = GetStoryboards(element);
                if (storyboards == null)
                {
                    storyboards = new ConcurrentDictionary<StoryboardType, Storyboard>();
                    element.SetValue(StoryboardsPropertyKey, storyboards);
                }

                for (int i = 1; i < opacitys.Count; i++)
                {
                    switch (i)
                    {
                        case 1:
                            SetStoryboards(storyboards, StoryboardType.MouseEnter, GetDoubleAnimation(element, opacitys[0], opacitys[1], child));
                            SetStoryboards(storyboards, StoryboardType.MouseLeave, GetDoubleAnimation(element, opacitys[1], opacitys[0], child));
                            break;
                        case 2:
                            SetStoryboards(storyboards, StoryboardType.GotFocusByMouseEnter, GetDoubleAnimation(element, opacitys[1], opacitys[2], child));
                            SetStoryboards(storyboards, StoryboardType.GotFocusByNormal, GetDoubleAnimation(element, opacitys[0], opacitys[2], child));
                            SetStoryboards(storyboards, StoryboardType.LostFocusToMouseEnter, GetDoubleAnimation(element, opacitys[2], opacitys[1], child));
                            SetStoryboards(storyboards, StoryboardType.LostFocusToNormal, GetDoubleAnimation(element, opacitys[2], opacitys[0], child));
                            break;
                        case 3:
                            SetStoryboards(storyboards, StoryboardType.DisableToGotFocus, GetDoubleAnimation(element, opacitys[3], opacitys[2], child));
                            SetStoryboards(storyboards, StoryboardType.DisableToMouseEnter, GetDoubleAnimation(element, opacitys[3], opacitys[1], child));
                            SetStoryboards(storyboards, StoryboardType.DisableToNormal, GetDoubleAnimation(element, opacitys[3], opacitys[0], child));
                            SetStoryboards(storyboards, StoryboardType.GotFocusToDisable, GetDoubleAnimation(element, opacitys[2], opacitys[3], child));
                            SetStoryboards(storyboards, StoryboardType.MouseEnterToDisable, GetDoubleAnimation(element, opacitys[1], opacitys[3], child));
                            SetStoryboards(storyboards, StoryboardType.NormalToDisable, GetDoubleAnimation(element, opacitys[0], opacitys[3], child));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for equal values. Otherwise it animates the child's Opacity from start to
        /// end over the element's Time.
        /// </summary>
        private static DoubleAnimation GetDoubleAnimation(FrameworkElement element, double start, double end, FrameworkElement child)
        {
            if (start.Equals(end)) return null;
            DoubleAnimation doubleAnimation = new DoubleAnimation(
                start,
                end,
                GetTime(element));
            Storyboard.SetTarget(doubleAnimation, child);
            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(UIElement.OpacityProperty));
            return doubleAnimation;
        }

        #endregion Opacity

        #region Size

        /// <summary>
        /// Size spec, with each value written as "width,height". Example: "Box:20,20;30,20" adds
        /// only a Width animation for hover, because the heights are equal.
        /// </summary>
        public static readonly DependencyProperty SizesProperty = DependencyProperty.RegisterAttached
            ("Sizes", typeof(string), typeof(CustomAnimator), new PropertyMetadata(null));

        public static string GetSizes(DependencyObject dp)
        {
            return (string)dp.GetValue(SizesProperty);
        }

        public static void SetSizes(DependencyObject dp, string value)
        {
            dp.SetValue(SizesProperty, value);
        }

        /// <summary>
        /// Seeds the child's Width and Height from the first pair. Each transition then gets
        /// separate Width and Height animations stored under the same StoryboardType.
        /// </summary>
        private static void GetSizesStoryboard(FrameworkElement element, string size)
        {
            if (string.IsNullOrEmpty(size)) return;
            string[] items = size.Split('|');
            foreach (string item in items)
            {
                FrameworkElement child = FindVisualChild(element, item.Split(':').First());
                if (child == null) continue;
                string[] sizes = item.Split(':').Last().Split(';');
                List<Point> points = new List<Point>();
                foreach (string s in sizes)
                {
                    if (string.IsNullOrEmpty(s)) continue;
                    // As with locations, an entry with no ',' uses one number for both width and
                    // height.
                    points.Add(new Point(Convert.ToDouble(s.Split(',').First(), CultureInfo.InvariantCulture), Convert.ToDouble(s.Split(',').Last(), CultureInfo.InvariantCulture)));
                }

                // Needs at least one pair, because First() throws on an empty list.
                child.Width = points.First().X;
                child.Height = points.First().Y;
                ConcurrentDictionary<StoryboardType, Storyboard> storyboards = GetStoryboards(element);
                if (storyboards == null)
                {
                    storyboards = new ConcurrentDictionary<StoryboardType, Storyboard>();
                    element.SetValue(StoryboardsPropertyKey, storyboards);
                }

                for (int i = 1; i < points.Count; i++)
                {
                    switch (i)
                    {
                        case 1:
                            // Width and Height go into the same storyboard, so they start together
                            // on one Begin.
                            SetStoryboards(storyboards, StoryboardType.MouseEnter, GetSizeAnimation(element, points[0].X, points[1].X, child, FrameworkElement.WidthProperty));
                            SetStoryboards(storyboards, StoryboardType.MouseEnter, GetSizeAnimation(element, points[0].Y, points[1].Y, child, FrameworkElement.HeightProperty));
                            SetStoryboards(storyboards, StoryboardType.MouseLeave, GetSizeAnimation(element, points[1].X, points[0].X, child, FrameworkElement.WidthProperty));
                            SetStoryboards(storyboards, StoryboardType.MouseLeave, GetSizeAnimation(element, points[1].Y, points[0].Y, child, FrameworkElement.HeightProperty));
                            break;
                        case 2:
                            SetStoryboards(storyboards, StoryboardType.GotFocusByMouseEnter, GetSizeAnimation(element, points[1].X, points[2].X, child, FrameworkElement.WidthProperty));
                            SetStoryboards(storyboards, StoryboardType.GotFocusByMouseEnter, GetSizeAnimation(element, points[1].Y, points[2].Y, child, FrameworkElement.HeightProperty));
                            SetStoryboards(storyboards, StoryboardType.GotFocusByNormal, GetSizeAnimation(element, points[0].X, points[2].X, child, FrameworkElement.WidthProperty));
                            SetStoryboards(storyboards, StoryboardType.GotFocusByNormal, GetSizeAnimation(element, points[0].Y, points[2].Y, child, FrameworkElement.HeightProperty));
                            SetStoryboards(storyboards, StoryboardType.LostFocusToMouseEnter, GetSizeAnimation(element, points[2].X, points[1].X, child, FrameworkElement.WidthProperty));
                            SetStoryboards(storyboards, StoryboardType.LostFocusToMouseEnter, GetSizeAnimation(element, points[2].Y, points[1].Y, child, FrameworkElement.HeightProperty));
                            SetStoryboards(storyboards, StoryboardType.LostFocusToNormal, GetSizeAnimation(element, points[2].X, points[0].X, child, FrameworkElement.WidthProperty));
                            SetStoryboards(storyboards, StoryboardType.LostFocusToNormal, GetSizeAnimation(element, points[2].Y, points[0].Y, child, FrameworkElement.HeightProperty));
                            break;
                        case 3:
                            SetStoryboards(storyboards, StoryboardType.DisableToGotFocus, GetSizeAnimation(element, points[3].X, points[2].X, child, FrameworkElement.WidthProperty));
                            SetStoryboards(storyboards, StoryboardType.DisableToGotFocus, GetSizeAnimation(element, points[3].Y, points[2].Y, child, FrameworkElement.HeightProperty));
                            SetStoryboards(storyboards, StoryboardType.DisableToMouseEnter, GetSizeAnimation(element, points[3].X, points[1].X, child, FrameworkElement.WidthProperty));
                            SetStoryboards(storyboards, StoryboardType.DisableToMouseEnter, GetSizeAnimation(element, points[3].Y, points[1].Y, child, FrameworkElement.HeightProperty));
                            SetStoryboards(storyboards, StoryboardType.DisableToNormal, GetSizeAnimation(element, points[3].X, points[0].X, child, FrameworkElement.WidthProperty));
                            SetStoryboards(storyboards, StoryboardType.DisableToNormal, GetSizeAnimation(element, points[3].Y, points[0].Y, child, FrameworkElement.HeightProperty));
                            SetStoryboards(storyboards, StoryboardType.GotFocusToDisable, GetSizeAnimation(element, points[2].X, points[3].X, child, FrameworkElement.WidthProperty));
                            SetStoryboards(storyboards, StoryboardType.GotFocusToDisable, GetSizeAnimation(element, points[2].Y, points[3].Y, child, FrameworkElement.HeightProperty));
                            SetStoryboards(storyboards, StoryboardType.MouseEnterToDisable, GetSizeAnimation(element, points[1].X, points[3].X, child, FrameworkElement.WidthProperty));
                            SetStoryboards(storyboards, StoryboardType.MouseEnterToDisable, GetSizeAnimation(element, points[1].Y, points[3].Y, child, FrameworkElement.HeightProperty));
                            SetStoryboards(storyboards, StoryboardType.NormalToDisable, GetSizeAnimation(element, points[0].X, points[3].X, child, FrameworkElement.WidthProperty));
                            SetStoryboards(storyboards, StoryboardType.NormalToDisable, GetSizeAnimation(element, points[0].Y, points[3].Y, child, FrameworkElement.HeightProperty));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for equal values, so an axis that does not change adds no animation.
        /// Otherwise it animates the given double property of the child over the element's Time.
        /// </summary>
        private static DoubleAnimation GetSizeAnimation(FrameworkElement element, double start, double end, FrameworkElement child, DependencyProperty property)
        {
            if (start.Equals(end)) return null;
            DoubleAnimation doubleAnimation = new DoubleAnimation(
                start,
                end,
                GetTime(element));
            Storyboard.SetTarget(doubleAnimation, child);
            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(property));
            return doubleAnimation;
        }

        #endregion Size

        #region Time

        /// <summary>
        /// Duration used by every animation built for this element. It is read when the storyboards
        /// are built, so a later change has no effect until IsOpen is turned true again.
        /// </summary>
        public static readonly DependencyProperty TimeProperty = DependencyProperty.RegisterAttached
            ("Time", typeof(Duration), typeof(CustomAnimator), new PropertyMetadata(new Duration()));

        public static Duration GetTime(DependencyObject dp)
        {
            return (Duration)dp.GetValue(TimeProperty);
        }

        public static void SetTime(DependencyObject dp, Duration value)
        {
            dp.SetValue(TimeProperty, value);
        }

        #endregion Time
        
        /// <summary>
        /// A read-only attached property, so only holders of this key can set or clear it. It is
        /// null until a spec yields at least one matching child, and every handler returns early
        /// while it is null.
        /// </summary>
        public static readonly DependencyPropertyKey StoryboardsPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("Storyboards", typeof(ConcurrentDictionary<StoryboardType, Storyboard>), typeof(CustomAnimator), new PropertyMetadata(null));

        public static DependencyProperty StoryboardsProperty = StoryboardsPropertyKey.DependencyProperty;
        /// <summary>
        /// Returns the transition dictionary built by the Get*Storyboard methods, or null before
        /// any build.
        /// </summary>
        public static ConcurrentDictionary<StoryboardType, Storyboard> GetStoryboards(DependencyObject obj)
        {
            return (ConcurrentDictionary<StoryboardType, Storyboard>)obj.GetValue(StoryboardsProperty);
        }

        /// <summary>
        /// 查找一个对象的子对象
        /// </summary>
        /// <param name="obj">父对象</param>
        /// <param name="name">想要查找的子对象的名称</param>
        /// <returns>子对象</returns>
        private static FrameworkElement FindVisualChild(DependencyObject obj, string name)
        {
            // Depth-first search in child order. Each child is tested before its own subtree is
            // searched, so the first match in that order wins. The starting object itself is never
            // tested, and null is returned when nothing matches.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                // Matching is by exact Name, so the spec names must equal the x:Name of elements
                // in the visual tree, including template parts.
                if (child is FrameworkElement frameworkElement && frameworkElement.Name == name)
                {
                    return frameworkElement;
                }

                // A child that is not a FrameworkElement is still searched, because its own
                // descendants may match.
                FrameworkElement childOfchild = FindVisualChild(child, name);
                if (childOfchild != null)
                {
                    return childOfchild;
                }
            }

            return null;
        }

        #endregion IsOpen 附加属性
    }
}
