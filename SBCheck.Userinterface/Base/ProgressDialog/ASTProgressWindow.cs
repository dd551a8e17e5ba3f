/*
 * Runs a background action and shows a modal list of its work steps only if the action outlasts a
 * delay. StartAction builds the window, hands it to the action on a long-running task and arms a
 * one-shot DispatcherTimer. The action reports progress through SetCurrentTask and FinishTask on
 * the shared task items and polls CancelTokenSource. A continuation on the caller's
 * synchronization context closes the window, reports a fault and calls finished, so StartAction
 * must be called from the UI thread.
 */
namespace SBCheck.Userinterface.Base.ProgressDialog
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Threading;

    /// <summary>
    /// Führt eine Aktion im Hintergrund aus und zeigt nach einer Verzögerung ihre Arbeitsschritte mit Abbruchmöglichkeit an.
    /// </summary>
    public class ASTProgressWindow : Window
    {
        #region private Fields
        private readonly ObservableCollection<ASTTaskItem> _TaskItems;
        private readonly bool _AutoInc;
        #endregion //private Fields

        #region con(de)structor
        /// <summary>
        /// The caller's collection is kept by reference, so items it adds or changes later appear
        /// in the list.
        /// </summary>
        private ASTProgressWindow(ObservableCollection<ASTTaskItem> taskItems, bool autoInc, string caption, bool canCancel)
        {
            _TaskItems = taskItems;
            _AutoInc = autoInc;
            CancelTokenSource = new CancellationTokenSource();

            Title = caption;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            MinWidth = 300;

            var lTemplate = new DataTemplate();
            // Each step shows as a check box with its Caption, ticked one-way from
            // TaskFinishedSuccess and bold while IsCurrent. Hit testing is off so the user cannot
            // tick it.
            var lText = new FrameworkElementFactory(typeof(CheckBox));
            lText.SetBinding(ContentControl.ContentProperty, new Binding(nameof(ASTTaskItem.Caption)));
            lText.SetBinding(CheckBox.IsCheckedProperty, new Binding(nameof(ASTTaskItem.TaskFinishedSuccess)) { Mode = BindingMode.OneWay });
            lText.SetBinding(FontWeightProperty, new Binding(nameof(ASTTaskItem.IsCurrent)) { Converter = new CurrentFontWeightConverter() });
            lText.SetValue(IsHitTestVisibleProperty, false);
            lTemplate.VisualTree = lText;

            var lPanel = new StackPanel { Margin = new Thickness(10) };
            lPanel.Children.Add(new ItemsControl { ItemsSource = taskItems, ItemTemplate = lTemplate });
            if (canCancel)
            {
                var lCancel = new Button { Content = "Abbrechen", HorizontalAlignment = HorizontalAlignment.Right, MinWidth = 80, Margin = new Thickness(0, 10, 0, 0) };
                // Cancel only signals the token and disables the button so it fires once; the
                // window stays open until the action ends.
                lCancel.Click += (s, e) => { CancelTokenSource.Cancel(); lCancel.IsEnabled = false; };
                lPanel.Children.Add(lCancel);
            }
            Content = lPanel;
        }
        #endregion //con(de)structor

        #region public Properties
        /// <summary>
        /// Wird bei Abbruch durch den Benutzer gesetzt; die Aktion fragt ihn ab.
        /// </summary>
        public CancellationTokenSource CancelTokenSource { get; private set; }
        #endregion //public Properties

        #region public methods
        /// <summary>
        /// Startet die Aktion im Hintergrund. Das Fenster erscheint erst, wenn die Aktion nach delayInMS noch läuft;
        /// finished wird danach im UI Thread ausgeführt.
        /// </summary>
        public static ASTProgressWindow StartAction(Action<ASTProgressWindow> action, Action<Task> finished,
            ObservableCollection<ASTTaskItem> taskItems, bool autoInc, string caption, int delayInMS, bool canCancel)
        {
            var lWindow = new ASTProgressWindow(taskItems, autoInc, caption, canCancel);
            // The task gets CancellationToken.None, so an OperationCanceledException thrown by the
            // action leaves it faulted rather than canceled.
            Task lTask = Task.Factory.StartNew(() => action(lWindow), CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);

            var lTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(delayInMS) };
            lTimer.Tick += (s, e) =>
            {
                // Stopping first makes the tick run only once. ShowDialog then blocks here in a
                // nested loop until the continuation closes the window.
                lTimer.Stop();
                if (!lTask.IsCompleted)
                    lWindow.ShowDialog();
            };
            lTimer.Start();

            lTask.ContinueWith(t =>
            {
                // Stopping the timer keeps a pending tick from showing the window after the action
                // has ended, and Close also ends a running ShowDialog.
                lTimer.Stop();
                lWindow.Close();
                if (t.IsFaulted)
                    MessageBox.Show(t.Exception.GetBaseException().Message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                // Runs for every outcome, for a faulted task after the error box.
                finished(t);
            }, TaskScheduler.FromCurrentSynchronizationContext());

            return lWindow;
        }

        /// <summary>
        /// Markiert den Arbeitsschritt als aktuell.
        /// </summary>
        public void SetCurrentTask(string id)
        {
            // Items whose Id matches become current and all others stop being current, so an
            // unknown id leaves none current.
            foreach (ASTTaskItem lItem in _TaskItems)
                lItem.IsCurrent = lItem.Id == id;
        }

        /// <summary>
        /// Schließt den Arbeitsschritt ab; bei autoInc wird der nächste Schritt aktuell.
        /// </summary>
        public void FinishTask(string id, bool success)
        {
            // An unknown id is ignored. For example, with steps a, b, c and autoInc,
            // FinishTask("a", true) makes b current, while a failure or the last step makes no
            // next step current.
            ASTTaskItem lItem = _TaskItems.FirstOrDefault(t => t.Id == id);
            if (lItem == null)
                return;

            lItem.TaskFinished = true;
            lItem.TaskFinishedSuccess = success;
            lItem.IsCurrent = false;

            int lNext = _TaskItems.IndexOf(lItem) + 1;
            if (_AutoInc && success && lNext < _TaskItems.Count)
                _TaskItems[lNext].IsCurrent = true;
        }
        #endregion //public methods

        #region private classes
        private class CurrentFontWeightConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Only a boxed true gives bold; false, null or any other value gives normal
                // weight.
                return true.Equals(value) ? FontWeights.Bold : FontWeights.Normal;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
        #endregion //private classes
    }
}
