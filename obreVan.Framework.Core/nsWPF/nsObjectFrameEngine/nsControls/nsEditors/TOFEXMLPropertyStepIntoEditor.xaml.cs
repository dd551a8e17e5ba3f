/*
 * Editor control for an object-valued member. It shows a button that is enabled only while
 * StepIntoObject is non-null, and clicking it opens a modal property grid window on that object.
 * CustomizeMember reads the analyser view name and the window title from the member's Values. If
 * they are absent, the view name falls back to a resource default and the title stays null, so the
 * window keeps its own title.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using nsvalviZo.nsFramework.nsCore.nsAttributes;
using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;
using nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.nsAttributes;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.nsEditors
{
    /// <summary>
    /// Interaction logic for TOFEXMLPropertyStepIntoEditor.xaml
    /// </summary>
    [TOFEXMLUsedTValueKey(cANALYSER_VIEW_NAMEKEY)]
    [TOFEXMLUsedTValueKey(cWINDOW_TITLEKEY)]
    public partial class TOFEXMLPropertyStepIntoEditor : UserControl, IOFEXMLCustomize
    {
        #region Private constants.

        /// <summary>
        /// Keys read from the member's Values dictionary; the class attributes list the same two
        /// keys.
        /// </summary>
        private const string cANALYSER_VIEW_NAMEKEY = "AnalyserViewName";
        private const string cWINDOW_TITLEKEY = "WindowTitle";

        private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";

        #endregion

        #region Private properties.
        
        /// <summary>
        /// Stays null unless CustomizeMember finds a title value; while null, the property grid
        /// window keeps its default title.
        /// </summary>
        private string _sPropertyGridWindowTitle;
        #endregion

        #region Required dependency properties.
        
        /// <summary>
        /// The callback runs on every change of StepIntoObject and enables or disables the select
        /// button.
        /// </summary>
        public static readonly DependencyProperty StepIntoObjectProperty =
            DependencyProperty.Register("StepIntoObject", typeof(object), typeof(TOFEXMLPropertyStepIntoEditor),
                                        new FrameworkPropertyMetadata(OnStepIntoObjectChanged));


        #endregion

        #region Public constructors.
        /// <summary>
        /// Initial constructor.
        /// </summary>
        public TOFEXMLPropertyStepIntoEditor()
        {
            InitializeComponent();
        }
        #endregion

        #region Dependency properties methods.

        /// <summary>
        /// Updates the editor when the step into object changes.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        public static void OnStepIntoObjectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Direct cast, because the callback is registered only for this type.
            TOFEXMLPropertyStepIntoEditor SOFEXMLPropertyStepIntoEditor = (TOFEXMLPropertyStepIntoEditor)d;

            SOFEXMLPropertyStepIntoEditor.OnUpdateStepIntoObject(e.NewValue);            
        }
        #endregion

        #region Public properties.

        public object StepIntoObject
        {
            get { return GetValue(StepIntoObjectProperty); }
            set { SetValue(StepIntoObjectProperty, value); }
        }

        #endregion

        #region Public methods.

        public void CustomizeMember(TOFEXMLMemberInfo AIMemberInfo, params object[] AIArgs)
        {
            // Set before the Values check so that a member without values still gets the default
            // view name.
            _sAnalyserViewName = TOFEXMLPropertyStepIntoEditorRES.Value_DefaultOFEAnalyserViewName;
            #region Checks.
            if (AIMemberInfo.Values == null)
                return;

            // Each key is optional and read separately; a missing key keeps the value already set.
            if (AIMemberInfo.Values.ContainsKey(cANALYSER_VIEW_NAMEKEY))
                _sAnalyserViewName = AIMemberInfo.Values[cANALYSER_VIEW_NAMEKEY];
            if (AIMemberInfo.Values.ContainsKey(cWINDOW_TITLEKEY))
                _sPropertyGridWindowTitle = AIMemberInfo.Values[cWINDOW_TITLEKEY];            
            #endregion
        } 
        #endregion

        #region IOFEXMLCustomize Members

        public void CustomizeType(TOFEXMLTypeInfo AITypeInfo, params object[] AIArgs)
        {
            // Do nothing.
        }

        #endregion

        #region Private events.
        private void SelectButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Guard in case the object is null when the button is clicked.
                if (StepIntoObject == null)
                    return;

                // Opens a modal window; the call returns only after the window is closed.
                TOFEXMLPropertyGridWindow.ShowPropertyGridWindow(_sAnalyserViewName, StepIntoObject, _sPropertyGridWindowTitle);

            }
            catch (Exception Exception)
            {
                TExceptionPolicy.HandleException(Exception, cEXCEPTION_POLICYNAME);
            }
        }

        #endregion

        #region Private methods.
        private void OnUpdateStepIntoObject(object AINewValue)
        {
            // Resets the border and enables the control on every change, so only the button
            // reflects whether an object is present.
            BorderThickness = new Thickness(0);
            IsEnabled = true;

            // A null object disables the button, since there is nothing to step into.
            if (AINewValue == null)
            {
                _bSelectButton.IsEnabled = false;

                return;
            }

            _bSelectButton.IsEnabled = true;
            return;
        }
        #endregion

        /// <summary>
        /// Type view name passed to the property grid window; CustomizeMember replaces it.
        /// </summary>
        private string _sAnalyserViewName = string.Empty;
    }
}
