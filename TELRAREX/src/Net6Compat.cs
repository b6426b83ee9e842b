using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// The .NET 6 members that the files call and net48 lacks, supplied once so the calls stay as written.
/// </summary>
static class Net6Compat
{
    static readonly ConditionalWeakTable<TextBox, string> placeholders = new ConditionalWeakTable<TextBox, string>();

    extension(TextBox box)
    {
        public string PlaceholderText
        {
            get => placeholders.TryGetValue(box, out var text) ? text : "";
            set { placeholders.Remove(box); placeholders.Add(box, value); }
        }
    }

    extension(ProcessStartInfo info)
    {
        /// <summary>Each added argument is quoted onto Arguments.</summary>
        public Collection<string> ArgumentList => new ArgumentCollection(info);
    }

    extension(Marshal)
    {
        public static string PtrToStringUTF8(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero) return null;
            int length = 0;
            while (Marshal.ReadByte(ptr, length) != 0) length++;
            var bytes = new byte[length];
            Marshal.Copy(ptr, bytes, 0, length);
            return Encoding.UTF8.GetString(bytes);
        }
    }

    public static string[] Split(this string text, string separator, StringSplitOptions options = StringSplitOptions.None)
        => text.Split(new[] { separator }, options);

    public static string[] Split(this string text, char separator, StringSplitOptions options)
        => text.Split(new[] { separator }, options);

    public static bool TryAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
    {
        if (dictionary.ContainsKey(key)) return false;
        dictionary.Add(key, value);
        return true;
    }

    class ArgumentCollection : Collection<string>
    {
        readonly ProcessStartInfo info;

        public ArgumentCollection(ProcessStartInfo info) { this.info = info; }

        protected override void InsertItem(int index, string item)
        {
            base.InsertItem(index, item);
            info.Arguments += (info.Arguments.Length > 0 ? " " : "") + "\"" + item.Replace("\"", "\\\"") + "\"";
        }
    }
}
