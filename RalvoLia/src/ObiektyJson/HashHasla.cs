#region using
using System;
using System.Security.Cryptography;
using System.Text;
#endregion

namespace ObiektyJson
{
    /// <summary>
    /// Hasło terminala w postaci, w jakiej przyjmuje je logowanie do ISAK (spLogin):
    /// skrót MD5 bajtów UTF-8 hasła, szesnastkowo małymi literami.
    /// </summary>
    public class HashHasla : BazowaAbstrakcyjna
    {
        public string Zahashowane(string p_strHaslo)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] tab_bySkrot = md5.ComputeHash(Encoding.UTF8.GetBytes(p_strHaslo ?? string.Empty));

                StringBuilder sbWynik = new StringBuilder();
                foreach (byte by in tab_bySkrot)
                    sbWynik.Append(by.ToString("x2"));
                return sbWynik.ToString();
            }
        }
    }

}//End of namespace
