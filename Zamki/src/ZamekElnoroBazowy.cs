using System;
using System.IO.Ports;
using System.Linq;
using Narzedzia;

namespace Zamki
{
    /// <summary>
    /// Wspólna część koderów Elnoro (CR01 przez HTReader.dll, CR02 przez MWIC_32.dll): port kodera,
    /// ID hotelu z kodu autoryzacji zamków i 24 bajty karty (CardStructData).
    /// </summary>
    public abstract class ZamekElnoroBazowy : ZamekBazowa
    {
        /// <summary>
        /// Numer portu COM kodera z parametru portu programatora zamków ("COM3,9600,8,N,1" daje 3);
        /// bez ustawienia 1
        /// </summary>
        protected Int16 ComPort
        {
            get
            {
                String strPort;
                Int32 iPredkosc, iBity;
                Parity parzystosc;
                StopBits stopBity;
                ObslugaKoderow.ParseParametryPolaczenia(Parametry.PAR_PortProgramatoraZamkow, out strPort, out iPredkosc, out parzystosc, out iBity, out stopBity);
                Int16 port;
                if (strPort != null && strPort.StartsWith("COM") && Int16.TryParse(strPort.Substring(3), out port))
                    return port;
                return 1;
            }
        }

        /// <summary>
        /// Prędkość portu kodera z parametru portu programatora zamków; bez ustawienia 9600
        /// </summary>
        protected Int32 BaudRate
        {
            get
            {
                String strPort;
                Int32 iPredkosc, iBity;
                Parity parzystosc;
                StopBits stopBity;
                ObslugaKoderow.ParseParametryPolaczenia(Parametry.PAR_PortProgramatoraZamkow, out strPort, out iPredkosc, out parzystosc, out iBity, out stopBity);
                return iPredkosc;
            }
        }

        /// <summary>
        /// ID hotelu zapisywane na kartach i używane jako hasło karty: kod autoryzacji zamków jako
        /// liczba, trzy młodsze bajty od najstarszego (123456 daje 0x01, 0xE2, 0x40); kod nieliczbowy daje zera
        /// </summary>
        protected Byte[] GetHotelId()
        {
            UInt32 kod;
            UInt32.TryParse(Parametry.KodAutoryzacjiZamkow.Trim(), out kod);
            return new Byte[] { (Byte)(kod >> 16), (Byte)(kod >> 8), (Byte)kod };
        }

        /// <summary>
        /// Zapis programowanej karty do bieżącego logu (24 bajty szesnastkowo)
        /// </summary>
        protected void InsertLogInfo(CardStructData p_Dane)
        {
            Logowanie.ZapiszDoLoguBiezacego(String.Format("{0}: {1} {2}", GetType().Name, Napisy.Napis("Programowanie karty"),
                BitConverter.ToString(NaBajty(p_Dane))));
        }

        /// <summary>
        /// Pusta karta: same zera, tablice o długościach pól karty
        /// </summary>
        protected CardStructData GetEmptyCardStructData()
        {
            CardStructData dane = new CardStructData();
            dane.HotelID = new Byte[3];
            dane.SDate = new Byte[5];
            dane.EDate = new Byte[5];
            dane.STime = new Byte[2];
            dane.ETime = new Byte[2];
            return dane;
        }

        protected abstract CardStructData GetCardStructData(ZamekKartaInfo kartaInfo);

        /// <summary>
        /// Dane karty z jej 24 bajtów (kolejność pól CardStructData). Karta skasowana (rodzaj 0) daje null,
        /// rodzaj karty spoza EnumRodzajKartyZamka daje ArgumentException.
        /// </summary>
        protected ZamekKartaInfo ConvertToCardInfo(Byte[] p_Dane)
        {
            if (p_Dane == null || p_Dane.Length < 24)
                throw new ArgumentException(Napisy.Napis("Błędne dane karty"));
            if (p_Dane[0] == 0)
                return null;
            if (!Enum.IsDefined(typeof(EnumRodzajKartyZamka), p_Dane[0]))
                throw new ArgumentException(Napisy.Napis("Nieznany rodzaj karty") + ": " + p_Dane[0].ToString());

            ZamekKartaInfo karta = new ZamekKartaInfo();
            karta.RodzajKarty = (EnumRodzajKartyZamka)p_Dane[0];
            karta.KodKarty = ((p_Dane[1] << 16) | (p_Dane[2] << 8) | p_Dane[3]).ToString();
            karta.Budynek = p_Dane[4];
            karta.Pietro = p_Dane[5];
            karta.Pokoj = p_Dane[6];
            if (karta.RodzajKarty == EnumRodzajKartyZamka.KartaDostepuPietra)
            {
                karta.PietroOd = p_Dane[5];
                karta.PietroDo = (Byte)(p_Dane[5] + p_Dane[23]);
            }
            karta.DataOd = DataBcd(p_Dane, 9);
            karta.DataDo = DataBcd(p_Dane, 14);
            return karta;
        }

        /// <summary>
        /// Data z pięciu bajtów BCD (rok bez stulecia, miesiąc, dzień, godzina, minuta); zera lub data
        /// niemożliwa dają DateTime.MinValue
        /// </summary>
        private static DateTime DataBcd(Byte[] p_Dane, Int32 p_Poczatek)
        {
            Int32[] czesci = new Int32[5];
            for (Int32 i = 0; i < 5; i++)
                czesci[i] = (p_Dane[p_Poczatek + i] >> 4) * 10 + (p_Dane[p_Poczatek + i] & 0x0F);
            try
            {
                return new DateTime(2000 + czesci[0], czesci[1], czesci[2], czesci[3], czesci[4], 0);
            }
            catch (ArgumentOutOfRangeException)
            {
                return DateTime.MinValue;
            }
        }

        private static Byte[] NaBajty(CardStructData p_Dane)
        {
            return new Byte[] { p_Dane.CardType }.Concat(p_Dane.HotelID)
                .Concat(new Byte[] { p_Dane.AreaID, p_Dane.FloorID, p_Dane.RoomID, p_Dane.CardID, p_Dane.OffOn })
                .Concat(p_Dane.SDate).Concat(p_Dane.EDate).Concat(p_Dane.STime).Concat(p_Dane.ETime)
                .Concat(new Byte[] { p_Dane.FloorCot }).ToArray();
        }
    }
}
