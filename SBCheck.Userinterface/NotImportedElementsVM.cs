/*
 * View model for the view listing GAEB elements whose import failed. The list starts as an empty
 * observable collection and can be swapped wholesale through the property setter. The close
 * command closes the attached view, doing nothing while none is attached.
 */
namespace SBCheck.Userinterface
{
    using System.Collections.ObjectModel;

    using DevExpress.Xpf.Grid;
    using SBCheck.Model;
    using SBCheck.Userinterface.Base.CommandHandling;
    using SBCheck.Userinterface.Base.ViewModelHandling;

    public class NotImportedElementsVM : VMBase<NotImportedElementsV>
    {
        private DelegateCommand<object> _CloseCommand;

        /// <summary>
        /// Starting empty rather than null lets bindings show an empty list before a caller assigns
        /// one.
        /// </summary>
        private ObservableCollection<GAEBElementWithError> _NotImportedGAEBElemente = new ObservableCollection<GAEBElementWithError>();
        
        public NotImportedElementsVM()
        {
            _CloseCommand = new DelegateCommand<object>(nameof(CloseCommand), CloseCommandExecute);
        }

        #region Properties

        public ObservableCollection<GAEBElementWithError> NotImportedGAEBElemente
        {
            get
            {
                return _NotImportedGAEBElemente;
            }
            set
            {
                // The setter goes through SetNewPropertyValue, with a lambda naming this property,
                // rather than assigning the field directly.
                this.SetNewPropertyValue(ref _NotImportedGAEBElemente, value, () => this.NotImportedGAEBElemente);
            }
        }

        /// <summary>
        /// Gets the close command.
        /// </summary>
        /// <value>The close command.</value>
        public DelegateCommand<object> CloseCommand
        {
            get { return this._CloseCommand; }
        }
        #endregion
        #region Delegate Methods

        private void CloseCommandExecute(object parameter)
        {
            // ControlV stays null until a view is attached, so closing is skipped.
            if (this.ControlV == null)
            {
                return;
            }

            ControlV.Close();
        }

        #endregion Delegate Methods
    }
}
