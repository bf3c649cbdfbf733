/*
 * Turns the DataSet returned by the ISAK procedures into typed fields, looking tables up by the
 * names INI, ORG, UZY, SPU, SKW and RAN that ISAKNewKomunikacjaSQL assigns. The single-row tables
 * are read from their first row only, while SPU and SKW are read row by row. PierwszyWiersz and
 * Pole turn a missing table, row or column into null or DBNull.Value, so every value passes
 * through a WalkaZNullami converter instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Narzedzia;

namespace RalvoLia.S4HISAK
{
    /// <summary>
    /// Odpowiedź ISAK (procedury spCzytajKarte, spZapiszTransakcje, spZatwierdzTransakcje,
    /// spAnulujTransakcje albo web API) odczytana z jej tabel: INI (wersja, komunikat, kod błędu),
    /// ORG (system, lokal, terminal), UZY (użytkownik karty), SPU (salda punktowe), SKW (salda
    /// kwotowe) i opcjonalnie RAN (zapisana transakcja). Brak tabeli, wiersza lub kolumny daje
    /// wartość domyślną.
    /// </summary>
    public class ISAKNewRezultat
    {
        /// <summary>
        /// Użytkownik karty; CzyIstnieje, gdy ISAK zwrócił jego wiersz
        /// </summary>
        public class Uzytkownik
        {
            public bool CzyIstnieje;
            public string Kod = string.Empty;
            public bool CzyAktywny;
            public bool CzyUsuniety;
            public bool CzyZablokowany;
            /// <summary>
            /// DateTime.MinValue marks a date that was never read from a UZY row.
            /// </summary>
            public DateTime DataWaznosciOd = DateTime.MinValue;
            public DateTime DataWaznosciDo = DateTime.MinValue;
            /// <summary>
            /// Suma sald punktowych (SPU)
            /// </summary>
            public decimal Punkty;
            /// <summary>
            /// Starts empty and stays empty, never null, when the SKW table is absent.
            /// </summary>
            public List<ISAKNewSaldo> Salda = new List<ISAKNewSaldo>();
        }

        /// <summary>
        /// Transakcja zapisana w ISAK
        /// </summary>
        public class Rachunek
        {
            public long ID;
        }

        /// <summary>
        /// These fields are filled from the INI row and keep their initial values when INI is
        /// missing or has no rows.
        /// </summary>
        public string Ver = string.Empty;
        public string Info = string.Empty;
        public int ErrorCode;

        public int SYS_ID;
        public bool SYS_CzySaldaPunktowe;
        public bool SYS_CzySaldaKwotowe;
        public bool TER_Aktywny;
        public bool LOK_Aktywny;
        public DateTime LOK_UmowaWaznaDoDnia = DateTime.MinValue;

        /// <summary>
        /// Both objects are created even for a null DataSet, so callers can read UZY and RAN
        /// without null checks.
        /// </summary>
        public Uzytkownik UZY = new Uzytkownik();
        public Rachunek RAN = new Rachunek();

        public ISAKNewRezultat(DataSet p_dsRezultat)
        {
            // A null DataSet leaves every field at its initializer.
            if (p_dsRezultat == null)
                return;

            DataRow drINI = PierwszyWiersz(p_dsRezultat, "INI");
            if (drINI != null)
            {
                Ver = WalkaZNullami.String2String(Pole(drINI, "Ver"));
                Info = WalkaZNullami.String2String(Pole(drINI, "Info"));
                ErrorCode = WalkaZNullami.Int2Int(Pole(drINI, "ErrorCode"));
            }

            DataRow drORG = PierwszyWiersz(p_dsRezultat, "ORG");
            if (drORG != null)
            {
                SYS_ID = WalkaZNullami.Int2Int(Pole(drORG, "SYS_ID"));
                SYS_CzySaldaPunktowe = WalkaZNullami.Bool2Bool(Pole(drORG, "SYS_CzySaldaPunktowe"));
                SYS_CzySaldaKwotowe = WalkaZNullami.Bool2Bool(Pole(drORG, "SYS_CzySaldaKwotowe"));
                TER_Aktywny = WalkaZNullami.Bool2Bool(Pole(drORG, "TER_Aktywny"));
                LOK_Aktywny = WalkaZNullami.Bool2Bool(Pole(drORG, "LOK_Aktywny"));
                LOK_UmowaWaznaDoDnia = WalkaZNullami.DateTime2DateTime(Pole(drORG, "LOK_UmowaWaznaDoDnia"));
            }

            DataRow drUZY = PierwszyWiersz(p_dsRezultat, "UZY");
            if (drUZY != null)
            {
                // Only a positive UZY_ID marks the user as found, but the other UZY fields are
                // copied whatever the id is.
                UZY.CzyIstnieje = WalkaZNullami.Int2Int(Pole(drUZY, "UZY_ID")) > 0;
                UZY.Kod = WalkaZNullami.String2String(Pole(drUZY, "UZY_Kod"));
                UZY.CzyAktywny = WalkaZNullami.Bool2Bool(Pole(drUZY, "UZY_CzyAktywny"));
                UZY.CzyUsuniety = WalkaZNullami.Bool2Bool(Pole(drUZY, "UZY_CzyUsuniety"));
                UZY.CzyZablokowany = WalkaZNullami.Bool2Bool(Pole(drUZY, "UZY_CzyZablokowany"));
                UZY.DataWaznosciOd = WalkaZNullami.DateTime2DateTime(Pole(drUZY, "UZY_DataWaznosciOd"));
                UZY.DataWaznosciDo = WalkaZNullami.DateTime2DateTime(Pole(drUZY, "UZY_DataWaznosciDo"));
            }

            // Every SPU row adds to Punkty, which starts at zero for each new result. For example,
            // rows holding 10.5 and 4 give 14.5, since rows are summed without any grouping.
            if (p_dsRezultat.Tables.Contains("SPU"))
                foreach (DataRow drSPU in p_dsRezultat.Tables["SPU"].Rows)
                    UZY.Punkty += WalkaZNullami.Decimal2Decimal(Pole(drSPU, "SPU_Saldo"));

            if (p_dsRezultat.Tables.Contains("SKW"))
                foreach (DataRow drSKW in p_dsRezultat.Tables["SKW"].Rows)
                {
                    ISAKNewSaldo objSaldo = new ISAKNewSaldo();
                    // Symbols are trimmed, so a padded symbol compares equal to its trimmed form.
                    objSaldo.KATSymbol = WalkaZNullami.String2String(Pole(drSKW, "SKW_KATSymbol")).Trim();
                    objSaldo.ARTSymbol = WalkaZNullami.String2String(Pole(drSKW, "SKW_ARTSymbol")).Trim();
                    objSaldo.Cena = WalkaZNullami.Decimal2Decimal(Pole(drSKW, "SKW_Cena"));
                    objSaldo.Saldo = WalkaZNullami.Decimal2Decimal(Pole(drSKW, "SKW_Saldo"));
                    UZY.Salda.Add(objSaldo);
                }

            DataRow drRAN = PierwszyWiersz(p_dsRezultat, "RAN");
            if (drRAN != null)
            {
                // RAN exists only when the procedure returned more than five tables; otherwise ID
                // stays 0.
                RAN.ID = WalkaZNullami.Long2Long(Pole(drRAN, "RAN_ID"));
            }
        }

        private static DataRow PierwszyWiersz(DataSet p_ds, string p_strTabela)
        {
            // Returns null both for a missing table and for an empty one, so callers need only one
            // check.
            if (!p_ds.Tables.Contains(p_strTabela) || p_ds.Tables[p_strTabela].Rows.Count == 0)
                return null;
            return p_ds.Tables[p_strTabela].Rows[0];
        }

        private static object Pole(DataRow p_dr, string p_strKolumna)
        {
            // A missing column reads as DBNull.Value, the same as a database null, instead of the
            // ArgumentException the DataRow indexer would throw.
            return p_dr.Table.Columns.Contains(p_strKolumna) ? p_dr[p_strKolumna] : DBNull.Value;
        }
    }
}
