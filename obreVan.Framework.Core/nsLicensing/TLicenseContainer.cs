/*
 * A serializable snapshot of one product's licenses, together with creation and change times and a
 * destroyed flag with its reason. The getters hand out copies of the product, the dates and the
 * license list, so callers cannot change the stored structure, although the license objects
 * themselves are shared. GetLicensesAvailable first calls Update on every license, passing the
 * time of the previous update, and then returns the licenses that are not locked.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;
using nsvalviZo.nsFramework.nsCore;

namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    [Serializable()]
    public sealed class TLicenseContainer : ISerializable
    {
        /// <summary>
        /// The six values are read under keys that match GetObjectData. _dt is not serialized, so a
        /// deserialized container starts with it at MinValue.
        /// </summary>
        private TLicenseContainer(SerializationInfo AIInfo, StreamingContext AIContext)
        {
            if (AIInfo == null) { throw new ArgumentNullException("AIInfo"); }
            _pProduct = (TProduct)AIInfo.GetValue("_pProduct", typeof(TProduct));
            _lLicenses = (List<TLicense>)AIInfo.GetValue("_lLicenses", typeof(List<TLicense>));
            _dtCreated = AIInfo.GetDateTime("_dtCreated");
            _dtChanged = AIInfo.GetDateTime("_dtChanged");
            _bIsDestroyed = AIInfo.GetBoolean("_bIsDestroyed");
            _sReaseonForDestroy = AIInfo.GetString("_sReaseonForDestroy");
        }

        internal TLicenseContainer(TProduct AIProduct, IEnumerable<TLicense> AILicenses, DateTime AICreated, DateTime AIChanged, Boolean AIIsDestroyed, String AIReaseonForDestroy)
        {
            if (AIProduct == null) { throw new TLicenseException(11u, 15u, 1u); }
            // The incoming sequence is copied into a new list, so later changes to the caller's
            // collection do not reach the container.
            if (AILicenses == null) { throw new TLicenseException(11u, 15u, 2u); }
            _pProduct = AIProduct;
            _lLicenses = new List<TLicense>(AILicenses);
            _dtCreated = AICreated;
            _dtChanged = AIChanged;
            _bIsDestroyed = AIIsDestroyed;
            // A null reason is stored as an empty string, so containers built by this constructor
            // never report a null reason.
            if (AIReaseonForDestroy == null) { AIReaseonForDestroy = String.Empty; }
            _sReaseonForDestroy = AIReaseonForDestroy;
        }

        #region properties
        public DateTime Created
        { 
            // protect use cases from changing our structure.
            get { return new DateTime(_dtCreated.Ticks); } 
        }

        public DateTime Changed
        { 
            // protect use cases from changing our structure.
            get { return new DateTime(_dtChanged.Ticks); } 
        }
        
        public TProduct Product 
        {
            // protect use cases from changing our structure.
            get { return new TProduct(_pProduct.ID, _pProduct.Version); } 
        }

        public Boolean IsDestroyed 
        {
            get { return _bIsDestroyed; }
        }

        public String ReasonForDestroy 
        {
            get { return _sReaseonForDestroy; }
        }
        #endregion


        #region methods
        public List<TLicense> GetLicenses()
        {
            // protect use cases from changing our structure.
            return new List<TLicense>(_lLicenses);
        }

        public List<TLicense> GetLicensesAvailable()
        {
            UpdateLicenses();
            // The query runs after the update, so lock states reflect it, and ToList evaluates it
            // immediately.
            var result = from license in _lLicenses
                         where license.IsLocked == false
                         select license;
            return result.ToList();
        }

        private void UpdateLicenses()
        {
            // On the first call _dt is MinValue, so it is set to now first. Calls at 10:00 and
            // then at 10:05 both pass 10:00, because _dt is reset only at the end of each call.
            if (_dt == DateTime.MinValue) { _dt = DateTime.Now; }
            foreach (TLicense License in _lLicenses)
            {
                License.Update(_dt);
            }
            _dt = DateTime.Now;
        }
        #endregion


        #region ISerializable implementation
        public void GetObjectData(SerializationInfo AIInfo, StreamingContext AIContext)
        {
            if (AIInfo == null) { throw new ArgumentNullException("AIInfo"); }
            AIInfo.AddValue("_pProduct", _pProduct);
            AIInfo.AddValue("_lLicenses", _lLicenses);
            AIInfo.AddValue("_dtCreated", _dtCreated);
            AIInfo.AddValue("_dtChanged", _dtChanged);
            AIInfo.AddValue("_bIsDestroyed", _bIsDestroyed);
            AIInfo.AddValue("_sReaseonForDestroy", _sReaseonForDestroy);
        }
        #endregion


        #region variables
        private DateTime _dtCreated = DateTime.MinValue;
        private DateTime _dtChanged = DateTime.MinValue;
        private TProduct _pProduct;
        private List<TLicense> _lLicenses;
        private Boolean _bIsDestroyed;
        private String _sReaseonForDestroy = String.Empty;
        /// <summary>
        /// This field is neither serialized nor set by either constructor; only UpdateLicenses
        /// changes it.
        /// </summary>
        private DateTime _dt = DateTime.MinValue;
        #endregion
    }
}
