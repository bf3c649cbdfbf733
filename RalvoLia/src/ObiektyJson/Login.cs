/*
 * Carries login data: LoginType starting at 2, with Email and Password starting empty.
 */
using System.Data.SqlClient;

namespace ObiektyJson
{
    #region Klasy Ustawienia
    public class Login : BazowaAbstrakcyjna
    {
        public int LoginType = 2;
        public string Email = string.Empty;
        public string Password = string.Empty;
    }
    #endregion
}
