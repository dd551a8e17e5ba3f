namespace SBCheck.Userinterface
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Gibt die Ausstattung unverändert an die Sterne-Anzeige weiter.
    /// </summary>
    public class AustattungConverter : IValueConverter
    {
        /// <summary>
        /// Pass-through in both directions; the value reaches the star display unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// true -> Visible, sonst Collapsed.
    /// </summary>
    public class BoolToVisibilityConverterWarnungPresent : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed bool true gives Visible; null, false, the string "true" or any other
            // object gives Collapsed.
            return true.Equals(value) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way binding only; a TwoWay binding on this converter throws.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// true -> Visible, sonst Collapsed (Kontextmenü Fehlerkatalog).
    /// </summary>
    public class IstFehlerkatalogbeschreibungVorhanden : BoolToVisibilityConverterWarnungPresent
    {
    }

    /// <summary>
    /// Eine nicht leere Liste (oder true) ist vorhanden: liefert bool oder Visibility, je nach Ziel.
    /// </summary>
    public class CollectionCountPresentConverter : IValueConverter
    {
        /// <summary>
        /// A null value is neither a collection nor true, so it counts as not present.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ICollection lCollection = value as ICollection;
            // An ICollection counts by its Count, so an empty list is false. Any other value
            // counts only if it is the bool true.
            bool lPresent = lCollection != null ? lCollection.Count > 0 : true.Equals(value);
            // The result type follows the binding target: Visibility targets get Visible or
            // Collapsed, and all others get the bool.
            if (targetType == typeof(Visibility))
                return lPresent ? Visibility.Visible : Visibility.Collapsed;
            return lPresent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Wie CollectionCountPresentConverter.
    /// </summary>
    public class CollectionCountPresentOrChangedConverter : CollectionCountPresentConverter
    {
    }
}
