using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.nsAttributes;
using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.nsEditors
{
    /// <summary>
    /// Abstrakter Basiseditor für numerische Werte die mit Einheiten angezeigt bzw. editiert
    /// werden.
    /// </summary>
    [TOFEXMLUsedTValueKey(cIS_READONLY_KEY)]
    public partial class TNumericEditorBase : UserControl, IOFEXMLCustomize, IOFEValidate
    {
        #region constants
        /// <summary>
        /// Key für im XML-Objekt TOFEXMLMemberInfos/MemberInfo Key: IsReadOnly.
        /// </summary>
        private const string cIS_READONLY_KEY = "IsReadOnly";
        /// <summary>
        /// Policyname der Exceptionpolicy.
        /// </summary>
        private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";
        #endregion

        #region static methods
        /// <summary>
        /// Aktualisiert den im Editor angezeigten Wert.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="e">Dependency property.</param>
        public static void UpdateValueText(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Shared change callback for NumericValue and Precision. It re-renders the text only
            // when the sender is a TNumericEditorBase and ignores any other object.
            TNumericEditorBase lEditor = d as TNumericEditorBase;

            if (lEditor == null) { return; }

            lEditor.UpdateValueText();
        }
        #endregion

        #region private member
        /// <summary>
        /// Flagt ob der aktuell im Editor editierte Wert korrekt ist (auch im Bezug auf Min/Max).
        /// </summary>
        private bool _isValid = true;
        /// <summary>
        /// Tootip-Control um im Fehlerfall weitere Infos zu dem Fehler im Eingabefeld angzuzeigen.
        /// </summary>
        private ToolTip _ttErrorToolTip = null;
        /// <summary>
        /// Timer zu Überprüfung in welchem zeitintervall das Tooltipcontrol im Fehlerfall angezeigt wird.
        /// </summary>
        private DispatcherTimer _dtTimer = null;
        #endregion

        #region ctor
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public TNumericEditorBase()
        {
            InitializeComponent();

            _dtTimer = new DispatcherTimer();
            _dtTimer.Interval = new TimeSpan(0, 0, 5);
            _dtTimer.IsEnabled = false;

            // One-shot timer. The tick closes the error tooltip and disables the timer, so it
            // fires once per invalid entry.
            _dtTimer.Tick += new EventHandler(
                delegate(object timerSender, EventArgs timerArgs)
                {
                    if (_ttErrorToolTip != null)
                    {
                        _ttErrorToolTip.IsOpen = false;
                    }

                    _dtTimer.IsEnabled = false;
                });

            // The tooltip must exist before SetControlBindings, because that method assigns its
            // Content.
            _ttErrorToolTip = new ToolTip();
            _ttErrorToolTip.PlacementTarget = _tbValueEditor;
            _ttErrorToolTip.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;

            SetControlBindings();

            // The text is set directly instead of through UpdateValueText. As a result,
            // OnValueTextUpdated and CheckTagValue do not run during construction. With the
            // defaults (0.0, Precision -1) this shows the plain ToString of 0.
            _tbValueEditor.Text = GetValueText(this.NumericValue);
        }
        #endregion

        #region non static methods that are accessable from outside
        /// <summary>
        /// Liefert die Editiertextbox.
        /// </summary>
        public TextBox TextBoxValue
        {
            get { return _tbValueEditor; }
        }

        /// <summary>
        /// Liefert die Einheitentextbox.
        /// </summary>
        public TextBox TextBoxEinheit
        {
            get { return _tbLabelEinheit; }
        }

        /// <summary>
        /// Der zu editierende/anzuzeildende wert.
        /// </summary>
        public double NumericValue
        {
            get { return (double)GetValue(NumericValueProperty); }
            set { SetValue(NumericValueProperty, value); }
        }

        /// <summary>
        /// Der MinWert des zu Editierenden Wertes.
        /// </summary>
        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        /// <summary>
        /// Der MaxWert des zu Editierenden wertes.
        /// </summary>
        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        /// <summary>
        /// Die Einheit des zu editierenden Wertes.
        /// </summary>
        public string Einheit
        {
            get { return (string)GetValue(EinheitProperty); }
            set { SetValue(EinheitProperty, value); }
        }

        /// <summary>
        /// Gibt die gewünschte Nachkommaanzahl für die Anzeige des zu editierenden Wertes an.
        /// </summary>
        public int Precision
        {
            get { return (int)GetValue(PrecisionProperty); }
            set { SetValue(PrecisionProperty, value); }
        }

        /// <summary>
        /// Stellt die Ausrichtung dar.
        /// </summary>
        public HorizontalAlignment TextAlignment
        {
            get { return (HorizontalAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }

        /// <summary>
        /// Stellt die Sichtbarkeit des Einheitenfeldes dar.
        /// </summary>
        public Visibility EinheitenLabelVisibility
        {
            get { return (Visibility)GetValue(EinheitenLabelVisibilityProperty);  }
            set { SetValue(EinheitenLabelVisibilityProperty, value); }
        }
        #endregion

        #region IOFEXMLCustomize
        /// <summary>
        /// Passt das Control gemäß den in AIMemberInfo gespeicherten Werte an.
        /// </summary>
        /// <param name="AIMemberInfo">MemberInfo-Objekt.</param>
        /// <param name="AIArgs">Parameterarray.</param>
        public void CustomizeMember(TOFEXMLMemberInfo AIMemberInfo, params object[] AIArgs)
        {
            if (AIMemberInfo == null)
                return;

            try
            {
                if (AIMemberInfo.Values == null)
                    return;

                // Without the IsReadOnly key nothing changes. An earlier read-only state is not
                // reset to editable.
                if (!AIMemberInfo.Values.ContainsKey(cIS_READONLY_KEY))
                    return;

                // Convert.ToBoolean accepts a bool or the strings "true"/"false". Other strings
                // throw, and the exception goes to the exception policy without touching the
                // controls.
                bool lIsReadOnly = Convert.ToBoolean(AIMemberInfo.Values[cIS_READONLY_KEY]);

                _tbValueEditor.IsReadOnly = lIsReadOnly;
                _tbValueEditor.IsEnabled = !lIsReadOnly;
                _tbLabelEinheit.IsEnabled = !lIsReadOnly;
                // Read-only disables the whole control, not just the textbox. The unit box and
                // focus events are blocked as well.
                this.IsEnabled = !lIsReadOnly;
            }
            catch (Exception lEx)
            {
                TExceptionPolicy.HandleException(lEx, cEXCEPTION_POLICYNAME);
            }
        }

        /// <summary>
        /// Passt das Control gemäß den in AITypeInfo gespeicherten Werte an.
        /// <param name="AITypeInfo">TypeInfo-Objekt.</param>
        /// <param name="AIArgs">Parameterarray.</param>
        public void CustomizeType(TOFEXMLTypeInfo AITypeInfo, params object[] AIArgs)
        {

        }
        #endregion

        #region IOFEValidate methods
        /// <summary>
        /// Prüft, ob der gesetzte Editorinhalt valide ist.
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            return _isValid;
        }
        #endregion

        
        #region UI events for editor interaction
        /// <summary>
        /// Wird aufgerufen wenn sich der Wert im Eingabefeld ändert. Gleichzeitig wird
        /// der eigentlich zu Editierende/Anzuzeigende wert gesetzt sowie die Gültigkeit
        /// des eingegebenen Textes Überprüft. War der eingetippte Wert ungültig dann
        /// erscheint als indiz eine Fehlermeldung mittels eines Tooltip-Controls.
        /// Dieser Tooltip wird dann in einem von 5 Sekunden geschlossen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValueEditor_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                string lTextValue = _tbValueEditor.Text.Trim();

                // Empty text counts as valid, but NumericValue is not changed. A later commit
                // fails ValidateEditorValue, so the previous value stays.
                if (string.IsNullOrEmpty(lTextValue))
                {
                    this.BorderBrush = (Brush)Resources["_ValidBrush"];
                    _isValid = true;

                    return;
                }

                double lNewValue = 0;

                if (ValidateEditorValue(lTextValue, out lNewValue))
                {
                    this.BorderBrush = (Brush)Resources["_ValidBrush"];
                    // A valid entry restores the control's own ToolTip on the textbox, replacing
                    // the error tooltip.
                    _tbValueEditor.ToolTip = ToolTip;

                    if (_ttErrorToolTip != null)
                    {
                        _ttErrorToolTip.IsOpen = false;
                    }

                    _isValid = true;
                }
                else
                {
                    this.BorderBrush = (Brush)Resources["_InvalidBrush"];
                    _tbValueEditor.ToolTip = _ttErrorToolTip;

                    if (_ttErrorToolTip != null)
                    {
                        _ttErrorToolTip.IsOpen = true;
                    }

                    // Stop followed by IsEnabled = true restarts the 5-second interval. This way
                    // each further invalid keystroke keeps the error tooltip open for a full 5
                    // seconds again.
                    _dtTimer.Stop();
                    _dtTimer.IsEnabled = true;

                    _isValid = false;
                }
            }
            catch (Exception lEx)
            {
                TExceptionPolicy.HandleException(lEx, cEXCEPTION_POLICYNAME);

                this.BorderBrush = (Brush)Resources["_InvalidBrush"];

                _isValid = false;
            }
        }

        /// <summary>
        /// Wird aufgerufen wenn der aktuelle Editor den Nutzerfokus verliert. Gleichzeitig
        /// aktualisiert diese Methode den zu editierenden/anzuzeigenden Wert anhand des
        /// eingegebenen Textes sofern der Editor keinen ungültigen Wert enthält.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                string lTextValue = _tbValueEditor.Text.Trim();

                // The subclass hook sees the trimmed text before it is committed to NumericValue.
                OnUserControl_LostFocus(lTextValue);

                UpdateNumericValue(lTextValue);
            }
            catch (Exception lEx)
            {
                TExceptionPolicy.HandleException(lEx, cEXCEPTION_POLICYNAME);

                this.BorderBrush = (Brush)Resources["_InvalidBrush"];

                _isValid = false;
            }
        }

        private void UpdateNumericValue(string AITextValue)
        {
            double lNewValue = 0;

            double lValueToCompare = this.NumericValue;

            // Math.Round rejects negative digit counts, so -1 (unformatted) skips rounding and
            // compares the raw value.
            if (Precision >= 0)
            {
                lValueToCompare = Math.Round(lValueToCompare, Precision);
            }

            // The parsed text is compared against NumericValue rounded to Precision. This keeps an
            // unrounded stored value from being overwritten by its own display. For example, with
            // 3.14159 and Precision 2, committing "3.14" leaves the value 3.14159 untouched.
            if (ValidateEditorValue(AITextValue, out lNewValue) && lNewValue != lValueToCompare)
            {
                this.NumericValue = lNewValue;
            }
        }

        /// <summary>
        /// Wird aufgerufen wenn der aktuelle Editor den Fokus erhält.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                string lTextValue = _tbValueEditor.Text.Trim();

                OnUserControl_GotFocus(lTextValue);
            }
            catch (Exception lEx)
            {
                TExceptionPolicy.HandleException(lEx, cEXCEPTION_POLICYNAME);

                this.BorderBrush = (Brush)Resources["_InvalidBrush"];

                _isValid = false;
            }
        }

        /// <summary>
        /// Wird aufgerufen wenn eine taste im Editor gedrückt wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the text like losing focus does. The subclass hook runs before the
            // value is written.
            if (e.Key == Key.Return)
            {
                string lTextValue = _tbValueEditor.Text.Trim();

                OnUserControl_KeyDown(lTextValue);

                UpdateNumericValue(lTextValue);
            }

            // Escape discards the edit by re-rendering the text from NumericValue.
            if (e.Key == Key.Escape)
            {
                UpdateValueText();
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Aktualisiert den anzuzeigenden Wert im Editor.
        /// </summary>
        private void UpdateValueText()
        {
            this.BorderBrush = (Brush)Resources["_ValidBrush"];

            // NaN is displayed as an empty box instead of the text "NaN".
            if (Double.IsNaN(this.NumericValue))
            {
                _tbValueEditor.Text = "";
            }
            else
            {
                _tbValueEditor.Text = GetValueText(NumericValue);
            }

            if (_ttErrorToolTip != null)
            {
                _ttErrorToolTip.IsOpen = false;
            }

            OnValueTextUpdated();

            // A TOFEXMLMemberInfo in Tag has its read-only setting re-applied every time the
            // displayed value is refreshed.
            CheckTagValue();
        }

        /// <summary>
        /// Liefert die gewünsche Textdarstellung des übergebenen Wertes.
        /// </summary>
        /// <param name="AIValue">Zu konvertierender Wert.</param>
        /// <returns>Textdarstellung des Wertes.</returns>
        private string GetValueText(double AIValue)
        {
            // Precision -1 (the default) means no fixed decimals. The value is shown with the
            // default double formatting.
            if (Precision < 0)
                return AIValue.ToString();

            // One zero is added per decimal place. Precision 2 gives "#0.00", so 3.14159 displays
            // as "3.14" with the culture's separator.
            string lFormat = "#0.";

            for (int lIdx = 0; lIdx < Precision; lIdx++)
            {
                lFormat += "0";
            }

            return Math.Round(AIValue, Precision).ToString(lFormat);
        }

        /// <summary>
        /// Prüft, ob ungültege Eingaben vorgenommen werden. Unter ungültig ist zu verstehen, dass zu viele
        /// Zeichen vor oder nach dem Dezimalkomma bzw. vor oder nach dem . (Punkt) Trennzeichen eingegeben werden.
        /// Bsp:
        /// Vorkommawerte: mit Min: -10, Max 99. Eine Eingabe von 99 oder -10 ist OK, jede weitere Zahl ist falsch.
        /// Genauso ist die Angabe von 100 nicht korrekt.
        /// Nachkommawerte: mit Precision: 3 Nachkommastellen sind nur 3 Zeichen nach dem . bzw. , zu erlauben,
        /// beispielsweise führt die Eingabe von 3,1234 zu einem Fehler, allerdings kann im Gegensatz zu der Eingabe
        /// für die Vorkommastellenangabe auch Zeichen an den Anfang des Strings gesetzt/eingefügt werden ohne daß eine 
        /// gültige Eingabe verhindert wird, sofern der Wert vor der Eingabe/Einfügung ungültig war.
        /// </summary>
        /// <param name="AINewText">Zu prüfender Text.</param>
        /// <returns>TRUE, wenn der Text Valide ist, ansonsten FALSE im Falle, daß der Text ungültige Eingaben enthält.</returns>
        private bool IsTextValid(string AINewText)
        {
            foreach (char lChar in AINewText)
            {
                // Only digits and Unicode punctuation get through. This includes '-', '.' and ','.
                // Letters, spaces and '+', which is a math symbol and not punctuation, are
                // dropped.
                if (char.IsNumber(lChar) == false && char.IsPunctuation(lChar) == false)
                {
                    return false;
                }
            }

            if (Precision < 0)
                return true;

            int lPunctationIdx = GetPunctationIndex(_tbValueEditor.Text);

            if (lPunctationIdx == -1)
                return true;

            int lCurrIdxPos = _tbValueEditor.SelectionStart;

            if (lCurrIdxPos < 0)
                return true;

            // A caret past the last allowed decimal place always rejects. For "3.123" with
            // Precision 3 the limit is 1 + 3 = 4, so typing at caret 5 is refused. Typing before
            // the separator is never limited here; the range check in ValidateEditorValue covers
            // that.
            if (lCurrIdxPos > (lPunctationIdx + Precision))
                return false;
            else if ((lCurrIdxPos > lPunctationIdx) && (_tbValueEditor.SelectionLength < 1))
            {
                // The check runs on the text before the typed character is inserted. With
                // Precision 3 and "3.12", 4 - 1 = 3 <= 3, so a fourth character is allowed and
                // gives "3.123". With "3.123", 5 - 1 = 4 > 3, so it is rejected.
                return ((_tbValueEditor.Text.Length - lPunctationIdx) <= Precision);
            }

            return true;
        }

        /// <summary>
        /// Liefert den Startindex des 1.ten Vorkommazeichen, oder auch Trennzeichenindex.
        /// Vorkommazeichen sind ",", "." oder auch ";". Diese "Zeichen sind allerdings abhängig von der CultureInfo.
        /// Die angegebenen bsp gelten für en-US bzw. de-DE.
        /// </summary>
        /// <param name="AINewText">Text, in dem das 1.te Vorkommazeichen gesucht werden soll.</param>
        /// <returns>Index des 1.ten Vorkommazeichens.</returns>
        private int GetPunctationIndex(string AINewText)
        {
            if (string.IsNullOrEmpty(AINewText))
                return -1;

            int lCurrentIdx = 0;

            // A leading minus sign is skipped so that "-3.5" reports the index of '.', not of '-'.
            // The result is the first punctuation character after that, or -1 if there is none.
            if (AINewText[lCurrentIdx] == '-' )
                lCurrentIdx = 1;

            while (lCurrentIdx < AINewText.Length)
            {
                if (char.IsPunctuation(AINewText[lCurrentIdx]))
                    return lCurrentIdx;
                else
                    lCurrentIdx++;
            }

            return -1;
        }

        /// <summary>
        /// Überprüft bei einer Texteingabe ob der Eintrag gültig ist und fügt denn real zu editierenden/anzuzeigenden Wert ein.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValueEditor_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Handled = true drops the typed text before the TextBox inserts it. Pasted text does
            // not pass through this event and is only checked by TextChanged.
            e.Handled = !IsTextValid(e.Text);
        }

        /// <summary>
        /// Prüft, ob das gesetzte Tag des Editors einen MembereditorInfo-Typen enthält und customizet diesen.
        /// </summary>
        private void CheckTagValue()
        {
            if (this.Tag == null)
                return;

            if (this.Tag is TOFEXMLMemberInfo)
            {
                CustomizeMember(this.Tag as TOFEXMLMemberInfo);
            }
        }

        /// <summary>
        /// Setzt globale Bindings des Editors.
        /// </summary>
        private void SetControlBindings()
        {
            // This is evaluated once, during construction, from the Precision value at that
            // moment. Later Precision changes do not alter the min/max format in the tooltip.
            string lMinMaxBindingStringFormat = BuildMinMaxValueStringFormat();

            // The three inner bindings supply the format arguments in order: MinValue, MaxValue,
            // Einheit.
            MultiBinding lToolTipMultiBinding = new MultiBinding();
            lToolTipMultiBinding.StringFormat = TNumericEditorBaseRES.Value_InvalidValueToolTip;
            lToolTipMultiBinding.Bindings.Add(new Binding("MinValue") { Source = this, StringFormat = lMinMaxBindingStringFormat});
            lToolTipMultiBinding.Bindings.Add(new Binding("MaxValue") { Source = this, StringFormat = lMinMaxBindingStringFormat });
            lToolTipMultiBinding.Bindings.Add(new Binding("Einheit") { Source = this });
            
            TextBlock lTtBlock = new TextBlock();
            lTtBlock.TextWrapping = TextWrapping.Wrap;
            lTtBlock.SetBinding(TextBlock.TextProperty, lToolTipMultiBinding);

            _ttErrorToolTip.Content = lTtBlock;

            _tbLabelEinheit.SetBinding(TextBox.TextProperty, new Binding("Einheit") { Source = this });
            _tbLabelEinheit.SetBinding(TextBox.VisibilityProperty, new Binding("EinheitenLabelVisibility") { Source = this });

            _tbValueEditor.SetBinding(TextBox.HorizontalContentAlignmentProperty, new Binding("TextAlignment") { Source = this });
        }

        /// <summary>
        /// Baut die Formatvorschrift für den StringFormat vom Min-Max zusammen.
        /// </summary>
        /// <returns>StringFormat für Min-Max.</returns>
        private string BuildMinMaxValueStringFormat()
        {
            // Precision 0 gives "0:0". Otherwise "0:0." is followed by one zero per decimal place,
            // e.g. Precision 2 gives "0:0.00".
            if (Precision == 0)
            {
                return "0:0" ;
            }

            string lStringFormat = "0:0.";

            for (int lIdx = 0; lIdx < Precision; lIdx++)
            {
                lStringFormat += "0";
            }

            return lStringFormat;
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Prüft den übergebenen Wert und ob er innerhalb der Minimum/Maximum-Grenze liegt.
        /// </summary>
        /// <param name="textValue">Zu prüfender Wert in Textform.</param>
        /// <param name="newValue">neuer Wert im Doubleformat.</param>
        /// <returns>True wenn der Wert gültig ist, ansonsten False.</returns>
        protected bool ValidateEditorValue(string textValue, out double newValue)
        {
            newValue = 0;

            if (string.IsNullOrEmpty(textValue))
            {
                return false;
            }

            // double.TryParse uses the current culture. The accepted decimal separator therefore
            // follows the UI culture, for example "1,5" under de-DE.
            if (!double.TryParse(textValue, out newValue))
            {
                return false;
            }

            // The bounds are inclusive: with Min -10 and Max 99, both -10 and 99 pass. The
            // defaults are double.MinValue and double.MaxValue, so no limit applies unless they
            // are set.
            if (newValue < MinValue || newValue > MaxValue)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Platzhaltermethode um kundenindividuelle Editoren mit geeignetem Verhalten
        /// zu versehen. Diese Methode wird aus dem LostFocus-Event aufgerufen und enthält
        /// den vom Nutzer editierten Text.
        /// </summary>
        /// <param name="AINewValue">Vom Nutzer editierter Wert.</param>
        protected virtual void OnUserControl_LostFocus(string AINewValue)
        {
        }

        /// <summary>
        /// Platzhaltermethode um kundenindividuelle Editoren mit geeignetem Verhalten
        /// zu versehene. Diese Methode wird aus dem GotFocus-Event aufgerufen, der im
        /// UserControl existiert.
        /// </summary>
        /// <param name="AINewValue">Vom Nutzer editierter Wert.</param>
        protected virtual void OnUserControl_GotFocus(string AINewValue)
        {
        }

        /// <summary>
        /// Platzhaltermethode um kundenindividuelle Editoren mit geeignetem Verhalten
        /// zu versehene. Diese Methode wird aus dem KeyDown-Event aufgerufen, der im
        /// UserControl existiert.
        /// </summary>
        /// <param name="AINewValue">Vom Nutzer editierter Wert.</param>
        protected virtual void OnUserControl_KeyDown(string AINewValue)
        {
        }

        /// <summary>
        /// Platzhaltermethode um kundenindividuelle Editoren mit geeignetem Verhalten
        /// zu versehene. Diese Methode wird aus dem UpdateValueText-Event aufgerufen.
        /// </summary>
        protected virtual void OnValueTextUpdated()
        {
        }
        #endregion

        #region dependency property stuff
        /// <summary>
        /// BindsTwoWayByDefault lets a plain binding on NumericValue receive the committed value
        /// without Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty NumericValueProperty =
            DependencyProperty.Register("NumericValue", typeof(double), typeof(TNumericEditorBase), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(UpdateValueText)));

        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(double), typeof(TNumericEditorBase), new PropertyMetadata(double.MinValue));

        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(double), typeof(TNumericEditorBase), new PropertyMetadata(double.MaxValue));

        public static readonly DependencyProperty EinheitProperty =
            DependencyProperty.Register("Einheit", typeof(string), typeof(TNumericEditorBase));

        /// <summary>
        /// -1 is the "unformatted" default that GetValueText, IsTextValid and UpdateNumericValue
        /// all test for.
        /// </summary>
        public static readonly DependencyProperty PrecisionProperty =
            DependencyProperty.Register("Precision", typeof(int), typeof(TNumericEditorBase), new PropertyMetadata(-1, new PropertyChangedCallback(UpdateValueText)));

        public static readonly DependencyProperty TextAlignmentProperty =
            DependencyProperty.Register("TextAlignment", typeof(HorizontalAlignment), typeof(TNumericEditorBase), new PropertyMetadata(HorizontalAlignment.Stretch));

        public static readonly DependencyProperty EinheitenLabelVisibilityProperty =
            DependencyProperty.Register("EinheitenLabelVisibility", typeof(Visibility), typeof(TNumericEditorBase), new PropertyMetadata(Visibility.Visible));
        #endregion
    }
}
