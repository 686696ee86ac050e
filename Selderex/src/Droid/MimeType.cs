using System;

namespace Selderex.Droid
{
	public class MimeType
	{
		/// <summary>
		/// The MIME type for composing an e-mail.
		/// </summary>
		public const String Email = "message/rfc822"; // MIME type for Email
		public const String AppBrg = "application/brg"; // MIME for Bridge settings files
		public const String AppOctetStream = "application/octet-stream"; // MIME for any files
	}
}
