/*
 * Runs one script-supplied delegate on a background thread and lets the caller wait for its
 * outcome or collect it. Each constructor stores a single delegate and the parent script, and then
 * Run names the instance and starts the thread at once. ThreadStart invokes whichever delegate
 * field is non-null, keeps its return value or exception, and sets a manual-reset event in its
 * finally block. Wait and EndAsync both block on that event. EndAsync then rethrows a stored
 * exception or returns the boxed result, while Abort calls Thread.Abort and sets the event so that
 * waiters are released.
 */
using System;
using System.Threading;

namespace LORREVEX.Framework.Interface
{
    /// <summary>
    /// Allows async calls to be set up and managed from a script.
    /// The call starts on construction; EndAsync(int timeoutMilliseconds) waits for its result.
    /// </summary>
    public class AsyncHelper
    {
        private Thread thread;

        /// <summary>
        /// Starts unsignaled and stays set once set, so every later Wait or EndAsync call returns
        /// immediately.
        /// </summary>
        private readonly ManualResetEvent manualResetEvent = new ManualResetEvent(false);

        private readonly VoidDelegate voidDelegate = null;
        private readonly DoubleDelegate doubleDelegate = null;
        private readonly DoubleArrayDelegate doubleArrayDelegate = null;
        private readonly StringDelegate stringDelegate = null;
        private readonly StringArrayDelegate stringArrayDelegate = null;
        /// <summary>
        /// Holds the boxed return value of a non-void delegate; it stays null for the VoidDelegate
        /// case, so EndAsync returns null then.
        /// </summary>
        private object result = null;
        private string name = String.Empty;
        /// <summary>
        /// Set only for ordinary exceptions; an abort is logged but not stored, so EndAsync after
        /// Abort returns the result, which may still be null.
        /// </summary>
        private Exception asyncException = null;
        private readonly Script parent;

        public AsyncHelper(Script parent, String instanceName, VoidDelegate asyncDelegate)
        {
            this.parent = parent;
            this.voidDelegate = asyncDelegate;

            Run(instanceName);
        }

        public AsyncHelper(Script parent, String instanceName, DoubleDelegate asyncDelegate)
        {
            this.parent = parent;
            this.doubleDelegate = asyncDelegate;

            Run(instanceName);
        }

        public AsyncHelper(Script parent, String instanceName, DoubleArrayDelegate asyncDelegate)
        {
            this.parent = parent;
            this.doubleArrayDelegate = asyncDelegate;

            Run(instanceName);
        }

        public AsyncHelper(Script parent, String instanceName, StringDelegate asyncDelegate)
        {
            this.parent = parent;
            this.stringDelegate = asyncDelegate;

            Run(instanceName);
        }

        public AsyncHelper(Script parent, String instanceName, StringArrayDelegate asyncDelegate)
        {
            this.parent = parent;
            this.stringArrayDelegate = asyncDelegate;

            Run(instanceName);
        }

        public String Name { get { return this.name; } }

        private void Run(String instanceName)
        {
            this.name = instanceName;

            this.thread = new Thread(new ThreadStart(ThreadStart));
            this.thread.IsBackground = true;
            this.thread.Start();
        }

        private void ThreadStart()
        {
            try
            {
                // Each constructor assigns just one delegate field. If the delegate it received
                // was null, no branch runs and the call finishes with a null result.
                if (this.voidDelegate != null)
                {
                    this.voidDelegate();
                }
                else if (this.doubleDelegate != null)
                {
                    this.result = this.doubleDelegate();
                }
                else if (this.doubleArrayDelegate != null)
                {
                    this.result = this.doubleArrayDelegate();
                }
                else if (this.stringDelegate != null)
                {
                    this.result = this.stringDelegate();
                }
                else if (this.stringArrayDelegate != null)
                {
                    this.result = this.stringArrayDelegate();
                }
            }
            catch (ThreadAbortException ex)
            {
                this.parent.Debug(ex.Message);
            }
            catch (Exception ex)
            {
                this.asyncException = ex;
                this.parent.Debug(">>> Exception in script: " + ex.Message);
            }
            finally
            {
                // Waiters are released however the call ends: after an ordinary exception, which
                // EndAsync rethrows, and after Abort, which the runtime re-raises at the end of
                // its catch block.
                this.manualResetEvent.Set();
            }
        }

        /// <summary>
        /// Returns true once the call has finished or been aborted and false on timeout, without
        /// reading the result or throwing.
        /// </summary>
        public bool Wait(Int32 millisecondsTimeout)
        {
            return this.manualResetEvent.WaitOne(millisecondsTimeout, false);
        }

        public object EndAsync(Int32 millisecondsTimeout)
        {
            // False means the timeout elapsed first. For example, EndAsync(0) polls and throws
            // TimeoutException if the call is still running, while -1 waits without limit.
            if (this.manualResetEvent.WaitOne(millisecondsTimeout, false))
            {
                if (this.asyncException != null)
                    throw this.asyncException;

                return this.result;
            }
            else
                throw new TimeoutException();
        }

        public void Abort()
        {
            if (this.thread != null)
                this.thread.Abort();
            // A thread aborted before it began never reaches the finally in ThreadStart.
            this.manualResetEvent.Set();
        }

        /// <summary>
        /// thread is assigned in Run by every constructor, so it is non-null after construction.
        /// </summary>
        public bool IsAlive { get { return this.thread.IsAlive; } }
    }
}
