/*
 * Backs the start screen. At construction it reads the STLB-Bau version text and the
 * ApplicationVersion setting once and exposes them as display strings. The start command builds a
 * MainWindow with a fresh MainWindowVM, makes it the application's main window and runs
 * LoadGAEBFile. It then raises OnClose so the start screen closes, and finally shows the main
 * window. The close command only raises OnClose.
 */
using STLBBauLogic = BELNORO.MasterData.Logic.STLBBauLogic;
using System;
using SBCheck.Userinterface.Base.CommandHandling;
using SBCheck.Userinterface.Base.ViewModelHandling;
using SBCheck.Model;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using SBCheck.Userinterface.Base;
using System.Configuration;

namespace SBCheck.Userinterface
{
    /// <summary>
    /// The View Model Class for the StartScreen
    /// </summary>
    public class StartScreenVM : VMBase<StartScreen>
    {
        #region Events

        /// <summary>
        /// Raised by both commands; StartScreen subscribes and closes itself in response. Without a
        /// subscriber, raising is skipped.
        /// </summary>
        public event Action OnClose;

        #endregion //Events

        #region private Fields
        private String _Version = String.Empty;
        private String _ApplicationVersion = String.Empty;

        #endregion //private Fields

        #region Commands
        DelegateCommand<object> _StartCheckCommand,
            _CloseWindowCommand;
        #endregion //Commands

        #region con(de)structor

        public StartScreenVM()
            : base()
        {

            // The first argument is the name given to DelegateCommand. SetVersion then fills the
            // fields that ApplicationVersion and Hint read.
            _StartCheckCommand = new DelegateCommand<object>("Starte Check ...", StartCheckCommandExecute);
            _CloseWindowCommand = new DelegateCommand<object>("CloseWindow", CloseWindowCommandExecute);
            SetVersion();
        }

        #endregion //con(de)structor

        #region public Properties


        /// <summary>
        /// opens the main window and starts the check
        /// </summary>
        public DelegateCommand<object> StartCheckCommand
        {
            get
            {
                return _StartCheckCommand;
            }
        }

        /// <summary>
        /// closes the start screen
        /// </summary>
        public DelegateCommand<object> CloseWindowCommand
        {
            get
            {
                return _CloseWindowCommand;
            }
        }

        public String ApplicationVersion
        {
            get
            {
                // If the ApplicationVersion setting is missing, AppSettings returns null and this
                // yields only the prefix.
                return "Releaseversion: " + _ApplicationVersion;
            }
        }

        public String Hint
        {
            get
            {
                return "Nutzen Sie STLB-Bau Check zur einfachen und voll automatisierten Prüfung Ihrer Leistungsverzeichnisse gegen die STLB-Bau Version " + _Version + ".";
            }
        }
        #endregion //public Properties

        #region private methods



        private void StartCheckCommandExecute(object parameter)
        {
            MainWindow lMainWindow = new MainWindow();
            lMainWindow.DataContext = new MainWindowVM();

            // LoadGAEBFile runs before the start screen closes and before Show, so the file dialog
            // and the check start first. If the user cancels the dialog, the main window still
            // opens with no data.
            System.Windows.Application.Current.MainWindow = lMainWindow;




            ((MainWindowVM)lMainWindow.DataContext).LoadGAEBFile();

            if (OnClose != null)
                OnClose();

            lMainWindow.Show();
        }

        private void CloseWindowCommandExecute(object parameter)
        {
            if (OnClose != null)
                OnClose();
        }

        private void SetVersion()
        {
            _Version = STLBBauLogic.GetMDProductVersionText();
            // Both values are read only here, so later changes to the setting or the version text
            // do not show in ApplicationVersion or Hint.
            _ApplicationVersion = ConfigurationManager.AppSettings["ApplicationVersion"];
        }
        #endregion //private methods
    }
}
