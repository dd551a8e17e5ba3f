using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using nsvalviZo.nsFramework.nsCore.nsAttributes;
using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;
using nsvalviZo.nsFramework.nsCore.nsGeneric;
using nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.nsAttributes;
using obreVan.Framework.Core.Interface;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.nsEditors
{
    /// <summary>
    /// Interaction logic for TOFEXMLPropertyGridWindow.xaml
    /// </summary>
    public partial class TOFEXMLPropertyGridWindow : Window
    {
        #region Private constants.

        private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";

        #endregion

        #region Private properties.

        private TSingleTypeView _stvControl = null;

        #endregion

        #region Public static methods.
        /// <summary>
        /// Shows dialog window with property grid editor.
        /// </summary>
        /// <param name="AITypeView">Name of type view, which type view (prop. name: TOFEXMLAnalyser.CurrentAnalyser) is used to analyse AIProcessInstance.</param>
        /// <param name="AIProcessInstance">Process instance for edit.</param>
        /// <param name="AIWindowTitle">Dialog window title.</param>
        /// <param name="AIWindowWidth">Dialog window width.</param>
        /// <param name="AIWindowHeight">Dialog window height.</param>       
        public static void ShowPropertyGridWindow(string AITypeView, object AIProcessInstance, string AIWindowTitle, int AIWindowWidth, int AIWindowHeight)
        {
            // Argument checks run outside the try, so ArgumentNullException reaches the caller
            // instead of the exception policy.
            if (string.IsNullOrEmpty(AITypeView))
                throw new ArgumentNullException("AITypeView");
            if (AIProcessInstance == null)
                throw new ArgumentNullException("AIProcessInstance");

            try
            {
                TOFEXMLPropertyGridWindow SOFEXMLPropertyGridWindow = new TOFEXMLPropertyGridWindow(AITypeView, AIProcessInstance);

                if (AIWindowTitle != null)
                    SOFEXMLPropertyGridWindow.Title = AIWindowTitle;
                SOFEXMLPropertyGridWindow.Width = AIWindowWidth;
                SOFEXMLPropertyGridWindow.Height = AIWindowHeight;

                // ShowDialog blocks until the window is closed, so the following line runs against
                // the closed window.
                SOFEXMLPropertyGridWindow.ShowDialog();

                SOFEXMLPropertyGridWindow._stvControl.ClearOFEContext();
            }
            catch (Exception Exception)
            {
                TExceptionPolicy.HandleException(Exception, cEXCEPTION_POLICYNAME);
            }  
        }        
        /// <summary>
        /// Shows dialog window with default settings.
        /// </summary>
        /// <param name="AITypeView">Name of type view, which type view (prop. name: TOFEXMLAnalyser.CurrentAnalyser) is used to analyse AIProcessInstance.</param>
        /// <param name="AIProcessInstance">Process instance for edit.</param>
        /// <param name="AIWindowTitle">Dialog window title.</param>
        public static void ShowPropertyGridWindow(string AITypeView, object AIProcessInstance, string AIWindowTitle)
        {
            // Default size is 350 x 400.
            ShowPropertyGridWindow(AITypeView, AIProcessInstance, AIWindowTitle, 350, 400);
        }
        #endregion

        #region Exit button event handler.

        private void _bExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion

        #region Private constructors.
        
        /// <summary>
        /// The window is created only through ShowPropertyGridWindow. The type view context is set
        /// before the view is added to the grid.
        /// </summary>
        private TOFEXMLPropertyGridWindow(string AITypeView, object AIProcessInstance)
        {
            if (AIProcessInstance == null)
                throw new ArgumentNullException("AIProcessInstance");

            InitializeComponent();

            _stvControl = new TSingleTypeView();
            _stvControl.SetOFEContext(AITypeView, AIProcessInstance);
            
            _gPropertyGrid.Children.Add(_stvControl);
        }

        #endregion

        #region Other events.

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // After the first render, the width is locked as the minimum so the grid cannot be
            // shrunk below its initial layout. Both maxima are lifted.
            MinWidth = ActualWidth;
            MaxHeight = int.MaxValue;
            MaxWidth = int.MaxValue;

            // The handler unsubscribes itself, so the size limits are set only once per window.
            ContentRendered -= new EventHandler(Window_ContentRendered);
        }

        #endregion

        protected override void OnClosing(CancelEventArgs AIEventArgs)
        {
            // Clears property grid editor.
            _stvControl.ClearOFEContext();

            // The context is cleared on every close path, whether by the exit button or the window
            // frame, before the base handling runs.
            base.OnClosing(AIEventArgs);
        }
    }
}
