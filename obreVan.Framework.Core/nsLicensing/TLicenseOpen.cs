/*
 * Sealed licence type whose identity is the fixed GUID returned by GetLicenseTypeID. It is created
 * from activation settings and a corporation, or restored by the private serialization
 * constructor.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
  [System.Serializable]
  public sealed class TLicenseOpen : TLicense
  {
    private TLicenseOpen(System.Runtime.Serialization.SerializationInfo AIInfo, System.Runtime.Serialization.StreamingContext AIContext) : base(AIInfo, AIContext)
    { }

    internal TLicenseOpen(TActivationSettings AIActivationSettings, string AICorporation)
      : base(AIActivationSettings, AICorporation)
    { }

    protected override System.Guid GetLicenseTypeID()
    {
      return new System.Guid("3A1F6C2E-5B7D-4E8A-9C0F-1D2E3F4A5B6C");
    }
  }
}
