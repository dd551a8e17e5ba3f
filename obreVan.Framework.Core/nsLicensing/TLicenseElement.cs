/*
 * Holds an ID and a list of string values and serializes both itself through ISerializable, under
 * two fixed key strings.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
  [System.Serializable]
  [System.Runtime.Serialization.KnownType(typeof(string[]))]
  public sealed class TLicenseElement : System.Runtime.Serialization.ISerializable
  {
    /// <summary>
    /// Both keys must stay identical in GetObjectData and the deserialization constructor, or
    /// previously serialized elements can no longer be read.
    /// </summary>
    private const string cID          = "4AA2FF2F-CF75-4219-B02C-D17CD067FF9C";
    private const string cDATA        = "F85B2848-9184-438e-BA02-20164D6CFE77";

    private string   _sID   = string.Empty;
    private string[] _a_sData;

    private TLicenseElement(System.Runtime.Serialization.SerializationInfo AIInfo, System.Runtime.Serialization.StreamingContext AIContext)
    {
      if (AIInfo == null)
        throw new System.ArgumentNullException("AIInfo");

      _sID    = AIInfo.GetString(cID);
      _a_sData = (string[])AIInfo.GetValue(cDATA, typeof(string[]));
    }

    internal TLicenseElement(string AIID, params string[] AIData)
    {
      _sID    = AIID;
      _a_sData = AIData;

      // A null params array becomes empty, so Data is not null for elements built through this
      // constructor.
      if (_a_sData == null)
        _a_sData = new string[0];
    }


    public void GetObjectData(System.Runtime.Serialization.SerializationInfo AIInfo, System.Runtime.Serialization.StreamingContext AIContext)
    {
      if (AIInfo == null)
        throw new System.ArgumentNullException("AIInfo");

      AIInfo.AddValue(cID, _sID);
      AIInfo.AddValue(cDATA, _a_sData);
    }

    public string ID
    {
      get { return _sID; }
    }

    /// <summary>
    /// Returns the stored array itself, not a copy.
    /// </summary>
    public string[] Data
    {
      get { return _a_sData; }
    }
  }
}
