namespace SBCheck.Model
{
    /// <summary>
    /// Ein GAEB Element, das nicht geprüft werden konnte, mit der Fehlermeldung aus STLB-Bau
    /// </summary>
    public class GAEBElementWithError : GAEBElement
    {
        #region constructors
        public GAEBElementWithError(string positionID, int sortIndex)
            : base(positionID, sortIndex)
        {
        }
        #endregion

        #region public properties
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Die Ordnungszahl für die Anzeige (NotImportedElementsV)
        /// </summary>
        public string OrdnungsZahl
        {
            get
            {
                return OZ;
            }
        }

        /// <summary>
        /// Der Kurztext für die Anzeige (NotImportedElementsV)
        /// </summary>
        public string Short_Text
        {
            get
            {
                return Kurztext;
            }
        }
        #endregion
    }
}
