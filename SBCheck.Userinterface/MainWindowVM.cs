/*
 * Drives the main window. The user picks a GAEB XML file, GAEBChecker screens it, and GAEBModel
 * then imports it, runs the STLB-Bau lookup and compares the items inside an ASTProgressWindow.
 * The resulting HeaderInfo and GAEBElemente are published for binding. Positions the model could
 * not import are listed in a separate window. The PDF commands build an XtraReport from the same
 * HeaderInfo and GAEBElemente, export it and open it. They return early while HeaderInfo is null,
 * which it stays until LoadGAEBFile's completion callback sets it. The other commands show the
 * about box, open the bundled manual and close the bound view.
 */
using STLBBauLogic = BELNORO.MasterData.Logic.STLBBauLogic;
using System;
using System.Linq;
using System.Diagnostics;
using SBCheck.Model;
using SBCheck.Userinterface.Base.CommandHandling;
using System.Xml.Linq;
using Microsoft.Win32;
using System.IO;
using SBCheck.Userinterface.Reporting;
using System.Configuration;
using System.Windows;
using SBCheck.Userinterface.Base.ViewModelHandling;
using System.Collections.ObjectModel;
using SBCheck.Userinterface.Base;
using SBCheck.Userinterface.Base.ProgressDialog;
using System.Xml.Schema;
using DevExpress.Xpf.NavBar;
using DevExpress.XtraReports.UI;
using GAEBXmlChecker;

namespace SBCheck.Userinterface
{
    /// <summary>
    /// Die View Model Klasse für das MainWindow.
    /// </summary>
    public class MainWindowVM : VMBase<MainWindow>
    {
        #region private Felder

        /// <summary>
        /// Null until a load completes. CreatePDFInternal treats null as the sign that there is
        /// nothing to report yet.
        /// </summary>
        private HeaderInfo _HeaderInfo;
        /// <summary>
        /// Holds the window returned by the most recent LoadGAEBFile run. The progress window
        /// started for a PDF export is not stored here.
        /// </summary>
        private ASTProgressWindow _progressWindow;
        private DelegateCommand<object> _AboutCommand,
            _CreatePDFCommand,
            _CreateSpezialPDFCommand,
            _HandbuchCommand,
            _CloseCommand,
            _NewFileCommand;
        #endregion //private Felder

        #region public Felder

        /// <summary>
        /// Starts as an empty collection. LoadGAEBFile replaces it with the model's collection
        /// through the GAEBElemente setter rather than refilling it in place.
        /// </summary>
        private ObservableCollection<GAEBElement> _GAEBElemente = new ObservableCollection<GAEBElement>();

        #endregion //public Felder

        #region Konstruktor

        /// <summary>
        /// Der Konstruktor
        /// </summary>
        public MainWindowVM()
        {
            //Commands
            _AboutCommand = new DelegateCommand<object>("AboutCommand", AboutCommandExecute);
            // Each command wraps one of the Execute methods below, and the string is the name
            // handed to DelegateCommand. Both PDF commands end in CreatePDFInternal and differ
            // only in the flag they pass.
            _CreatePDFCommand = new DelegateCommand<object>("CreatePDFCommand", CreatePDFCommandExecute);
            _CreateSpezialPDFCommand = new DelegateCommand<object>("CreateSpezialPDFCommand", CreateSpezialPDFCommandExecute);
            _HandbuchCommand = new DelegateCommand<object>("HandbuchCommand", HandbuchCommandExecute);
            _CloseCommand = new DelegateCommand<object>("CloseCommand", CloseCommandExecute);
            _NewFileCommand = new DelegateCommand<object>("NewFileCommand", NewFileCommandExecute);            
        }
        #endregion //Konstruktor
        #region public Properties

        public HeaderInfo HeaderInfo
        {
            get
            {
                return _HeaderInfo;
            }
            set
            {
                // SetNewPropertyValue receives the field by ref together with a lambda naming the
                // property, so the property name comes from the expression instead of a string
                // literal.
                SetNewPropertyValue(ref _HeaderInfo, value,
                    () => HeaderInfo);
            }
        }
        
