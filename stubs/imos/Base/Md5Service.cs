// Stand-in for imos.Base.Md5Service: the MD5 hash of a text (UTF-8) as lower-case hex.
using System.Security.Cryptography;
using System.Text;

namespace imos.Base
{
    public class Md5Service
    {
        public string GetHash(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
