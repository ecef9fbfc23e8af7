/*
 * Publishes the process's thread pool sizes into six writable performance counters of the "ASP.NET
 * Thread Pool" category, under the given instance name. Start launches a thread running
 * RefreshCounters, which reads the available, maximum and minimum worker and I/O thread counts
 * once a second. Stop aborts that thread, and its ThreadAbortException handler zeroes and closes
 * the counters. Stop needs a prior Start, since monitorThread is null until then.
 */
using System;
using System.Threading;
using System.Diagnostics;

namespace ELTADOR.Utilities
{
    public class ThreadPoolMonitor
    {
        private const string categoryName = "ASP.NET Thread Pool";
        private Thread monitorThread;
        private string instanceName;

        public ThreadPoolMonitor(string instanceName)
        {
            this.instanceName = instanceName;
        }

        public void Start()
        {
            // Each call creates a new foreground thread that keeps the process alive until Stop. A
            // second Start replaces the reference, so only the latest thread can be stopped.
            monitorThread = new Thread(new ThreadStart(RefreshCounters));
            monitorThread.Start();
        }

        public void Stop()
        {
            monitorThread.Abort();
        }

        private void RefreshCounters()
        {
            // Perfmon counters
            PerformanceCounter[] counters = new PerformanceCounter[6];

            try
            {
                // Initialize performance counters
                counters[0] = new PerformanceCounter(categoryName, "Available Worker Threads", instanceName, false);
                counters[1] = new PerformanceCounter(categoryName, "Available IO Threads", instanceName, false);
                counters[2] = new PerformanceCounter(categoryName, "Max Worker Threads", instanceName, false);
                counters[3] = new PerformanceCounter(categoryName, "Max IO Threads", instanceName, false);
                counters[4] = new PerformanceCounter(categoryName, "Min Worker Threads", instanceName, false);
                counters[5] = new PerformanceCounter(categoryName, "Min IO Threads", instanceName, false);

                while (true)
                {
                    // Current thread pool statistics
                    int availWorker, availIO;
                    ThreadPool.GetAvailableThreads(out availWorker, out availIO);
                    int maxWorker, maxIO;
                    ThreadPool.GetMaxThreads(out maxWorker, out maxIO);
                    int minWorker, minIO;
                    ThreadPool.GetMinThreads(out minWorker, out minIO);

                    // Update performance counters
                    counters[0].RawValue = availWorker;
                    counters[1].RawValue = availIO;
                    counters[2].RawValue = maxWorker;
                    counters[3].RawValue = maxIO;
                    counters[4].RawValue = minWorker;
                    counters[5].RawValue = minIO;

                    Thread.Sleep(1000);
                }
            }
            catch (ThreadAbortException)
            {
                // Slots left null by a failed setup are skipped. Created counters are set to zero
                // rather than left at their last reading.
                foreach (PerformanceCounter counter in counters)
                {
                    // Set counters to zero
                    if (counter != null)
                    {
                        counter.RawValue = 0;
                        counter.Close();
                    }
                }

            }
            catch (Exception)
            {
            }
        }
    }
}
