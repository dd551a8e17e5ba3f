/*
 * ICommand that is always executable and passes Execute on to the stored delegate after casting
 * the parameter to T. CanExecuteChanged subscribes handlers directly to WPF's
 * CommandManager.RequerySuggested.
 */
namespace SBCheck.Userinterface.Base.CommandHandling
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Ein Command, das die übergebene Methode ausführt.
    /// </summary>
    /// <typeparam name="T">Typ des Command Parameters</typeparam>
    public class DelegateCommand<T> : ICommand
    {
        #region private Fields
        private readonly Action<T> _Execute;
        #endregion //private Fields

        #region con(de)structor
        /// <summary>
        /// Name is only stored and exposed.
        /// </summary>
        public DelegateCommand(string name, Action<T> execute)
        {
            Name = name;
            _Execute = execute;
        }
        #endregion //con(de)structor

        #region public Properties
        public string Name { get; private set; }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
        #endregion //public Properties

        #region public methods
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A parameter of another type throws InvalidCastException, and null with a value type
            // T throws NullReferenceException.
            _Execute((T)parameter);
        }
        #endregion //public methods
    }
}
