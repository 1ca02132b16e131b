/*
 * Shows a modeless progress window and lets any thread drive it through a string id. The static
 * Show builds the window on the application dispatcher, shows it, and stores its update and close
 * delegates in two static dictionaries under a new GUID id, which it returns. The static Update
 * and Close look that id up and pass the work to the dispatcher. The Closed handler removes both
 * entries, so a stale id makes Update return false and Close do nothing. An optional canClose
 * callback can stop a close, and while it runs, updates from background threads wait.
 */
#region using

using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using CYSAREX.ControlLibV2.Commands;
using CYSAREX.ControlLibV2.Models.Variables;
using CYSAREX.ControlLibV2.Utils;

#endregion using

namespace CYSAREX.ControlLibV2.Controls
{
    public sealed class ProgressBox : Window
    {
        #region Field

        /// <summary>
        /// Set once in the constructor from a new GUID; the setter is private, so callers can only
        /// read it.
        /// </summary>
        public static readonly DependencyProperty IdProperty =
            DependencyProperty.Register("Id", typeof (string), typeof (ProgressBox), new PropertyMetadata(null));

        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof (string), typeof (ProgressBox), new PropertyMetadata(null));

        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof (double), typeof (ProgressBox), new PropertyMetadata(default (double)));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof (double), typeof (ProgressBox), new PropertyMetadata(default (double)));

        /// <summary>
        /// Recomputed only inside the private Update, from Value and MaxValue; setting either
        /// property directly leaves it unchanged.
        /// </summary>
        public static readonly DependencyProperty PercentageProperty =
            DependencyProperty.Register("Percentage", typeof (double), typeof (ProgressBox), new PropertyMetadata(default (double)));

        /// <summary>
        /// Shared by every instance and keyed by window id; entries are added in Show and removed
        /// in ProgressBox_Closed.
        /// </summary>
        private static ConcurrentDictionary<string, Action<double, string>> UpdateActions = new ConcurrentDictionary<string, Action<double, string>>();

        private static ConcurrentDictionary<string, Action> CloseActions = new ConcurrentDictionary<string, Action>();

        /// <summary>
        /// True only while the canClose callback runs inside the Closing handler; Update reads it
        /// from other threads.
        /// </summary>
        private bool _isLock;

        #endregion Field

        #region Constructor 

        public ProgressBox(Window owner, string message, string title, double maxValue, Func<bool> canClose, string styleKey)
        {
            // A null or empty key keeps the default style; Show first falls back to the key given
            // to Init.
            if (!string.IsNullOrEmpty(styleKey))
                Style = ResourceUtil.ToResource<Style>(styleKey);

            if (owner == null)
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.Manual;
                Owner = owner;

                // Centres on the owner from the laid-out sizes once loaded. Worked example: owner Left 100
                // and Width 800 with own Width 400 gives Left 300.
                Loaded += (s, e) =>
                {
                    Left = owner.Left + (owner.ActualWidth / 2) - (ActualWidth / 2);
                    Top = owner.Top + (owner.ActualHeight / 2) - (ActualHeight / 2);
                };
            }

            Message = message;
            Title = title;
            MaxValue = maxValue;

            // Close raises Closing, so the canClose check can still stop a cancel from this
            // command.
            CommandBindings.Add(new CommandBinding(ControlCommand.Cancel, (s, e) =>
            {
                Close();
            }));

            Closed += ProgressBox_Closed;

            if (canClose != null)
            {
                Closing += (sender, e) =>
                {
                    _isLock = true;

                    // Returning false keeps the window open, and its dictionary entries stay
                    // registered.
                    if (!canClose.Invoke())
                        e.Cancel = true;

                    _isLock = false;
                };
            }

            FlowDirection = CommonVariable.FlowDirection;

            // Assigned last; Show reads it right after construction to register the delegates.
            Id = Guid.NewGuid().ToString();
        }

        private void ProgressBox_Closed(object sender, EventArgs e)
        {
            Action<double, string> updateAction;
            // TryRemove does nothing when the key is absent, so a missing entry does not break
            // closing.
            UpdateActions.TryRemove(Id, out updateAction);

            Action closeAction;
            CloseActions.TryRemove(Id, out closeAction);
        }

        #endregion Constructor

        #region Property

        private static string StyleKey { get; set; }
        
        public string Id
        {
            get { return (string)GetValue(IdProperty); }
            private set { SetValue(IdProperty, value); }
        }

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public double Percentage
        {
            get { return (double)GetValue(PercentageProperty); }
            set { SetValue(PercentageProperty, value); }
        }

        #endregion Property

        #region Public Method

        /// <summary>
        /// Sets the default style key used by every later Show call that passes no key of its own.
        /// </summary>
        public static void Init(string styleKey)
        {
            StyleKey = styleKey;
        }

        public static string Show(string message, string title = null, double maxValue = 100d, Func<bool> canClose = null, string styleKey = null)
        {
            return Show((Window) null, message, title, maxValue, canClose, styleKey);
        }

        public static string Show(Window owner, string message, string title, double maxValue, Func<bool> canClose = null, string styleKey = null)
        {
            string id = null;

            if (string.IsNullOrEmpty(styleKey))
                styleKey = StyleKey;

            // Invoke is synchronous, so id is filled before the method returns, whichever thread
            // calls it.
            Application.Current.Dispatcher.Invoke(() =>
            {
                var win = new ProgressBox(owner, message, title, maxValue, canClose, styleKey);
                win.Show();

                // The stored delegates are bound to this instance, so the dictionaries keep the
                // window reachable until its Closed handler runs.
                UpdateActions.TryAdd(win.Id, win.Update);
                CloseActions.TryAdd(win.Id, win.CloseWindow);

                id = win.Id;
            });

            return id;
        }

        public static bool Update(string id, double value, string message = null)
        {
            try
            {
                // A null, empty, unknown or already closed id gives false without throwing.
                if (string.IsNullOrEmpty(id) || !UpdateActions.ContainsKey(id))
                    return false;

                // If the window closes between the check and this lookup, the indexer throws and
                // the catch turns that into false.
                UpdateActions[id](value, message);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static void Close(string id)
        {
            if (string.IsNullOrEmpty(id) || !CloseActions.ContainsKey(id))
                return;

            // BeginInvoke returns at once; the close, any canClose veto and any exception all
            // happen later on the UI thread.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    CloseActions[id]();
                }
                catch
                {
                }
            }));
        }

        #endregion Public Method

        #region Private Method

        private void Update(double value, string message = null)
        {
            // Blocks a calling thread other than the UI thread, polling every 200 ms, while the
            // canClose check runs, so such a thread queues no update during that check.
            while (_isLock && !Application.Current.Dispatcher.CheckAccess())
            {
                Thread.Sleep(200);   
            }
                
            // Queued without waiting, so Update returns before the properties change; updates
            // queued from one thread apply in order.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (message != null)
                    Message = message;
                Value = value;
                // Example: Value 25 with MaxValue 200 gives 12.5. With MaxValue 0, double division
                // gives Infinity, or NaN when Value is also 0.
                Percentage = (Value / MaxValue) * 100;
            }));
        }

        private void CloseWindow()
        {
            // Reached through the static Close on the dispatcher; it goes through Closing, so
            // canClose can still keep the window open.
            Close();
        }

        #endregion Private Method
    }
}
