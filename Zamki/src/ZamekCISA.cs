using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Narzedzia;

namespace Zamki
{
    /// <summary>
    /// Koder kart zamków CISA, osiągany przez sieć pod adresem z parametru portu programatora zamków
    /// ("host:port"). Stanowisko z tym adresem jest stanowiskiem głównym (CzyMaster): wykonuje na koderze
    /// polecenia, które inne stanowiska kolejkują w POZ (ObslugaKoderow).
    /// Rozmowa z koderem: jedna linia polecenia, jedna linia odpowiedzi ("OK[|dane]" albo "ERR|opis"):
    /// R - odczyt karty, E - kasowanie, W|budynek|piętro|pokój|od|do|kod|duplikat - zapis karty gościa
    /// (daty yyyyMMddHHmm).
    /// </summary>
    public class ZamekCISA : ZamekBazowa
    {
        private const String FormatDatyKodera = "yyyyMMddHHmm";

        /// <summary>
        /// Format dat w danych karty poleceń POZ
        /// </summary>
        private const String FormatDaty = "yyyy-MM-dd HH:mm";

        /// <summary>
        /// Czas na położenie karty na koderze
        /// </summary>
        private const Int32 CzasOdpowiedzi = 60000;

        private static ZamekCISA m_Instance = null;
        private static readonly Object m_Blokada = new Object();

        public static ZamekCISA Instance
        {
            get
            {
                lock (m_Blokada)
                {
                    if (m_Instance == null)
                        m_Instance = new ZamekCISA();
                    return m_Instance;
                }
            }
        }

        private ZamekCISA()
        {
        }

        /// <summary>
        /// Czy to stanowisko ma ustawiony adres kodera
        /// </summary>
        public Boolean CzyMaster
        {
            get { return Parametry.PAR_PortProgramatoraZamkow.Trim().Length > 0; }
        }

        internal override void Inicjalizuj()
        {
        }

        #region Polecenia POZ

        /// <summary>
        /// Wykonuje polecenie z kolejki POZ i zwraca odpowiedź do zapisania przy nim: "OK", przy odczycie
        /// "OK|" z danymi karty, przy błędzie "ERR|opis". Pusta odpowiedź, gdy kodera nie ma w sieci:
        /// polecenie zostaje w kolejce.
        /// </summary>
        public String Wykonaj(EnumRozkazyPOZ p_Rozkaz, String p_Dane)
        {
            try
            {
                switch (p_Rozkaz)
                {
                    case EnumRozkazyPOZ.OdczytajKarte:
                        return "OK" + ObslugaKoderow.Separator + DaneKarty(CzytajKarte());
                    case EnumRozkazyPOZ.ZapiszKarte:
                        ZapiszKarte(KartaZDanych(p_Dane), 0, 0);
                        return "OK";
                    case EnumRozkazyPOZ.KasujKarte:
                        KasujKarte();
                        return "OK";
                    default:
                        return "ERR" + ObslugaKoderow.Separator + Napisy.Napis("Nieznane polecenie") + ": " + ((Byte)p_Rozkaz).ToString();
                }
            }
            catch (SocketException ex)
            {
                Logowanie.ZapiszDoLoguBiezacego("ZamekCISA: " + ex.Message);
                return String.Empty;
            }
            catch (IOException ex)
            {
                Logowanie.ZapiszDoLoguBiezacego("ZamekCISA: " + ex.Message);
                return String.Empty;
            }
            catch (Exception ex)
            {
                return "ERR" + ObslugaKoderow.Separator + ex.Message;
            }
        }

        /// <summary>
        /// Dane karty gościa dla polecenia ZapiszKarte: budynek|piętro|pokój|od|do|duplikat (0/1),
        /// daty yyyy-MM-dd HH:mm
        /// </summary>
        public static String DaneKarty(ZamekKartaInfo p_Karta)
        {
            return String.Join(ObslugaKoderow.Separator.ToString(), new String[] {
                p_Karta.Budynek.ToString(), p_Karta.Pietro.ToString(), p_Karta.Pokoj.ToString(),
                p_Karta.DataOd.ToString(FormatDaty, CultureInfo.InvariantCulture),
                p_Karta.DataDo.ToString(FormatDaty, CultureInfo.InvariantCulture),
                p_Karta.CzyDuplikat ? "1" : "0" });
        }

