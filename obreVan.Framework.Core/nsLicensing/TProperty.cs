namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    using System;

    /// <summary>One named value of a hardware component (see TComponent).</summary>
    internal class TProperty
    {
        #region Variables

        private string _sName = string.Empty;
        private string _sValue = string.Empty;

        #endregion

        #region Public interfaces

        /// <summary>
        /// A null name or value is stored as empty, so Matches treats null and empty as equal.
        /// </summary>
        public TProperty(string AIName, string AIValue)
        {
            _sName = AIName ?? string.Empty;
            _sValue = AIValue ?? string.Empty;
        }

        /// <exception cref="System.ArgumentNullException">
        /// <para>AITarget is a Null reference (Nothing in Visual Basic).</para>
        /// </exception>
        public bool Matches(TProperty AITarget)
        {
            if (AITarget == null)
            {
                throw new ArgumentNullException("AITarget");
            }

            // Both name and value must match, compared ordinally and case-sensitively.
            return _sName == AITarget._sName && _sValue == AITarget._sValue;
        }

        #endregion
    }
}
