/*
 * Turns the instant setters inside a styled element's triggers into animated transitions. When the
 * attached IsOpen property becomes true on a FrameworkElement, either at once or when the element
 * loads, its Style is reparsed from XAML into a new Style. That new Style, its BasedOn chain and
 * the triggers of any ControlTemplate or DataTemplate setter values are then walked. For each
 * Trigger, MultiTrigger or DataTrigger, every setter whose value has a supported type becomes an
 * enter animation to that value and an exit animation back. The converted setters are removed, the
 * two storyboards are appended to the trigger's EnterActions and ExitActions, and the new style is
 * assigned to the element. EnterDuration, ExitDuration and EasingFunction are only read during
 * that processing, so they must hold their values before it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using CYSAREX.ControlLibV2.Utils;

namespace CYSAREX.ControlLibV2.Animators
{
    /// <summary>
    /// Has no instance state: every member is static, and all per-element settings live in the
    /// attached properties below, read from the element whose IsOpen turns true.
    /// </summary>
    public class TriggerAnimator
    {
        /// <summary>
        /// Defines the duration of any entering animations rendered by an intenal animation.
        /// </summary>
        public static readonly DependencyProperty EnterDurationProperty =
            DependencyProperty.RegisterAttached("EnterDuration", typeof(Duration), typeof(TriggerAnimator), new PropertyMetadata(default(Duration)));

        /// <summary>
        /// Defines the duration of any exiting animations rendered by an intenal animation.
        /// </summary>
        public static readonly DependencyProperty ExitDurationProperty =
            DependencyProperty.RegisterAttached("ExitDuration", typeof(Duration), typeof(TriggerAnimator), new PropertyMetadata(default(Duration)));

        /// <summary>
        /// Defines the easing-function to apply as the animations play.
        /// </summary>
        public static readonly DependencyProperty EasingFunctionProperty =
            DependencyProperty.RegisterAttached("EasingFunction", typeof(IEasingFunction), typeof(TriggerAnimator), new PropertyMetadata(new PowerEase { EasingMode = EasingMode.EaseInOut }));

        /// <summary>
        /// When set to true all animations rendered by a style are allowed 
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.RegisterAttached("IsOpen", typeof(bool), typeof(TriggerAnimator), new PropertyMetadata(false, OnIsOpenChanged));

        /// <summary>
        /// Gets the duration of any entering animatinos rendered by an interval animation.
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        public static Duration GetEnterDuration(DependencyObject dp)
        {
            // An element that never had EnterDuration set returns the registered default,
            // default(Duration), whose HasTimeSpan is false; OnIsOpenChanged reads that as not
            // given.
            return (Duration) dp.GetValue(EnterDurationProperty);
        }

        /// <summary>
        /// Defines the duration of any entering animatinos rendered by an internal animation.
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="value"></param>
        public static void SetEnterDuration(DependencyObject dp, Duration value)
        {
            // There is no change callback, so this takes effect only if set before IsOpen turns
            // true on a loaded element, or before an unloaded element raises Loaded; later values
            // do not reach storyboards already built.
            dp.SetValue(EnterDurationProperty, value);
        }

        /// <summary>
        /// Gets the duration of any exiting animatinos rendered by an interval animation.
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        public static Duration GetExitDuration(DependencyObject dp)
        {            
            // As with the enter duration, an unset value carries no TimeSpan, and OnIsOpenChanged
            // then uses the enter duration in its place.
            return (Duration) dp.GetValue(ExitDurationProperty);
        }

        /// <summary>
        /// Defines the duration of any exiting animatinos rendered by an internal animation.
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="value"></param>
        public static void SetExitDuration(DependencyObject dp, Duration value)
        {
            // No change callback here either: the value is written into exit animations only while
            // a style is being processed.
            dp.SetValue(ExitDurationProperty, value);
        }

        /// <summary>
        /// Gets the easing-function used by any internal animations.
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        public static IEasingFunction GetEasingFunction(DependencyObject dp)
        {
            // Unless set on the element, this returns the PowerEase in EaseInOut mode held by the
            // property metadata, with PowerEase's default power of 2; every element without its
            // own setting gets that same metadata object.
            return (IEasingFunction) dp.GetValue(EasingFunctionProperty);
        }

        /// <summary>
        /// Defines the easing-function used by any internal animations.
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="value"></param>
        public static void SetEasingFunction(DependencyObject dp, IEasingFunction value)
        {
            // A null value is passed on to each animation's EasingFunction, which then
            // interpolates linearly; the Matrix path animations never receive this setting.
            dp.SetValue(EasingFunctionProperty, value);
        }

        /// <summary>
        /// Gets whether any internal animations are allowed to render for the dependency object (for example a style).
        /// Once set to true, any animations contained within the XAML will be extracted from the normal template and
        /// moved into live animations.
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        public static bool GetIsOpen(DependencyObject dp)
        {
            // Only a change from false to true does any work; see OnIsOpenChanged.
            return (bool) dp.GetValue(IsOpenProperty);
        }

        /// <summary>
        /// Sets whether any internal animations are allowed to render for the dependency object (for example, a style).
        /// Once set to true, any animations contained within the XAML will be extracted from the normal template and
        /// moved into live animations.
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="value"></param>
        public static void SetIsOpen(DependencyObject dp, bool value)
        {
            // Setting false later undoes nothing, because the rewritten style stays on the
            // element.
            dp.SetValue(IsOpenProperty, value);
        }

        /// <summary>
        /// Processes the style attached to the target if all conditions are met.
        /// 
        /// If the framework element has already rendered, then the style is immediately modified.
        /// 
        /// Otherwise, a handler is setup to recognize when the object has rendered and then
        /// modify the style.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // On an object that is not a FrameworkElement the value is stored but nothing else
            // happens, because the code needs Style, IsLoaded and Loaded from FrameworkElement.
            if (d is FrameworkElement element)
            {
                // Only a change to true is handled; a change to false returns without touching the
                // style.
                if ((bool)e.NewValue)
                {
                    // if the element has already been loaded, still start the process
                    // of rendering the animations
                    if (element.IsLoaded)
                    {
                        // An element with no explicit Style has nothing to rewrite, so processing
                        // stops before any duration is read.
                        if (element.Style == null)
                        {
                            return;
                        }

                        // A Style that is in use is sealed and cannot be edited, so the work is
                        // done on the new Style object that XamlReader.Parse builds from the
                        // serialized text; the element keeps its old style until the assignment at
                        // the end.
                        var style = (Style)XamlReader.Parse(XamlUtil.ToXaml(element.Style));

                        // Durations are read at this moment, so they have to be set on the element
                        // before IsOpen turns true.
                        var enterDuration = GetEnterDuration(element);
                        var exitDuration = GetExitDuration(element);

                        // check if the animations were full initialized...
                        if (!enterDuration.HasTimeSpan && !exitDuration.HasTimeSpan)
                        {
                            // With neither duration holding a TimeSpan, no storyboards are built
                            // and the element keeps its original style.
                            return;
                        }

                        // in our old code, if the exit duration wasn't set, 
                        // we would use the entering duration for the exit milliseconds,
                        // and vice-versa
                        if (enterDuration.HasTimeSpan && !exitDuration.HasTimeSpan)
                        {
                            // Example: EnterDuration 0:0:0.25 with ExitDuration unset gives both
                            // directions 0.25 seconds.
                            exitDuration = enterDuration;
                        }
                        else if (!enterDuration.HasTimeSpan && exitDuration.HasTimeSpan)
                        {
                            // Mirror case: an ExitDuration of 0:0:0.4 on its own makes the enter
                            // animations 0.4 seconds as well.
                            enterDuration = exitDuration;
                        }

                        // Edits the parsed style in place: setters of supported types leave their
                        // triggers and storyboards are added in their stead.
                        UpdateStyle(element, style, enterDuration, exitDuration);

                        // Because assignment comes last, the element switches from the old
                        // triggers to the animated ones in one step.
                        element.Style = style;
                    }
                    else
                    {
                        // For an element that has not loaded yet, the same steps are deferred to
                        // Loaded, so the Style, durations and easing are read at that moment; the
                        // handler stays subscribed and runs again on any later Loaded.
                        element.Loaded += (sender, args) =>
                        {
                            // The Style is checked when Loaded fires, so a style assigned after
                            // IsOpen but before loading is the one processed.
                            if (element.Style == null)
                            {
                                return;
                            }

                            // Same reparse as in the loaded branch, producing an editable style
                            // from the one the element holds at load time.
                            var style = (Style)XamlReader.Parse(XamlUtil.ToXaml(element.Style));

                            // Values set between IsOpen turning true and Loaded are the ones used
                            // here.
                            var enterDuration = GetEnterDuration(element);
                            var exitDuration = GetExitDuration(element);

                            // check if the animations were full initialized...
                            if (!enterDuration.HasTimeSpan && !exitDuration.HasTimeSpan)
                            {
                                // Without any TimeSpan the handler leaves the element's style as
                                // it is.
                                return;
                            }

                            // in our old code, if the exit duration wasn't set, 
                            // we would use the entering duration for the exit milliseconds,
                            // and vice-versa
                            if (enterDuration.HasTimeSpan && !exitDuration.HasTimeSpan)
                            {
                                // Only the enter duration was given, so exit animations borrow it.
                                exitDuration = enterDuration;
                            }
                            else if (!enterDuration.HasTimeSpan && exitDuration.HasTimeSpan)
                            {
                                // Only the exit duration was given, so enter animations borrow it.
                                enterDuration = exitDuration;
                            }

                            // Same rewrite as in the loaded branch, with the durations resolved
                            // above.
                            UpdateStyle(element, style, enterDuration, exitDuration);

                            // The edited style replaces the old one inside the handler, after the
                            // element has loaded.
                            element.Style = style;
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Loads all appropraite triggers and processes them for animations to replace.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="style"></param>
        /// <param name="enterDuration"></param>
        /// <param name="exitDuration"></param>
        private static void UpdateStyle(FrameworkElement element, Style style, Duration enterDuration, Duration exitDuration)
        {
            // first check base to modify if there are any storyboards
            if (style.BasedOn != null)
            {
                // Recurses along BasedOn until a style has none, so base styles have their
                // triggers rewritten before the derived style's own, each with the same durations.
                UpdateStyle(element, style.BasedOn, enterDuration, exitDuration);
            }

            // now check our own triggers
            UpdateTriggers(element, style.Triggers, enterDuration, exitDuration);

            // Only this style's direct setters are inspected; a setter whose value is a template
            // has that template's triggers rewritten, and other setter values are left alone.
            foreach (Setter setter in style.Setters)
            {
                // check control templates for triggers that contain triggers (for example a CheckBox)
                if (setter.Value is ControlTemplate template)
                {
                    // ControlTemplate triggers may aim setters at template parts through
                    // TargetName; CreateAnimation carries that name onto each animation.
                    UpdateTriggers(element, template.Triggers, enterDuration, exitDuration);
                }
                else if (setter.Value is DataTemplate data)
                {
                    // DataTemplate triggers are rewritten the same way.
                    UpdateTriggers(element, data.Triggers, enterDuration, exitDuration);
                }
            }
        }

        /// <summary>
        /// Loops through all triggers for "applicable" triggers setters and translates
        /// them into associative animations that can be smoothly rendered.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="triggers"></param>
        /// <param name="enterDuration"></param>
        /// <param name="exitDuration"></param>
        private static void UpdateTriggers(FrameworkElement element, TriggerCollection triggers, Duration enterDuration, Duration exitDuration)
        {
            // the styles generated internally are Trigger (for mouse overs, higlhights, etc.)
            foreach (var trigger in triggers)
            {
                // Trigger, MultiTrigger and DataTrigger each get the same steps below; any other
                // kind of trigger, such as an EventTrigger or MultiDataTrigger, is skipped.
                if (trigger is Trigger internalTrigger)
                {
                    // One enter storyboard per trigger collects an animation for every converted
                    // setter, so all of them start together when the trigger condition becomes
                    // true.
                    var enterStoryboardAction = new BeginStoryboard
                    {
                        Storyboard = new Storyboard()
                    };

                    // The matching exit storyboard runs when the condition stops holding and takes
                    // each animated property from its current value to its base value.
                    var exitStoryboardAction = new BeginStoryboard
                    {
                        Storyboard = new Storyboard()
                    };

                    // Converted setters are collected here and removed only after the loop,
                    // because removing from Setters while enumerating it would throw an
                    // InvalidOperationException.
                    var setterList = new List<Setter>();

                    // The collection may hold other SetterBase kinds; only plain Setter instances
                    // are offered to CreateAnimation.
                    foreach (var setterBase in internalTrigger.Setters)
                    {
                        if (setterBase is Setter setter)
                        {
                            // CreateAnimation returns true only after adding one animation to each
                            // storyboard; on false the setter stays, so values such as enums,
                            // booleans or strings still apply instantly.
                            if (CreateAnimation(element, enterDuration, exitDuration, setter, enterStoryboardAction, exitStoryboardAction))
                            {
                                // Marked for removal because its value is now supplied by the
                                // enter animation.
                                setterList.Add(setter);
                            }
                        }
                    }

                    // Example: a trigger with a SolidColorBrush Background setter and a Cursor
                    // setter loses only the Background setter; the Cursor setter stays.
                    foreach (var setter in setterList)
                    {
                        // remove these setters (otherwise this will impact animations)
                        internalTrigger.Setters.Remove(setter);
                    }

                    // add our startboard storyboards to the trigger actions (otherwise no animations are applied
                    internalTrigger.EnterActions.Add(enterStoryboardAction);
                    // Both actions are added even when no setter was converted, which leaves empty
                    // storyboards on the trigger.
                    internalTrigger.ExitActions.Add(exitStoryboardAction);
                }
                else if (trigger is MultiTrigger multiTrigger)
                {
                    // Same steps as the Trigger branch, for a trigger that is active only while
                    // all of its Conditions hold.
                    var enterStoryboardAction = new BeginStoryboard
                    {
                        Storyboard = new Storyboard()
                    };

                    // Exit storyboard for this MultiTrigger.
                    var exitStoryboardAction = new BeginStoryboard
                    {
                        Storyboard = new Storyboard()
                    };

                    // Holds this MultiTrigger's converted setters until enumeration is done.
                    var setterList = new List<Setter>();

                    // Setters are filtered and converted exactly as in the Trigger branch.
                    foreach (var setterBase in multiTrigger.Setters)
                    {
                        if (setterBase is Setter setter)
                        {
                            if (CreateAnimation(element, enterDuration, exitDuration, setter, enterStoryboardAction, exitStoryboardAction))
                            {
                                setterList.Add(setter);
                            }
                        }
                    }

                    // Removal after the loop, for the same enumeration reason as above.
                    foreach (var setter in setterList)
                    {
                        // remove these setters (otherwise this will impact animations)
                        multiTrigger.Setters.Remove(setter);
                    }

                    // add our startboard storyboards to the trigger actions (otherwise no animations are applied
                    multiTrigger.EnterActions.Add(enterStoryboardAction);
                    // The exit storyboard begins as soon as any one of the conditions stops
                    // holding, because the trigger is then inactive.
                    multiTrigger.ExitActions.Add(exitStoryboardAction);
                }
                else if (trigger is DataTrigger dataTrigger)
                {
                    // Same steps again, for a trigger driven by a bound value instead of a
                    // property of the element.
                    var enterStoryboardAction = new BeginStoryboard
                    {
                        Storyboard = new Storyboard()
                    };

                    // Exit storyboard for this DataTrigger.
                    var exitStoryboardAction = new BeginStoryboard
                    {
                        Storyboard = new Storyboard()
                    };

                    // Holds this DataTrigger's converted setters until enumeration is done.
                    var setterList = new List<Setter>();

                    // Setters are filtered and converted exactly as in the Trigger branch.
                    foreach (var setterBase in dataTrigger.Setters)
                    {
                        if (setterBase is Setter setter)
                        {
                            if (CreateAnimation(element, enterDuration, exitDuration, setter, enterStoryboardAction, exitStoryboardAction))
                            {
                                setterList.Add(setter);
                            }
                        }
                    }

                    // Removal after the loop, for the same enumeration reason as above.
                    foreach (var setter in setterList)
                    {
                        // remove these setters (otherwise this will impact animations)
                        dataTrigger.Setters.Remove(setter);
                    }

                    // add our startboard storyboards to the trigger actions (otherwise no animations are applied
                    dataTrigger.EnterActions.Add(enterStoryboardAction);
                    // As in the other branches, the storyboards are appended after any actions the
                    // trigger already had.
                    dataTrigger.ExitActions.Add(exitStoryboardAction);
                }
            }
        }

        /// <summary>
        /// Creates a corresponding animation if the setter contains a resolvable type. 
        /// </summary>
        /// <param name="element">The element to have its animations replaced.</param>
        /// <param name="enterDuration">The animation duration.</param>
        /// <param name="exitDuration">The exiting animation duration.</param>
        /// <param name="setter">The setter to parse.</param>
        /// <param name="enter">The entering animation.</param>
        /// <param name="exit">The exiting animation.</param>
        private static bool CreateAnimation(FrameworkElement element, Duration enterDuration, Duration exitDuration, Setter setter, BeginStoryboard enter, BeginStoryboard exit)
        {
            // Read once per setter, and every animation made for this setter receives that one
            // easing object.
            var easingFunction = GetEasingFunction(element);

            // The runtime type of the setter's value picks the animation class, so the target
            // property has to accept that same type; a type with no case returns false before any
            // storyboard is changed.
            switch (setter.Value)
            {
                // Each case adds an enter animation whose To is the setter's value and an exit
                // animation whose To is null; with no From, To or By the exit animation ends at
                // the property's base value.
                case byte b:
                    enter.Storyboard.Children.Add(GetByteAnimation((byte)setter.Value, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetByteAnimation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;
                // Only SolidColorBrush values are animated, through their Color; other brushes
                // fall to the default case. Example: Background set to a red SolidColorBrush gives
                // a ColorAnimation to red on the brush color, plus an exit ColorAnimation with no
                // target color.
                case SolidColorBrush brush:
                    enter.Storyboard.Children.Add(GetColorAnimation(brush.Color, enterDuration, $"{setter.Property}.(SolidColorBrush.Color)", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetColorAnimation(null, exitDuration, $"{setter.Property}.(SolidColorBrush.Color)", setter.TargetName, easingFunction));
                    break;
                // Decimal values get DecimalAnimation in the same enter/exit pair.
                case decimal d:
                    enter.Storyboard.Children.Add(GetDecimalAnimation((decimal)setter.Value, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetDecimalAnimation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;

                // Example: Opacity set to 0.5 gives a DoubleAnimation to 0.5 over the enter
                // duration, and an exit DoubleAnimation back to the base opacity over the exit
                // duration.
                case double d:
                    enter.Storyboard.Children.Add(GetDoubleAnimation((double)setter.Value, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetDoubleAnimation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;

                // Each integer width has its own case, so a short value gets Int16Animation rather
                // than a wider integer animation.
                case short s:
                    enter.Storyboard.Children.Add(GetInt16Animation((short)setter.Value, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetInt16Animation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;

                // Int values get Int32Animation.
                case int i:
                    enter.Storyboard.Children.Add(GetInt32Animation((int)setter.Value, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetInt32Animation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;

                // Long values get Int64Animation.
                case long l:
                    enter.Storyboard.Children.Add(GetInt64Animation((long)setter.Value, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetInt64Animation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;

                // Point3D and Point are distinct structs, so the order of these two cases does not
                // change which one matches.
                case Point3D p:
                    enter.Storyboard.Children.Add(GetPoint3DAnimation((Point3D)setter.Value, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetPoint3DAnimation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;

                // Two-dimensional points get PointAnimation.
                case Point p:
                    enter.Storyboard.Children.Add(GetPointAnimation((Point)setter.Value, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetPointAnimation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;

                // Quaternion values get QuaternionAnimation with the same easing and durations.
                case Quaternion quaternion:
                    enter.Storyboard.Children.Add(GetQuaternionAnimation((Quaternion)setter.Value, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetQuaternionAnimation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;

                // Rect values get RectAnimation.
                case Rect r:
                    enter.Storyboard.Children.Add(GetRectAnimation((Rect)setter.Value, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetRectAnimation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;

                // Rotation3D is a class, so the matched instance r3d is passed directly instead of
                // being unboxed, and the exit call passes null like the others.
                case Rotation3D r3d:
                    enter.Storyboard.Children.Add(GetRotation3DAnimation(r3d, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetRotation3DAnimation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;

                // Float values get SingleAnimation.
                case float f:
                    enter.Storyboard.Children.Add(GetSingleAnimation((float)setter.Value, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetSingleAnimation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;

                // Size values get SizeAnimation.
                case Size size:
                    enter.Storyboard.Children.Add(GetSizeAnimation((Size)setter.Value, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetSizeAnimation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;

                // Thickness values, such as those of Margin, Padding or BorderThickness, animate
                // all four sides together.
                case Thickness t:
                    enter.Storyboard.Children.Add(GetThicknessAnimation((Thickness)setter.Value, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetThicknessAnimation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;

                // Vector3D values get Vector3DAnimation.
                case Vector3D thvector3D:
                    enter.Storyboard.Children.Add(GetVector3DAnimation((Vector3D)setter.Value, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetVector3DAnimation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;

                // Two-dimensional vectors get VectorAnimation.
                case Vector vector:
                    enter.Storyboard.Children.Add(GetVectorAnimation((Vector)setter.Value, enterDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    exit.Storyboard.Children.Add(GetVectorAnimation(null, exitDuration, $"{setter.Property}", setter.TargetName, easingFunction));
                    break;

                // For a Matrix-typed property a path geometry drives a MatrixAnimationUsingPath,
                // with no easing passed; this case comes before the Geometry case because every
                // PathGeometry is also a Geometry.
                case PathGeometry pathGeometry when setter.Property.PropertyType == typeof(Matrix):
                    enter.Storyboard.Children.Add(GetMatrixAnimationUsingPath(pathGeometry, enterDuration, $"{setter.Property}", setter.TargetName));
                    exit.Storyboard.Children.Add(GetMatrixAnimationUsingPath(null, exitDuration, $"{setter.Property}", setter.TargetName));
                    break;

                // Other geometries are first converted with PathGeometry.CreateFromGeometry; the
                // when clause limits both geometry cases to Matrix properties, so a Geometry set
                // on Clip falls to the default case.
                case Geometry geometry when setter.Property.PropertyType == typeof(Matrix):
                    enter.Storyboard.Children.Add(GetMatrixAnimationUsingPath(PathGeometry.CreateFromGeometry(geometry), enterDuration, $"{setter.Property}", setter.TargetName));
                    exit.Storyboard.Children.Add(GetMatrixAnimationUsingPath(null, exitDuration, $"{setter.Property}", setter.TargetName));
                    break;

                // Unsupported values leave both storyboards unchanged and the setter in its
                // trigger.
                default:
                    return false;
            }

            // The property object is used directly so attached properties resolve as well as
            // ordinary ones.
            var propertyPath = setter.Value is SolidColorBrush
                ? new PropertyPath("(0).(1)", setter.Property, SolidColorBrush.ColorProperty)
                : new PropertyPath(setter.Property);
            // Each case above added exactly one child to each storyboard, so Last() is the
            // animation just made; its string path from the helper is replaced here. Example: for
            // Grid.Row the string path is just Row, while this path names the attached property
            // itself.
            Storyboard.SetTargetProperty(enter.Storyboard.Children.Last(), propertyPath);
            // The same PropertyPath instance is set on the exit animation too.
            Storyboard.SetTargetProperty(exit.Storyboard.Children.Last(), propertyPath);

            // True tells UpdateTriggers to remove this setter from its trigger.
            return true;
        }

        /// <summary>
        /// Pattern shared by the From/To helpers below: To carries the target value, or null for
        /// the exit direction, and no From is set, so each run starts from the property's current
        /// value.
        /// </summary>
        private static ByteAnimation GetByteAnimation(byte? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            // Duration and easing come from the caller, so enter and exit animations of one setter
            // differ only in To and Duration.
            var animation = new ByteAnimation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            // Without a TargetName the animation stays unnamed and the storyboard's default target
            // applies.
            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            // CreateAnimation replaces this path with one built from the setter's property, so
            // attached properties resolve as well.
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            // Caller adds the result to a storyboard and then overwrites its target property.
            return animation;
        }

        /// <summary>
        /// Color? lets the exit call pass null; with a brush setter the string path here ends in
        /// .(SolidColorBrush.Color).
        /// </summary>
        private static ColorAnimation GetColorAnimation(Color? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            // Same To, Duration and EasingFunction pattern as the byte helper.
            var animation = new ColorAnimation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Decimal version of the same pattern, with decimal? so the exit call can pass null.
        /// </summary>
        private static DecimalAnimation GetDecimalAnimation(decimal? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            var animation = new DecimalAnimation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Double version of the same pattern, used for properties such as Opacity or Width.
        /// </summary>
        private static DoubleAnimation GetDoubleAnimation(double? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            var animation = new DoubleAnimation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Int16 version of the same pattern.
        /// </summary>
        private static Int16Animation GetInt16Animation(short? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            var animation = new Int16Animation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Int32 version of the same pattern.
        /// </summary>
        private static Int32Animation GetInt32Animation(int? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            var animation = new Int32Animation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Int64 version of the same pattern.
        /// </summary>
        private static Int64Animation GetInt64Animation(long? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            var animation = new Int64Animation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Point3D version of the same pattern.
        /// </summary>
        private static Point3DAnimation GetPoint3DAnimation(Point3D? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            var animation = new Point3DAnimation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Point version of the same pattern.
        /// </summary>
        private static PointAnimation GetPointAnimation(Point? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            var animation = new PointAnimation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Quaternion version of the same pattern.
        /// </summary>
        private static QuaternionAnimation GetQuaternionAnimation(Quaternion? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            var animation = new QuaternionAnimation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Rect version of the same pattern.
        /// </summary>
        private static RectAnimation GetRectAnimation(Rect? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            var animation = new RectAnimation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Rotation3D is a reference type, so the exit direction's null needs no nullable wrapper.
        /// </summary>
        private static Rotation3DAnimation GetRotation3DAnimation(Rotation3D to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            var animation = new Rotation3DAnimation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Single-precision version of the same pattern.
        /// </summary>
        private static SingleAnimation GetSingleAnimation(float? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            var animation = new SingleAnimation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Size version of the same pattern.
        /// </summary>
        private static SizeAnimation GetSizeAnimation(Size? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            var animation = new SizeAnimation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Thickness version of the same pattern.
        /// </summary>
        private static ThicknessAnimation GetThicknessAnimation(Thickness? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            var animation = new ThicknessAnimation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Vector3D version of the same pattern.
        /// </summary>
        private static Vector3DAnimation GetVector3DAnimation(Vector3D? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            var animation = new Vector3DAnimation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Vector version of the same pattern.
        /// </summary>
        private static VectorAnimation GetVectorAnimation(Vector? to, Duration duration, string targetProperty, string targetName,
            IEasingFunction easingFunction)
        {
            var animation = new VectorAnimation
            {
                To = to,
                Duration = duration,
                EasingFunction = easingFunction
            };

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// Key-frame helpers hold the old value for the whole duration and then set the new one in
        /// a single discrete step at the end. Example: with a 0.3 second duration the value
        /// switches at 0.3 seconds.
        /// </summary>
        private static BooleanAnimationUsingKeyFrames GetBooleanAnimationUsingKeyFrames(bool? to, Duration duration, string targetProperty, string targetName)
        {
            var animation = new BooleanAnimationUsingKeyFrames();

            if (to.HasValue)
            {
                // Duration.TimeSpan throws InvalidOperationException when the Duration has no
                // TimeSpan, so these helpers need a concrete duration.
                animation.KeyFrames.Add(new DiscreteBooleanKeyFrame(to.Value, KeyTime.FromTimeSpan(duration.TimeSpan)));
            }

            // The animation's own Duration equals the key time, so the single key frame falls at
            // its very end.
            animation.Duration = duration;

            // Same TargetName handling as the From/To helpers.
            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));


            return animation;
        }

        /// <summary>
        /// Char version of the key-frame helper; a null value adds no key frame.
        /// </summary>
        private static CharAnimationUsingKeyFrames GetCharAnimationUsingKeyFrames(char? to, Duration duration, string targetProperty,
            string targetName)
        {
            var animation = new CharAnimationUsingKeyFrames();

            if (to.HasValue)
            {
                // Key time equals the full duration, as in the Boolean helper.
                animation.KeyFrames.Add(new DiscreteCharKeyFrame(to.Value, KeyTime.FromTimeSpan(duration.TimeSpan)));
            }

            animation.Duration = duration;

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));


            return animation;
        }

        /// <summary>
        /// Matrix version of the key-frame helper; a null value adds no key frame.
        /// </summary>
        private static MatrixAnimationUsingKeyFrames GetMatrixAnimationUsingKeyFrames(Matrix? to, Duration duration,
            string targetProperty, string targetName)
        {
            var animation = new MatrixAnimationUsingKeyFrames();

            if (to.HasValue)
            {
                animation.KeyFrames.Add(new DiscreteMatrixKeyFrame(to.Value, KeyTime.FromTimeSpan(duration.TimeSpan)));
            }

            animation.Duration = duration;

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));


            return animation;
        }

        /// <summary>
        /// Unlike the other key-frame helpers, this one adds a key frame even when to is null, so
        /// null is set as the value at the end.
        /// </summary>
        private static StringAnimationUsingKeyFrames GetStringAnimationUsingKeyFrames(string to, Duration duration,
            string targetProperty, string targetName)
        {
            var animation = new StringAnimationUsingKeyFrames();

            // Same KeyTime.FromTimeSpan call as above, so the duration must again hold a TimeSpan.
            animation.KeyFrames.Add(new DiscreteStringKeyFrame(to, KeyTime.FromTimeSpan(duration.TimeSpan)));
            animation.Duration = duration;

            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }

        /// <summary>
        /// The path geometry supplies the matrix over time and no easing function is set; the exit
        /// call passes null, so that animation has no path.
        /// </summary>
        private static MatrixAnimationUsingPath GetMatrixAnimationUsingPath(PathGeometry to, Duration duration,
            string targetProperty, string targetName)
        {
            var animation = new MatrixAnimationUsingPath
            {
                PathGeometry = to,
                Duration = duration
            };

            // Same TargetName handling as the other helpers.
            if (!string.IsNullOrEmpty(targetName))
            {
                Storyboard.SetTargetName(animation, targetName);
            }
            Storyboard.SetTargetProperty(animation, new PropertyPath(targetProperty));

            return animation;
        }
    }
}
