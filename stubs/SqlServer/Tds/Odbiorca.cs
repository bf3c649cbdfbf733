// Stand-in for Microsoft SQL Server's TDS endpoint: what a batch or RPC reports, written as tokens
// (COLMETADATA, ROW, DONE/DONEINPROC/DONEPROC, ERROR/INFO, ENVCHANGE, RETURNSTATUS, RETURNVALUE).
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlServerZastepczy.Tds
{
    internal sealed class Odbiorca : IOdbiorca
    {
        private const byte TokenDone = 0xFD, TokenDoneProc = 0xFE, TokenDoneInProc = 0xFF;
        private const int DoneWiecej = 0x01, DoneBlad = 0x02, DoneLicznik = 0x10, DonePrzerwano = 0x20;
        private const int PolecenieSelect = 0xC1, PolecenieZmiana = 0xC3, PolecenieExec = 0xE0;

        private readonly PisarzPakietow m_pisarz;
        private readonly BuforZapisu m_token = new BuforZapisu();

        // The DONE of the last statement waits until it is known whether more follows (its MORE bit).
        private bool m_odlozony;
        private int m_statusOdlozony, m_polecenieOdlozone;
        private long m_liczbaOdlozona;
        // An ERROR was written: the next DONE carries the ERROR bit.
        private bool m_blad;
        // Inside an RPC: statements end with DONEINPROC, the call with RETURNSTATUS and DONEPROC.
        private IList<ParametrRpc> m_parametry;
        private bool m_statusPodany;

        public Odbiorca(PisarzPakietow p_pisarz)
        {
            m_pisarz = p_pisarz;
        }

        #region IOdbiorca

        public void Wynik(ZbiorWynikow zbior)
        {
            Oproznij();
            if (zbior.Kolumny.Count > 0)
            {
                // The whole set is made first: a value that doesn't convert leaves no half-written token behind.
                List<OpisTypu> opisy = new List<OpisTypu>();
                m_token.Wyczysc();
                m_token.Bajt(0x81);
                m_token.UShort(zbior.Kolumny.Count);
                for (int i = 0; i < zbior.Kolumny.Count; i++)
                {
                    KolumnaWyniku k = zbior.Kolumny[i];
                    int kolumna = i;
                    OpisTypu o = Typy.Opis(k.Typ, k.Rozmiar, k.Precyzja, k.Skala, zbior.Wiersze.Select(w => w[kolumna]));
                    opisy.Add(o);
                    m_token.Int(0);
                    m_token.UShort((k.Nullable ? 0x0001 : 0) | 0x0008);
                    Typy.PiszTypInfo(m_token, o);
                    m_token.BVarChar(k.Nazwa);
                }
                foreach (object[] wiersz in zbior.Wiersze)
                {
                    m_token.Bajt(0xD1);
                    for (int i = 0; i < opisy.Count; i++) Typy.PiszWartosc(m_token, opisy[i], wiersz[i]);
                }
                m_token.Przepisz(m_pisarz);
            }
            Odloz(DoneLicznik, PolecenieSelect, zbior.Wiersze.Count);
        }

        public void Gotowe(long ileWierszy)
        {
            Oproznij();
            if (ileWierszy < 0) Odloz(0, PolecenieZmiana, 0);
            else Odloz(DoneLicznik, PolecenieZmiana, ileWierszy);
        }

        public void Komunikat(int numer, byte stan, byte klasa, string tekst, string procedura, int linia)
        {
            Oproznij();
            tekst = tekst ?? "";
            if (tekst.Length > 4000) tekst = tekst.Substring(0, 4000);
            m_token.Wyczysc();
            m_token.Int(numer);
            m_token.Bajt(stan);
            m_token.Bajt(klasa);
            m_token.UsVarChar(tekst);
            m_token.BVarChar(Environment.MachineName);
            m_token.BVarChar(procedura ?? "");
            m_token.Int(linia);
            m_pisarz.Bajt((byte)(klasa > 10 ? 0xAA : 0xAB));
            m_pisarz.UShort(m_token.Dlugosc);
            m_token.Przepisz(m_pisarz);
            if (klasa > 10) m_blad = true;
        }

        public void ZmianaBazy(string stara, string nowa)
        {
            Oproznij();
            Srodowisko(1, nowa, stara);
        }

        public void StatusPowrotu(int wartosc)
        {
            Oproznij();
            m_pisarz.Bajt(0x79);
            m_pisarz.Int(wartosc);
            m_statusPodany = true;
        }

        public void WartoscWyjsciowa(ParametrRpc parametr)
        {
            Oproznij();
            OpisTypu o = Typy.Opis(parametr.Typ, parametr.Rozmiar, parametr.Precyzja, parametr.Skala, new[] { parametr.Wartosc });
            m_token.Wyczysc();
            m_token.Bajt(0xAC);
            m_token.UShort(Math.Max(0, m_parametry == null ? 0 : m_parametry.IndexOf(parametr)));
            m_token.BVarChar(parametr.Nazwa);
            m_token.Bajt(0x01);
            m_token.Int(0);
            m_token.UShort(0x0001);
            Typy.PiszTypInfo(m_token, o);
            Typy.PiszWartosc(m_token, o, parametr.Wartosc);
            m_token.Przepisz(m_pisarz);
        }

        #endregion

        /// <summary>Runs a layer's work; an exception that escapes it is reported as an ERROR.</summary>
        public void Wykonaj(Action p_praca)
        {
            try
            {
                p_praca();
            }
            catch (Exception e)
            {
                if (m_pisarz.Zerwane) throw;
                BladSql blad = e as BladSql;
                if (blad != null) Komunikat(blad.Numer, blad.Stan, blad.Klasa, blad.Message, blad.Procedura, blad.Linia);
                else Komunikat(50000, 1, 16, e.Message, "", 0);
            }
        }

        /// <summary>ENVCHANGE with text values (database 1, language 2, packet size 4).</summary>
        public void Srodowisko(byte p_typ, string p_nowa, string p_stara)
        {
            m_token.Wyczysc();
            m_token.Bajt(p_typ);
            m_token.BVarChar(p_nowa);
            m_token.BVarChar(p_stara);
            PiszSrodowisko();
        }

        /// <summary>ENVCHANGE with binary values (collation 7, transactions 8/9/10, reset 18).</summary>
        public void Srodowisko(byte p_typ, byte[] p_nowa, byte[] p_stara)
        {
            m_token.Wyczysc();
            m_token.Bajt(p_typ);
            m_token.Bajt((byte)p_nowa.Length);
            m_token.Bajty(p_nowa);
            m_token.Bajt((byte)p_stara.Length);
            m_token.Bajty(p_stara);
            PiszSrodowisko();
        }

        private void PiszSrodowisko()
        {
            m_pisarz.Bajt(0xE3);
            m_pisarz.UShort(m_token.Dlugosc);
            m_token.Przepisz(m_pisarz);
        }

        /// <summary>Begin (8), commit (9) or rollback (10) of the transaction with this descriptor.</summary>
        public void Transakcja(byte p_typ, long p_deskryptor)
        {
            Oproznij();
            byte[] deskryptor = BitConverter.GetBytes(p_deskryptor);
            if (p_typ == 8) Srodowisko(p_typ, deskryptor, new byte[0]);
            else Srodowisko(p_typ, new byte[0], deskryptor);
        }

        /// <summary>The RPC that follows takes these parameters (RETURNVALUE ordinals).</summary>
        public void ZacznijProcedure(IList<ParametrRpc> p_parametry)
        {
            m_parametry = p_parametry;
            m_statusPodany = false;
        }

        /// <summary>RETURNSTATUS (0 unless the layer gave one) and DONEPROC; MORE when another RPC follows.</summary>
        public void ZakonczProcedure(bool p_wiecej)
        {
            Oproznij();
            if (!m_statusPodany) StatusPowrotu(0);
            PiszDone(TokenDoneProc, (p_wiecej ? DoneWiecej : 0) | (m_blad ? DoneBlad : 0), PolecenieExec, 0);
            m_blad = false;
            m_parametry = null;
        }

        /// <summary>The final DONE of a batch (or of a login or transaction request).</summary>
        public void ZakonczWsad()
        {
            if (m_odlozony)
            {
                m_odlozony = false;
                PiszDone(TokenDone, m_statusOdlozony, m_polecenieOdlozone, m_liczbaOdlozona);
            }
            else PiszDone(TokenDone, m_blad ? DoneBlad : 0, 0, 0);
            m_blad = false;
        }

        /// <summary>The acknowledgement of an attention: DONE with ATTN.</summary>
        public void PotwierdzPrzerwanie()
        {
            PiszDone(TokenDone, DonePrzerwano, 0, 0);
        }

        private void Odloz(int p_status, int p_polecenie, long p_liczba)
        {
            m_odlozony = true;
            m_statusOdlozony = p_status | (m_blad ? DoneBlad : 0);
            m_polecenieOdlozone = p_polecenie;
            m_liczbaOdlozona = p_liczba;
            m_blad = false;
        }

        private void Oproznij()
        {
            if (!m_odlozony) return;
            m_odlozony = false;
            PiszDone(m_parametry != null ? TokenDoneInProc : TokenDone, m_statusOdlozony | DoneWiecej, m_polecenieOdlozone, m_liczbaOdlozona);
        }

        private void PiszDone(byte p_token, int p_status, int p_polecenie, long p_liczba)
        {
            m_pisarz.Bajt(p_token);
            m_pisarz.UShort(p_status);
            m_pisarz.UShort(p_polecenie);
            m_pisarz.Long(p_liczba);
        }
    }
}
