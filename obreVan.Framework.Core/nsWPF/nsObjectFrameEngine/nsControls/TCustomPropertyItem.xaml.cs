/*
 * One labelled row in a property group. From a member description it sets a label, a tooltip and
 * an editor control created by the member info, and puts the editor in its grid. Errors during
 * construction are handed to the exception policy inside BuildContent, so if the policy does not
 * rethrow, a row can exist without an editor; IsValid and SetOwner then do nothing. On first load
 * the row gives the editor a style that targets the editor's own type, bases it on any style found
 * for that type, and places the editor's tooltip above it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using nsvalviZo.nsFramework.nsCore.nsAttributes;
using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;
using nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.nsAttributes;
using nsvalviZo.nsFramework.nsCore.nsGeneric;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls
{
    /// <summary>
    /// Custom property item.
    /// </summary>
    public partial class TCustomPropertyItem : ListBoxItem
    {

        #region Private constants.

        private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";
        /// <summary>
        /// Resource key looked up in the editor grid's resources to find the style given to the
        /// editor.
        /// </summary>
        private const string cSTYLE = "_sStyle";

        #endregion

        #region Public constructors.
        public TCustomPropertyItem(TOFEXMLMemberInfo AIMemberInfo, params object[] AIArgs)
        {
            #region Checks.
            if (AIMemberInfo == null)
                throw new ArgumentNullException("AIMemberInfo");
            #endregion

            InitializeComponent();
            // Kept for SortName and Description after construction.
            _memberInfo = AIMemberInfo;

            BuildContent(AIMemberInfo, AIArgs);
        }
        #endregion

        #region Private fields and properties.
        
        private Control _memberEditor;
        /// <summary>
        /// Dependency property of the editor that is bound to the member value; UpdateEditorSource
        /// uses it to find the binding.
        /// </summary>
        private DependencyProperty _editorBindingProperty;
        private TOFEXMLMemberInfo _memberInfo;
        #endregion

        #region Private methods.
        private void BuildContent(TOFEXMLMemberInfo AIMemberInfo, object[] AIArgs)
        {
            try
            {
                // Element names accept only identifier characters, so the member name is first
                // reduced to letters and digits.
                Name = ConvertForName(AIMemberInfo.MemberName);
                
                // Set label informations.
                if (!string.IsNullOrEmpty(AIMemberInfo.Name))
                    _tbLabel.Text = AIMemberInfo.Name;

                // Set tooltip informations.
                if (!string.IsNullOrEmpty(AIMemberInfo.Desc))
                    ToolTip = AIMemberInfo.Desc;

                // Build editor.
                _memberEditor = AIMemberInfo.CreateEditor(AIArgs);
                // A null editor is turned into an exception so that it reaches the policy with the
                // member name in the message, and nothing is added to the grid.
                if (_memberEditor == null)
                    throw new Exception(string.Format(TCustomPropertyItemRES.Exception_NoMemberEditorFound, AIMemberInfo.Name));

                _gEditorGrid.Children.Add(_memberEditor);
                // Read from the member's Editor descriptor only after the editor was created
                // successfully.
                _editorBindingProperty = AIMemberInfo.Editor.EditorBindingProperty;
            }
            catch (Exception Exception)
            {
                TExceptionPolicy.HandleException(Exception, cEXCEPTION_POLICYNAME);
            }
        }

        private string ConvertForName(string AIMemberName)
        {
            string sResult = string.Empty;
            // Keeps only letters and digits, so "Max.Value 2" becomes "MaxValue2"; a name with
            // neither gives an empty string.
            foreach (char c in AIMemberName)
            {
                if (char.IsLetterOrDigit(c))
                    sResult = sResult + c;
            }

            return sResult;
        }

        private string GetErrorContent(ValidationError AIError)
        {
            if (AIError == null)
                return string.Empty;

            // Exceptions raised during validation are reported by the message of their innermost
            // exception; other errors are reported by their ErrorContent text.
            if (AIError.Exception != null)
                return GetInnerException(AIError.Exception).Message;

            return AIError.ErrorContent.ToString();
        }

        private Exception GetInnerException(Exception AIException)
        {
            // Walks the InnerException chain recursively and returns the last exception in it.
            if (AIException.InnerException == null)
                return AIException;

            return GetInnerException(AIException.InnerException);
        }
        #endregion

        #region Private event handlers.
        private void ListBoxItem_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unhooks itself so the style is applied only once, even if the row is loaded
                // again later.
                Loaded -= new RoutedEventHandler(ListBoxItem_Loaded);

                Style SEditorStyle = GetEditorStyle();
                // With no style resource, the editor keeps its current style and its default
                // tooltip placement.
                if (SEditorStyle == null)
                    return;

                // Sets style.
                _memberEditor.Style = SEditorStyle;

                // Sets tool tip for editor and specifies tool tip both x and y positions.
                ToolTipService.SetPlacement(_memberEditor, System.Windows.Controls.Primitives.PlacementMode.Top);
                // The placement target is the editor itself, so the Top placement is relative to
                // the editor and not to the row.
                ToolTipService.SetPlacementTarget(_memberEditor, _memberEditor);
            }
            catch (Exception Exception)
            {
                TExceptionPolicy.HandleException(Exception, cEXCEPTION_POLICYNAME);
            }
        }
        #endregion

        #region Style methods.
        private Style GetEditorStyle()
        {
            Style SResult = (Style)_gEditorGrid.Resources[cSTYLE];
            if (SResult == null)
                return null;

            // A sealed style cannot be changed, so it is returned as it is, without setting
            // TargetType or BasedOn.
            if (SResult.IsSealed)
                return SResult;

            if (_memberEditor == null)
                return null;

            // The target type is set to the editor's runtime type so that the style fits whatever
            // control the member info created.
            SResult.TargetType = _memberEditor.GetType();

            Style SDefaultStyle = TryFindEditorStyle();
            if (SDefaultStyle != null)
                SResult.BasedOn = SDefaultStyle;

            return SResult;
        }

        private Style TryFindEditorStyle()
        {
            try
            {
                // The editor's type is used as the resource key, which finds an implicit or theme
                // style for that control type.
                return TryFindResource(_memberEditor.GetType()) as Style;
            }
            catch (Exception)
            {
                // Resource none existed - do nothing.
            }

            return null;
        }

        #endregion

        private void UpdateEditorSource()
        {
            try
            {
                // Without an editor or a binding property there is nothing to push back.
                if (_memberEditor == null || _editorBindingProperty == null)
                    return;

                BindingExpression SExpression = _memberEditor.GetBindingExpression(_editorBindingProperty);

                if (SExpression == null)
                    return;

                // Writes the editor's current value to the binding source right away, regardless
                // of the binding's update trigger.
                SExpression.UpdateSource();
            }
            catch (Exception Exception)
            {
                TExceptionPolicy.HandleException(Exception, cEXCEPTION_POLICYNAME);
            }
        }

        public bool IsValid()
        {
            IOFEValidate SOFEValidate = _memberEditor as IOFEValidate;
            // A missing editor, or one that does not implement IOFEValidate, counts as valid.
            if (SOFEValidate == null)
                return true;

            return SOFEValidate.IsValid();
        }

        public void SetOwner(object AIOwner)
        {
            #region Checks.
            if (AIOwner == null)
                throw new ArgumentNullException("AIOwner");
            #endregion

            IOFESetMyOwner SOFESetMyOwner = _memberEditor as IOFESetMyOwner;
            // Editors that do not implement IOFESetMyOwner are left alone.
            if (SOFESetMyOwner == null)
                return;

            SOFESetMyOwner.SetOwner(AIOwner);
        }

        public string SortName
        {
            get { return _memberInfo.Name; }
        }

        public string Description
        {
            get { return _memberInfo.Desc; }
        }

    }
}
