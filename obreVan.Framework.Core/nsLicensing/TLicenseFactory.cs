/*
 * Picks the license subclass for an activation response by its LicenseType string.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
  internal static class TLicenseFactory
  {
    /// <summary>
    /// The match is exact and case-sensitive. A null or unknown type falls through to exception 15,
    /// 28, 2, and null settings raise 11, 28, 1.
    /// </summary>
    internal static TLicense Create(TActivationSettings AIResponse, string AICorporation)
    {
      if (AIResponse == null)
        throw new TLicenseException(11, 28, 1);

      switch (AIResponse.Response.LicenseType)
      {
        case "OPEN":
          return new TLicenseOpen(AIResponse, AICorporation);
        case "NORMAL":
          return new TLicenseNormal(AIResponse, AICorporation);
        case "TRIAL":
          return new TLicenseTrial(AIResponse, AICorporation);
        // Uses the class constant, so changing cLICENSETYPE also changes the accepted string.
        case TLicenseEvaluation.cLICENSETYPE:
          return new TLicenseEvaluation(AIResponse, AICorporation);
      }

      throw new TLicenseException(15, 28, 2);
    }
  }
}
