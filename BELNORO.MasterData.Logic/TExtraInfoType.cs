/*
 * Defines the type strings for extra information, which are MIME types plus a url marker.
 * IsImageType returns true only for the three image types, using an exact, case-sensitive match,
 * so null gives false.
 */
namespace BELNORO.MasterData.Logic
{
	/// <summary>
	/// Klasse TExtraInfoType.
	/// </summary>
	public class TExtraInfoType
	{
		public const string ImageJPG = "image/jpg";
		public const string ImageGIF = "image/gif";
		public const string ImagePNG = "image/png";
		public const string ApplicationPDF = "application/pdf";
		public const string TextHTML = "text/html";
		public const string URL = "url";

		private TExtraInfoType()
		{
		}

		public static bool IsImageType(string aExtraInfoType)
		{
			if (aExtraInfoType == TExtraInfoType.ImageJPG
				|| aExtraInfoType == TExtraInfoType.ImageGIF
				|| aExtraInfoType == TExtraInfoType.ImagePNG)

				return true;
			else
				return false;
		}
	}
}
