// Stand-in for a fiscal printer on TCP (the drivers DFProtokolPOSNET/DFPosnetNowyProtokolEthernet and DFNovitusHDeXML of
// DrukarkaFiskalna). Start: mono DrukarkaFiskalnaTCP.exe <posnet|novitus> <port, 0 = any free> <record file> [unique number].
// It listens on 127.0.0.1, prints the port on its first output line, answers in the chosen protocol and appends each
// document it printed to the record file (PamiecFiskalna). It stops when its standard input closes, once the connections
// open then have ended (a packet that needs no answer is still carried out), or 3 s later.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DrukarkaFiskalnaTCP
{
    public static class Program
    {
        private static int m_iPolaczenia = 0;

        public static void Main(string[] args)
        {
            bool posnet = args[0].ToLowerInvariant() == "posnet";
            PamiecFiskalna pamiec = new PamiecFiskalna(args[2], args.Length > 3 ? args[3] : "ABC12345678");
            TcpListener serwer = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
            serwer.Start();
            Console.WriteLine(((IPEndPoint)serwer.LocalEndpoint).Port);
            Console.Out.Flush();
            new Thread(() =>
            {
                while (Console.In.Read() >= 0) { }
                for (int i = 0; i < 150 && Volatile.Read(ref m_iPolaczenia) > 0; i++) Thread.Sleep(20);
                Environment.Exit(0);
            }) { IsBackground = true }.Start();
            while (true)
            {
                TcpClient klient = serwer.AcceptTcpClient();
                Interlocked.Increment(ref m_iPolaczenia);
                new Thread(() =>
                {
                    try
                    {
                        using (klient)
                        {
                            if (posnet) ProtokolPosnet.Obsluz(klient.GetStream(), pamiec);
                            else ProtokolNovitusXml.Obsluz(klient.GetStream(), pamiec);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(ex.Message);
                    }
                    finally
                    {
                        Interlocked.Decrement(ref m_iPolaczenia);
                    }
                }) { IsBackground = true }.Start();
            }
        }
    }
}
