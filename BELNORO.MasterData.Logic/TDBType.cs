namespace BELNORO.MasterData.Logic
{
  /// <summary>
  /// Klasse TDBType.
  /// </summary>
  public class TDBType
  {
	/// <summary>
	/// privater Konstruktor, damit keine Instantiierung möglich ist
	/// </summary>
	private TDBType()
	{
	}

	public static string GetDefaultGroupType(int aDatabaseType)
	{
	  // Only TE, BT and KA map to a group type; every other value, BT_DV included, returns null.
	  switch ((EDBType)aDatabaseType)
	  {
		case EDBType.TE: return TGroupType.TLG;
		case EDBType.BT: return TGroupType.BTG;
		case EDBType.KA: return TGroupType.PRG;
		default: return null;
	  }
	}
  }
}
