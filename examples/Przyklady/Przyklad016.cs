using System;
using DanePobrane;
using KasyECR;
using Narzedzia;

namespace Przyklady
{
    /// <summary>
    /// Przyklady.exe 016 &lt;login&gt; &lt;hasło&gt;: jak zaplecze po starcie sprawdza uprawnienie operatora do transmisji z kasami
    /// i otwiera okno FrmTransmisjaECR (odczyt sprzedaży kas do bazy, zerowanie, programowanie towarów). Potrzebuje
    /// zastępczego SQL Servera (stubs/SqlServer) i kasy zastępczej (stubs/KasaECR) pod adresem z opisu połączenia
    /// stanowiska sprzedaży.
    /// </summary>
    public static class Przyklad016
    {
        public static int Uruchom(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Przyklady.exe 016 <login> <hasło>");
                return 1;
            }
            int nWynik = Program.ZalogujZaplecze(args[0], args[1]);
            if (nWynik != 0)
            {
                return nWynik;
            }
            if (!LogowanieOperatora.Get().CzyMozeSkorzystacZUprawnienia(EnumUprawnienia.TransmisjaZKasamiECR, "Transmisja z kasami ECR", true, true))
            {
                return 5;
            }
            using (FrmTransmisjaECR frmTransmisja = new FrmTransmisjaECR())
            {
                frmTransmisja.ShowDialog();
            }
            return 0;
        }
    }
}
