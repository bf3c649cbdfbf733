// Stand-in for Microsoft SQL Server: the program. `SqlServer <port> <dataFolder> <saPassword>` listens for TDS on
// 127.0.0.1:<port> (0 = a free port), prints "Listening on 127.0.0.1:<port>" and serves until it is killed.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SqlServerZastepczy.Tds;

namespace SqlServerZastepczy
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3 || !int.TryParse(args[0], out int port) || port < 0 || port > 65535)
            {
                Console.Error.WriteLine("Usage: SqlServer <port> <dataFolder> <saPassword>");
                return 2;
            }
            Serwer serwer = new Serwer(Path.GetFullPath(args[1]), args[2]);
            TcpListener nasluch = new TcpListener(IPAddress.Loopback, port);
            nasluch.Start();
            Console.WriteLine("Listening on 127.0.0.1:" + ((IPEndPoint)nasluch.LocalEndpoint).Port);
            while (true)
            {
                TcpClient klient = nasluch.AcceptTcpClient();
                Polaczenie polaczenie = new Polaczenie(klient, serwer);
                new Thread(polaczenie.Obsluz) { IsBackground = true, Name = "TDS connection" }.Start();
            }
        }
    }
}
