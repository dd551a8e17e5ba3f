/*
 * Sealed licence type whose identity is the fixed GUID returned by GetLicenseTypeID. It is created
 * from activation settings and a corporation, or restored by the private serialization
 * constructor.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
  [System.Serializable]
  public sealed class TLicenseNormal : TLicense
  {
    private TLicenseNormal(System.Runtime.Serialization.SerializationInfo AIInfo, System.Runtime.Serialization.StreamingContext AIContext) : base(AIInfo, AIContext)
    { }

    internal TLicenseNormal(TActivationSettings AIActivationSettings, string AICorporation)
      : base(AIActivationSettings, AICorporation)
    { }

    protected override System.Guid GetLicenseTypeID()
    {
      return new System.Guid("7B2E9D41-0C3A-4F5B-8E6D-2A1B3C4D5E6F");
    }
  }
}
