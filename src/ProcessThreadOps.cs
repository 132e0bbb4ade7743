/*
 * Runs a delegate on a new background thread and blocks the caller until it finishes or a timeout
 * elapses, pumping Windows Forms messages while it waits. On timeout the thread is aborted. The
 * outcome is reported through the ref argument, and the thread is returned either way.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using HP.SSF.Common;

namespace VellaTia.Common
{
    public class ProcessThreadOps
    {
        public enum ThreadEndReason
        {
            normal = 0,
            timeOut = 1
        }

        /// <summary>
        /// With timeoutSec at 0, the default, endDT equals the start time, so a thread still
        /// running at the first check is aborted at once. A timeout of 5 allows about 5 seconds of
        /// 40 ms polls.
        /// </summary>
        public static System.Threading.Thread ExeAWholeThread(ParameterizedThreadStart fn, object obj, ref ThreadEndReason threadEndReason, int timeoutSec = 0)
        {
            System.Threading.Thread thread = new Thread(fn);
            // A background thread does not keep the process alive at exit.
            thread.IsBackground = true;
            thread.Start(obj);

            if (DebugLog.IsDebug)
            {
                DebugLog.LogDebugMessage("[INFO] " + "Thread (" + thread.ManagedThreadId + ") starts, time out seconds (" + timeoutSec + ")");
            }

            DateTime beginDT = DateTime.Now;
            DateTime endDT = beginDT.AddSeconds(timeoutSec);
            while (thread.IsAlive)
            {
                if (DateTime.Now >= endDT)
                {
                    if (DebugLog.IsDebug)
                    {
                        DebugLog.LogDebugMessage("[WARN] " + "Thread (" + thread.ManagedThreadId.ToString() + ") time out (" + timeoutSec + " seconds)");
                    }

                    if (DebugLog.IsDebug)
                    {
                        DebugLog.LogDebugMessage("[WARN] " + "Abort the thread (" + thread.ManagedThreadId.ToString() + ")");
                    }
                    thread.Abort();

                    threadEndReason = ThreadEndReason.timeOut;

                    return thread;
                }
                else
                {
                    // DoEvents keeps a calling UI thread responsive during the wait; the 40 ms
                    // sleep sets how often the deadline is checked.
                    Application.DoEvents();
                    Thread.Sleep(40);
                }
            }

            if (DebugLog.IsDebug)
            {
                DebugLog.LogDebugMessage("[INFO] " + "Thread (" + thread.ManagedThreadId + ") ends");
            }

            threadEndReason = ThreadEndReason.normal;

            return thread;
        }
    }
}
