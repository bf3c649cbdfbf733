/*
 * Static helpers on the shared partial class that work from data already held in the class (VAT
 * rates, venues, the Bufor caches) and from the logged-in user and parameters. They filter VAT
 * rates valid on a date into a new table, look up cached unit contents per product, delete empty
 * error logs, and decide whether a venue points to another database and open a connection to it.
 */
namespace DanePobrane
{
    using SQLDostep;
    using System;
    using System.IO;
    using System.Linq;

    public static partial class DanePobraneKlasa
    {
        /// <summary>
        /// A row is kept when its start is not after DataVAT and its end is missing or not before
        /// DataVAT's date part; the start is compared with the full time, so a 10:00 query matches
        /// a rate ending that day at midnight.
        /// </summary>
        public static Zestawienia.DataSety.DSVAT.VAT_VATDataTable ListaStawekVATNaDzien(DateTime DataVAT)
        {
            // Clone copies only the schema, so each matching row is copied field by field below.
            Zestawienia.DataSety.DSVAT.VAT_VATDataTable lista = VAT.VAT_VAT.Clone() as Zestawienia.DataSety.DSVAT.VAT_VATDataTable;
            Zestawienia.DataSety.DSVAT.VAT_VATRow nowyWiersz;

            foreach (Zestawienia.DataSety.DSVAT.VAT_VATRow Wiersz in VAT.VAT_VAT.Rows)
            {
                if (Wiersz.VAT_DataOd <= DataVAT)
                {
                    if (Wiersz.IsVAT_DataDoNull() || Wiersz.VAT_DataDo >= DataVAT.Date)
                    {
                        nowyWiersz = lista.NewVAT_VATRow();
                        nowyWiersz.VAT_CzyNiePodlega = Wiersz.VAT_CzyNiePodlega;
                        nowyWiersz.VAT_CzyZwolniona = Wiersz.VAT_CzyZwolniona;
                        nowyWiersz.VAT_CzyStawkaDlaRolnika = Wiersz.VAT_CzyStawkaDlaRolnika;
                        // Nullable columns are copied only when set, because reading a null typed
                        // column throws; unset ones stay null in the copy.
                        if (!Wiersz.IsVAT_DataDoNull())
                        {
                            nowyWiersz.VAT_DataDo = Wiersz.VAT_DataDo;
                        }
                        nowyWiersz.VAT_DataOd = Wiersz.VAT_DataOd;
                        nowyWiersz.VAT_ID = Wiersz.VAT_ID;
                        nowyWiersz.VAT_Nr = Wiersz.VAT_Nr;
                        if (!Wiersz.IsVAT_OkresNull())
                        {
                            nowyWiersz.VAT_Okres = Wiersz.VAT_Okres;
                        }
                        nowyWiersz.VAT_Procent = Wiersz.VAT_Procent;
                        nowyWiersz.VAT_Symbol = Wiersz.VAT_Symbol;
                        lista.AddVAT_VATRow(nowyWiersz);
                    }
                }
            }
            // Marks the copies as unchanged so the result does not look like pending inserts.
            lista.AcceptChanges();
            return lista;
        }

        public static decimal[] PobierzZawartoscJEM(int towaruid, string NazwaJEM)
        {
            decimal[] zwrot = new decimal[2];
            // The key is the product id followed by the trimmed name, e.g. 12 and " kg " give
            // "12kg".
            if (Bufor.ZawartosciJEM.TryGetValue((towaruid.ToString() + NazwaJEM.Trim()).Trim(), out zwrot))
            {
                return zwrot;
            }
            else
            {
                // TryGetValue leaves zwrot null on a miss, so a new array is built; -1 in both
                // slots means no contents are defined.
                zwrot = new decimal[2];
                zwrot[0] = -1;
                zwrot[1] = -1;
                return zwrot;
            }
        }

        public static bool CzySaZdefiniowaneJEM(int towaruid)
        {
            return Bufor.LIstaTowarowZZawartosciami.Keys.Contains(towaruid);
        }

        public static void UsunZbednePlikiTymczasowe()
        {
            // Any non-empty semaphore value skips the cleanup entirely.
            if (Narzedzia.Semafory._WartoscSemafora("NieUsuwajPlikowTymczasowych").Length > 0)
                return;
            try
            {
                // Only zero-length logs are removed; the catch sits outside the loop, so one
                // failing file stops the rest silently.
                foreach (string plik in Directory.GetFiles(Narzedzia.Katalogi.DaneAplikacji, "*ZALTARENSerwisTesterError.log"))
                {
                    FileInfo Fi = new FileInfo(plik);
                    if (Fi.Length == 0)
                    {
                        File.Delete(plik);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// False for 0, an unknown id, any blank server, user or database, and for the venue this
        /// program itself runs as (Parametry.LOKID).
        /// </summary>
        public static bool CzyLokalJestObslugiwanyZdalnie(int LOK_ID)
        {
            if (LOK_ID == 0)
                return false;
            Zestawienia.DataSety.DSLokale.LOK_LokaleRow Wiersz = Lokale.LOK_Lokale.FindByLOK_ID(LOK_ID);
            if (Wiersz == null)
                return false;
            else
            {
                if (Wiersz.LOK_Serwer.Trim().Length>0 && Wiersz.LOK_Uzytkownik.Trim().Length>0 && Wiersz.LOK_BazaDanych.Trim().Length>0)
                {
                    if (LOK_ID == Narzedzia.Parametry.LOKID)
                        return false;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public static Narzedzia.SqlPolaczenie PolaczenieDlaLokalu(int LOK_ID)
        {
            Zestawienia.DataSety.DSLokale.LOK_LokaleRow Wiersz = Lokale.LOK_Lokale.FindByLOK_ID(LOK_ID);
            if (Wiersz == null)
                return null;
            else
            {
                if (Wiersz.LOK_Serwer.Trim().Length > 0 && Wiersz.LOK_Uzytkownik.Trim().Length > 0 && Wiersz.LOK_BazaDanych.Trim().Length > 0)
                {
                    // Permission is checked over a default connection before any connection to the
                    // venue is attempted.
                    if (SQLDostep.SqlKomendy.CzyOperatorPrzypisanyDoLokalu(new Narzedzia.SqlPolaczenie(), LOK_ID, ZalogowanyUzytkownik.IDPracownika))
                    {
                        Narzedzia.SqlPolaczenie sqlPol = null;
                        try
                        {
                            // Null is returned for a missing row, blank settings, no permission or
                            // a failing constructor, so callers must check for it.
                            sqlPol = new Narzedzia.SqlPolaczenie(Wiersz.LOK_Serwer, Wiersz.LOK_Haslo, Wiersz.LOK_Uzytkownik, Wiersz.LOK_BazaDanych, true);
                        }
                        catch (Exception)
                        {
                            return null;
                        }
                        return sqlPol;
                    }
                    else
                    {
                        MBoxPOSChef.PokazKomunikatBledu(Narzedzia.Napisy.Napis("Brak uprawnień do tego lokalu"));
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
