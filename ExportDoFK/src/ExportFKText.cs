using System;
using System.Data.SqlClient;
using Kontrolki;
using DanePobrane;
using System.IO;
using Narzedzia;
using ExportDoFK;

namespace ExportDoFK
{
    /// <summary>
    /// Klasa eksportu danych do analizy FK.
    /// Eksport zrzuca wszystkie pola występujące w głównej perspektywie przykładowej analizy z przygotowanymi obliczeniami.
    /// UWAGĘ: ta klasa NIE wykorzystuje DaneUproszczoneFK, a wykorzystuje DSExportFK.spFKPrzygotujDane w wariancie standardowym
    /// tym samym powoduje to inne wymagania co do pobrania danych - w tym klasie stosujemy metodę PobierzStandard a nie PobierzUproszczony.
    /// </summary>
    public class ExportFKText : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// The pipe is written after every field, including the last one, so each line ends with a
        /// trailing separator. Field values are not escaped, so a pipe inside any text field shifts
        /// the columns.
        /// </summary>
        string SeparatorText = "|";
        /// <summary>
        /// Implementacja metody pobierania danych dla klasy ExportFKText - wykorzystuje PobierzWynikiStandard
        /// </summary>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            // This class reads the standard dataset, so it has to be filled by the standard fetch.
            // Filling the simplified dataset would leave this export with nothing to write. The
            // extra parameter is accepted but not passed on.
            return PobierzWynikiStandard(Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
        }

