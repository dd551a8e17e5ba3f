/*
 * Code-behind for the start screen. It closes itself when its StartScreenVM raises OnClose and can
 * hide its start button through DisableStartButton.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SBCheck.Userinterface.Base;
using SBCheck.Userinterface.Base.ViewModelHandling;
using System.Windows.Threading;

namespace SBCheck.Userinterface
{
    /// <summary>
    /// Interaktionslogik für StartScreen.xaml
    /// </summary>
    public partial class StartScreen : WindowViewBase
    {
        public StartScreen()
        {
            // The cast that follows relies on InitializeComponent having set DataContext to a
            // StartScreenVM; any other type makes it throw.
            InitializeComponent();

            ((StartScreenVM)this.DataContext).OnClose += new Action(SSVM_OnClose);
        }

        public void DisableStartButton()
        {

            b_Start.Visibility = System.Windows.Visibility.Collapsed;
        }

        void SSVM_OnClose()
        {
            this.Close();
        }
    }
}