        /// <summary>
        /// Karta gościa z danych polecenia ZapiszKarte; brak pola lub błędna wartość daje FormatException
        /// </summary>
        public static ZamekKartaInfo KartaZDanych(String p_Dane)
        {
            String[] pola = (p_Dane ?? String.Empty).Split(ObslugaKoderow.Separator);
            if (pola.Length < 5)
                throw new FormatException(Napisy.Napis("Niepełne dane karty") + ": " + p_Dane);
            ZamekKartaInfo karta = new ZamekKartaInfo();
            karta.RodzajKarty = EnumRodzajKartyZamka.KartaGoscia;
            karta.Budynek = Byte.Parse(pola[0].Trim());
            karta.Pietro = Byte.Parse(pola[1].Trim());
            karta.Pokoj = Int64.Parse(pola[2].Trim());
            karta.DataOd = DateTime.ParseExact(pola[3].Trim(), FormatDaty, CultureInfo.InvariantCulture);
            karta.DataDo = DateTime.ParseExact(pola[4].Trim(), FormatDaty, CultureInfo.InvariantCulture);
            karta.CzyDuplikat = pola.Length > 5 && pola[5].Trim() == "1";
            return karta;
        }

        #endregion

        #region Karta

        public override ZamekKartaInfo CzytajKarte()
        {
            String[] pola = Polecenie("R");
            if (pola.Length < 6)
                throw new InvalidOperationException(Napisy.Napis("Zbyt krótka informacja zwrotna"));
            ZamekKartaInfo karta = new ZamekKartaInfo();
            karta.RodzajKarty = EnumRodzajKartyZamka.KartaGoscia;
            karta.Budynek = Byte.Parse(pola[1]);
            karta.Pietro = Byte.Parse(pola[2]);
            karta.Pokoj = Int64.Parse(pola[3]);
            karta.DataOd = DateTime.ParseExact(pola[4], FormatDatyKodera, CultureInfo.InvariantCulture);
            karta.DataDo = DateTime.ParseExact(pola[5], FormatDatyKodera, CultureInfo.InvariantCulture);
            if (pola.Length > 6)
                karta.KodKarty = pola[6];
            return karta;
        }

        public override void KasujKarte()
        {
            Polecenie("E");
        }

        /// <summary>
        /// Karta gościa pokoju na okres pobytu poszerzony o rezerwy czasowe programowania zamka
        /// </summary>
        public override void ZapiszKarte(ZamekKartaInfo kartaInfo, Int64 RZMID, Int32 OPRID)
        {
            kartaInfo.KodKarty = Parametry.KodAutoryzacjiZamkow;
            Polecenie(String.Join("|", new String[] { "W",
                kartaInfo.Budynek.ToString(), kartaInfo.Pietro.ToString(), kartaInfo.Pokoj.ToString(),
                kartaInfo.DataOd.AddMinutes(-Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek).ToString(FormatDatyKodera, CultureInfo.InvariantCulture),
                kartaInfo.DataDo.AddMinutes(Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaKoniec).ToString(FormatDatyKodera, CultureInfo.InvariantCulture),
                kartaInfo.KodKarty, kartaInfo.CzyDuplikat ? "1" : "0" }));
        }

        /// <summary>
        /// Wysyła linię polecenia do kodera i zwraca pola odpowiedzi "OK"; odpowiedź "ERR|opis" daje
        /// InvalidOperationException z opisem, brak kodera SocketException
        /// </summary>
        private String[] Polecenie(String p_Polecenie)
        {
            String strAdres = Parametry.PAR_PortProgramatoraZamkow.Trim();
            Int32 i = strAdres.LastIndexOf(':');
            Int32 port;
            if (i <= 0 || !Int32.TryParse(strAdres.Substring(i + 1), out port))
                throw new ArgumentException(Napisy.Napis("Błędny adres kodera zamków") + ": " + strAdres);

            using (TcpClient klient = new TcpClient())
            {
                klient.Connect(strAdres.Substring(0, i), port);
                klient.ReceiveTimeout = CzasOdpowiedzi;
                NetworkStream strumien = klient.GetStream();
                Byte[] polecenie = Encoding.ASCII.GetBytes(p_Polecenie + "\r\n");
                strumien.Write(polecenie, 0, polecenie.Length);

                String strOdpowiedz;
                using (StreamReader czytnik = new StreamReader(strumien, Encoding.ASCII))
                    strOdpowiedz = czytnik.ReadLine();
                if (strOdpowiedz == null)
                    throw new IOException(Napisy.Napis("Brak informacji zwrotnych"));

                String[] pola = strOdpowiedz.Split('|');
                if (pola[0] != "OK")
                    throw new InvalidOperationException(pola.Length > 1 ? pola[1] : strOdpowiedz);
                return pola;
            }
        }

        #endregion
    }
}
