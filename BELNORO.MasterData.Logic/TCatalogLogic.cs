using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
	/// <summary>
	/// Klasse für allgemeine Katalog-Funktionen (Itemgruppentyp usw.).
	/// </summary>
	public class TCatalogLogic
	{
		/// <summary>
		/// Private constructor: the class is used only through its static members.
		/// </summary>
		private TCatalogLogic()
		{
		}

		/// <summary>
		/// Liefert den Gruppentyp für einen Katalog.
		/// </summary>
		/// <param name="aCatalog"></param>
		public static string GetGroupType(TMDCatalog aCatalog)
		{
			string lItemGroupType = null;
			// BT and BT_DV both give BTG; any other database type, including PR and SB, leaves the
			// result null.
			switch (aCatalog.DatabaseType)
			{
				case (int)EDBType.TE: lItemGroupType = TGroupType.TLG; break;
				case (int)EDBType.BT: lItemGroupType = TGroupType.BTG; break;
				case (int)EDBType.BT_DV: lItemGroupType = TGroupType.BTG; break;
				case (int)EDBType.KA: lItemGroupType = TGroupType.PRG; break;
			}
			return lItemGroupType;
		}
	}
}
