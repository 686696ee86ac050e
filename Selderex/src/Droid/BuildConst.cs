/*
 * Fixed names and the information URL that the Android code uses for exported profiles and the
 * legal document.
 */
namespace Selderex.Droid
{
	public static class BuildConst
	{
		public static string ProfileToSendName = "profile.brg";
		public static string InformationUrl = "http://www.lightvendor.example";
		public static string LegalFileName = "legal.pdf";
	}
}
