/*
 * Provides two ICommand implementations, one without a parameter and one generic over a typed
 * parameter, that run a delegate only on a second invocation close in time to the first. A
 * stopwatch started at construction gates Execute: a call within 200 ms of its last start runs the
 * action, and a later call only restarts it. CanExecute defers to an optional predicate, and
 * RaiseCanExecuteChanged lets owners tell bound controls to query it again.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace CYSAREX.ControlLibV2.Commands
{
    public sealed class DoubleCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;
        public event EventHandler CanExecuteChanged;

        Stopwatch sw = Stopwatch.StartNew();
        public DoubleCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException("execute参数异常");
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate supplied the command is always enabled.
            return _canExecute?.Invoke() ?? true;
        }

        public void Execute(object parameter)
        {
            // Trace: constructed at 0 ms, called at 5000 ms restarts the stopwatch without
            // running; called again at 5150 ms, 150 is at most 200, so the action runs. The
            // stopwatch is not restarted after running, so a further call at 5180 ms also runs.
            if (sw.ElapsedMilliseconds <= 200)
            {
                _execute();
            }
            else
            {
                sw.Restart();
            }

            
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

    }

    public sealed class DoubleCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<bool> _canExecute;

        public event EventHandler CanExecuteChanged;
        Stopwatch sw = Stopwatch.StartNew();

        public DoubleCommand(Action<T> execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException("execute参数异常");
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute?.Invoke() ?? true;
        }

        public void Execute(object parameter)
        {
            if (sw.ElapsedMilliseconds <= 200)
            {
                // The parameter is cast directly, so a value that is not a T makes the cast throw
                // before the action runs.
                _execute((T)parameter);
            }
            else
            {
                sw.Restart();
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
