/*
 * Implements ISAKabstract by sending card reads, transaction saves, cancels, confirmations and
 * reports through one ISAKNewKomunikacja object. It turns the ISAKNewRezultat it gets back into
 * CRLF-separated text, local customer and balance rows written through SqlKomendy stored
 * procedures, or exceptions whose text goes through Napisy.Napis. The static ISAK._SYSID is
 * assigned in _CzytajEdytujKarte and read by _IlePunktowISAKZuzytoWRachunku and _ZapiszTransakcje,
 * so its value depends on which card was read last. _ZapiszTransakcje hands the caller an id of
 * the form "ISAK.<card>.<number>", which _AnulujTransakcje and _ZatwierdzTransakcje parse back
 * into the number they send. The two writing methods log strLOG in a finally block on success and
 * failure alike.
 */
using System;

using Narzedzia;
using SQLDostep;

namespace RalvoLia.S4HISAK
{
    /// <summary>
    /// Each public method starts from a card number, a transaction id or a date range, makes one or
    /// more calls through m_komunikacja, and either returns a value or throws with a message passed
    /// through Napisy.Napis.
    /// </summary>
    public class ISAKnew : ISAKabstract
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced, so every method uses the same
        /// communication object for the instance's whole life.
        /// </summary>
        private ISAKNewKomunikacja m_komunikacja;

        /// <summary>
        /// When ISAK._CzySprawdzacKarty is false no instance is produced at all; the caller gets an
        /// exception instead.
        /// </summary>
        public ISAKnew()
        {
            if (!ISAK._CzySprawdzacKarty)
            {
                throw new Exception(Napisy.Napis("Błąd konfiguracji ISAK"));
            }

            // The flag passed on is true only when Parametry.ISAKInstancja is exactly "ISAK2.0SQL"
            // (ordinal, case-sensitive string equality); every other value, including different
            // casing, gives false.
            if (Parametry.ISAKInstancja == "ISAK2.0SQL")
            {
                m_komunikacja = new ISAKNewKomunikacja(true);
            }
            else
            {
                m_komunikacja = new ISAKNewKomunikacja(false);
            }
        }

