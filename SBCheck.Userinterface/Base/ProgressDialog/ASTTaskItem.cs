/*
 * Observable state of one progress step with a fixed Id and Caption. ASTProgressWindow finds it by
 * Id and sets its three flags, and each flag change raises PropertyChanged so the bound list
 * redraws.
 */
namespace SBCheck.Userinterface.Base.ProgressDialog
{
    using System.ComponentModel;

    /// <summary>
    /// Ein Arbeitsschritt im Fortschrittsfenster.
    /// </summary>
    public class ASTTaskItem : INotifyPropertyChanged
    {
        #region private Fields
        private bool _IsCurrent;
        private bool _TaskFinished;
        private bool _TaskFinishedSuccess;
        #endregion //private Fields

        #region con(de)structor
        public ASTTaskItem(string id, string caption)
        {
            Id = id;
            Caption = caption;
        }
        #endregion //con(de)structor

        #region public Properties
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With duplicate ids, FinishTask acts on the first match only, while SetCurrentTask marks
        /// every match current.
        /// </summary>
        public string Id { get; private set; }

        public string Caption { get; private set; }

        public bool IsCurrent
        {
            get { return _IsCurrent; }
            // The setters do not compare values, so every assignment notifies, even when the value
            // is unchanged.
            set { _IsCurrent = value; OnPropertyChanged(nameof(IsCurrent)); }
        }

        public bool TaskFinished
        {
            get { return _TaskFinished; }
            set { _TaskFinished = value; OnPropertyChanged(nameof(TaskFinished)); }
        }

        public bool TaskFinishedSuccess
        {
            get { return _TaskFinishedSuccess; }
            set { _TaskFinishedSuccess = value; OnPropertyChanged(nameof(TaskFinishedSuccess)); }
        }
        #endregion //public Properties

        #region private methods
        private void OnPropertyChanged(string name)
        {
            // With no subscriber nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion //private methods
    }
}
