/*
 * Sealed licence type whose identity is the fixed GUID returned by GetLicenseTypeID. It is created
 * from activation settings and a corporation, or restored by the private serialization
 * constructor.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
  [System.Serializable]
  public sealed class TLicenseTrial : TLicense
  {
    private TLicenseTrial(System.Runtime.Serialization.SerializationInfo AIInfo, System.Runtime.Serialization.StreamingContext AIContext) : base(AIInfo, AIContext)
    { }

    internal TLicenseTrial(TActivationSettings AIActivationSettings, string AICorporation)
      : base(AIActivationSettings, AICorporation)
    { }

    protected override System.Guid GetLicenseTypeID()
    {
      return new System.Guid("C4D5E6F7-1A2B-4C3D-9E8F-5A6B7C8D9E0F");
    }
  }
}
