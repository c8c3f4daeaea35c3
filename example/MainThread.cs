// Does Unity's part for the example: Unity runs the scripts and their async continuations on one
// main thread. This runs them on the calling thread, and waits until the work that it started
// has ended, async void methods included.
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using MatchThree;

namespace Example
{
    public sealed class MainThread : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback Callback, object State)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        int running;

        public override void Post(SendOrPostCallback d, object state)
        {
            queue.Add((d, state));
        }

        public override void OperationStarted()
        {
            Interlocked.Increment(ref running);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref running);
        }

        /// <summary>
        /// Runs the action and every continuation that it posts, until the async void methods it
        /// started have ended. An exception is printed, as Unity logs it, and does not stop the
        /// rest.
        /// </summary>
        public static void Run(Action action)
        {
            var previous = Current;
            var mainThread = new MainThread();
            SetSynchronizationContext(mainThread);
            try
            {
                mainThread.OperationStarted();
                mainThread.Post(_ =>
                {
                    try
                    {
                        action();
                    }
                    finally
                    {
                        mainThread.OperationCompleted();
                    }
                }, null);
                while (Volatile.Read(ref mainThread.running) > 0 || mainThread.queue.Count > 0)
                {
                    if (mainThread.queue.TryTake(out var work, 50))
                    {
                        try
                        {
                            work.Callback(work.State);
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine((e as TargetInvocationException)?.InnerException ?? e);
                        }
                    }
                }
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }

        /// <summary>
        /// Presses the GMTools button of that name; "Recharge:1" passes the number to the button.
        /// </summary>
        public static void Press(GMTools tools, string button)
        {
            var parts = button.Split(':');
            var method = parts.Length == 1
                ? typeof(GMTools).GetMethod(parts[0], Type.EmptyTypes)
                : typeof(GMTools).GetMethod(parts[0], new[] { typeof(int) });
            if (method == null)
            {
                Console.WriteLine($"GMTools has no button {button}.");
                return;
            }
            Run(() => method.Invoke(tools, parts.Length == 1 ? null : new object[] { int.Parse(parts[1]) }));
        }
    }
}
