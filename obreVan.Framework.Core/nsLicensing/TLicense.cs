/*
 * An abstract serializable license whose exposed values come mostly from the request and response
 * parts of its activation settings. The constructor assigns a new ID, asks the subclass for its
 * type ID, and derives an ordered list of six license elements from the settings and the
 * corporation name. Validate compares a product with the one stored in the request and then checks
 * the stored hardware ID against one computed from the license directory. Serialization writes and
 * reads the same five values under fixed string keys, so both sides must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.IO;

namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    [Serializable()]
    [KnownType(typeof(TActivationSettings))]
    public abstract class TLicense : ISerializable
    {
        #region constants
        /// <summary>
        /// These strings serve only as entry names in SerializationInfo. GetObjectData and the
        /// deserialization constructor must use the same ones, or existing serialized licenses can
        /// no longer be read.
        /// </summary>
        private const string cLICENSE_ID = "468EBF1C-9396-4dfa-8FF8-91B1480B8A90";
        private const string cLICENSE_TYPE_ID = "E7DAEE52-4A25-4a65-84F5-A064F36BBFAE";
        private const string cIS_LOCKED = "20441645-A97E-4efc-A059-76001422A65C";
        private const string cACTIVATION_SETTINGS = "5D4D8FB7-BAD2-4f48-8122-B0EDD2C98BE6";
        private const string cLICENSE_ELEMENTS = "C3244C9D-DB84-402c-ABDD-3952202DC3C3";
        #endregion


        #region constructors/destructor
        internal TLicense(TActivationSettings AIActivationSettings, String AICorporation)
        {
            if (AIActivationSettings == null)
            {
                throw new TLicenseException(11u, 10u, 1u);
            }
            if (String.IsNullOrEmpty(AICorporation))
            {
                throw new TLicenseException(11u, 10u, 2u);
            }
            _gID = Guid.NewGuid();
            // This is a virtual call from the base constructor, so a subclass override runs before
            // the subclass constructor body and cannot rely on state that body sets.
            _gTypeID = GetLicenseTypeID();
            _asActivationSettings = AIActivationSettings;
            // Element order matters: IsSemanticalEqualTo compares elements by position, so
            // reordering this list changes which licenses count as equal.
            _lLicenseElements = new List<TLicenseElement>()
            {
                new TLicenseElement(_asActivationSettings.Request.Namespace),
                new TLicenseElement(_asActivationSettings.Response.PackageID),
                new TLicenseElement(_asActivationSettings.Response.CatalogName),
                new TLicenseElement(_asActivationSettings.Response.LicenseKind),
                new TLicenseElement(AICorporation),
                new TLicenseElement(_asActivationSettings.Request.Product.Version)
            };
        }
         #endregion


        #region methods
        internal bool Validate(TProduct AIProduct, ref String ARError)
        {
            ARError = String.Empty;
            // Product IDs compare case-insensitively through ToUpper, while versions must match
            // exactly. Either mismatch yields the same product-changed message.
            if (AIProduct.ID.ToUpper() != _asActivationSettings.Request.Product.ID.ToUpper())
            {
                ARError = TLicenseRES.UI_Failure_ProductChanged;
                return false;
            }
            if (AIProduct.Version != _asActivationSettings.Request.Product.Version)
            {
                ARError = TLicenseRES.UI_Failure_ProductChanged;
                return false;
            }
            // The hardware check runs only after the product matched, and on failure it fills
            // ARError itself.
            if (!ValidateHardwareID(_asActivationSettings.Request.HardwareID, ref ARError))
            {
                return false;
            }
            return true;
        }
 
        /// <summary>
        /// The base version does nothing; a subclass can override it to react to the time passed in
        /// by the container.
        /// </summary>
        internal virtual void Update(DateTime AILastChange)
        {
            // lease pools update thyselves
            return;
        }
        #endregion


        #region deserialisation constructor
        protected TLicense(SerializationInfo AIInfo, StreamingContext AIContext)
        {
            if (AIInfo == null) { throw new ArgumentNullException("AIInfo"); }
            _gID = (Guid)AIInfo.GetValue(cLICENSE_ID, typeof(Guid));
            _gTypeID = (Guid)AIInfo.GetValue(cLICENSE_TYPE_ID, typeof(Guid));
            // IsLocked is restored from the stream here, whereas a newly constructed license
            // starts unlocked.
            _bIsLocked = AIInfo.GetBoolean(cIS_LOCKED);
            _asActivationSettings = (TActivationSettings)AIInfo.GetValue(cACTIVATION_SETTINGS, typeof(TActivationSettings));
            _lLicenseElements = (List<TLicenseElement>)AIInfo.GetValue(cLICENSE_ELEMENTS, typeof(List<TLicenseElement>));
        }
        #endregion


        #region IValidateHardwareID
        protected virtual bool ValidateHardwareID(String AIHardwareID, ref String ARError)
        {
            DirectoryInfo DirectoryInfo = new DirectoryInfo(_asActivationSettings.Request.LicensePath);
            if (DirectoryInfo == null) { return false; }
            // The expected ID is derived from the creation time of the directory at the request's
            // license path. THardwareID.Validate then compares it with the stored ID and supplies
            // the error text.
            String HardwareID = THardwareID.CreateID(DirectoryInfo.CreationTime);

            TValidationResult Result = THardwareID.Validate(AIHardwareID, HardwareID);
            if (!Result.Success)
            {
                ARError = Result.GetMessage();
                return false;
            }

            return true;
        }
        #endregion


        #region methods
        protected void RefreshHardwareID()
        {
            _asActivationSettings.Request.RefreshHardwareID();
        }
        protected void RefreshActivated()
        {
            _asActivationSettings.Response.RefreshActivated();
        }
        #endregion


        #region ISerializable
        /// <summary>
        /// Entries are written under the same keys the protected constructor reads. A subclass that
        /// overrides this method must call the base version to keep these five entries.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo AIInfo, StreamingContext AIContext)
        {
            if (AIInfo == null) { throw new ArgumentNullException("AIInfo"); }
            AIInfo.AddValue(cLICENSE_ID, _gID);
            AIInfo.AddValue(cLICENSE_TYPE_ID, _gTypeID);
            AIInfo.AddValue(cIS_LOCKED, _bIsLocked);
            AIInfo.AddValue(cACTIVATION_SETTINGS, _asActivationSettings);
            AIInfo.AddValue(cLICENSE_ELEMENTS, _lLicenseElements);
        }
        #endregion


        #region object
        /// <summary>
        /// Equality and hashing stay reference-based; IsSemanticalEqualTo is the content
        /// comparison.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        #endregion


        #region properties
        public bool IsLocked
        {
            get { return _bIsLocked; }
            internal set { _bIsLocked = value; }
        }
        public Guid RequestID
        {
            get { return _asActivationSettings.Request.ID; }
        }
        public Guid ID
        {
            get { return _gID; }
        }
        public Guid TypeID
        {
            get { return _gTypeID; }
        }
        public DateTime Requested
        {
            get { return _asActivationSettings.Request.Requested; }
        }
        public DateTime Activated
        {
            get { return _asActivationSettings.Response.Activated; }
        }
        public int UserCount
        {
            get { return _asActivationSettings.Response.UserCount; }
        }
        public String LicenseName
        {
            get { return _asActivationSettings.Response.LicenseName; }
        }
        public String LicenseDescription
        {
            get { return _asActivationSettings.Response.LicenseDescription; }
        }
        public String ApplicationName
        { 
            get { return _asActivationSettings.Request.ApplicationName; } 
        }
        public String HardwareID
        {
            get { return _asActivationSettings.Request.HardwareID; }
        }
        public TProduct Product
        {
            get { return _asActivationSettings.Request.Product; }
        }
        public List<TLicenseElement> LicenseElements
        {
            // A new list is returned on each call, so callers cannot add or remove elements,
            // though the element objects themselves are shared.
            get { return new List<TLicenseElement>(_lLicenseElements); }
        }
        /// <summary>
        /// Checks element count, product ID and version, and application name, then compares
        /// element IDs pairwise in order. Unlike Validate, the product ID comparison here is
        /// case-sensitive.
        /// </summary>
        public Boolean IsSemanticalEqualTo(TLicense AILicense2)
        {
            if (AILicense2 == null) { return false; }

            var thismI = this._lLicenseElements;
            // The other side is read through LicenseElements, which returns a copy, while this
            // side uses the field directly.
            var thaatI = AILicense2.LicenseElements;

            if (thismI == null && thaatI == null) { return true; }

            if (thismI.Count != thaatI.Count) { return false; }

            if (this.Product.ID != AILicense2.Product.ID) { return false; }

            if (this.Product.Version != AILicense2.Product.Version) { return false; }

            if (this.ApplicationName != AILicense2.ApplicationName) { return false; }

            for (int i = 0; i < thismI.Count; i++)
            {
                var thisMItem = thismI[i];
                var thatItem = thaatI[i];

                if (thisMItem.ID != thatItem.ID) { return false; }
            }

            return true;
        }
        #endregion


        #region variables
        private Guid _gID = Guid.Empty;
        private Guid _gTypeID = Guid.Empty;
        private Boolean _bIsLocked;
        private TActivationSettings _asActivationSettings;
        private List<TLicenseElement> _lLicenseElements;
        #endregion


        #region abstract methods
        /// <summary>
        /// The constructor calls this once and stores the result, which is then serialized, so a
        /// subclass should return the same value every time.
        /// </summary>
        protected abstract Guid GetLicenseTypeID();
        #endregion
    }
}
