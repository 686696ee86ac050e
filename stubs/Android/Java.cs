// Plain stand-in of the Android host: Java.* and Android.Runtime (only what the app calls).
using System;
using System.IO;
using System.Globalization;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0 }
}

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public Object() { }
        public Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }
        public void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool disposing) { }
    }

    public sealed class String : Object
    {
        readonly string value;
        public String(string s) { value = s; }
        public char[] ToCharArray() => value.ToCharArray();
        public override string ToString() => value;
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { AbsolutePath = Path.GetFullPath(path); }
        public File(string parent, string child) : this(Path.Combine(parent, child)) { }
        public File(File parent, string child) : this(parent.AbsolutePath, child) { }
        public string AbsolutePath { get; }
        public bool Exists() => System.IO.File.Exists(AbsolutePath) || Directory.Exists(AbsolutePath);
        /// <summary>
        /// No permission is changed here, and the result is only whether the path exists. Java
        /// returns true only when the change succeeded.
        /// </summary>
        public bool SetReadable(bool readable, bool ownerOnly) => Exists();
    }

    public class IOException : Exception { }
    public class FileNotFoundException : IOException { }
    public abstract class OutputStream : Java.Lang.Object { public virtual void Write(byte[] buffer, int offset, int count) { } }
    /// <summary>
    /// Holds the bytes written to it, like Java.IO.File works on real paths.
    /// </summary>
    public class ByteArrayOutputStream : OutputStream
    {
        private readonly System.IO.MemoryStream bytes = new System.IO.MemoryStream();
        public override void Write(byte[] buffer, int offset, int count) => bytes.Write(buffer, offset, count);
        public string ToString(string charsetName) => System.Text.Encoding.GetEncoding(charsetName).GetString(bytes.ToArray());
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        public static Locale Default => new Locale();
        public string Language => CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
        public string Country => CultureInfo.CurrentCulture.IsNeutralCulture || CultureInfo.CurrentCulture.Name.Length == 0 ? "" : new RegionInfo(CultureInfo.CurrentCulture.Name).TwoLetterISORegionName;
    }
}

namespace Java.Text { public class SimpleDateFormat : Java.Lang.Object { } }
namespace Java.Net { public class URL : Java.Lang.Object { } }
namespace Java.Nio { public class ByteBuffer : Java.Lang.Object { } }