        /// <summary>
        /// Builds a multi-line description of the card, each line ending in CRLF. An empty card
        /// number returns an empty string without contacting ISAK, and p_strKarta must not be null
        /// because its Length is read first.
        /// </summary>
        public override string _PodajPelnyOpisKarty(string p_strKarta)
        {
            if (p_strKarta.Length == 0)
            {
                return string.Empty;
            }

            string strOpis = string.Empty;

            ISAKNewRezultat objInfoKarta = null;

            try
            {
                objInfoKarta = m_komunikacja._CzytajKarteISAK(p_strKarta);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // A null result from the read produces an empty string, the same as an empty card
            // number.
            if (objInfoKarta != null)
            {
                // The version line is always written first whenever a result came back, even if
                // the error code is negative.
                strOpis += "ISAK ver. " + objInfoKarta.Ver + "\r\n";

                // Info equal to "OK" is left out; any other text is passed through Napisy.Napis
                // and shown, including when ErrorCode is negative.
                if (objInfoKarta.Info != "OK")
                {
                    strOpis += Napisy.Napis(objInfoKarta.Info) + "\r\n";
                }

                // A negative ErrorCode ends the description after the version and info lines. Zero
                // and positive codes go on to the terminal, venue and user details.
                if (objInfoKarta.ErrorCode >= 0)
                {
                    if (!objInfoKarta.TER_Aktywny)
                    {
                        strOpis += Napisy.Napis("Terminal nieaktywny") + "\r\n";
                    }

                    if (!objInfoKarta.LOK_Aktywny)
                    {
                        strOpis += Napisy.Napis("Lokal nieaktywny") + "\r\n";
                    }

                    DateTime dtUmowaWaznaDo = objInfoKarta.LOK_UmowaWaznaDoDnia;
                    // The check also fires for dates already past, because TotalDays is then
                    // negative. For example, an end date 3 days ahead gives about 3, which is
                    // below 7, so the line is added; 10 days ahead adds nothing. DateTime.Now
                    // includes the time of day, so the boundary is not at midnight.
                    if ((dtUmowaWaznaDo.Subtract(DateTime.Now)).TotalDays < 7)
                    {
                        strOpis += Napisy.Napis("Umowa do dnia") + " " + dtUmowaWaznaDo.ToLongDateString() + "\r\n";
                    }
                    
                    // User details are written only when both the terminal and the venue are
                    // active. Otherwise only their warnings appear.
                    if ((objInfoKarta.TER_Aktywny) && (objInfoKarta.LOK_Aktywny))
                    {
                        strOpis += Napisy.Napis("Użytkownik") + " " + objInfoKarta.UZY.Kod.Trim() + " - ";

                        // The status checks run in a fixed order: nonexistent, deleted, blocked,
                        // inactive. The first match wins, so a user who is both deleted and
                        // blocked shows only "usunięty".
                        if (!objInfoKarta.UZY.CzyIstnieje)
                        {
                            strOpis += Napisy.Napis("nieistniejący") + "\r\n";
                        }
                        else if (objInfoKarta.UZY.CzyUsuniety)
                        {
                            strOpis += Napisy.Napis("usunięty") + "\r\n";
                        }
                        else if (objInfoKarta.UZY.CzyZablokowany)
                        {
                            strOpis += Napisy.Napis("zablokowany") + "\r\n";
                        }
                        else if (!objInfoKarta.UZY.CzyAktywny)
                        {
                            strOpis += Napisy.Napis("nieaktywny") + "\r\n";
                        }
                        else
                        {
                            strOpis += Napisy.Napis("aktywny") + "\r\n";
                        }

                        strOpis += Napisy.Napis("Karta ważna od") + " " + objInfoKarta.UZY.DataWaznosciOd.ToShortDateString() + " " + Napisy.Napis("do") + " " + objInfoKarta.UZY.DataWaznosciDo.ToShortDateString() + "\r\n";

                        // Each system flag decides on its own whether points or amount balances
                        // are described, so both, one or neither section may appear.
                        if (objInfoKarta.SYS_CzySaldaPunktowe)
                        {
                            strOpis += Napisy.Napis("Zebrane punkty") + " " + objInfoKarta.UZY.Punkty.ToString() + "\r\n";
                        }

                        if (objInfoKarta.SYS_CzySaldaKwotowe)
                        {
                            if (objInfoKarta.UZY.Salda.Count > 0)
                            {
                                // With two or more balances a heading line is written and each
                                // balance gets its own line. With exactly one, the "Saldo" label
                                // and the value share a single line.
                                if (objInfoKarta.UZY.Salda.Count > 1)
                                {
                                    strOpis += Napisy.Napis("Saldo wpłat") + "\r\n";
                                }
                                else
                                {
                                    strOpis += Napisy.Napis("Saldo") + " ";
                                }

                                foreach (ISAKNewSaldo objSaldo in objInfoKarta.UZY.Salda)
                                {
                                    // Zero balances are skipped completely. The heading or label
                                    // above has already been written whatever their values are.
                                    if (objSaldo.Saldo != Decimal.Zero)
                                    {
                                        // The label is the article symbol if present, otherwise
                                        // the category symbol, otherwise "Ogólne". The last choice
                                        // applies only when there are several balances, so a lone
                                        // balance with no symbols has no label.
                                        if (objSaldo.ARTSymbol.Length > 0)
                                        {
                                            strOpis += objSaldo.ARTSymbol;
                                        }
                                        else if (objSaldo.KATSymbol.Length > 0)
                                        {
                                            strOpis += objSaldo.KATSymbol;
                                        }
                                        else if (objInfoKarta.UZY.Salda.Count > 1)
                                        {
                                            strOpis += Napisy.Napis("Ogólne");
                                        }

                                        if (objSaldo.Cena > Decimal.Zero)
                                        {
                                            strOpis += "(" + Napisy.Napis("w ustalonej cenie") + objSaldo.Cena.ToString() + ")";
                                        }

                                        // The "n2" format gives two decimals with group separators
                                        // in the current culture; for example, 1234.5 under en-US
                                        // becomes "1,234.50".
                                        strOpis += "= " + objSaldo.Saldo.ToString("n2") + "\r\n";
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return strOpis;
        }

        /// <summary>
        /// A shorter description of points and balances. Unlike _PodajPelnyOpisKarty, communication
        /// exceptions are swallowed and return an empty string, and ErrorCode and the active flags
        /// are not checked before writing.
        /// </summary>
        public override string _PodajOpisPunktow(string p_strKarta)
        {
            if (p_strKarta.Length == 0)
            {
                return string.Empty;
            }

            string strOpis = string.Empty;

            ISAKNewRezultat objInfoKarta = null;

            try
            {
                objInfoKarta = m_komunikacja._CzytajKarteISAK(p_strKarta);
            }
            catch (Exception)
            {
                return string.Empty;
            }

            if (objInfoKarta != null)
            {
                if (objInfoKarta.SYS_CzySaldaPunktowe)
                {
                    strOpis += Napisy.Napis("Punkty zebrane w ISAK") + ": " + objInfoKarta.UZY.Punkty.ToString() + "\r\n";
                }

                 if (objInfoKarta.SYS_CzySaldaKwotowe)
                {
                    if (objInfoKarta.UZY.Salda.Count > 0)
                    {
                        strOpis += Napisy.Napis("Saldo wpłat") + "\r\n";

                        // Every balance is listed here, zeros included. A balance with no symbols
                        // is always labelled "Ogólne", and the value uses plain decimal ToString
                        // rather than "n2".
                        foreach (ISAKNewSaldo objSaldo in objInfoKarta.UZY.Salda)
                        {
                            if (objSaldo.ARTSymbol.Length > 0)
                            {
                                strOpis += objSaldo.ARTSymbol;
                            }
                            else if (objSaldo.KATSymbol.Length > 0)
                            {
                                strOpis += objSaldo.KATSymbol;
                            }
                            else
                            {
                                strOpis += Napisy.Napis("Ogólne");
                            }

                            if (objSaldo.Cena > Decimal.Zero)
                            {
                                strOpis += "(" + Napisy.Napis("w ustalonej cenie") + objSaldo.Cena.ToString() + ")";
                            }

                            strOpis += ": " + objSaldo.Saldo.ToString() + "\r\n";
                        }
                    }
                }
            }

            return strOpis;
        }

        /// <summary>
        /// Reads the card from ISAK and rejects it on error codes or card status. Otherwise it
        /// creates or updates the local customer, copies point and amount balances into local
        /// tables, and returns the customer id. Every rejection is an exception, and the finally
        /// block logs strLOG in all cases.
        /// </summary>
        public override int _CzytajEdytujKarte(string p_strKarta, int p_iKONID, long p_lDSR_ID)
        {
            int iIDKON = 0;

            // This check sits before the try, so an empty card number throws without anything
            // being logged.
            if (p_strKarta.Length == 0)
            {
                throw new Exception(Napisy.Napis("Brak parametru karta"));
            }

            // Whatever strLOG holds when the method leaves is what the finally block writes. Each
            // branch below either replaces it or appends to it.
            string strLOG = Napisy.Napis("Zapytanie ISAK o karte") + " [" + p_strKarta + "]";

            ISAKNewRezultat objInfoKarta = null;

            try
            {
                objInfoKarta = m_komunikacja._CzytajKarteISAK(p_strKarta);

                if (objInfoKarta != null)
                {
                    // The system id is stored in a static field, so it outlives this call and this
                    // instance. Later calls compare it with 3.
                    ISAK._SYSID = objInfoKarta.SYS_ID;

                    bool bCzyZablokowac = false;
                    bool bCzyNowyNieIstniejacy = false;

                    // The header includes the card's user code and becomes the prefix of any
                    // rejection exception thrown below.
                    string strKomunikat = Napisy.Napis("Komunikat z ISAK") + "\r\n------------------------------\r\n---- " + Napisy.Napis("karta") + " ----\r\n" + objInfoKarta.UZY.Kod + "\r\n------------------------------\r\n\r\n";
                    string strKomunikatKarta = string.Empty;

                    // The checks are exclusive and ordered; only the first matching condition sets
                    // the message. A negative ErrorCode always rejects. If Info comes back empty
                    // from Napisy.Napis, a generic text with the code is used, for example
                    // "...[-2]".
                    if (objInfoKarta.ErrorCode < 0)
                    {
                        strKomunikatKarta = Napisy.Napis(objInfoKarta.Info);
                        if (strKomunikatKarta.Length == 0)
                        {
                            strKomunikatKarta = Napisy.Napis("Problem z komunikacją z ISAK") + "[" + objInfoKarta.ErrorCode.ToString() + "]";
                        }

                        strLOG = strKomunikatKarta;

                        bCzyZablokowac = true;
                    }
                    else if (objInfoKarta.ErrorCode > 0)
                    {
                        // A positive ErrorCode is fatal only when no local customer id was
                        // supplied.
                        strKomunikatKarta = Napisy.Napis(objInfoKarta.Info);
                        if (strKomunikatKarta.Length == 0)
                        {
                            strKomunikatKarta = Napisy.Napis("Problem z komunikacją z ISAK") + "[" + objInfoKarta.ErrorCode.ToString() + "]";
                        }

                        strLOG = strKomunikatKarta;

                        // jezeli nowy klient to nie chcemy wywalic wyjatku tylko powiedziec ze useer niepoprawny
                        bCzyNowyNieIstniejacy = !objInfoKarta.UZY.CzyIstnieje;

                        // If p_iKONID is nonzero the flow continues. If ISAK also reports the user
                        // as nonexistent, bCzyNowyNieIstniejacy keeps the local record unchanged.
                        if (p_iKONID == 0)
                        {
                            bCzyZablokowac = true;
                        }
                    }
                    else if (!objInfoKarta.UZY.CzyAktywny)
                    {
                        // Inactive card: the message adds whichever validity bound is violated.
                        // Both additions can be absent when the card is inactive while today falls
                        // inside its range.
                        strKomunikatKarta = Napisy.Napis("Karta nieważna");

                        if (DateTime.Now < objInfoKarta.UZY.DataWaznosciOd)
                        {
                            strKomunikatKarta += " - " + Napisy.Napis("Data ważności od dnia") + " " + objInfoKarta.UZY.DataWaznosciOd.ToShortDateString() + "\r\n";
                        }

                        if (DateTime.Now > objInfoKarta.UZY.DataWaznosciDo)
                        {
                            strKomunikatKarta += " - " + Napisy.Napis("Data ważności do dnia") + " " + objInfoKarta.UZY.DataWaznosciDo.ToShortDateString() + "\r\n";
                        }

                        strLOG = strKomunikatKarta;

                        bCzyZablokowac = true;
                    }
                    else if (objInfoKarta.UZY.CzyZablokowany)
                    {
                        // Blocked and deleted are tested only after the active flag, so a card
                        // that is inactive and also blocked reports "Karta nieważna".
                        strKomunikatKarta = Napisy.Napis("Karta zablokowana");

                        strLOG = strKomunikatKarta;

                        bCzyZablokowac = true;
                    }
                    else if (objInfoKarta.UZY.CzyUsuniety)
                    {
                        strKomunikatKarta = Napisy.Napis("Karta usunięta");

                        strLOG = strKomunikatKarta;

                        bCzyZablokowac = true;
                    }

                    if (bCzyZablokowac)
                    {
                        throw new Exception(strKomunikat + strKomunikatKarta);
                    }
                    else
                    {
                        // This flag can be true only when p_iKONID is nonzero, because with zero
                        // the method already threw. The caller's id is returned unchanged and no
                        // local writes happen.
                        if (bCzyNowyNieIstniejacy)
                        {
                            iIDKON = p_iKONID;
                        }
                        else
                        {
                            // Creates or updates the local customer. The ISAK user code fills two
                            // parameters, and the card's end date and blocked flag are copied
                            // over. Any result of zero or less counts as failure.
                            int iNowyIDKON = SqlKomendy.spKON_EdytujKontrahentaISAK(new SqlPolaczenie(), p_iKONID, Parametry.GrupaKontrahentowISAK, objInfoKarta.UZY.Kod, string.Empty, objInfoKarta.UZY.Kod, p_strKarta, objInfoKarta.UZY.DataWaznosciDo, string.Empty, string.Empty, string.Empty, objInfoKarta.UZY.CzyZablokowany, Parametry.STAID, m_iZalogowanyOPR);
                            if (iNowyIDKON <= 0)
                            {
                                strLOG = Napisy.Napis("Nie udało się zapisać klienta z ISAK") + ": [" + iNowyIDKON + "]";
                                throw new Exception(Napisy.Napis("Nie udało się zapisać klienta z ISAK") + ": [" + iNowyIDKON + "]");
                            }
                            else
                            {
                                // Both flags start true, so a balance type the system does not use
                                // counts as copied successfully.
                                bool bCzySaldaPodmienione = true;
                                bool bCzySaldaKwotowePodmienione = true;

                                if (objInfoKarta.SYS_CzySaldaPunktowe)
                                {
                                    decimal dtPunktyIsak = objInfoKarta.UZY.Punkty;

                                    strLOG += "\r\n" + Napisy.Napis("Przepisanie punktów z ISAK dla karty") + " [" + p_strKarta + "][" + dtPunktyIsak.ToString() + "]";

                                    // A failed points write does not stop the amount balances from
                                    // being copied; the method only throws after both steps have
                                    // run.
                                    bCzySaldaPodmienione = SqlKomendy.spKOP_ZapiszSaldoISAK(new SqlPolaczenie(), m_iZalogowanyOPR, iNowyIDKON, dtPunktyIsak);

                                    if (!bCzySaldaPodmienione)
                                    {
                                        strLOG += " - " + Napisy.Napis("Niepowodzenie");
                                    }
                                }

                                if (objInfoKarta.SYS_CzySaldaKwotowe)
                                {
                                    strLOG += "\r\n" + Napisy.Napis("Przepisanie sald z ISAK");
                                    // Each balance is written on its own connection. A false
                                    // result or an exception is logged, and the loop still goes on
                                    // to the remaining balances.
                                    foreach (ISAKNewSaldo objSaldo in objInfoKarta.UZY.Salda)
                                    {
                                        string strSaldo = string.Empty;

                                        if (objSaldo.ARTSymbol.Length > 0)
                                        {
                                            strSaldo += objSaldo.ARTSymbol;
                                        }
                                        else if (objSaldo.KATSymbol.Length > 0)
                                        {
                                            strSaldo += objSaldo.KATSymbol;
                                        }
                                        else
                                        {
                                            strSaldo += Napisy.Napis("Ogólne");
                                        }

                                        if (objSaldo.Cena > Decimal.Zero)
                                        {
                                            strSaldo += "(" + Napisy.Napis("w ustalonej cenie") + objSaldo.Cena.ToString() + ")";
                                        }

                                        strSaldo += ": " + objSaldo.Saldo.ToString();

                                        strLOG += "\r\n" + strSaldo;

                                        bool bWynikPojedynczejMod = true;
                                        try
                                        {
                                            // The 0, 0 arguments are passed for every balance, and
                                            // the symbols, price and amount come straight from the
                                            // ISAK balance.
                                            bWynikPojedynczejMod = SqlKomendy.spKOS_ZapiszSaldoISAK(new SqlPolaczenie(), m_iZalogowanyOPR, iNowyIDKON, 0, 0, objSaldo.KATSymbol, objSaldo.ARTSymbol, objSaldo.Cena, objSaldo.Saldo);
                                        }
                                        catch (SQLDostepException objSQLDostepException)
                                        {
                                            bWynikPojedynczejMod = false;
                                            strLOG += " - " + objSQLDostepException._Opis;
                                        }
                                        catch (Exception objException)
                                        {
                                            bWynikPojedynczejMod = false;
                                            strLOG += " - " + objException.Message;
                                        }

                                        if (!bWynikPojedynczejMod)
                                        {
                                            bCzySaldaKwotowePodmienione = false;
                                            strLOG += " - " + Napisy.Napis("Niepowodzenie");
                                        }
                                    }
                                }

                                // A points failure is reported before an amount failure. If both
                                // failed, only the points message is thrown, although strLOG
                                // records both.
                                if (!bCzySaldaPodmienione)
                                {
                                    throw new Exception(Napisy.Napis("Nie udało się przepisać salda punktów z ISAK"));
                                }

                                if (!bCzySaldaKwotowePodmienione)
                                {
                                    throw new Exception(Napisy.Napis("Nie udało się przepisać sald z ISAK"));
                                }

                                iIDKON = iNowyIDKON;
                            }
                        }
                    }
                }
                else
                {
                    // A null read result is logged and thrown with the same text.
                    strLOG = Napisy.Napis("Nie otrzymano informacji o karcie z ISAK");
                    throw new Exception(Napisy.Napis("Nie otrzymano informacji o karcie z ISAK"));
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // Runs after both success and failure, on a fresh connection. If this call throws,
                // its exception replaces any exception already on its way out.
                SqlKomendy.spLOG_Zapisz(new SqlPolaczenie(), m_iZalogowanyOPR, (byte)4, (byte)1, Parametry.STAID, 0, string.Empty, strLOG);
            }

            return iIDKON;
        }

        /// <summary>
        /// An empty card number gives zero without contacting ISAK, and a null read result throws.
        /// Points are returned only when the system keeps point balances; otherwise the result is
        /// zero.
        /// </summary>
        public override decimal _IlePunktowWISAK(string p_strKarta)
        {
            if (p_strKarta.Length == 0)
            {
                return Decimal.Zero;
            }

            ISAKNewRezultat objInfoKarta = null;

            try
            {
                objInfoKarta = m_komunikacja._CzytajKarteISAK(p_strKarta);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (objInfoKarta == null)
            {
                throw new Exception(Napisy.Napis("Nie udało się skomunikować z ISAK"));
            }

            decimal dIleZebranychPunktow = objInfoKarta.SYS_CzySaldaPunktowe ? objInfoKarta.UZY.Punkty : Decimal.Zero;

            return dIleZebranychPunktow;
        }

        /// <summary>
        /// Depends on ISAK._SYSID left by an earlier _CzytajEdytujKarte. When it is 3 the result is
        /// 0. Otherwise the database value is negated; for example, -15 from fnKOP_IloscPunktowDSR
        /// gives 15.
        /// </summary>
        public override decimal _IlePunktowISAKZuzytoWRachunku(long p_lDSRID)
        {
            decimal dPunktowUzytoWTransakcji = Decimal.Zero;

            if (ISAK._SYSID == 3)
            {
                dPunktowUzytoWTransakcji = 0.0m;
            }
            else
            {
                dPunktowUzytoWTransakcji = -1 * SqlKomendy.fnKOP_IloscPunktowDSR(new SqlPolaczenie(), Parametry.STAID, m_iZalogowanyOPR, p_lDSRID);
            }

            return dPunktowUzytoWTransakcji;
        }

        /// <summary>
        /// Sends a DataSet to ISAK and checks the response the same way _CzytajEdytujKarte does,
        /// then updates the local customer. Next it cancels any earlier ISAK transaction named in
        /// p_strIDTransakcji and stores the new transaction id locally and in the ref parameter.
        /// Finally it copies the amount balances. On normal completion the long result is 0; the
        /// useful output is the ref string.
        /// </summary>
        public override long _ZapiszTransakcje(string p_strKarta, int p_iKONID, long p_lDSR_ID, long p_lDKB_ID, ref string p_strIDTransakcji)
        {
            long lNewDSR_ID = 0;

            if (p_strKarta.Length == 0)
            {
                throw new Exception(Napisy.Napis("Brak parametru karta"));
            }

            string strLOG = Napisy.Napis("Zapytanie ISAK o karte") + " [" + p_strKarta + "]";

            ISAKNewRezultat objInfoKarta = null;

            try
            {
                bool bCzyJednostkaCalkowita = true;
                // Only the exact semaphore value "1" switches this flag off.
                if (Semafory._WartoscSemafora("SetPointsOld") == "1")
                {
                    bCzyJednostkaCalkowita = false;
                }

                bool bCzyPunktyNominaly = true;
                // Any non-empty "PunktyDecimal" value switches this flag off, whatever its
                // content.
                if (Semafory._WartoscSemafora("PunktyDecimal").Length > 0)
                {
                    bCzyPunktyNominaly = false;
                }

                // This constructor builds 10 with a scale of 1, which equals 1.0. A non-empty
                // "MnoznikPunktow" semaphore replaces it through Convert.ToDecimal, which follows
                // the current culture and throws FormatException on text it cannot parse.
                Decimal dMnoznikPunktow = new Decimal(10, 0, 0, false, 1);
                if (Semafory._WartoscSemafora("MnoznikPunktow").Length > 0)
                {
                    dMnoznikPunktow = Convert.ToDecimal(Semafory._WartoscSemafora("MnoznikPunktow"));
                }

                System.Data.DataSet objDS = null;

                // With both document ids zero only the customer's card data is sent; otherwise the
                // transaction itself is described.
                if ((p_lDSR_ID == 0) && (p_lDKB_ID== 0))
                {
                    objDS = SqlKomendy.spISAKDaneKarty(new SqlPolaczenie(), Parametry.STAID, m_iZalogowanyOPR, p_iKONID);
                }
                else
                {
                    // The divisor argument is forced to 0 when ISAK._SYSID is 3 and is otherwise
                    // Parametry.DzielnikWartosciDlaPunktow.
                    objDS = SqlKomendy.spISAKDaneTransakcji(new SqlPolaczenie(), Parametry.STAID, m_iZalogowanyOPR, p_lDSR_ID, bCzyJednostkaCalkowita, bCzyPunktyNominaly, dMnoznikPunktow, ((ISAK._SYSID == 3) ? 0 : Parametry.DzielnikWartosciDlaPunktow), p_lDKB_ID);
                }

                // The data reaches ISAK before any of the checks below, so a rejection thrown
                // afterwards comes after ISAK has already received the call.
                objInfoKarta = m_komunikacja.ZapiszTransakcje(objDS, p_strKarta);

                if (objInfoKarta != null)
                {
                    bool bCzyNiePodmieniony = false;

                    string strKomunikat = Napisy.Napis("Komunikat z ISAK") + "\r\n------------------------------\r\n---- " + Napisy.Napis("karta") + " ----\r\n" + objInfoKarta.UZY.Kod + "\r\n------------------------------\r\n\r\n";
                    string strKomunikatKarta = string.Empty;

                    if (objInfoKarta.ErrorCode < 0)
                    {
                        // Unlike _CzytajEdytujKarte, the error code is appended to the message
                        // text in this branch.
                        strKomunikatKarta = Napisy.Napis(objInfoKarta.Info) + "[" + objInfoKarta.ErrorCode.ToString() + "]";
                        if (strKomunikatKarta.Length == 0)
                        {
                            strKomunikatKarta = Napisy.Napis("Problem z komunikacją z ISAK") + "[" + objInfoKarta.ErrorCode.ToString() + "]";
                        }

                        strLOG = strKomunikatKarta;

                        bCzyNiePodmieniony = true;
                    }
                    else if (objInfoKarta.ErrorCode > 0)
                    {
                        strKomunikatKarta = Napisy.Napis(objInfoKarta.Info);
                        if (strKomunikatKarta.Length == 0)
                        {
                            strKomunikatKarta = Napisy.Napis("Problem z komunikacją z ISAK") + "[" + objInfoKarta.ErrorCode.ToString() + "]";
                        }

                        strLOG = strKomunikatKarta;

                        // With an existing customer id a positive code is tolerated. Unlike
                        // _CzytajEdytujKarte, the customer update below then runs even if ISAK
                        // reports the user as nonexistent.
                        if (p_iKONID == 0) 
                        {
                            bCzyNiePodmieniony = true;
                        }
                    }
                    else if (!objInfoKarta.UZY.CzyAktywny)
                    {
                        strKomunikatKarta = Napisy.Napis("Karta nieważna");

                        if (DateTime.Now < objInfoKarta.UZY.DataWaznosciOd)
                        {
                            strKomunikatKarta += " - " + Napisy.Napis("Data ważności od dnia") + " " + objInfoKarta.UZY.DataWaznosciOd.ToShortDateString() + "\r\n";
                        }

                        if (DateTime.Now > objInfoKarta.UZY.DataWaznosciDo)
                        {
                            strKomunikatKarta += " - " + Napisy.Napis("Data ważności do dnia") + " " + objInfoKarta.UZY.DataWaznosciDo.ToShortDateString() + "\r\n";
                        }

                        strLOG = strKomunikatKarta;

                        bCzyNiePodmieniony = true;
                    }
                    else if (objInfoKarta.UZY.CzyZablokowany)
                    {
                        strKomunikatKarta = Napisy.Napis("Karta zablokowana");

                        strLOG = strKomunikatKarta;

                        bCzyNiePodmieniony = true;
                    }
                    else if (objInfoKarta.UZY.CzyUsuniety)
                    {
                        strKomunikatKarta = Napisy.Napis("Karta usunięta");

                        strLOG = strKomunikatKarta;

                        bCzyNiePodmieniony = true;
                    }

                    if (bCzyNiePodmieniony)
                    {
                        throw new Exception(strKomunikat + strKomunikatKarta);
                    }
                    else
                    {
                        // Same customer update as in _CzytajEdytujKarte; a result of zero or less
                        // is logged and thrown.
                        int iNowyIDKON = SqlKomendy.spKON_EdytujKontrahentaISAK(new SqlPolaczenie(), p_iKONID, Parametry.GrupaKontrahentowISAK, objInfoKarta.UZY.Kod, string.Empty, objInfoKarta.UZY.Kod, p_strKarta, objInfoKarta.UZY.DataWaznosciDo, string.Empty, string.Empty, string.Empty, objInfoKarta.UZY.CzyZablokowany, Parametry.STAID, m_iZalogowanyOPR);
                        if (iNowyIDKON <= 0)
                        {
                            strLOG = Napisy.Napis("Nie udało się zapisać klienta z ISAK") + ": [" + iNowyIDKON + "]";
                            throw new Exception(Napisy.Napis("Nie udało się zapisać klienta z ISAK") + ": [" + iNowyIDKON + "]");
                        }

                        if (p_strIDTransakcji.Length > 0)
                        {
                            // anulujemy poprzednia transakcje z ISAK, gdyz lada chwile wygeneruje sie nowa i 
                            // trzeba bedzie anulowac ta nowa. inaczej bedzie podwojne salda i punkty w ISAKu

                            int iRetAnuluj = _AnulujTransakcje(p_strIDTransakcji);
                            // Only a negative result aborts. A result of 0 passes, including an id
                            // that could not be parsed, in which case nothing was sent to ISAK.
                            if (iRetAnuluj < 0)
                            {
                                throw new Exception("Nie udało się anulować poprzedniej transakcji [" + p_strIDTransakcji + "][" + iRetAnuluj.ToString() + "]");
                            }
                        }

                        // For card "123" and RAN.ID 456 this gives "ISAK.123.456".
                        // _AnulujTransakcje and _ZatwierdzTransakcje later read the digits after
                        // the last dot.
                        string strIDTransakcji = "ISAK." + p_strKarta + "." + WalkaZNullami.Long2Long(objInfoKarta.RAN.ID).ToString();

                        // Saved against p_lDSR_ID as given, including when that id is 0.
                        SqlKomendy.spDSR_ZapiszIdentyfikatorTransakcji(new SqlPolaczenie(), p_lDSR_ID, strIDTransakcji);

                        // The ref parameter is updated before the balances are copied, so if the
                        // copy throws the caller still holds the new id.
                        p_strIDTransakcji = strIDTransakcji;

                        // Points are not written in this method; only amount balances are copied
                        // below, so the first flag stays true.
                        bool bCzyPunktyDodawane = true;
                        bool bCzySaldaKwotoweDodawane = true;

                        if (objInfoKarta.SYS_CzySaldaKwotowe)
                        {
                            strLOG += "\r\n" + Napisy.Napis("Przepisanie sald z ISAK");

                            foreach (ISAKNewSaldo objSaldo in objInfoKarta.UZY.Salda)
                            {
                                string strSaldo = string.Empty;

                                if (objSaldo.ARTSymbol.Length > 0)
                                {
                                    strSaldo += objSaldo.ARTSymbol;
                                }
                                else if (objSaldo.KATSymbol.Length > 0)
                                {
                                    strSaldo += objSaldo.KATSymbol;
                                }
                                else
                                {
                                    strSaldo += Napisy.Napis("Ogólne");
                                }

                                if (objSaldo.Cena > Decimal.Zero)
                                {
                                    strSaldo += "(" + Napisy.Napis("w ustalonej cenie") + " " + objSaldo.Cena.ToString() + ")";
                                }

                                strSaldo += ": " + objSaldo.Saldo.ToString();

                                strLOG += "\r\n" + strSaldo;

                                // Unlike _CzytajEdytujKarte, exceptions here are not caught per
                                // balance. One escapes at once and the remaining balances are
                                // skipped.
                                bool bWynikPojedynczejMod = SqlKomendy.spKOS_ZapiszSaldoISAK(new SqlPolaczenie(), m_iZalogowanyOPR, iNowyIDKON, 0, 0, objSaldo.KATSymbol, objSaldo.ARTSymbol, objSaldo.Cena, objSaldo.Saldo);

                                if (!bWynikPojedynczejMod)
                                {
                                    bCzySaldaKwotoweDodawane = false;
                                    strLOG += " - " + Napisy.Napis("Niepowodzenie");
                                }
                            }
                        }

                        if ((!bCzyPunktyDodawane) || (!bCzySaldaKwotoweDodawane))
                        {
                            throw new Exception(Napisy.Napis("Nie udało się przepisać karty z ISAK"));
                        }
                    }
                }
                else
                {
                    // A null response is logged and thrown with the same text.
                    strLOG = Napisy.Napis("Nie otrzymano informacji o karcie z ISAK");
                    throw new Exception(Napisy.Napis("Nie otrzymano informacji o karcie z ISAK"));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Logged on success and failure alike, as in _CzytajEdytujKarte.
                SqlKomendy.spLOG_Zapisz(new SqlPolaczenie(), m_iZalogowanyOPR, (byte)4, (byte)1, Parametry.STAID, 0, string.Empty, strLOG);
            }

            return lNewDSR_ID;
        }

        /// <summary>
        /// Takes the text after "ISAK.", then the part after the last dot, and parses it as long.
        /// For example, "ISAK.123.456" gives "123.456" and then 456. "ISAK.456" has no second dot,
        /// so lID stays 0; in that case nothing is sent and 0 is returned. If "ISAK." is missing,
        /// IndexOf returns -1 and the first four characters are dropped.
        /// </summary>
        public override int _AnulujTransakcje(string p_strIDTransakcji)
        {
            int iRet = 0;

            long lID = 0;

            string strID = p_strIDTransakcji.Substring(p_strIDTransakcji.IndexOf("ISAK.") + 5);

            if (strID.Contains("."))
            {
                strID = strID.Substring(strID.LastIndexOf(".") + 1);

                if (strID.Length > 0)
                {
                    long lIDTemp = 0;

                    if (long.TryParse(strID, out lIDTemp))
                    {
                        lID = lIDTemp;
                    }
                }
            }

            if (lID > 0)
            {
                try
                {
                    // Communication errors are wrapped in a new exception, with the original
                    // message on a second line.
                    iRet = m_komunikacja.AnulujTransakcje(lID);
                }
                catch (Exception ex)
                {
                    throw new Exception(Napisy.Napis("Nie udało się anulować transakcji") + "\r\n" + ex.Message);
                }
            }

            return iRet;
        }

        /// <summary>
        /// Parses the id the same way as _AnulujTransakcje, but calls ZatwierdzTransakcje even when
        /// parsing left lID at 0.
        /// </summary>
        public override int _ZatwierdzTransakcje(string p_strIDTransakcji)
        {
            int iRet = 0;

            long lID = 0;

            string strID = p_strIDTransakcji.Substring(p_strIDTransakcji.IndexOf("ISAK.") + 5);

            if (strID.Contains("."))
            {
                strID = strID.Substring(strID.LastIndexOf(".") + 1);

                if (strID.Length > 0)
                {
                    long lIDTemp = 0;

                    if (long.TryParse(strID, out lIDTemp))
                    {
                        lID = lIDTemp;
                    }
                }
            }

            try
            {
                iRet = m_komunikacja.ZatwierdzTransakcje(lID);
            }
            catch (Exception ex)
            {
                throw new Exception(Napisy.Napis("Nie udało się zatwierdzić transakcji") + "\r\n" + ex.Message);
            }

            return iRet;
        }

        /// <summary>
        /// Passes the arguments straight to the communication layer. The empty DataSet created
        /// first is replaced by the result, and a null result becomes an exception.
        /// </summary>
        public override System.Data.DataSet _SummaryReport(DateTime p_dtStart, DateTime p_dtStop, string p_strKarta, bool p_bCzyFull)
        {
            System.Data.DataSet objDataSet = new System.Data.DataSet();

            try
            {
                objDataSet = m_komunikacja._SummaryReport(p_dtStart, p_dtStop, p_strKarta, p_bCzyFull);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (objDataSet == null)
            {
                throw new Exception(Napisy.Napis("Nie udało się skomunikować z ISAK"));
            }

            return objDataSet;
        }

        /// <summary>
        /// Works like _SummaryReport with only a date range: a null result throws, and anything
        /// else is returned as is.
        /// </summary>
        public override System.Data.DataSet _Report(DateTime p_dtStart, DateTime p_dtStop)
        {
            System.Data.DataSet objDataSet = new System.Data.DataSet();

            try
            {
                objDataSet = m_komunikacja._Report(p_dtStart, p_dtStop);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (objDataSet == null)
            {
                throw new Exception(Napisy.Napis("Nie udało się skomunikować z ISAK"));
            }

            return objDataSet;
        }
    }
}
