using System.Text;

namespace TELRAREX
{
    /// <summary>
    /// The password hash stored in the user file: MD5 of the UTF-8 text, as lowercase hex.
    /// </summary>
    public static class MD5
    {
        public static string ToMD5(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }
    }
}
