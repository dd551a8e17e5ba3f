namespace nsvalviZo.nsFramework.nsCore.nsModelFramework.nsReferenceTypes
{
    /// <summary>
    /// Wert des Model-Frameworks; Lesen und Schreiben laufen über die optionalen Hooks OnGetValue, BeforeSetValue und AfterSetValue.
    /// </summary>
    public class TValue
    {
        private object _oValue = null;

        public event TOnGetValue OnGetValue;

        public event TBeforeSetValue BeforeSetValue;

        public event TAfterSetValue AfterSetValue;

        public object Value
        {
            get
            {
                return OnGetValue != null ? OnGetValue(this, _oValue) : _oValue;
            }
            set
            {
                // BeforeSetValue may replace the incoming value; the stored field and
                // AfterSetValue both receive that replaced value, not the original one.
                object lNewValue = BeforeSetValue != null ? BeforeSetValue(this, value) : value;
                _oValue = lNewValue;
                if (AfterSetValue != null)
                    AfterSetValue(this, lNewValue);
            }
        }
    }
}