        public ObservableCollection<GAEBElement> GAEBElemente
        {
            get
            {
                return _GAEBElemente;
            }
            set
            {
                SetNewPropertyValue(ref _GAEBElemente, value,
                    () => GAEBElemente);
            }
        }
     
          /// <summary>
          /// Read from the configuration on every get, so nothing is cached between reads.
          /// </summary>
          public Visibility ShowBELNOROReportButtonVisibility
        {
            get
            {                
                // A missing key and any value other than exactly "1" both give Collapsed. For
                // example, "0", "true" or " 1" all collapse the button.
                if (!ConfigurationManager.AppSettings.AllKeys.Any(k => k == "ClearSystemFolder"))
                    return Visibility.Collapsed;

                if (ConfigurationManager.AppSettings["ClearSystemFolder"] != "1")
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        #endregion //public Properties

        #region public Commands

          public DelegateCommand<object> AboutCommand
          {
              get
              {
                  return _AboutCommand;
              }
          }
          public DelegateCommand<object> CreatePDFCommand
          {
              get
              {
                  return _CreatePDFCommand;
              }
          }
          public DelegateCommand<object> CreateSpezialPDFCommand
          {
              get
              {
                  return _CreateSpezialPDFCommand;
              }
          }
          public DelegateCommand<object> HandbuchCommand
          {
              get
              {
                  return _HandbuchCommand;
              }
          }
        public DelegateCommand<object> NewFileCommand
        {
            get
            {
                return _NewFileCommand;
            }
        }

        public DelegateCommand<object> CloseCommand
        {
            get
            {
                return _CloseCommand;
            }
        }

        #endregion //public Commands

        #region public methods

        /// <summary>
        /// Runs the whole load in order: file dialog, then the schema check on the calling thread,
        /// then the three-step check inside the progress window. Results reach the bound properties
        /// only in the completion callback.
        /// </summary>
        public void LoadGAEBFile()
        {
            OpenFileDialog lFileDlg = new OpenFileDialog();

            lFileDlg.Title = "GAEB-DA-XML Datei wählen";
            lFileDlg.Filter = "GAEB-DA-XML Dateien (*.x8*)|*.x8*";

            // ShowDialog returns bool?, so both false and null end the load without touching the
            // data already shown.
            if (lFileDlg.ShowDialog() != true)
                return;

            // open file
            ObservableCollection<ASTTaskItem> lTaskItems = new ObservableCollection<ASTTaskItem>();

            // The ids "1" to "3" must match the strings passed to SetCurrentTask and FinishTask
            // inside the action below.
            lTaskItems.Add(new ASTTaskItem("1", "Importiere GAEB Datei"));
            lTaskItems.Add(new ASTTaskItem("2", string.Format("Prüfe Positionen gegen STLB-Bau {0}", STLBBauLogic.GetMDProductVersionText())));
            lTaskItems.Add(new ASTTaskItem("3", "Vergleiche GAEB Daten mit STLB-Bau Daten"));

            // Created outside both lambdas so that the work action fills it and the completion
            // callback reads the same instance.
            GAEBModel lModel = new GAEBModel();

            // Zuerst per XML Schemaprüfung kontrollieren, ob die Datei überhaupt ein korrektes XML ist
            if (!CheckGAEBFile(lFileDlg.FileName))
                return;
            
            // The first lambda does the work and receives the progress window. The second runs
            // afterwards with the finished task t.
            this._progressWindow = ASTProgressWindow.StartAction((pw) =>
                {
                    // Tracks the step in progress so the catch block marks exactly that step as
                    // failed. For example, a false from CheckItems during step 3 finishes task "3"
                    // with false.
                    String lCurrentTask = "1";
                    try
                    {
                        pw.SetCurrentTask(lCurrentTask);

                        // Import der GAEB Datei
                        if (lModel.ReadFromGAEBFile(pw.CancelTokenSource, lFileDlg.FileName))
                        {
                            // If ReadFromGAEBFile returns false, task 1 is left unfinished here
                            // and execution still goes on to step 2.
                            pw.FinishTask(lCurrentTask, true);

                        }
                        // User hat evtl. die Aktion abgebrochen

                        if (pw.CancelTokenSource.IsCancellationRequested)
                            return;


                        lCurrentTask = "2";
                        pw.SetCurrentTask(lCurrentTask);

                        // Its result is the input to CheckItems in step 3. A null result is turned
                        // into an exception so the catch block handles it like any other failure.
                        XDocument lOut = lModel.GetGAEBOut();

                        if (lOut == null)
                            throw new InvalidOperationException();

                        pw.FinishTask(lCurrentTask, true);

                        if (pw.CancelTokenSource.IsCancellationRequested)
                            return;

                        lCurrentTask = "3";
                        pw.SetCurrentTask(lCurrentTask);

                        if (!lModel.CheckItems(lOut))
                            throw new InvalidOperationException();

                        pw.FinishTask(lCurrentTask, true);
                    }
                    catch (Exception)
                    {
                        // Marks the running step as failed and requests cancellation before the
                        // exception is rethrown to StartAction.
                        pw.FinishTask(lCurrentTask, false);
                        pw.CancelTokenSource.Cancel();

                        throw;
                    }

                }, (t) =>
                {
                    // Results are applied only when no item in lTaskItems reports
                    // TaskFinishedSuccess as false and t was not canceled. Otherwise the
                    // previously loaded data stays in place.
                    if (lTaskItems.Where(task => !task.TaskFinishedSuccess).FirstOrDefault() != null || t.IsCanceled == true)
                        return;

                    HeaderInfo = lModel.HeaderInfo;

                    // Empties the collection that is currently bound before the property is
                    // pointed at the model's collection.
                    _GAEBElemente.Clear();

                    GAEBElemente = lModel.GAEBElemente;

                    // Nicht SBCheck-fähige Positionen gefunden
                    if (lModel.NotImportedGAEBElements.Count == 0)
                        return;

                    // Opened with Show rather than ShowDialog, so the main window stays usable
                    // while the list of non-imported positions is open.
                    var lNotImportedElementsV = new NotImportedElementsV();
                    lNotImportedElementsV.DataContext = new NotImportedElementsVM()
                    {
                        NotImportedGAEBElemente = lModel.NotImportedGAEBElements
                    };
                    lNotImportedElementsV.Show();

                }, lTaskItems, true, "Check wird ausgeführt ...", 2000, true);

        }

        /// <summary>
        /// Prüfung des ausgesuchten Files gegen Schemata
        /// </summary>
        /// <param name="fileName"></param>
        public bool CheckGAEBFile(string fileName)
        {
            // Parametercheck
            if (string.IsNullOrWhiteSpace(fileName))
                throw new ArgumentNullException("fileName");

            // A null or whitespace name is a caller error and throws. A name that does not exist
            // on disk is reported to the user and answered with false.
            if (!File.Exists(fileName))
            {
                MessageBox.Show(string.Format(MainWindowVMRES.UI_Exception_FileNotFound, fileName), "Datei nicht gefunden.");

                return false;
            }

            GAEBChecker lGAEBChecker = new GAEBChecker();
            ExitCode lExitCode = lGAEBChecker.TestFile(fileName);

            // Maps the checker's ExitCode to a go or no-go. Success proceeds, and invalid XML
            // stops. A file that is invalid GAEB or has an invalid exchange phase proceeds only if
            // the user answers Yes. Any other code stops with a generic message.
            switch (lExitCode)
            {
                case ExitCode.ExitCode_Success:
                    return true;
                case ExitCode.ExitCode_InvalidXML:
                    MessageBox.Show(MainWindowVMRES.UI_Exception_InvalidXML_Text, MainWindowVMRES.UI_Exception_InvalidXML_Caption);
                    return false;
                case ExitCode.ExitCode_InvalidGAEBFile:
                case ExitCode.ExitCode_InvalidExchangePhase:
                    MessageBoxResult lResult = MessageBox.Show(
                                MainWindowVMRES.UI_Exception_InvalidGAEB_Text,
                                MainWindowVMRES.UI_Exception_InvalidGAEB_Caption,
                                MessageBoxButton.YesNo);

                    if (lResult == MessageBoxResult.Yes)
                        return true;
                    else
                        return false;
                default:
                    MessageBox.Show("Unbekannter Fehler beim Prüfen der GAEB Datei.", "Unbekannter Fehler");
                    return false;
            }
        }
        #endregion //public methods

        #region private methods

        private void CreateSpezialPDFCommandExecute(object parameter)
        {
            CreatePDFInternal(true);
        }

        private void CreatePDFCommandExecute(object parameter)
        {
            CreatePDFInternal(false);
        }

        private void CreatePDFInternal(bool isSpezial)
        {
            // Returns early until a load has set _HeaderInfo, so there is never an empty report.
            if (_HeaderInfo == null)
                return;

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "pdf files (*.pdf)|*.pdf";
            sfd.DefaultExt = "pdf";

            // The chosen path is captured by the action below and read there for both the export
            // and the viewer.
            if (sfd.ShowDialog() != true)
                return;

            ObservableCollection<ASTTaskItem> lTaskItems = new ObservableCollection<ASTTaskItem>();

            lTaskItems.Add(new ASTTaskItem("1", "Erstelle Report"));
            lTaskItems.Add(new ASTTaskItem("2", "Speichere Report"));

            ASTProgressWindow.StartAction((pw) =>
                {
                    String lCurrentTask = "1";
                    pw.SetCurrentTask(lCurrentTask);

                    // Elements are passed sorted by Sortindex rather than in collection order.
                    // isSpezial is passed through unchanged and is the only difference between the
                    // two PDF commands.
                    XtraReport lReport = new TReportHelper().CreateReport(_HeaderInfo, _GAEBElemente.OrderBy(s => s.Sortindex), isSpezial);

                    // Cancellation is checked only after CreateReport returns, so a cancel during
                    // report creation still stops before any file is written.
                    if (pw.CancelTokenSource.IsCancellationRequested)
                        return;

                    pw.FinishTask(lCurrentTask, true);

                    lCurrentTask = "2";
                    pw.SetCurrentTask(lCurrentTask);

                    lReport.ExportToPdf(sfd.FileName);

                    pw.FinishTask(lCurrentTask, true);

                    // Datei im Standardviewer öffnen
                    ProcessStartInfo lPSI = new ProcessStartInfo(sfd.FileName);

                    // Disposing right after Start releases only this Process object; the started
                    // viewer keeps running.
                    Process lPdf = new Process();
                    lPdf.StartInfo = lPSI;
                    lPdf.Start();
                    lPdf.Dispose();

                }, (t) =>
                {
                    // Nothing to do on completion, because the action itself opens the exported
                    // file.
                    ;
                }, lTaskItems, true, "Bericht wird erstellt ...", 2000, false);
        }

        private void AboutCommandExecute(object parameter)
        {
            // ShowDialog blocks until the info window is closed, and Topmost keeps it above the
            // non-topmost windows.
            InfoFenster lInfoFenster = new InfoFenster();
            lInfoFenster.Topmost = true;
            lInfoFenster.ShowDialog();
        }

        private void CloseCommandExecute(object parameter)
        {
            // Without a bound view the command does nothing.
            if (ControlV == null)
                return;

            ControlV.Close();
        }

        private void NewFileCommandExecute(object parameter)
        {
            // Reuses the full load path, so a new file replaces the shown data only when all check
            // steps succeed.
            LoadGAEBFile();
        }

        private void HandbuchCommandExecute(object parameter)
        {
            // The manual is expected next to the application, for example in
            // BaseDirectory\Handbuch\STLB-Bau_Check_Handbuch.pdf.
            String lAssemblyDir = AppDomain.CurrentDomain.BaseDirectory;

            if (String.IsNullOrWhiteSpace(lAssemblyDir))
                return;

            String lHandbuchPath = Path.Combine(lAssemblyDir, "Handbuch", "STLB-Bau_Check_Handbuch.pdf");

            // Datei im Standardviewer öffnen
            ProcessStartInfo lPSI = new ProcessStartInfo(lHandbuchPath);

            Process lPdf = new Process();
            lPdf.StartInfo = lPSI;
            lPdf.Start();
            lPdf.Dispose();
        }
        #endregion //private methods
    }
}
