/*
 * Carries one card string, empty by default, on a BazowaAbstrakcyjna-derived object.
 */
using Newtonsoft.Json;
using System.Runtime.Remoting;
using RalvoLia;


namespace ObiektyJson
{
    public class CzytajKarte : BazowaAbstrakcyjna
    {
        public string Karta = string.Empty;
    }
}
