/*
 * Blocks the calling thread for a given time, in a way that another thread can cut short with
 * Awake or end for good with StopSleep. Long waits are split into 50 ms polls so the
 * OverWaitingTime event can fire each time the capped interval passes. The current wait's
 * CancellationTokenSource is kept in a field, so Awake only affects a Sleep that is already in
 * progress.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace DotNet_Windows_UI.Common.StatusBar
{
    public class Sleeper
    {
        private readonly int _maxWaitingTimeOnce;
        private CancellationTokenSource _source;
        private bool _enabled = true;

        public Sleeper(int millisecond = int.MaxValue)
        {
            // Caps the event interval at 6000 ms, so the default of int.MaxValue gives 6000.
            _maxWaitingTimeOnce = Math.Min(millisecond, 6000);
        }

        public event EventHandler OverWaitingTime;

        public void Awake()
        {
            _source?.Cancel();
        }

        public void Enable()
        {
            _enabled = true;
        }

        public void Sleep(int millSec, int usedTime = 0)
        {
            if (!_enabled)
            {
                return;
            }

            if (millSec >= _maxWaitingTimeOnce)
            {
                _source = new CancellationTokenSource();
                var stopwatch = Stopwatch.StartNew();
                // Starting at -usedTime makes the first event come usedTime early. Example: with a
                // 6000 ms cap and usedTime 2000, it fires near 4000 ms and then about every 6000
                // ms after.
                long prevTime = -usedTime;

                while (stopwatch.ElapsedMilliseconds < millSec && !_source.IsCancellationRequested)
                {
                    _source.Token.WaitHandle.WaitOne(50);
                    if (stopwatch.ElapsedMilliseconds - prevTime >= _maxWaitingTimeOnce)
                    {
                        prevTime = stopwatch.ElapsedMilliseconds;
                        OverWaitingTime?.Invoke(this, EventArgs.Empty);
                    }
                }

                stopwatch.Stop();
                _source = null;
            }
            else
            {
                _source = new CancellationTokenSource();
                _source.Token.WaitHandle.WaitOne(millSec);
                _source = null;
            }
        }

        public void StopSleep()
        {
            // From now on Sleep returns at once until Enable is called.
            _enabled = false;
            _source?.Cancel();
        }
    }
}
