/*
 * Checks that the keyword tool's progress monitor, started on an STA thread, lets a worker that is
 * waiting on an AutoResetEvent run, takes its progress and message reports, and returns from Start
 * once the worker calls Stop. The two threads share only MonitorInstance and the event passed to
 * Start.
 */
using System;
using System.Threading;
using Xunit;
using KTMonitor = GarveRel.SEMObjectManagement.KT.Monitor.Monitor;

namespace GarveRel.Tests
{
    public class KTMonitorTests
    {
        [Fact]
        public void StartReleasesTheParkedWorkerAndReturnsWhenTheWorkerStops()
        {
            var started = new AutoResetEvent(false);
            bool workerRan = false;
            var worker = new Thread(() =>
            {
                // The worker waits here until Start sets the event it was given. If Start never
                // set it, the worker would never call Stop and the Join below would time out.
                started.WaitOne();
                KTMonitor.MonitorInstance.ReportProgress(50, "half", string.Empty);
                KTMonitor.MonitorInstance.ReportMessage("done", string.Empty);
                workerRan = true;
                KTMonitor.MonitorInstance.Stop();
            });
            worker.IsBackground = true;
            worker.Start();

            Exception error = null;
            var ui = new Thread(() =>
            {
                try
                {
                    KTMonitor.MonitorInstance.Start("working", "title", started);
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            // Start runs and blocks on its own STA thread. IsBackground keeps a hung Start from
            // holding the test process open.
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();

            // The 30-second limit turns a Start that never returns into a failure rather than a
            // hang. An exception thrown inside the thread is kept in error, because xUnit would
            // not see it there.
            Assert.True(ui.Join(TimeSpan.FromSeconds(30)), "Start did not return after Stop");
            Assert.Null(error);
            Assert.True(workerRan);
        }
    }
}
