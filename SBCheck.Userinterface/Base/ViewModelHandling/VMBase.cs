namespace SBCheck.Userinterface.Base.ViewModelHandling
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows;

    /// <summary>
    /// Basisklasse der View Models: PropertyChanged und das Fenster, das dieses View Model anzeigt.
    /// </summary>
    /// <typeparam name="T">Typ des Fensters</typeparam>
    public abstract class VMBase<T> : INotifyPropertyChanged where T : Window
    {
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion //Events

        #region con(de)structor
        protected VMBase()
        {
        }
        #endregion //con(de)structor

        #region protected Properties
        /// <summary>
        /// Das offene Fenster, dessen DataContext dieses View Model ist (null, wenn keines offen ist).
        /// </summary>
        protected T ControlV
        {
            get
            {
                // Looked up on every access: the first open window of type T whose DataContext is
                // this very instance. It is null when there is no application or no such window.
                return Application.Current?.Windows.OfType<T>().FirstOrDefault(w => w.DataContext == this);
            }
        }
        #endregion //protected Properties

        #region protected methods
        /// <summary>
        /// Setzt den neuen Wert und meldet die Änderung der Property.
        /// </summary>
        protected void SetNewPropertyValue<TValue>(ref TValue field, TValue value, Expression<Func<TValue>> property)
        {
            // Equal values are neither stored nor reported.
            if (EqualityComparer<TValue>.Default.Equals(field, value))
                return;

            field = value;
            // property must read a member directly, e.g. () => Name. Any other body makes the cast
            // throw InvalidCastException.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
        }
        #endregion //protected methods
    }
}
