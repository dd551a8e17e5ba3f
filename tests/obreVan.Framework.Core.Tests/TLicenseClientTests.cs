namespace nsvalviZo.nsFramework.nsCore.nsLicensing.nsTests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using nsvalviZo.nsFramework.nsCore.nsLicensing.nsServer;
    using Xunit;

    /// <summary>Licence use through the (refusing) licence server stand-in.</summary>
    public class TLicenseClientTests
    {
        /// <summary>Runs each task on its own thread and keeps it, so that the client's heartbeat task can be watched.</summary>
        private sealed class TRecordingScheduler : TaskScheduler
        {
            /// <summary>
            /// Locked because QueueTask runs on the caller's thread, while GetScheduledTasks may be
            /// called from another thread.
            /// </summary>
            internal readonly List<Task> Tasks = new List<Task>();

            protected override void QueueTask(Task AITask)
            {
                lock (Tasks) { Tasks.Add(AITask); }
                // Each task gets its own background thread, so a looping heartbeat neither blocks
                // the other tasks nor keeps the process alive.
                new Thread(() => TryExecuteTask(AITask)) { IsBackground = true }.Start();
            }

            protected override bool TryExecuteTaskInline(Task AITask, bool AIWasQueued)
            {
                // Refusing inline execution sends every task through QueueTask, so each task is
                // recorded, even one that Wait() would otherwise run inline.
                return false;
            }

            protected override IEnumerable<Task> GetScheduledTasks()
            {
                lock (Tasks) { return Tasks.ToArray(); }
            }
        }

        [Fact]
        public void RefusingServer_NoLicences_LockRefused_CloseEndsHeartbeat()
        {
            var lClient = new TLicenseClient(new TLicenseServer());
            Assert.Throws<InvalidOperationException>(() => lClient.GetAvailableLicenses());

            // Open from a task of the recording scheduler: the heartbeat task that Open starts is queued there too.
            var lScheduler = new TRecordingScheduler();
            Task.Factory.StartNew(() => lClient.Open(), CancellationToken.None, TaskCreationOptions.None, lScheduler).Wait();
            // The Open task is queued first, so the last recorded task is the one that Open
            // started.
            var lHeartbeat = lScheduler.Tasks.Last();

            Assert.Empty(lClient.GetAvailableLicenses());
            var lException = Assert.Throws<TLicenseClientException>(() => lClient.LockLicense(null));
            Assert.Equal("License could not be locked.", lException.InnerException.Message);

            // The heartbeat still runs after 1.5 s, and Close must end it within 5 s.
            Assert.False(lHeartbeat.Wait(1500));
            lClient.Close();
            Assert.True(lHeartbeat.Wait(5000));
        }
    }
}
