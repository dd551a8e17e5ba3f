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
	  switch ((EDBType)aDatabaseType)
	  {
		case EDBType.TE: return "T";
		case EDBType.BT: return "B";
		case EDBType.KA: return "M";
		default: return null;
	  }
	}
  }
}