        /// <summary>
        /// Writes one pipe-separated line per row of the standard dataset, with the fields in a
        /// fixed order. An empty dataset still creates an empty file, which differs from the
        /// comma-separated exporter.
        /// </summary>
        public override bool ZapiszWyniki(string Sciezka)
        {
            //tworzymy plik
            StreamWriter sw;
            try
            {
                // Overwrites an existing file at the path. If opening fails, the error is shown
                // and the method returns false before anything is written.
                sw = new StreamWriter(Sciezka);
            }
            catch (Exception e)
            {
                MBox.PokazKomunikatBledu(e.Message);
                return false;
            }

            // The description is rebuilt for every row, so no text carries over from the previous
            // record.
            string opis = string.Empty;
            //przechodzimy przez wszystkie dane
            foreach (DSExportFK.spFKPrzygotujDaneRow dr in DaneStandardFK.spFKPrzygotujDane)
            {
                // może w opisie dokumentu są jakieś znaki "nie-drukowalne"? (w tym np. znak końca linii, ponieważ ten de facto oznacza następny rekord w naszym pliku exportu)
                // jako że takie znaki psują plik eksportu, oczyszczamy naszą zmienną opis przed dodaniem do eksportu
                opis = string.Empty;
                // Only the description is filtered. Other text fields, such as names or addresses,
                // are written as they are, and a line break in one of them would still split the
                // record across lines.
                for (int i = 0; i < dr.Opis.Length; i++)
                {
                    // Keeps characters from the space upward and drops control characters below
                    // it, such as tab, CR and LF. Characters above it, including non-ASCII
                    // letters, are kept.
                    if (dr.Opis[i] >= ' ')
                    {
                        opis += dr.Opis[i];
                    }
                }

                // A failure in the middle of a row leaves that row partly written in the file. The
                // file is then closed, and the caller gets false.
                try
                {
                    //wykonujemy eksport - ustalony algorytm eksportu
                    //po każdym polu dajemy separator "|"
                    // DORID
                    sw.Write(dr.DORID.ToString().Trim() + SeparatorText);
                    // DORNazwa
                    sw.Write(dr.DORNazwa + SeparatorText);
                    // DOTID
                    sw.Write(dr.DOTID.ToString().Trim() + SeparatorText);
                    // DOTNazwa
                    sw.Write(dr.DOTNazwa + SeparatorText);
                    // UnikalnyId
                    sw.Write(dr.UnikalnyIdentyfikator.ToString().Trim() + SeparatorText);
                    // ID
                    sw.Write(dr.ID.ToString().Trim() + SeparatorText);
                    // PelnyNrDokumentu
                    sw.Write(dr.PelnyNrDokumentu + SeparatorText);
                    // DataDokumentu
                    sw.Write(dr.DataDokumentu.ToShortDateString() + SeparatorText);
                    // DataWplywu
                    sw.Write(dr.DataWplywu.ToShortDateString() + SeparatorText);
                    // DataSprzedazy
                    sw.Write(dr.DataSprzedazy.ToShortDateString() + SeparatorText);
                    // LOKID
                    sw.Write(dr.LOKID.ToString() + SeparatorText);
                    // LOKNazwa
                    sw.Write(dr.LOKNazwa + SeparatorText);
                    // MAGID
                    sw.Write(dr.MAGID.ToString().Trim() + SeparatorText);
                    // MAGNazwa
                    sw.Write(dr.MAGNazwa + SeparatorText);
                    // MAGNr
                    sw.Write(dr.MAGNr.ToString().Trim() + SeparatorText);
                    // KONID
                    sw.Write(dr.KONID.ToString().Trim() + SeparatorText);
                    // KONNazwa
                    sw.Write(dr.KONNazwa + SeparatorText);
                    // KONUlica
                    sw.Write(dr.KONUlica + SeparatorText);
                    // KONMiasto
                    sw.Write(dr.KONMiasto + SeparatorText);
                    // KONKodPocztowy
                    sw.Write(dr.KONKodPocztowy + SeparatorText);
                    // KONNIP
                    sw.Write(dr.KONNIP + SeparatorText);
                    // KONCzyRolnik
                    sw.Write(SqlKonw.Bol(dr.KONCzyRolnik) + SeparatorText);
                    // KOGID
                    sw.Write(dr.KOGID.ToString().Trim() + SeparatorText);
                    // KOGNazwa
                    sw.Write(dr.KOGNazwa + SeparatorText);
                    // SSPID
                    sw.Write(dr.SSPID.ToString().Trim() + SeparatorText);
                    // SSPNazwa
                    sw.Write(dr.SSPNazwa + SeparatorText);
                    // SSPNr
                    sw.Write(dr.SSPNr.ToString().Trim() + SeparatorText);
                    // VATID
                    sw.Write(dr.VATID.ToString().Trim() + SeparatorText);
                    // VATSymbol
                    sw.Write(dr.VATSymbol + SeparatorText);
                    // VATProcent
                    sw.Write(SqlKonw.Dec(dr.VATProcent) + SeparatorText);
                    // FPLID
                    sw.Write(dr.FPLID.ToString().Trim() + SeparatorText);
                    // FPLNazwa
                    sw.Write(dr.FPLNazwa + SeparatorText);
                    // FPLNr
                    sw.Write(dr.FPLNr.ToString().Trim() + SeparatorText);
                    // FPTID
                    sw.Write(dr.FPTID.ToString().Trim() + SeparatorText);
                    // FPTSkrot
                    sw.Write(dr.FPTSkrot + SeparatorText);
                    // FPTNazwa
                    sw.Write(dr.FPTNazwa + SeparatorText);
                    // DOGID
                    sw.Write(dr.DOGID.ToString().Trim() + SeparatorText);
                    // DOGNazwa
                    sw.Write(dr.DOGNazwa + SeparatorText);
                    // ZGZID
                    sw.Write(dr.ZGZID.ToString().Trim() + SeparatorText);
                    // ZGZNazwa
                    sw.Write(dr.ZGZNazwa + SeparatorText);
                    // ZDIID
                    sw.Write(dr.ZDIID.ToString().Trim() + SeparatorText);
                    // ZDINazwa
                    sw.Write(dr.ZDINazwa + SeparatorText);
                    // OPRID
                    sw.Write(dr.OPRID.ToString().Trim() + SeparatorText);
                    // OPRNazwisko
                    sw.Write(dr.OPRNazwisko + SeparatorText);
                    // TWKID
                    sw.Write(dr.TWKID.ToString().Trim() + SeparatorText);
                    // Kwota
                    sw.Write(SqlKonw.Dec(dr.Kwota) + SeparatorText);
                    // WALID
                    sw.Write(dr.WALID.ToString().Trim() + SeparatorText);
                    // WALNazwa
                    sw.Write(dr.WALNazwa + SeparatorText);
                    // WALKurs
                    sw.Write(SqlKonw.Dec(dr.WALKurs) + SeparatorText);
                    // KwotaWWalucie
                    sw.Write(SqlKonw.Dec(dr.KwotaWWalucie) + SeparatorText);
                    // NrDF
                    sw.Write(dr.NrDF.ToString().Trim() + SeparatorText);
                    // TerminPlatnosci
                    sw.Write(dr.TerminPlatnosci.ToShortDateString() + SeparatorText);
                    // KodDokumentu
                    sw.Write(dr.KodDokumentu + SeparatorText);
                    // RejestrDocelowy
                    sw.Write(dr.RejestrDocelowy + SeparatorText);
                    // KategoriaGlowna
                    sw.Write(dr.KategoriaGlowna + SeparatorText);
                    // KategoriaSzczegolowa
                    sw.Write(dr.KategoriaSzczegolowa + SeparatorText);
                    // Opis - oczyszczony z niedrukowalnych znaków
                    sw.Write(opis + SeparatorText);
                    // Konto
                    sw.Write(dr.Konto + SeparatorText);
                    //w zależności od wartości CzyPoStronieWN zapisuj WN lub MA
                    sw.Write((dr.CzyPoStronieWN ? "WN" : "MA") + SeparatorText);
                    // CzyRozrachunek - zapisujemy jako 1-tak 0-nie
                    sw.Write((dr.CzyRozrachunek ? "1" : "0") + SeparatorText);
                    // CzyKsiegowanieRownolegle
                    sw.Write(dr.CzyKsiegowanieRownolegle.ToString().Trim() + SeparatorText);
                    // OpisDokKoryg
                    sw.Write(dr.OpisDokumentuKorygowanego.Trim() + SeparatorText);
                    // CzyZwolniona
                    sw.Write(SqlKonw.Bol(dr.CzyZwolniona) + SeparatorText);
                    // CzyNiePodlega
                    sw.Write(SqlKonw.Bol(dr.CzyNiePodlega) + SeparatorText);
                    // MagNrZwiazany
                    sw.Write(SqlKonw.Int(dr.MAGNrZwiazany) + SeparatorText);
                    //kod JPK
                    sw.WriteLine(dr.KodyJPK + SeparatorText);
                }
                catch (Exception e)
                {
                    // The file is closed before the error is shown, so the partial file is
                    // released even if the message box blocks.
                    sw.Close();
                    MBox.PokazKomunikatBledu(e.Message);
                    return false;
                }
            }
            //Zamykamy plik
            sw.Close();
            // True is returned only if every row was written.
            return true;
        }
    }
}
