/*
 * Holds the string constants shared by the logic layer: data file names, placeholder and notice
 * texts for long texts, XML namespace and prefix pairs, and fixed names for a bill of quantities
 * and its project. The private constructor keeps the class from being instantiated, so it is used
 * only through its constants.
 */
namespace BELNORO.MasterData.Logic
{
	/// <summary>
	/// Klasse TConstants.
	/// </summary>
	public class TConstants
	{
		/// <summary>
		/// The four file names below are joined with this extension at compile time, so changing it
		/// renames all of them.
		/// </summary>
		public const string DataFileExtension = ".bin";

		public const string FileNameDescriptorAdministration = "DescriptorAdministration" + TConstants.DataFileExtension;
		public const string FileNameNormAdministration = "NormAdministration" + TConstants.DataFileExtension;
		public const string FileNameProductInfo = "ProductInfo" + TConstants.DataFileExtension;
		public const string FileNameSearchTree = "SearchTree" + TConstants.DataFileExtension;

		public const string EmptyTextComplementBody = "....................................................";
		public const string BidderLongTextTail = "vom Bieter einzutragen,";

		public const string NameSpaceGAEB = "http://www.gaeb.de/GAEB_DA_XML/200407";
		public const string NameSpaceDBDBT = "http://www.belnoro.de/BELNORO-BT";
		public const string NameSpaceDBDKA = "http://www.belnoro.de/BELNORO-KA";
		public const string NameSpaceSTLBBau = "http://www.belnoro.de/STLB-Bau";
		/// <summary>
		/// Each prefix is meant to go with the namespace constant of the same suffix above.
		/// </summary>
		public const string PrefixDBDBT = "DBDBT";
		public const string PrefixDBDKA = "DBDKA";
		public const string PrefixSTLBBau = "STLBBau";

		/// <summary>
		/// in Langtext für leere Position eingetragener Text
		/// </summary>
		public const string NoLicensedLongText = "Der Langtext wird nicht übergeben, da für diese Leistungsbeschreibung keine Lizenz installiert ist.";
		public const string BoQID = "BoQID1";
		public const string BoQName = "DBDV2LV";
		public const string ProjectName = "DBDV2LV";
		/// <summary>
		/// This constant is null, not empty, so code that uses it must handle null.
		/// </summary>
		public const string ProjectLabel = null;

		private TConstants()
		{
		}
	}
}
