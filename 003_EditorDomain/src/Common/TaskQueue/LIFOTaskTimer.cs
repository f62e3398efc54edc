/*
 * Runs a callback for queued states on one background worker at a time, popping the newest first.
 * AddTask flags all earlier states as cancelled and starts a worker only if none is active.
 * Cancelled states are still passed to the callback, which must check TaskCancel itself. Work
 * clears _working under the same lock once the stack is empty, so the next AddTask starts a new
 * worker.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Editor.Domain.Common.TaskQueue
{
    /// <summary>
    /// Runs queued tasks on a worker, newest first; adding a task marks every older one (waiting or
    /// running) as cancelled, so the callback can skip it.
    /// </summary>
    public class LIFOTaskTimer
    {
        readonly Action<LIFOTaskState> _callback;
        readonly Stack<LIFOTaskState> _tasks = new Stack<LIFOTaskState>();
        LIFOTaskState _running;
        bool _working;

        public LIFOTaskTimer(Action<LIFOTaskState> aCallback)
        {
            _callback = aCallback;
        }

        public void AddTask(LIFOTaskState aState)
        {
            lock (_tasks)
            {
                // Waiting states stay on the stack, so each is still popped and called later with
                // TaskCancel set.
                foreach (LIFOTaskState old in _tasks) old.TaskCancel = true;
                if (_running != null) _running.TaskCancel = true;
                _tasks.Push(aState);
                // _working is set under the lock, so at most one Work loop runs at a time.
                if (_working) return;
                _working = true;
            }
            Task.Run(Work);
        }

        void Work()
        {
            while (true)
            {
                lock (_tasks)
                {
                    if (_tasks.Count == 0)
                    {
                        _running = null;
                        _working = false;
                        return;
                    }
                    _running = _tasks.Pop();
                }
                // The callback runs outside the lock, so AddTask can flag _running while it runs.
                // An exception is logged and the loop moves on to the next state.
                try { _callback(_running); }
                catch (Exception ex) { IOC.Default.Print.Error(ex); }
            }
        }
    }
}
