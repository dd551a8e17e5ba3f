/*
 * Declares the attached Command property with its static getter and setter, so XAML can attach an
 * ICommand to any element.
 */
namespace SBCheck.Userinterface
{
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Attached Property "Command", die die XAML am Positionsgrid setzt.
    /// </summary>
    public static class ClipboardCopyChangeHandling
    {
        /// <summary>
        /// Registered without metadata, so the default is null and setting a value runs no change
        /// callback.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached(
            "Command", typeof(ICommand), typeof(ClipboardCopyChangeHandling));

        public static ICommand GetCommand(DependencyObject element)
        {
            return (ICommand)element.GetValue(CommandProperty);
        }

        public static void SetCommand(DependencyObject element, ICommand value)
        {
            element.SetValue(CommandProperty, value);
        }
    }
}
