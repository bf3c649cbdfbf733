// Stand-in for the key-encoding server's self host: serves ServiceEAC over BasicHttpBinding (the binding
// APIControleAccess builds) at http://127.0.0.1:<port>/symelorControleAcces/V1/ on this machine only.
// Run: mono ServeurEAC.exe <port> <site> <room> [<room> ...]   (Enter stops it)
using System;
using System.Collections.Generic;
using System.ServiceModel;
using TorleVik;

namespace ServeurEAC
{
    public class Serveur : IDisposable
    {
        public const string Chemin = "/symelorControleAcces/V1/";
        readonly ServiceHost m_Host;

        public string Adresse { get; private set; }

        public Serveur(int p_Port, string p_TypeCA, Dictionary<string, string[]> p_Sites)
        {
            Adresse = "http://127.0.0.1:" + p_Port + Chemin;
            m_Host = new ServiceHost(new ServiceEAC(p_TypeCA, p_Sites));
            m_Host.AddServiceEndpoint(typeof(IServiceEAC), new BasicHttpBinding(), Adresse);
            m_Host.Open();
        }

        public void Dispose() { m_Host.Close(); }

        static void Main(string[] args)
        {
            string[] pokoje = new string[args.Length - 2];
            Array.Copy(args, 2, pokoje, 0, pokoje.Length);
            using (Serveur s = new Serveur(int.Parse(args[0]), "EAC", new Dictionary<string, string[]> { { args[1], pokoje } }))
            {
                Console.WriteLine(s.Adresse);
                Console.ReadLine();
            }
        }
    }
}
