/*
 * Pairs the request settings and response settings parsed from one activation response and makes
 * the pair serializable. The internal constructor requires both parts to be non-null. The private
 * serialization constructor restores them from the entries that GetObjectData writes under the
 * keys "A" and "B", so renaming those keys would break reading data that was already serialized.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The KnownType attributes list both settings types so that a data-contract serializer can
    /// resolve them when it handles this ISerializable type.
    /// </summary>
    [Serializable()]
    [KnownType(typeof(TResponseSettings))]
    [KnownType(typeof(TRequestSettings))]
    sealed internal class TActivationSettings : ISerializable
    {
        #region Variables

        private const string cREQUEST_SETTINGS = "A";
        private const string cRESPONSE_SETTINGS = "B";

        private TRequestSettings _rsRequestSettings = null;
        private TResponseSettings _rsResponseSettings = null;

        #endregion

        #region Public interfaces

        /// <summary>
        /// Called by the serialization infrastructure; unlike the internal constructor it does not
        /// reject null settings, so a stored null is restored as null.
        /// </summary>
        private TActivationSettings(System.Runtime.Serialization.SerializationInfo AIInfo, System.Runtime.Serialization.StreamingContext AIContext)
        {
            if (AIInfo == null)
            {
                throw new ArgumentNullException("AIInfo");
            }

            _rsRequestSettings = (TRequestSettings)AIInfo.GetValue(cREQUEST_SETTINGS, typeof(TRequestSettings));
            _rsResponseSettings = (TResponseSettings)AIInfo.GetValue(cRESPONSE_SETTINGS, typeof(TResponseSettings));
        }

        internal TActivationSettings(TRequestSettings AIRequestSettings, TResponseSettings AIResponseSettings)
        {
            if (AIRequestSettings == null)
            {
                throw new TLicenseException(11, 22, 1);
            }

            if (AIResponseSettings == null)
            {
                throw new TLicenseException(11, 22, 2);
            }

            _rsRequestSettings = AIRequestSettings;
            _rsResponseSettings = AIResponseSettings;
        }

        internal TRequestSettings Request
        {
            get { return _rsRequestSettings; }
        }

        internal TResponseSettings Response
        {
            get { return _rsResponseSettings; }
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo AIInfo, StreamingContext AIContext)
        {
            if (AIInfo == null)
            {
                throw new ArgumentNullException("AIInfo");
            }

            AIInfo.AddValue(cREQUEST_SETTINGS, _rsRequestSettings);
            AIInfo.AddValue(cRESPONSE_SETTINGS, _rsResponseSettings);
        }

        #endregion
    }
}
