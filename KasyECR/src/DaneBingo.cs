/*
 * Holds values for the bingo format and turns outgoing ones into bytes. DaneBingo stores either a
 * text value built from raw bytes or a number, depending on its flag. DaneBingoWysylka keeps a
 * type tag and a value. Its DoWysylki method builds an array whose first byte is the tag. The
 * payload after it is a single byte, a 2- or 4-byte integer, six bytes of packed BCD, or text in
 * the chosen code page followed by a zero byte.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Narzedzia;

namespace KasyECR
{
    /// <summary>
    /// dane do wysylki w wersji bingo
    /// </summary>
    public class DaneBingo
    {
        public bool CzyDanaTekstowa;
        public long DanaLiczbowa;
        public string DanaTekstowa = string.Empty;

        /// <summary>
        /// konstruktor domyslny
        /// </summary>
        public DaneBingo()
        {
        }

        /// <summary>
        /// konstruktor z parametrami
        /// </summary>
        public DaneBingo(List<byte> pDanaTekstowa, long pDanaLiczbowa, bool pCzyDanaTekstowa)
        {
            CzyDanaTekstowa = pCzyDanaTekstowa;
            if (CzyDanaTekstowa)
            {
                DanaLiczbowa = 0;
                DanaTekstowa = string.Empty;
                // Each byte is cast straight to a char, so 0x41 becomes 'A'. No code page is
                // applied here.
                for (int i = 0; i < pDanaTekstowa.Count; i++)
                    DanaTekstowa += (char)pDanaTekstowa[i];
            }
            else
            {
                DanaTekstowa = string.Empty;
                DanaLiczbowa = pDanaLiczbowa;
            }
        }
    }
	/// <summary>
	/// dana do wysylki
	/// </summary>
	public class DaneBingoWysylka
	{
		public TypDanychBingo Rodzaj;
		public long DanaLiczbowa;
		public string DanaTekstowa = string.Empty;

		/// <summary>
		/// konstruktor - dane kwoty do sprzedazy
		/// </summary>
		public DaneBingoWysylka(decimal Kwota, decimal Ilosc)
		{
			Rodzaj = TypDanychBingo.BCD;
			DanaTekstowa = string.Empty;
			// The amount in hundredths is added to the quantity in thousandths and rounded with
			// the configured mode. For example, Kwota 12.34 and Ilosc 2 give 1234 + 2000 = 3234.
			DanaLiczbowa = Convert.ToInt64(Math.Round(Kwota * 100 + Ilosc * 1000, 0, Parametry.RodzajZaokraglania));
		}
		/// <summary>
		/// konstruktor z parametrami
		/// </summary>
		public DaneBingoWysylka(TypDanychBingo pRodzaj, string pDanaTekstowa, long pDanaLiczbowa)
		{
			Rodzaj = pRodzaj;
			DanaTekstowa = pDanaTekstowa;
			DanaLiczbowa = pDanaLiczbowa;
		}
		/// <summary>
		/// konstruktor domyslny
		/// </summary>
		public DaneBingoWysylka()
		{
			Rodzaj = TypDanychBingo.BRAK;
			DanaTekstowa = string.Empty;
			DanaLiczbowa = 0;
		}
		/// <summary>
		/// zwraca tablice bajtow do wysylki
		/// </summary>
		public byte[] DoWysylki(EnumStronaKodowaPosnet StronaKodowa)
		{
			int t = 0;
			// Trimming comes before the size is worked out, so the STRING length below counts the
			// trimmed text.
			DanaTekstowa = DanaTekstowa.Trim();
			switch (Rodzaj)
			{
				case TypDanychBingo.BAJT:
					t = 2;
					break;
				case TypDanychBingo.WORD2:
					t = 3;
					break;
				case TypDanychBingo.WORD4:
					t = 5;
					break;
				case TypDanychBingo.BCD:
					t = 7;
					break;
				case TypDanychBingo.STRING:
					// One byte for the tag, the text bytes, then one zero terminator.
					t = DanaTekstowa.Length + 2;
					break;
				default:
					// BRAK, and any other unhandled type, produces an empty array.
					return new byte[0];
			}
			byte[] OdpowiedzHost = new byte[t];
			OdpowiedzHost[0] = (byte)Rodzaj;
			byte[] txt;
			byte[] tb, tbg;
			bool znak;
			switch (Rodzaj)
			{
				case TypDanychBingo.STRING:
					switch (StronaKodowa)
					{
						case EnumStronaKodowaPosnet.MAZOVIA:
							txt = Narzedzia.Kodowanie.Mazovia(DanaTekstowa);
							break;
						case EnumStronaKodowaPosnet.LATIN2:
							txt = Narzedzia.Kodowanie.GetLatin2(DanaTekstowa);
							break;
						default:
							txt = Narzedzia.Kodowanie.GetBezOgonkow(DanaTekstowa);
							break;
					}
					for (int i = 0; i < txt.Length; i++)
						OdpowiedzHost[i + 1] = txt[i];
					// Writes the zero terminator in the last position.
					OdpowiedzHost[OdpowiedzHost.Length - 1] = 0;
					break;
				case TypDanychBingo.BAJT:
					// Values outside 0 to 255 are sent as 0.
					OdpowiedzHost[1] = (DanaLiczbowa >= 0 && DanaLiczbowa < 256) ? (byte)DanaLiczbowa : (byte)(0);
					break;
				case TypDanychBingo.WORD2:
					// The byte order comes from ZamienNaBajtyWprost and is copied as returned.
					txt = Narzedzia.KonwersjaNaBajty.ZamienNaBajtyWprost((int)DanaLiczbowa, 2);
					OdpowiedzHost[1] = txt[0];
					OdpowiedzHost[2] = txt[1];
					break;
				case TypDanychBingo.WORD4:
					txt = Narzedzia.KonwersjaNaBajty.ZamienNaBajtyWprost((int)DanaLiczbowa, 4);
					OdpowiedzHost[1] = txt[0];
					OdpowiedzHost[2] = txt[1];
					OdpowiedzHost[3] = txt[2];
					OdpowiedzHost[4] = txt[3];
					break;
				case TypDanychBingo.BCD:
					// There are twelve decimal digits, packed two per byte into positions 1 to 6.
					tb = new byte[12];
					znak = (DanaLiczbowa < 0);
					long DanLiczb = znak ? -DanaLiczbowa : DanaLiczbowa;
					// For example, 3234 becomes "000000003234", and subtracting 48 turns each
					// ASCII digit into its value.
					tbg = Encoding.ASCII.GetBytes(DanLiczb.ToString("f0").PadLeft(12, '0'));
					for (int i = 0; i < tbg.Length; i++)
						tb[i] = (byte)(Convert.ToByte(tbg[i]) - 48);
					// A negative value is stored as the nines' complement of its magnitude. For
					// example, -5 gives "000000000005", which becomes 999999999994.
					if (znak)
						for (int i = 0; i < tb.Length; i++)
							tb[i] = (byte)(9 - tb[i]);
					// Each pair goes high digit first into one byte, so 3234 packs to 00 00 00 00
					// 32 34.
					for (int i = 0; i < tb.Length; i += 2)
						OdpowiedzHost[Convert.ToInt32(Math.Truncate((decimal)i / 2)) + 1] = (byte)(tb[i] * 16 + tb[i + 1]);
					break;
			}
			return OdpowiedzHost;
		}
	}
}
