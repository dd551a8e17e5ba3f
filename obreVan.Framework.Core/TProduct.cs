/*
 * Holds an immutable pair of product ID and version whose only logic is the emptiness test;
 * CreateEmpty builds the instance that IsEmpty reports as empty.
 */
using System;

namespace nsvalviZo.nsFramework.nsCore
{
    /// <summary>Product (ID and version) that a licence container and its licences belong to.</summary>
    [Serializable()]
    public sealed class TProduct
    {
        #region constructors
        public TProduct(String AIID, String AIVersion)
        {
            _sID = AIID;
            _sVersion = AIVersion;
        }

        public static TProduct CreateEmpty()
        {
            return new TProduct(String.Empty, String.Empty);
        }
        #endregion


        #region properties
        public String ID
        {
            get { return _sID; }
        }

        public String Version
        {
            get { return _sVersion; }
        }

        public Boolean IsEmpty
        {
            // Both strings must be blank after trimming, so an ID of " " with version "" counts as
            // empty, while a non-blank version alone makes the product non-empty.
            get { return _sID.Trim().Length == 0 && _sVersion.Trim().Length == 0; }
        }
        #endregion


        #region variables
        private String _sID;
        private String _sVersion;
        #endregion
    }
}
