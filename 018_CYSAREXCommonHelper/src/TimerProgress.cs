/*
 * Simulates progress with a System.Timers.Timer. Start sets the range and the interval; each
 * Elapsed adds a random step to the progress, caps it at the maximum and reports it through
 * ActionProgressChanged; End stops the timer and reports 100. The callback runs on the timer's
 * thread, not the caller's. Weight is only stored, for callers that combine several progress bars.
 */
using System;
using System.Timers;

namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// 定时器控制进度
    /// </summary>
    ///
    /// <example>
    ///     <code>
    ///       TimerProgress progress = new TimerProgress(20);
    ///       progress.ActionProgressChanged = (p, obj) =>
    ///       {
    ///             Console.WriteLine($"{p}");
    ///       };
    ///       progress.Start();
    ///
    ///       // ...
    ///
    ///       progress.End();
    ///    </code>
    /// </example>
    public class TimerProgress
    {
        public Action<double, object> ActionProgressChanged;

        public TimerProgress()
            : this(20)
        {
        }

        /// <summary>
        /// 进度条，使用定时器随机波动。波动范围 0 到最大进度/定义的Timer时间
        /// </summary>
        /// <param name="weight">进度的权重，当最终合并多个进度条时按照定义的权重进行合并。自长时间使用经验值定义进度权重为20（可以取值 1 - 100）</param>
        public TimerProgress(double weight)
        {
            _timer.Elapsed += OnTimerElapsed;
            this.Weight = weight;
        }

        /// <param name="runMinutes">进度条跑的时间</param>
        /// <param name="millSeconds"> 尽量不要过大，本条件没有做强制控制，进度波动是随机性的</param>
        public void Start(int runMinutes = 10, int millSeconds = 1000, double minProgress = 0, double maxProgress = 100)
        {
            if (maxProgress < minProgress)
            {
                throw new Exception("maxProgress must large than minProgress.");
            }
            this._progress = minProgress;
            this._maxProgress = maxProgress;
            this._timer.Interval = millSeconds;
            // The step assumes one tick per second, whatever millSeconds is. A range of 0 to 100
            // over 10 minutes gives a maximum step of 100 / 600, about 0.167, averaging half that,
            // so at 1000 ms the progress reaches about 50 after 10 minutes, before the cap
            // applies.
            this._maxRandomProgress = (maxProgress - minProgress) / (runMinutes * 60);
            _timer.Start();
        }

        public void Stop()
        {
            _timer?.Stop();
        }

        public void End()
        {
            if (null == _timer)
            {
                return;
            }
            if (_timer.Enabled)
            {
                _timer.Stop();
                // 100 is reported only if the timer was still running, and it is 100 even when
                // maxProgress was lower.
                ActionProgressChanged?.Invoke(100, this);
            }
        }

        private double _progress = 0;
        private Timer _timer = new Timer();
        private double _maxProgress = 100;
        private double _maxRandomProgress = 10;

        private void OnTimerElapsed(object sender, EventArgs e)
        {
            _progress += new Random().NextDouble() * _maxRandomProgress;
            if (_progress > _maxProgress)
            {
                _progress = _maxProgress;
            }
            ActionProgressChanged?.Invoke(_progress, this);
        }

        public double Weight
        {
            get;
            set;
        }
    }
}
