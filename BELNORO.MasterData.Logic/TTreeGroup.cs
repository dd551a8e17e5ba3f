/*
 * Holds licence flags for one tree group: a general licence flag plus separate flags for price,
 * EFB, regional price and offline norm. Every flag is false until a caller sets it, and nothing
 * here links one flag to another.
 */
namespace BELNORO.MasterData.Logic
{
  public class TTreeGroup
  {
    private bool _IsLicensed;

    private bool _IsLicensedPrice;
    private bool _IsLicensedEFB;
    private bool _IsLicensedRegioPreis;
    private bool _IsLicensedOfflineNorm;

    public TTreeGroup()
    {
    }

    public bool IsLicensed
    {
      get { return _IsLicensed; }
      set { _IsLicensed= value; }
    }

    public bool IsLicensedOfflineNorm
    {
      get { return _IsLicensedOfflineNorm; }
      set { _IsLicensedOfflineNorm= value; }
    }

    public bool IsLicensedPrice
    {
      get { return _IsLicensedPrice; }
      set { _IsLicensedPrice= value; }
    }

    public bool IsLicensedEFB
    {
      get { return _IsLicensedEFB; }
      set { _IsLicensedEFB= value; }
    }

    public bool IsLicensedRegioPreis
    {
      get { return _IsLicensedRegioPreis; }
      set { _IsLicensedRegioPreis= value; }
    }
  }
}
