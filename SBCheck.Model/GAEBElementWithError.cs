namespace SBCheck.Model
{
    /// <summary>
    /// A GAEB element which could not be checked, with the error message from STLB-Bau
    /// </summary>
    public class GAEBElementWithError : GAEBElement
    {
        #region constructors
        /// <summary>
        /// The position ID is taken from the rejected element, so CheckItems can find that element
        /// by ID and drop it from the main list.
        /// </summary>
        public GAEBElementWithError(string positionID, int sortIndex)
            : base(positionID, sortIndex)
        {
        }
        #endregion

        #region public properties
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The ordinal number for the display (NotImportedElementsV)
        /// </summary>
        public string OrdnungsZahl
        {
            // This is a read-only alias of OZ, so the display binds to the same value the element
            // was created with.
            get
            {
                return OZ;
            }
        }

        /// <summary>
        /// The short text for the display (NotImportedElementsV)
        /// </summary>
        public string Short_Text
        {
            // This is a read-only alias of Kurztext, so the display binds to the same value the
            // element was created with.
            get
            {
                return Kurztext;
            }
        }
        #endregion
    }
}
