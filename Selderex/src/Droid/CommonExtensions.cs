/*
 * Converts a Java string to a .NET string by copying its characters.
 */
namespace Selderex.Droid
{
	public static class CommonExtensions
	{
		public static string ToNetString(this Java.Lang.String javaString)
		{
			return new string(javaString.ToCharArray());
		}
	}
}
