/*
 * Shows a progress window on its own STA thread, after an optional delay, while the calling thread
 * keeps working; if an owner window is given, it is disabled meanwhile. DelayStart records the
 * owner handle and starts a task that waits out the delay in 50 ms steps and then, unless
 * cancelled, creates the dialog thread under _lockDialog. ReportState posts updates to that
 * thread's dispatcher, or keeps message and status text until the window exists. Stop cancels the
 * delay, waits for the task, aborts and joins the dialog thread and resets the shared static
 * state, so each start must be followed by Stop before the next start.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsProgressDialog
{
    /// <summary>
    /// All state is static, so only one progress window can run at a time; _lockDelay guards the
    /// start and stop lifecycle, and _lockDialog guards the dialog thread and window fields.
    /// </summary>
    public class TProgressWindowManager
    {
        #region DoEvents

        /// <summary>
        /// used at end of DoEvents-functions
        /// </summary>
        /// <param name="AIDispFrame"></param>
        /// <returns></returns>
        private static object ExitFrame(object AIDispFrame)
        {
            ((DispatcherFrame)AIDispFrame).Continue = false;
            return null;
        }

        /// <summary>
        /// Executes events of dispatcher
        /// </summary>
        private static void DoEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            // The callback is queued at Background priority, below input and rendering, so
            // PushFrame first processes all pending higher-priority work and then leaves the
            // nested loop when ExitFrame clears Continue.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), frame);
            Dispatcher.PushFrame(frame);
        }

        #endregion

        /// <summary>
        /// Threadingobject for Delay-Start
        /// </summary>
        private static object _lockDelay = new object();

        /// <summary>
        /// Threadingobject for progress-window
        /// </summary>
        private static object _lockDialog = new object();

        /// <summary>
        /// Non-null from DelayStart until Stop; it acts as the running flag that makes a second
        /// DelayStart throw.
        /// </summary>
        private static Task _delayTask = null;

        private static CancellationTokenSource _ctsDelayTokenSource = null;

        /// <summary>
        /// Set only once the delay has elapsed without cancellation; null means the window thread
        /// was never started or has been stopped.
        /// </summary>
        private static Thread _dialogThread = null;

        private static bool _autoInc = false;

        private static Window _mainWindow = null;

        private static IntPtr _mainWindowHandle = IntPtr.Zero;

        private static TProgressWindow _progressWindow = null;

        /// <summary>
        /// Text kept by ReportState before the window exists; DialogThreadMain applies it when it
        /// builds the window, and Stop clears it.
        /// </summary>
        private static string _dialogMessage = null;

        private static string _dialogStatusText = null;

        /// <summary>
        /// Token for ending the delay
        /// </summary>
        private static CancellationToken _ctDelayToken;

        /// <summary>
        /// Runs on the STA dialog thread and owns the progress window for the thread's whole
        /// lifetime.
        /// </summary>
        private static void DialogThreadMain()
        {
            try
            {

                lock (_lockDialog)
                {
                    _progressWindow = new TProgressWindow();
                    // Setting Owner to the main window's handle keeps the dialog above that
                    // window; a zero handle leaves it unowned.
                    new WindowInteropHelper(_progressWindow).Owner = _mainWindowHandle;
                }
                try
                {
                    // The main window belongs to another thread, so it is disabled through its own
                    // dispatcher instead of directly.
                    if (_mainWindow != null)
                        _mainWindow.Dispatcher.BeginInvoke((Action<Window>)(AIWindow => AIWindow.IsEnabled = false), _mainWindow);
                    if (_autoInc)
                        _progressWindow._pbBar.IsIndeterminate = true;
                    if (!String.IsNullOrEmpty(_dialogMessage))
                        _progressWindow._tbDialogMessage.Text = _dialogMessage;
                    if (!String.IsNullOrEmpty(_dialogStatusText))
                        _progressWindow._tbStatusText.Text = _dialogStatusText;
                    _progressWindow.Show();

                    try
                    {
                        // The loop never ends by itself; it runs until Stop aborts the thread, and
                        // the abort unwinds through the finally blocks that close the window and
                        // re-enable the main window.
                        while (true)
                        {
                            // Every 50 ms the dialog's pending messages, including updates posted
                            // by ReportState, are processed.
                            Thread.Sleep(50);
                            DoEvents();
                        }
                    }
                    finally
                    {
                        _progressWindow.Close();
                    }
                }
                finally
                {
                    if (_mainWindow != null)
                        _mainWindow.Dispatcher.BeginInvoke((Action<Window>)(AIWindow => AIWindow.IsEnabled = true), _mainWindow);
                }
            }
            finally
            {
                // Cleared so that later ReportState calls go back to storing texts instead of
                // posting.
                _progressWindow = null;
            }
        }


        /// <summary>
        /// Starts the progress window
        /// </summary>
        public static void Start(bool AIAutoInc)
        { Start(AIAutoInc, null); }

        /// <summary>
        /// Starts the progress window
        /// </summary>
        public static void Start(bool AIAutoInc, Window AIMainWindow)
        { DelayStart(0, AIAutoInc, AIMainWindow); }

        /// <summary>
        /// Starts the progress window
        /// </summary>
        public static void DelayStart(int AIDelayTimeInMS, bool AIAutoInc)
        { DelayStart(AIDelayTimeInMS, AIAutoInc, null); }

        /// <summary>
        /// Starts the progress window
        /// </summary>
        public static void DelayStart(int AIDelayTimeInMS, bool AIAutoInc, Window AIMainWindow)
        {
            lock (_lockDelay)
            {
                if (_delayTask != null)
                    throw new InvalidOperationException("progress window is running");

                _ctsDelayTokenSource = new CancellationTokenSource();
                _ctDelayToken = _ctsDelayTokenSource.Token;
                // The handle is read here on the calling thread, before the background task
                // starts.
                _mainWindowHandle = AIMainWindow == null ? IntPtr.Zero : new WindowInteropHelper(AIMainWindow).Handle;

                _delayTask = Task.Factory.StartNew(() =>
                {
                    DateTime start = DateTime.Now;
                    TimeSpan ts;
                    // Example: with a 500 ms delay the loop polls about ten times, and a Stop
                    // within that time cancels it so no window is created; with 0 ms, as Start
                    // passes, it breaks on the first pass.
                    while (!_ctDelayToken.IsCancellationRequested)
                    {
                        ts = DateTime.Now - start;
                        if (ts.TotalMilliseconds >= AIDelayTimeInMS)
                            break;
                        Thread.Sleep(50);
                    }

                    if (_ctDelayToken.IsCancellationRequested)
                        return;

                    lock (_lockDialog)
                    {
                        _autoInc = AIAutoInc;
                        _mainWindow = AIMainWindow;

                        _dialogThread = new Thread(DialogThreadMain);
                        // WPF windows require an STA thread.
                        _dialogThread.SetApartmentState(ApartmentState.STA);
                        _dialogThread.Name = "TProgressWindowRES.Value_ThreadName";
                        // The dialog thread takes the cultures of the thread running the delay
                        // task.
                        _dialogThread.CurrentUICulture = CultureInfo.CurrentUICulture;
                        _dialogThread.CurrentCulture = CultureInfo.CurrentCulture;
                        _dialogThread.Start();
                    }

                });

            }
        }

        /// <summary>
        /// Update the progress-window state
        /// </summary>
        public static void ReportState(int AIProgress, string AIMessage, string AIState)
        {
            lock (_lockDialog)
            {
                // Before the window exists only non-empty texts are kept and the progress value is
                // dropped; for example, ReportState(40, "Loading", null) stores "Loading" and
                // discards 40.
                if (_dialogThread == null || _progressWindow == null)
                {
                    if (!String.IsNullOrEmpty(AIMessage))
                        _dialogMessage = AIMessage;
                    if (!String.IsNullOrEmpty(AIState))
                        _dialogStatusText = AIState;
                    return;
                }

                Dispatcher dialogDispatcher = Dispatcher.FromThread(_dialogThread);
                // Posted to the dialog thread's dispatcher because the window's controls may only
                // be touched there; a null text leaves the field unchanged, while an empty string
                // clears it.
                dialogDispatcher.BeginInvoke((System.Action)(() =>
                {
                    _progressWindow._pbBar.Value = AIProgress;
                    if (AIMessage != null)
                        _progressWindow._tbDialogMessage.Text = AIMessage;
                    if (AIState != null)
                        _progressWindow._tbStatusText.Text = AIState;


                }), new object[]{});
            }
        }

        /// <summary>
        /// Update the progress-window state
        /// </summary>
        public static void ReportState(string AIMessage, string AIState)
        {
            lock (_lockDialog)
            {
                // Same buffering rule as the overload with progress: only non-empty texts are kept
                // until the window exists.
                if (_dialogThread == null || _progressWindow == null)
                {
                    if (!String.IsNullOrEmpty(AIMessage))
                        _dialogMessage = AIMessage;
                    if (!String.IsNullOrEmpty(AIState))
                        _dialogStatusText = AIState;
                    return;
                }

                Dispatcher dialogDispatcher = Dispatcher.FromThread(_dialogThread);
                dialogDispatcher.BeginInvoke((System.Action)(() =>
                {
                    if (AIMessage != null)
                        _progressWindow._tbDialogMessage.Text = AIMessage;
                    if (AIState != null)
                        _progressWindow._tbStatusText.Text = AIState;
                }), new object[]{});
            }
        }

        /// <summary>
        /// Stops the progress window
        /// </summary>
        public static void Stop()
        {
            lock (_lockDelay)
            {
                if (_delayTask == null)
                    return;
                try
                {
                    // Cancelling and waiting for the delay task first ensures the task cannot
                    // start a dialog thread after this point.
                    _ctsDelayTokenSource.Cancel();
                    _delayTask.Wait();
                    lock (_lockDialog)
                    {
                        // If the delay was cancelled before it elapsed no thread was created; the
                        // return still runs the outer finally that resets the state.
                        if (_dialogThread == null)
                            return;

                        try
                        {
                            _dialogThread.Abort();
                            // Waits up to 30 seconds for the aborted thread to close the window
                            // and finish.
                            _dialogThread.Join(30000);
                        }
                        finally
                        {
                            _dialogThread = null;
                        }

                    }

                }
                finally
                {
                    // Reset so the next DelayStart is allowed and texts stored for this window do
                    // not carry over to the next one.
                    _delayTask = null;
                    _ctsDelayTokenSource = null;

                    _dialogMessage = null;
                    _dialogStatusText = null;
                }

            }
        }
    }
}
