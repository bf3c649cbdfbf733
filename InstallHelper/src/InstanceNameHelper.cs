/*
 * Turns a SQL Server instance name into one where every way of naming the local machine becomes
 * "localhost". A bare local alias is replaced whole. A named instance has its server part
 * rewritten and keeps the part after the backslash. Any other name comes back unchanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace InstallHelper
{
    public static class InstanceNameHelper
    {
        public static string PobierzNazweInstancji(string _nazwaInstancjiLokalnie)
        {
            string nazwaInstancji = string.Empty;

            if (_nazwaInstancjiLokalnie.ToUpper() == StaleAktualizacji.NAZWA_DOMYSLNEJ_INSTANCJI || _nazwaInstancjiLokalnie.ToLower() == "localhost" || _nazwaInstancjiLokalnie == "." || _nazwaInstancjiLokalnie == "127.0.0.1" || _nazwaInstancjiLokalnie == "(local)")
            {
                nazwaInstancji = "localhost";
            }
            else
            {
                // A backslash marks server\instance; the server prefix is tested in the order dot,
                // loopback address, localhost, (local).
                if (_nazwaInstancjiLokalnie.Contains("\\"))        //Jest tworzona instancja nazwana
                {
                    if (_nazwaInstancjiLokalnie.Contains(".\\"))        //Zastepowanie nazwy petnej serwera
                    {
                        // Example: ".\SQLEXPRESS" becomes "localhost\SQLEXPRESS".
                        nazwaInstancji = _nazwaInstancjiLokalnie.Replace(".", "localhost");
                    }
                    else
                    {
                        if (_nazwaInstancjiLokalnie.Contains("127.0.0.1\\"))
                        {
                            nazwaInstancji = _nazwaInstancjiLokalnie.Replace("127.0.0.1", "localhost");
                        }
                        else
                        {
                            if (_nazwaInstancjiLokalnie.Contains("localhost\\"))
                            {
                                nazwaInstancji = _nazwaInstancjiLokalnie;
                            }
                            else
                            {
                                if (_nazwaInstancjiLokalnie.Contains("(local)\\"))
                                {
                                    nazwaInstancji = _nazwaInstancjiLokalnie.Replace("(local)", "localhost");
                                }
                                else
                                {
                                    nazwaInstancji = _nazwaInstancjiLokalnie;
                                }
                            }
                        }
                    }
                }
                else
                {                    
                    nazwaInstancji = _nazwaInstancjiLokalnie;
                }
            }

            return nazwaInstancji;
        }
    }
}
