/*
 * Reads resources embedded in this assembly. Helper methods turn a slash-separated name into a
 * manifest resource name under a fixed prefix for each kind, and reader methods open that resource
 * as text, bytes or a stream. The text and image readers check the manifest list first and return
 * String.Empty or null when the name is missing.
 */
namespace Selderex.Data
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System.Threading.Tasks;
	using System.IO;

	public static class ModelResources
	{
		public static Assembly GetAssembly()
		{
			return (typeof(ModelResources)).GetTypeInfo().Assembly;
		}

		/// <summary>
		/// Throws if name is null. Example: "icons/x.png" gives
		/// "Selderex.Data.Resources.Images.icons.x.png".
		/// </summary>
		public static string ImageIdFromName(string name)
		{
			return String.Format("Selderex.Data.Resources.Images.{0}", name.Replace("/","."));
		}

		/// <summary>
		/// Works like ImageIdFromName but adds a products segment. For example, "a/b.png" gives
		/// "Selderex.Data.Resources.Images.products.a.b.png".
		/// </summary>
		public static string ProductImageIdFromName(string name)
		{
			return String.Format("Selderex.Data.Resources.Images.products.{0}", name.Replace("/","."));
		}

		public static string JsonIdFromName(string name)
		{
			return String.Format("Selderex.Data.Resources.Json.{0}", name.Replace("/","."));
		}

		public static string HtmlIdFromName(string name)
		{
			return String.Format("Selderex.Data.Resources.HTML.{0}", name.Replace("/","."));
		}

		public static string GetHtml(string name)
		{
			Assembly assembly = GetAssembly();
			string resourceName = HtmlIdFromName(name);
			// Checking the list of names first avoids passing a null stream to StreamReader, which
			// would throw. A missing name returns String.Empty.
			if(!assembly.GetManifestResourceNames().Contains(resourceName)) {
				return String.Empty;
			}

			using (var resource = new StreamReader(assembly.GetManifestResourceStream(resourceName))) {
				return resource.ReadToEnd();
			}
		}


		public static string GetJson(string name)
		{
			Assembly assembly = GetAssembly();
			string resourceName = JsonIdFromName(name);
			if(!assembly.GetManifestResourceNames().Contains(resourceName)) {
				return String.Empty;
			}
			using (var resource = new StreamReader(assembly.GetManifestResourceStream(resourceName))) {
				return resource.ReadToEnd();
			}
		}

		/// <summary>
		/// Expects the full manifest resource name, because no Id helper is applied here. Returns
		/// null when no such resource exists.
		/// </summary>
		public static byte[] ReadFile (string path)
		{
			Assembly assembly = GetAssembly();
			byte[] data = null;
			using (Stream input = assembly.GetManifestResourceStream(path)) {
				if(input != null) {
					data = new byte[input.Length];
					input.Read(data, 0, (Int32)input.Length);
				}
			}
			return data;
		}

		public static async Task<byte[]> ReadFileAsync (string path)
		{
			Assembly assembly = GetAssembly();
			byte[] data = null;
			using (Stream input = assembly.GetManifestResourceStream(path)) {
				if(input != null ) {
					data = new byte[input.Length];
					await input.ReadAsync(data, 0, (Int32)input.Length);
				}
			}
			return data;
		}

		public static Stream GetStreamFromString(string str)
		{       
			var stream = new MemoryStream();
			// The writer is flushed rather than disposed, because disposing it would also close
			// the MemoryStream. Position is reset so readers start at the first byte.
			var writer = new StreamWriter(stream);
			writer.Write(str);
			writer.Flush();
			stream.Position = 0;
			return stream;
		}

		/// <summary>
		/// Gets product stream. Input parameter is local file name.
		/// </summary>
		/// <returns>The image stream.</returns>
		/// <param name="imageName">Image name.</param>
		public static Stream GetImageStream(string imageName)
		{
			// Returns null for a missing image. Otherwise the caller owns the returned stream and
			// must dispose it.
			var id = ProductImageIdFromName(imageName);

			var assembly = GetAssembly();
			if(!assembly.GetManifestResourceNames().Contains(id)) {
				return null;
			}
			return assembly.GetManifestResourceStream(id);
		}

		/// <summary>
		/// Read into a memory stream.
		/// </summary>
		/// <remarks>This does not dispose the input stream. The consumer is expected to do this.</remarks>
		/// <param name="input">The input stream to read from.</param>
		/// <returns>Returns a fully loaded stream.</returns>
		public static byte[] ReadFully(Stream input)
		{
			// Copies from the input's current position to its end, so a partly read stream gives
			// only the rest.
			using (var buffer = new MemoryStream())
			{
				input.CopyTo(buffer);
				return buffer.ToArray();
			}
		}

	}
}
