/*
 * Evaluation license whose remaining time shrinks by the time that passes between container reads,
 * locking the license when none remains. An ExpirationTotal of zero means no limit. The remaining
 * time, the total and the first-use flag are serialized under their own keys after the base class
 * data.
 */
using System;

namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
  [System.Serializable]
  public sealed class TLicenseEvaluation : TLicense
  {
    public const string cLICENSETYPE = "EVALUATION";

    private bool _bIsFirstTimeUse;
    /// <summary>
    /// MinValue only until a constructor assigns the real values.
    /// </summary>
    private System.TimeSpan _tsExpirationTotal = TimeSpan.MinValue;
    private System.TimeSpan _tsAvailable       = TimeSpan.MinValue;

    private const string cEXPIRATION_TOTAL = "2183B514-D17C-43e0-8736-F0B644FD77A7";
    private const string cAVAILABLE        = "AEA0E6CF-6CBF-4304-8FF4-BD3AAB6051EA";
    private const string cISFIRSTTIMEUSE   = "467B5A3A-BA60-4f19-B5B5-679EEC383437";

    private TLicenseEvaluation(System.Runtime.Serialization.SerializationInfo AIInfo, System.Runtime.Serialization.StreamingContext AIContext) : base(AIInfo, AIContext)
    {
      if (AIInfo == null)
        throw new System.ArgumentNullException("AIInfo");

      _tsExpirationTotal = (TimeSpan)AIInfo.GetValue(cEXPIRATION_TOTAL, typeof(TimeSpan));
      _tsAvailable = (TimeSpan)AIInfo.GetValue(cAVAILABLE, typeof(TimeSpan));
      _bIsFirstTimeUse = AIInfo.GetBoolean(cISFIRSTTIMEUSE);
    }

    internal TLicenseEvaluation(TActivationSettings AIActivationSettings, string AICorporation)
      : base(AIActivationSettings, AICorporation)
    {
      // Negative totals are rejected. A zero total sets Available to TimeSpan.MaxValue, and Update
      // never counts that down.
      if (AIActivationSettings.Response.ExpirationTotal < TimeSpan.Zero)
        throw new TLicenseException(13, 12, 1);

      _tsExpirationTotal = AIActivationSettings.Response.ExpirationTotal;
      if (AIActivationSettings.Response.ExpirationTotal == TimeSpan.Zero)
        _tsAvailable = TimeSpan.MaxValue;
      else
        _tsAvailable = AIActivationSettings.Response.ExpirationTotal;
      _bIsFirstTimeUse = true;
    }


    /// <summary>
    /// On first use, Update stamps the activation time and hardware ID and counts from Activated
    /// instead of AILastChange. For example, with 30 days available and a last change two hours
    /// ago, 29 days 22 hours remain. A negative elapsed time, or one larger than Available, becomes
    /// TimeSpan.MaxValue so that the license locks. An elapsed time exactly equal to Available also
    /// leaves zero and locks.
    /// </summary>
    internal override void Update(DateTime AILastChange)
    {
      DateTime dtLastChange = AILastChange;

      // First time use?
      if (_bIsFirstTimeUse)
      {
        RefreshActivated();
        RefreshHardwareID();
        _bIsFirstTimeUse = false;
        dtLastChange = Activated;
      }

      if (_tsExpirationTotal == TimeSpan.Zero)    // A evaluation license wiht a total expiration time of 0 is a special evaluation license - useful for license partner
        return;

      DateTime dtCurrent = DateTime.Now;
      TimeSpan tsUsed = dtCurrent - dtLastChange;
      if (tsUsed < TimeSpan.Zero)
        tsUsed = TimeSpan.MaxValue;
      if (tsUsed > _tsAvailable)  // Date/Time manipulation!?!
        tsUsed = TimeSpan.MaxValue;

      // Available is not negative here, so subtracting up to TimeSpan.MaxValue stays within the
      // TimeSpan range and cannot overflow.
      _tsAvailable -= tsUsed;
      if (_tsAvailable > TimeSpan.Zero)
        return;

      IsLocked = true;
      _tsAvailable = TimeSpan.Zero;
    }

    /// <summary>
    /// Returns a constant GUID, so every evaluation license reports the same type ID.
    /// </summary>
    protected override System.Guid GetLicenseTypeID()
    {
      return new System.Guid("D797C8B9-B05B-41e1-BB29-28588989A97C");
    }

    /// <summary>
    /// Writes the base data first, then the three fields under the keys that the deserialization
    /// constructor reads back.
    /// </summary>
    public override void GetObjectData(System.Runtime.Serialization.SerializationInfo AIInfo, System.Runtime.Serialization.StreamingContext AIContext)
    {
      if (AIInfo == null)
        throw new System.ArgumentNullException("AIInfo");

      base.GetObjectData(AIInfo, AIContext);

      AIInfo.AddValue(cEXPIRATION_TOTAL, _tsExpirationTotal);
      AIInfo.AddValue(cAVAILABLE, _tsAvailable);
      AIInfo.AddValue(cISFIRSTTIMEUSE, _bIsFirstTimeUse);
    }

    public System.TimeSpan ExpirationTotal
    {
      get { return _tsExpirationTotal; }
    }

    public System.TimeSpan Available
    {
      get { return _tsAvailable; }
    }
  }
}
