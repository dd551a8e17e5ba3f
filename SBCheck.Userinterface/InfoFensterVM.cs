/*
 * View model behind the info window: its constructor creates the close command and reads the
 * master-data product version and the configured application version once. ApplicationVersion and
 * Hint only prefix these stored strings with fixed text. Executing the close command raises
 * OnClose, which InfoFenster subscribes to in order to close itself.
 */
using STLBBauLogic = BELNORO.MasterData.Logic.STLBBauLogic;
namespace SBCheck.Userinterface
{
    using System;
    using System.Configuration;
    using SBCheck.Model;
    using SBCheck.Userinterface.Base.CommandHandling;
    using SBCheck.Userinterface.Base.ViewModelHandling;

    public class InfoFensterVM : VMBase<InfoFenster>
    {
        private DelegateCommand<object> _CloseWindowCommand;
        
        public event Action OnClose;

        private string _Version = string.Empty;

        private string _ApplicationVersion = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public InfoFensterVM()
        {
            _CloseWindowCommand = new DelegateCommand<object>("CloseWindow", CloseWindowCommandExecute);
            // Versions are read only here, so the texts never change for the lifetime of this
            // instance.
            SetVersion();
        }

        /// <summary>
        /// Gets the close Window Command.
        /// </summary>
        public DelegateCommand<object> CloseWindowCommand
        {
          get { return _CloseWindowCommand; }
        }

        public string ApplicationVersion
        {
            // If the ApplicationVersion app setting is missing, AppSettings yields null and this
            // shows just the prefix.
            get { return "Releaseversion: " + _ApplicationVersion;  }
        }

        public string Hint
        {
            get { return "Nutzen Sie STLB-Bau Check zur einfachen und voll automatisierten Prüfung Ihrer Leistungsverzeichnisse gegen die STLB-Bau Version " + _Version + "."; }
        }

        /// <summary>
        /// This Method is the Delegate Method for The CloseCommand
        /// </summary>
        /// <param name="parameter"></param>
        private void CloseWindowCommandExecute(object parameter)
        {
            // No subscriber means OnClose is null; invoking it unchecked would throw
            // NullReferenceException.
            if (OnClose != null)
            {
                OnClose();
            }
        }

        private void SetVersion()
        {
            _Version = STLBBauLogic.GetMDProductVersionText();
            _ApplicationVersion = System.Configuration.ConfigurationManager.AppSettings["ApplicationVersion"];
        }

    }

}
