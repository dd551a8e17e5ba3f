using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
	/// <summary>
	/// Klasse für allgemeine Katalog-Funktionen (Itemgruppentyp usw.).
	/// </summary>
	public class TCatalogLogic
	{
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
			switch (aCatalog.DatabaseType)
			{
				case (int)EDBType.TE: lItemGroupType = "T"; break;
				case (int)EDBType.BT: lItemGroupType = "B"; break;
				case (int)EDBType.BT_DV: lItemGroupType = "B"; break;
				case (int)EDBType.KA: lItemGroupType = "M"; break;
			}
			return lItemGroupType;
		}
	}
}
