namespace SBCheck.Userinterface.Base.ViewModelHandling
{
    using System.Windows;

    /// <summary>
    /// Basisklasse der Fenster, deren DataContext ein VMBase ist.
    /// </summary>
    public class WindowViewBase : Window
    {
    }
}
