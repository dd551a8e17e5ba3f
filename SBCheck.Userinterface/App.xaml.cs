namespace SBCheck.Userinterface
{
    using System.Windows;

    /// <summary>
    /// Start von STLB-Bau Check: zeigt den StartScreen; ohne das benötigte .NET Framework ohne Start-Schaltfläche.
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            StartScreen lStartScreen = new StartScreen();
            // Without the required runtime the start screen is still shown, but only with its
            // start button disabled.
            if (!UIInfo.IsRequiredDotNetRuntimeAvailable())
                lStartScreen.DisableStartButton();

            lStartScreen.Show();
        }
    }
}
