/*
 * Builds an accounting import file in XML from the eight tables that one database query returns.
 * PobierzDane runs the query, keeps the DataSet and the BAZA_DOC_ID value in fields, and reports
 * whether there is anything to export. ZapiszWyniki reads the configuration switches from
 * Narzedzia.Semafory and appends the sections to ROOT in a fixed order. Table 4 supplies the
 * document headers. Tables 5, 6 and 7 are reached through BindingSource filters keyed by document
 * id and contractor. The ids written in the sales payments, the cash entries and the settlements
 * are built as matching strings, so changing one form means changing all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml;
using System.Windows.Forms;

namespace ExportDoFK
{
    /// <summary>
    /// Writes the accounting import as one XML file. PobierzDane loads the DataSet and ZapiszWyniki
    /// turns it into sections, each with the same WERSJA, BAZA_ZRD_ID and BAZA_DOC_ID header.
    /// </summary>
    public class ExportFKPriteno2012 : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Table order is fixed by the query: 0 document definitions, 1 employees, 2 payment
        /// methods, 3 contractors, 4 document headers, 5 invoice lines, 6 invoice payments, 7 lines
        /// of other documents.
        /// </summary>
        DataSet DaneFK = new DataSet();
        /// <summary>
        /// Holds DodatkowyParametr from PobierzDane. Every section header writes it as BAZA_DOC_ID,
        /// so PobierzDane must run before ZapiszWyniki.
        /// </summary>
        string strDodatkowyParametr;

        /// <summary>
        /// Builds a GUID string from a 64-bit id. The eight little-endian bytes of the id fill the
        /// first half of the GUID and the other eight bytes stay zero, so the same id always gives
        /// the same GUID. Example: id 1 gives 00000001-0000-0000-0000-000000000000.
        /// </summary>
        private string m_guid(long lUnikalnyIdentyfikator)
        {
            // The Guid(byte[]) constructor throws ArgumentException unless the array is exactly 16
            // bytes long, which is why the buffer is larger than the eight bytes of the id.
            byte[] b = new byte[16];
            // The Guid constructor reads bytes 0–3 as a little-endian int, so the low byte of the
            // id ends up as the last two characters of the first group. A negative id fills all
            // eight bytes with sign bits: -1 gives ffffffff-ffff-ffff-0000-000000000000.
            BitConverter.GetBytes(lUnikalnyIdentyfikator).CopyTo(b, 0);

            // ToString without a format gives the 36-character lowercase form with hyphens. The
            // sales register id code cuts characters off its end and relies on that fixed length.
            return (new Guid(b)).ToString();
        }

        /// <summary>
        /// Loads the export data with a single query call and stores DodatkowyParametr for the
        /// section headers. It returns true only when the result passes the table check. Magazyny,
        /// Kasy, Dokumenty, Daty and CzyWszystkie go to the query unchanged, and the only local use
        /// of Daty is the substring below. The new DataSet replaces the previous one even when it
        /// fails the check.
        /// </summary>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            // Starts as true. Only the table check below can clear it.
            bool bPomyslnoscPobrania = true;

            // The query result is taken as it comes. The checks below only decide the return
            // value.
            DaneFK = SQLDostep.SqlKomendy.PobranieDanychFKPriteno(new Narzedzia.SqlPolaczenie(), Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);

            // Fails when the DataSet is missing, has fewer than the eight tables used later, or
            // has no document headers. Table 4 drives every document section.
            if (DaneFK == null || DaneFK.Tables.Count < 8 || DaneFK.Tables[4].Rows.Count == 0)
            {
                // A failed check still leaves DaneFK holding the query result, so the field is
                // never restored to its earlier contents.
                bPomyslnoscPobrania = false;
            }

            // Daty must be at least 30 characters long, or Substring throws
            // ArgumentOutOfRangeException before the result is returned.
            string Miesiac = Daty.Substring(25, 5).Replace("-", "");

            // Assigned after the Substring call, so an exception there leaves any earlier value in
            // place for the next ZapiszWyniki.
            strDodatkowyParametr = DodatkowyParametr;

            // The stored BAZA_DOC_ID value does not depend on this flag. It is set whether the
            // data passed the check or not.
            return bPomyslnoscPobrania;
        }

        /// <summary>
        /// Reads all configuration switches first, then builds the XML in a fixed section order:
        /// definitions, employees, payment methods, contractors, sales, purchases, cash reports
        /// with settlements, other income, other expense. It returns false when writing the file
        /// fails.
        /// </summary>
        public override bool ZapiszWyniki(string Sciezka)
        {
            // With switch value "1", the tax obligation date element is left out of sales and
            // purchase registers.
            bool bNiePonizejDolegliwosci = false;
            // _WartoscSemafora is compared with the literal "1". Any other value, including an
            // empty string, leaves the switch off. The same rule applies to every switch read
            // below.
            if (Narzedzia.Semafory._WartoscSemafora("CzyNieUzupeniacDatyObowiazkuPodatkowegoWOptimie") == "1")
            {
                bNiePonizejDolegliwosci = true;
            }

            // With switch value "1", sales lines with negative net amounts go to the "Nie
            // księgować" KPR column, except for DORID 203.
            bool bNieKsiegowacUjemnychKP = false;
            if (Narzedzia.Semafory._WartoscSemafora("CzyNieKsiegowacUjemneKPRWOptimie") == "1")
            {
                bNieKsiegowacUjemnychKP = true;
            }

            // With switch value "1", every source id is written as a GUID from m_guid instead of
            // the raw number or short name.
            bool bGuid = false;
            if (Narzedzia.Semafory._WartoscSemafora("CzyGUIDZamiastIDWOptimie") == "1")
            {
                bGuid = true;
            }

            // With switch value "1", each purchase line gets an ODLICZENIA_VAT element with the
            // text "tak". Sales lines are not affected.
            bool bOdliczenia = false;
            if (Narzedzia.Semafory._WartoscSemafora("CzyOdliczeniaVATWOptimie") == "1")
            {
                bOdliczenia = true;
            }

            // With switch value "1", the traditional cash reports are split per day instead of per
            // month.
            bool bRaportyWgDni = false;
            if (Narzedzia.Semafory._WartoscSemafora("RaportyKBWgDniWOptimie") == "1")
            {
                bRaportyWgDni = true;
            }

            // With switch value "1", the two-digit month and its slash are left out of the
            // traditional cash entry numbers and out of the matching settlement numbers. Both are
            // built from the same expression, so they stay equal either way.
            bool bPomijacMiesiac = false;
            if (Narzedzia.Semafory._WartoscSemafora("PomijacMiesiacWNumerachKBWOptimie") == "1")
            {
                bPomijacMiesiac = true;
            }

            // With switch value "1", invoices carry a separate payer block when a payer short name
            // exists.
            bool bPrzepiszOdbiorce = false;
            if (Narzedzia.Semafory._WartoscSemafora("DekretacjaFVWgDanychOdbiorcy") == "1")
            {
                bPrzepiszOdbiorce = true;
            }

            // The report prefix defaults to "RKB" when the switch is empty.
            string stPrefix = Narzedzia.Semafory._WartoscSemafora("PrefixNumeracjiDKBPriteno");
            // Only a zero-length value triggers the default. A value made only of spaces is kept
            // as it is and becomes part of every report number.
            if (stPrefix.Length == 0)
            {
                stPrefix = "RKB";
            }

            // The suffix switch picks how cash reports are grouped and numbered. Empty means by
            // payment method, "Rejestr" means by target register, and any other value means one
            // series that uses the suffix text itself as the account.
            bool bNumeracjaDomyslnyFpl = true;
            // The two numbering flags are never both true. When both are false, the plain-suffix
            // mode applies, and the suffix text becomes the account part of every report and entry
            // number.
            bool bNumeracjaDomyslnyRejestr = false;
            string stSufix = Narzedzia.Semafory._WartoscSemafora("SufixNumeracjiDKBPriteno");
            if (stSufix.Length > 0)
            {
                // The comparison is case-sensitive, so a value such as "rejestr" falls into the
                // plain-suffix branch and is used literally as the account.
                if (stSufix == "Rejestr")
                {
                    bNumeracjaDomyslnyFpl = false;
                    bNumeracjaDomyslnyRejestr = true;
                }
                else
                {
                    bNumeracjaDomyslnyFpl = false;
                    bNumeracjaDomyslnyRejestr = false;
                }
            }

            // Value "1" turns foreign-currency output off. Amounts are then
            // written in the system currency with rate 1.
            bool bCzyBrakWalut = false;
            // Affects only the sales registers and their payments. Purchases already use rate 1
            // and an empty currency unconditionally.
            if (Narzedzia.Semafory._WartoscSemafora("CzyBrakWalutWOptimie") == "1")
            {
                bCzyBrakWalut = true;
            }

            // Each section is emitted only when table 4 has at least one matching row, so an empty
            // category leaves its wrapper element out entirely.
            bool czyEksportowacFakturyVAT = DaneFK.Tables[4].Select("DORID = 21 or DORID = 201 or DORID = 203").Length > 0;
            // Purchase registers use DORIDs 200 and 202. The purchase loop tests the same two
            // values row by row, so this flag and that test must be kept in step.
            bool czyEksportowacFakturyVATZakup = DaneFK.Tables[4].Select("DORID = 200 or DORID = 202").Length > 0;
            // Other documents are split by sign. Negative Kwota goes to income, positive goes to
            // expense, and zero goes to neither.
            bool czyEksportowacDokumentyInnePrzychod = DaneFK.Tables[4].Select("Kwota < 0 and (DORID = 1 or DORID = 2 or DORID = 3 or DORID = 4 or DORID = 5 or DORID = 8 or DORID = 9 or DORID = 10 or DORID = 11 or DORID = 12 or DORID = 14 or DORID = 15 or DORID = 16 or DORID = 23 or DORID = 25)").Length > 0;
            // These Select counts only decide whether a wrapper element is written. The income and
            // expense loops repeat the same sign test and DORID list row by row, so any change to
            // the list must be made in both places.
            bool czyEksportowacDokumentyInneRozchod = DaneFK.Tables[4].Select("Kwota > 0 and (DORID = 1 or DORID = 2 or DORID = 3 or DORID = 4 or DORID = 5 or DORID = 8 or DORID = 9 or DORID = 10 or DORID = 11 or DORID = 12 or DORID = 14 or DORID = 15 or DORID = 16 or DORID = 23 or DORID = 25)").Length > 0;
            // Also switches the payment-level ID_ZRODLA_PLAT on for every sales payment.
            bool czyEksportowacRozliczenia = DaneFK.Tables[4].Select("Kwota <> 0 and (DOTID = 3 or DOTID = 4)").Length > 0;
            // Shared across all sections. Each loop iteration overwrites these values before use.
            byte doreid = 0;
            // unikalnyIdentyfikator and idKontrahenta are concatenated into BindingSource filter
            // strings. They must hold the current row's values before each Filter assignment, or
            // the wrong lines and payments are listed.
            Int64 unikalnyIdentyfikator = 0;
            // Only assigned from Convert.ToInt32, so it never holds null in this method. Its
            // ToString gives the plain decimal number used in filters and ids.
            int? idKontrahenta = 0;
            // fplid is a byte, so Convert.ToByte throws OverflowException for an FPLID above 255.
            // The same applies to every DORID conversion into doreid.
            byte fplid = 0;

            #region Filtry dla poszczegolnych pozycji faktur

            // The binding sources are refiltered for each document header so that only that
            // document's lines or payments are listed.
            BindingSource wzPozycjeF = new BindingSource();
            // Wrapping table 5 this way lets later Filter strings limit which invoice lines the
            // foreach loops enumerate, without copying rows.
            wzPozycjeF.DataSource = DaneFK.Tables[5];

            #endregion Filtry dla poszczegolnych pozycji faktur

            #region Filtry dla poszczegolnych platnosci faktur

            BindingSource wzPlatnosciF = new BindingSource();
            // Invoice payments. The sales and purchase sections share this source, and each clears
            // the filter before its own loop.
            wzPlatnosciF.DataSource = DaneFK.Tables[6];

            #endregion Filtry dla poszczegolnych platnosci faktur

            #region Filtry dla poszczegolnych pozycji dokumentow innych

            BindingSource wzPozycjeDI = new BindingSource();
            // Lines of other documents. Only the income and expense sections use this source, each
            // resetting it first.
            wzPozycjeDI.DataSource = DaneFK.Tables[7];

            #endregion Filtry dla poszczegolnych pozycji dokumentow innych

            #region Dokument XML eksportu

            XmlNode wezelKorzeniaXML;

            // Every node is created from this one document, because a node made by one XmlDocument
            // cannot be appended to another document's tree.
            System.Xml.XmlDocument dokumentXML = new System.Xml.XmlDocument();
            // The declared encoding is overwritten by the file write below, which uses
            // Encoding.Default. The two agree only when the system ANSI code page is 1250.
            string stXml = "<?xml version='1.0' encoding='WINDOWS-1250'?><ROOT></ROOT>";
            // The text is parsed in memory. Only the declaration node and the empty ROOT element
            // come from it. Everything else is appended below.
            dokumentXML.LoadXml(stXml);
            wezelKorzeniaXML = dokumentXML.DocumentElement;
            // Added to ROOT as an ordinary attribute after parsing. The elements created below use
            // CreateElement with the name only.
            XmlAttribute xmlAtrybut = dokumentXML.CreateAttribute("xmlns");
            xmlAtrybut.Value = "http://www.comarch.pl/cdn/priteno/offline";
            wezelKorzeniaXML.Attributes.Append(xmlAtrybut);

            // Sections appear in the file in the order of their AppendChild calls on ROOT.
            // Definitions, employees, payment methods and contractors are always written, even
            // when their tables are empty.
            XmlElement xmlWezelDefinicjeDokumentow = dokumentXML.CreateElement("DEFINICJE_DOKUMENTOW"); // Definicje_dokumentow
            wezelKorzeniaXML.AppendChild(xmlWezelDefinicjeDokumentow);

            // WERSJA, BAZA_ZRD_ID and BAZA_DOC_ID are appended before any repeated child, so they
            // lead every section.
            XmlElement xmlWezelWersje = dokumentXML.CreateElement("WERSJA"); 
            xmlWezelWersje.InnerText = "2.00"; 
            xmlWezelDefinicjeDokumentow.AppendChild(xmlWezelWersje);

            XmlElement xmlWezelBazaZrdId = dokumentXML.CreateElement("BAZA_ZRD_ID");
            // The same fixed literal is written as BAZA_ZRD_ID in every section of the file.
            xmlWezelBazaZrdId.InnerText = "ZALTAREN";
            xmlWezelDefinicjeDokumentow.AppendChild(xmlWezelBazaZrdId);

            XmlElement xmlWezelBazaDocId = dokumentXML.CreateElement("BAZA_DOC_ID");
            xmlWezelBazaDocId.InnerText = strDodatkowyParametr;
            xmlWezelDefinicjeDokumentow.AppendChild(xmlWezelBazaDocId);

            // Every exported document kind needs a definition section. Numbering and operator
            // series are fixed, while class, symbol and name come from the data.
            foreach (DataRow wiersz in DaneFK.Tables[0].Rows)
            {
                XmlElement xmlWezelDefinicjaDokumentu = dokumentXML.CreateElement("DEFINICJA_DOKUMENTU");
                xmlWezelDefinicjeDokumentow.AppendChild(xmlWezelDefinicjaDokumentu);

                XmlElement xmlWezelKlasa = dokumentXML.CreateElement("KLASA");
                // DOR_Klasa is written untrimmed, while the symbol and name below are trimmed.
                xmlWezelKlasa.InnerText = wiersz["DOR_Klasa"].ToString();
                xmlWezelDefinicjaDokumentu.AppendChild(xmlWezelKlasa);

                XmlElement xmlWezelSymbol = dokumentXML.CreateElement("SYMBOL");
                xmlWezelSymbol.InnerText = wiersz["DOR_Skrot"].ToString().Trim();
                xmlWezelDefinicjaDokumentu.AppendChild(xmlWezelSymbol);

                XmlElement xmlWezelNazwa = dokumentXML.CreateElement("NAZWA");
                xmlWezelNazwa.InnerText = wiersz["DOR_Nazwa"].ToString().Trim();
                xmlWezelDefinicjaDokumentu.AppendChild(xmlWezelNazwa);

                XmlElement xmlWezelNumeracja = dokumentXML.CreateElement("NUMERACJA");
                // The numbering pattern is a fixed literal, the same for every definition,
                // whatever the document kind.
                xmlWezelNumeracja.InnerText = "@brak/@symbol/@numerS/@rok_kal/@brak";
                xmlWezelDefinicjaDokumentu.AppendChild(xmlWezelNumeracja);

                XmlElement xmlWezelSeriaOperatora = dokumentXML.CreateElement("SERIA_OPERATORA");
                // SERIA_OPERATORA is always "Nie". Nothing in the data changes it.
                xmlWezelSeriaOperatora.InnerText = "Nie";
                xmlWezelDefinicjaDokumentu.AppendChild(xmlWezelSeriaOperatora);
            }

            #region Pracownicy

            XmlElement xmlWezelPracownicy = dokumentXML.CreateElement("PRACOWNICY");
            wezelKorzeniaXML.AppendChild(xmlWezelPracownicy);

            XmlElement xmlWezelPracownicyWersja = dokumentXML.CreateElement("WERSJA");
            xmlWezelPracownicyWersja.InnerText = "2.00";
            xmlWezelPracownicy.AppendChild(xmlWezelPracownicyWersja);

            XmlElement xmlWezelPracownicyBazaZrdId = dokumentXML.CreateElement("BAZA_ZRD_ID");
            xmlWezelPracownicyBazaZrdId.InnerText = "ZALTAREN";
            xmlWezelPracownicy.AppendChild(xmlWezelPracownicyBazaZrdId);

            XmlElement xmlWezelPracownicyBazaDocId = dokumentXML.CreateElement("BAZA_DOC_ID");
            xmlWezelPracownicyBazaDocId.InnerText = strDodatkowyParametr;
            xmlWezelPracownicy.AppendChild(xmlWezelPracownicyBazaDocId);

            // One PRACOWNIK per row of table 1, in the table's row order.
            foreach (DataRow wiersz in DaneFK.Tables[1].Rows)
            {
                XmlElement xmlWezelPracownik = dokumentXML.CreateElement("PRACOWNIK");
                xmlWezelPracownicy.AppendChild(xmlWezelPracownik);

                XmlElement xmlWezelPracownikIdZrodla = dokumentXML.CreateElement("ID_ZRODLA");
                // The same switch has to give the same id form in every section, so that
                // references between sections match.
                xmlWezelPracownikIdZrodla.InnerText = bGuid ? m_guid(Convert.ToInt64(wiersz["OPR_ID"])) : wiersz["OPR_ID"].ToString();
                xmlWezelPracownik.AppendChild(xmlWezelPracownikIdZrodla);

                XmlElement xmlWezelPracownikAkronim = dokumentXML.CreateElement("AKRONIM");
                // AKRONIM and the names are trimmed. Trailing spaces from fixed-width columns do
                // not reach the file.
                xmlWezelPracownikAkronim.InnerText = wiersz["OPR_Skrot"].ToString().Trim();
                xmlWezelPracownik.AppendChild(xmlWezelPracownikAkronim);

                XmlElement xmlWezelPracownikArchiwalny = dokumentXML.CreateElement("ARCHIWALNY");
                // Convert.ToBoolean accepts bool values, numbers (non-zero is true) and
                // "True"/"False" strings. A DBNull value throws InvalidCastException, so
                // OPR_CzyUsuniety must be filled on every row.
                xmlWezelPracownikArchiwalny.InnerText = Convert.ToBoolean(wiersz["OPR_CzyUsuniety"]) ? "Tak" : "Nie";
                xmlWezelPracownik.AppendChild(xmlWezelPracownikArchiwalny);

                XmlElement xmlWezelPracownikNazwisko = dokumentXML.CreateElement("NAZWISKO");
                xmlWezelPracownikNazwisko.InnerText = wiersz["OPR_Nazwisko"].ToString().Trim();
                xmlWezelPracownik.AppendChild(xmlWezelPracownikNazwisko);

                XmlElement xmlWezelPracownikImie = dokumentXML.CreateElement("IMIE1");
                xmlWezelPracownikImie.InnerText = wiersz["OPR_Imie"].ToString().Trim();
                xmlWezelPracownik.AppendChild(xmlWezelPracownikImie);
            }

            #endregion Pracownicy

            #region Formy platnosci

            XmlElement xmlWezelFormyPlatnosci = dokumentXML.CreateElement("FORMY_PLATNOSCI");
            wezelKorzeniaXML.AppendChild(xmlWezelFormyPlatnosci);

            XmlElement xmlWezelFormyPlatnosciWersja = dokumentXML.CreateElement("WERSJA");
            xmlWezelFormyPlatnosciWersja.InnerText = "2.00";
            xmlWezelFormyPlatnosci.AppendChild(xmlWezelFormyPlatnosciWersja);

            XmlElement xmlWezelFormyPlatnosciBazaZrdId = dokumentXML.CreateElement("BAZA_ZRD_ID");
            xmlWezelFormyPlatnosciBazaZrdId.InnerText = "ZALTAREN";
            xmlWezelFormyPlatnosci.AppendChild(xmlWezelFormyPlatnosciBazaZrdId);

            XmlElement xmlWezelFormyPlatnosciBazaDocId = dokumentXML.CreateElement("BAZA_DOC_ID");
            xmlWezelFormyPlatnosciBazaDocId.InnerText = strDodatkowyParametr;
            xmlWezelFormyPlatnosci.AppendChild(xmlWezelFormyPlatnosciBazaDocId);

            // One FORMA_PLATNOSCI per row of table 2, in the table's row order.
            foreach (DataRow wiersz in DaneFK.Tables[2].Rows)
            {
                XmlElement xmlWezelFormaPlatnosci = dokumentXML.CreateElement("FORMA_PLATNOSCI");
                xmlWezelFormyPlatnosci.AppendChild(xmlWezelFormaPlatnosci);

                XmlElement xmlWezelFormaPlatnosciIdZrodla = dokumentXML.CreateElement("ID_ZRODLA");
                xmlWezelFormaPlatnosciIdZrodla.InnerText = bGuid ? m_guid(Convert.ToInt64(wiersz["FPL_ID"])) : wiersz["FPL_ID"].ToString();
                xmlWezelFormaPlatnosci.AppendChild(xmlWezelFormaPlatnosciIdZrodla);

                XmlElement xmlWezelFormaPlatnosciNazwa = dokumentXML.CreateElement("NAZWA");
                xmlWezelFormaPlatnosciNazwa.InnerText = wiersz["FPL_Nazwa"].ToString().Trim();
                xmlWezelFormaPlatnosci.AppendChild(xmlWezelFormaPlatnosciNazwa);

                XmlElement xmlWezelFormaPlatnosciTyp = dokumentXML.CreateElement("TYP");
                // Card is chosen both by name text "kart" and by FPTID 4. FPTID 2 means transfer
                // and anything else counts as cash.
                if (wiersz["FPL_Nazwa"].ToString().Contains("kart") || Convert.ToByte(wiersz["FPL_FPTID"]) == 4)
                {
                    xmlWezelFormaPlatnosciTyp.InnerText = "Karta";
                }
                else if (Convert.ToByte(wiersz["FPL_FPTID"]) == 2)
                {
                    xmlWezelFormaPlatnosciTyp.InnerText = "Przelew";
                }
                else
                {
                    xmlWezelFormaPlatnosciTyp.InnerText = "Gotówka";
                }
                xmlWezelFormaPlatnosci.AppendChild(xmlWezelFormaPlatnosciTyp);

                XmlElement xmlWezelFormaPlatnosciRachunek = dokumentXML.CreateElement("RACHUNEK");
                // RACHUNEK and RACHUNEK_ID are written as empty elements for every payment method.
                xmlWezelFormaPlatnosciRachunek.InnerText = string.Empty;
                xmlWezelFormaPlatnosci.AppendChild(xmlWezelFormaPlatnosciRachunek);

                XmlElement xmlWezelFormaPlatnosciRachunekId = dokumentXML.CreateElement("RACHUNEK_ID");
                xmlWezelFormaPlatnosciRachunekId.InnerText = string.Empty;
                xmlWezelFormaPlatnosci.AppendChild(xmlWezelFormaPlatnosciRachunekId);

                XmlElement xmlWezelFormaPlatnosciTermin = dokumentXML.CreateElement("TERMIN");
                // TERMIN is written with plain ToString, so the text is whatever the column's
                // value type and the current culture produce.
                xmlWezelFormaPlatnosciTermin.InnerText = wiersz["FPL_TerminPlatnosci"].ToString();
                xmlWezelFormaPlatnosci.AppendChild(xmlWezelFormaPlatnosciTermin);
            }

            #endregion Formy platnosci

            #region Kontrahenci

            XmlElement xmlWezelKontrahenci = dokumentXML.CreateElement("KONTRAHENCI");
            wezelKorzeniaXML.AppendChild(xmlWezelKontrahenci);

            XmlElement xmlWezelKontrahenciWersja = dokumentXML.CreateElement("WERSJA");
            xmlWezelKontrahenciWersja.InnerText = "2.00";
            xmlWezelKontrahenci.AppendChild(xmlWezelKontrahenciWersja);

            XmlElement xmlWezelKontrahenciBazaZrdId = dokumentXML.CreateElement("BAZA_ZRD_ID");
            xmlWezelKontrahenciBazaZrdId.InnerText = "ZALTAREN";
            xmlWezelKontrahenci.AppendChild(xmlWezelKontrahenciBazaZrdId);

            XmlElement xmlWezelKontrahenciBazaDocId = dokumentXML.CreateElement("BAZA_DOC_ID");
            xmlWezelKontrahenciBazaDocId.InnerText = strDodatkowyParametr;
            xmlWezelKontrahenci.AppendChild(xmlWezelKontrahenciBazaDocId);

            // One KONTRAHENT per row of table 3, in the table's row order.
            foreach (DataRow wiersz in DaneFK.Tables[3].Rows)
            {
                XmlElement xmlWezelKontrahent = dokumentXML.CreateElement("KONTRAHENT");
                xmlWezelKontrahenci.AppendChild(xmlWezelKontrahent);

                XmlElement xmlWezelKontrahentIdZrodla = dokumentXML.CreateElement("ID_ZRODLA");
                // Without the GUID switch, the contractor key is the short name, not KON_ID. Short
                // names therefore have to be unique.
                xmlWezelKontrahentIdZrodla.InnerText = bGuid ? m_guid(Convert.ToInt64(wiersz["KON_ID"])) : wiersz["KON_Skrot"].ToString();
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentIdZrodla);

                XmlElement xmlWezelKontrahentAkronim = dokumentXML.CreateElement("AKRONIM");
                // AKRONIM is written untrimmed. It is the same string that serves as ID_ZRODLA
                // when the GUID switch is off, and that the registers write as PODMIOT.
                xmlWezelKontrahentAkronim.InnerText = wiersz["KON_Skrot"].ToString();
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentAkronim);

                XmlElement xmlWezelKontrahentChroniony = dokumentXML.CreateElement("CHRONIONY");
                xmlWezelKontrahentChroniony.InnerText = "Nie";
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentChroniony);

                XmlElement xmlWezelKontrahentRodzaj = dokumentXML.CreateElement("RODZAJ");
                // Every contractor is written as both supplier and customer, whatever the source
                // data says.
                xmlWezelKontrahentRodzaj.InnerText = "dostawca odbiorca";
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentRodzaj);

                XmlElement xmlWezelKontrahentEksport = dokumentXML.CreateElement("EKSPORT");
                // An empty export flag becomes "Nie". Other values are passed through trimmed.
                xmlWezelKontrahentEksport.InnerText = (wiersz["KON_Eksport"].ToString().Length > 0) ? wiersz["KON_Eksport"].ToString().Trim() : "Nie";
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentEksport);

                XmlElement xmlWezelKontrahentFinalny = dokumentXML.CreateElement("FINALNY");
                // FINALNY, MEDIALNY and CHRONIONY are fixed to "Nie" for every contractor. Only
                // the sales registers set FINALNY from KONID.
                xmlWezelKontrahentFinalny.InnerText = "Nie";
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentFinalny);

                XmlElement xmlWezelKontrahentPlatnikVat = dokumentXML.CreateElement("PLATNIK_VAT");
                // Each Convert.ToBoolean here throws InvalidCastException if its column holds
                // DBNull, so the VAT payer, inactive and farmer flags must all be filled.
                xmlWezelKontrahentPlatnikVat.InnerText = Convert.ToBoolean(wiersz["KON_CzyPlatnikVAT"]) ? "Tak" : "Nie";
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentPlatnikVat);

                XmlElement xmlWezelKontrahentMedialny = dokumentXML.CreateElement("MEDIALNY");
                xmlWezelKontrahentMedialny.InnerText = "Nie";
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentMedialny);

                XmlElement xmlWezelKontrahentNieaktywny = dokumentXML.CreateElement("NIEAKTYWNY");
                xmlWezelKontrahentNieaktywny.InnerText = Convert.ToBoolean(wiersz["KON_Nieaktywny"]) ? "Tak" : "Nie";
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentNieaktywny);

                XmlElement xmlWezelKontrahentRolnik = dokumentXML.CreateElement("ROLNIK");
                xmlWezelKontrahentRolnik.InnerText = Convert.ToBoolean(wiersz["KON_CzyRolnikRyczaltowy"]) ? "Tak" : "Nie";
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentRolnik);

                XmlElement xmlWezelKontrahentKontoOdb = dokumentXML.CreateElement("KONTOODB");
                // KONTOODB and KONTODOST both come from SCK_KontoKsiegowe, so the receivable and
                // payable accounts are always the same.
                xmlWezelKontrahentKontoOdb.InnerText = wiersz["SCK_KontoKsiegowe"].ToString();
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentKontoOdb);

                XmlElement xmlWezelKontrahentKontoDost = dokumentXML.CreateElement("KONTODOST");
                xmlWezelKontrahentKontoDost.InnerText = wiersz["SCK_KontoKsiegowe"].ToString();
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentKontoDost);

                XmlElement xmlWezelKontrahentCeny = dokumentXML.CreateElement("CENY");
                xmlWezelKontrahentCeny.InnerText = "domyślna";
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentCeny);

                XmlElement xmlWezelKontrahentJestLimit = dokumentXML.CreateElement("JEST_LIMIT_KREDYTU");
                xmlWezelKontrahentJestLimit.InnerText = "Nie";
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentJestLimit);

                XmlElement xmlWezelKontrahentLimit = dokumentXML.CreateElement("LIMIT_KREDYTU");
                // LIMIT_KREDYTU and UPUST are fixed texts "0.00". JEST_LIMIT_KREDYTU is "Nie", so
                // the limit value itself is not used.
                xmlWezelKontrahentLimit.InnerText = "0.00";
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentLimit);

                XmlElement xmlWezelKontrahentNiePodlega = dokumentXML.CreateElement("NIE_PODLEGA_ROZLICZENIU");
                xmlWezelKontrahentNiePodlega.InnerText = "Nie";
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentNiePodlega);

                XmlElement xmlWezelKontrahentUpust = dokumentXML.CreateElement("UPUST");
                xmlWezelKontrahentUpust.InnerText = "0.00";
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentUpust);

                XmlElement xmlWezelKontrahentInformacje = dokumentXML.CreateElement("INFORMACJE");
                xmlWezelKontrahentInformacje.InnerText = "Tak";
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentInformacje);

                XmlElement xmlWezelKontrahentIndywidualnyTermin = dokumentXML.CreateElement("INDYWIDUALNY_TERMIN");
                // INDYWIDUALNY_TERMIN is always "Tak", so the TERMIN below, taken from
                // KON_TerminPlatnosciDni, applies to each contractor.
                xmlWezelKontrahentIndywidualnyTermin.InnerText = "Tak";
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentIndywidualnyTermin);

                XmlElement xmlWezelKontrahentTermin = dokumentXML.CreateElement("TERMIN");
                xmlWezelKontrahentTermin.InnerText = wiersz["KON_TerminPlatnosciDni"].ToString();
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentTermin);

                // A payment method is attached to the contractor unless switch
                // OpimaKontrahenciBezFpl is "1" or the name is empty.
                if (Narzedzia.Semafory._WartoscSemafora("OpimaKontrahenciBezFpl") != "1" && wiersz["FPL_Nazwa"].ToString().Length > 0)
                {
                    // The emptiness test uses the untrimmed name but the element gets the trimmed
                    // one. A name made only of spaces therefore produces an empty FORMA_PLATNOSCI
                    // element.
                    XmlElement xmlWezelKontrahentFormaPlatnosci = dokumentXML.CreateElement("FORMA_PLATNOSCI");
                    xmlWezelKontrahentFormaPlatnosci.InnerText = wiersz["FPL_Nazwa"].ToString().Trim();
                    xmlWezelKontrahent.AppendChild(xmlWezelKontrahentFormaPlatnosci);
                }

                // ADRESY
                XmlElement xmlWezelKontrahentAdresy = dokumentXML.CreateElement("ADRESY");
                // ADRESY always holds exactly one ADRES element, with status "aktualny".
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentAdresy);

                XmlElement xmlWezelKontrahentAdres = dokumentXML.CreateElement("ADRES");
                xmlWezelKontrahentAdresy.AppendChild(xmlWezelKontrahentAdres);

                XmlElement xmlWezelAdresStatus = dokumentXML.CreateElement("STATUS");
                xmlWezelAdresStatus.InnerText = "aktualny";
                xmlWezelKontrahentAdres.AppendChild(xmlWezelAdresStatus);

                XmlElement xmlWezelAdresNazwa1 = dokumentXML.CreateElement("NAZWA1");
                xmlWezelAdresNazwa1.InnerText = wiersz["KON_Nazwa1"].ToString();
                xmlWezelKontrahentAdres.AppendChild(xmlWezelAdresNazwa1);

                XmlElement xmlWezelAdresNazwa2 = dokumentXML.CreateElement("NAZWA2");
                xmlWezelAdresNazwa2.InnerText = wiersz["KON_Nazwa2"].ToString();
                xmlWezelKontrahentAdres.AppendChild(xmlWezelAdresNazwa2);

                XmlElement xmlWezelAdresUlica = dokumentXML.CreateElement("ULICA");
                xmlWezelAdresUlica.InnerText = wiersz["KON_Adres1"].ToString();
                xmlWezelKontrahentAdres.AppendChild(xmlWezelAdresUlica);

                XmlElement xmlWezelAdresNrDomu = dokumentXML.CreateElement("NR_DOMU");
                xmlWezelAdresNrDomu.InnerText = wiersz["KON_Adres2"].ToString();
                xmlWezelKontrahentAdres.AppendChild(xmlWezelAdresNrDomu);

                XmlElement xmlWezelAdresMiasto = dokumentXML.CreateElement("MIASTO");
                xmlWezelAdresMiasto.InnerText = wiersz["KON_Miasto"].ToString();
                xmlWezelKontrahentAdres.AppendChild(xmlWezelAdresMiasto);

                XmlElement xmlWezelAdresKodPocztowy = dokumentXML.CreateElement("KOD_POCZTOWY");
                xmlWezelAdresKodPocztowy.InnerText = wiersz["KON_KodPocztowy"].ToString();
                xmlWezelKontrahentAdres.AppendChild(xmlWezelAdresKodPocztowy);

                XmlElement xmlWezelAdresPoczta = dokumentXML.CreateElement("POCZTA");
                // POCZTA is filled from KON_Miasto, the same column as MIASTO.
                xmlWezelAdresPoczta.InnerText = wiersz["KON_Miasto"].ToString();
                xmlWezelKontrahentAdres.AppendChild(xmlWezelAdresPoczta);

                XmlElement xmlWezelAdresNipKraj = dokumentXML.CreateElement("NIP_KRAJ");
                xmlWezelAdresNipKraj.InnerText = wiersz["KON_EUNIP"].ToString();
                xmlWezelKontrahentAdres.AppendChild(xmlWezelAdresNipKraj);

                XmlElement xmlWezelAdresNip = dokumentXML.CreateElement("NIP");
                xmlWezelAdresNip.InnerText = wiersz["KON_NIP"].ToString();
                xmlWezelKontrahentAdres.AppendChild(xmlWezelAdresNip);

                XmlElement xmlWezelAdresRegon = dokumentXML.CreateElement("REGON");
                // REGON and FAX are always written empty.
                xmlWezelAdresRegon.InnerText = string.Empty;
                xmlWezelKontrahentAdres.AppendChild(xmlWezelAdresRegon);

                XmlElement xmlWezelAdresTelefon = dokumentXML.CreateElement("TELEFON1");
                xmlWezelAdresTelefon.InnerText = wiersz["KON_Telefon"].ToString();
                xmlWezelKontrahentAdres.AppendChild(xmlWezelAdresTelefon);

                XmlElement xmlWezelAdresFax = dokumentXML.CreateElement("FAX");
                xmlWezelAdresFax.InnerText = string.Empty;
                xmlWezelKontrahentAdres.AppendChild(xmlWezelAdresFax);

                XmlElement xmlWezelAdresEmail = dokumentXML.CreateElement("EMAIL");
                xmlWezelAdresEmail.InnerText = wiersz["KON_Email"].ToString();
                xmlWezelKontrahentAdres.AppendChild(xmlWezelAdresEmail);

                // KNT_RACHUNKI
                XmlElement xmlWezelKontrahentRachunki = dokumentXML.CreateElement("KNT_RACHUNKI");
                // KNT_RACHUNKI is appended even when no account qualifies, which leaves an empty
                // element.
                xmlWezelKontrahent.AppendChild(xmlWezelKontrahentRachunki);

                string stFormaPlatnosciKontrahenta = wiersz["FPL_Nazwa"].ToString().Trim();
                // Bank accounts are written only when the contractor has a payment method, because
                // each account element repeats that method.
                if (stFormaPlatnosciKontrahenta.Length > 0)
                {
                    // The order of this array fixes the LP value and the default flag. The first
                    // column is LP 1 and the third is LP 3.
                    string[] kolumnyRachunkow = { "KON_KontoBankowe", "KON_KontoBankowe2", "KON_KontoBankowe3" };
                    for (int nRachunek = 0; nRachunek < kolumnyRachunkow.Length; nRachunek++)
                    {
                        // ToString on DBNull gives an empty string, so a missing account column
                        // fails the length test and is skipped.
                        string stRachunek = wiersz[kolumnyRachunkow[nRachunek]].ToString();
                        // Only values longer than 20 characters count as accounts. Shorter or
                        // empty columns are skipped, so LP can have gaps, for example 1 and 3.
                        if (stRachunek.Trim().Length > 20)
                        {
                            XmlElement xmlWezelRachunek = dokumentXML.CreateElement("KNT_RACHUNEK");
                            xmlWezelKontrahentRachunki.AppendChild(xmlWezelRachunek);

                            XmlElement xmlWezelRachunekForma = dokumentXML.CreateElement("SCHEM_FORMA_PLATNOSCI");
                            xmlWezelRachunekForma.InnerText = stFormaPlatnosciKontrahenta;
                            xmlWezelRachunek.AppendChild(xmlWezelRachunekForma);

                            XmlElement xmlWezelRachunekBankNr = dokumentXML.CreateElement("SCHEM_BANK_NR");
                            // The bank number is taken from characters 3–10 after spaces are
                            // removed. Example: "PL 12 3456 7890 ..." becomes "PL12345678..." and
                            // gives "12345678".
                            xmlWezelRachunekBankNr.InnerText = stRachunek.Replace(" ", "").Substring(2, 8);
                            xmlWezelRachunek.AppendChild(xmlWezelRachunekBankNr);

                            XmlElement xmlWezelRachunekDomyslny = dokumentXML.CreateElement("DOMYSLNY");
                            // The first column is the default account even if a later one is also
                            // written.
                            xmlWezelRachunekDomyslny.InnerText = (nRachunek == 0) ? "Tak" : "Nie";
                            xmlWezelRachunek.AppendChild(xmlWezelRachunekDomyslny);

                            XmlElement xmlWezelRachunekLp = dokumentXML.CreateElement("LP");
                            xmlWezelRachunekLp.InnerText = (nRachunek + 1).ToString();
                            xmlWezelRachunek.AppendChild(xmlWezelRachunekLp);

                            XmlElement xmlWezelRachunekIban = dokumentXML.CreateElement("RACHUNEK_IBAN");
                            xmlWezelRachunekIban.InnerText = "Tak";
                            xmlWezelRachunek.AppendChild(xmlWezelRachunekIban);

                            XmlElement xmlWezelRachunekNumer = dokumentXML.CreateElement("RACHUNEK_NUMER");
                            // RACHUNEK_NUMER keeps the value as read, spaces included and
                            // untrimmed, unlike the trimmed text used for the length test.
                            xmlWezelRachunekNumer.InnerText = stRachunek;
                            xmlWezelRachunek.AppendChild(xmlWezelRachunekNumer);
                        }
                    }
                }
            }

            #endregion Kontrahenci

            #region Kategoria Pozycji: FAKTURY SPRZEDAZY

            // The sales wrapper and its header are written only when table 4 has at least one row
            // with DORID 21, 201 or 203.
            if (czyEksportowacFakturyVAT)
            {
                XmlElement xmlWezelRejestrySprzedazyVat = dokumentXML.CreateElement("REJESTRY_SPRZEDAZY_VAT"); // Rejestry_sprzedazy_vat
                wezelKorzeniaXML.AppendChild(xmlWezelRejestrySprzedazyVat);

                XmlElement xmlWezelWersjeFV = dokumentXML.CreateElement("WERSJA"); // Wersja
                xmlWezelWersjeFV.InnerText = "2.00"; // 2.00
                xmlWezelRejestrySprzedazyVat.AppendChild(xmlWezelWersjeFV);

                XmlElement xmlWezelBazaZrdIdFV = dokumentXML.CreateElement("BAZA_ZRD_ID"); // Baza_zrd_id
                xmlWezelBazaZrdIdFV.InnerText = "ZALTAREN";
                xmlWezelRejestrySprzedazyVat.AppendChild(xmlWezelBazaZrdIdFV);

                XmlElement xmlWezelBazaDocIdFV = dokumentXML.CreateElement("BAZA_DOC_ID"); // Baza_doc_id
                xmlWezelBazaDocIdFV.InnerText = strDodatkowyParametr;
                xmlWezelRejestrySprzedazyVat.AppendChild(xmlWezelBazaDocIdFV);

                // Both filters are cleared at the start of the section. Each document then sets
                // its own filter before enumerating.
                wzPozycjeF.Filter = string.Empty;
                wzPlatnosciF.Filter = string.Empty;

                // The conversions below run for every row of table 4 before the DORID test. Every
                // header row therefore needs convertible DORID, UnikalnyIdentyfikator, KONID and
                // FPLID values, even rows this section skips.
                foreach (DataRow wiersz in DaneFK.Tables[4].Rows)
                {
                    doreid = Convert.ToByte(wiersz["DORID"]);
                    // The id's decimal text forms the first part of the register id and the
                    // payment ids, so its formatting must stay the same wherever those ids are
                    // rebuilt.
                    unikalnyIdentyfikator = Convert.ToInt64(wiersz["UnikalnyIdentyfikator"]);
                    idKontrahenta = Convert.ToInt32(wiersz["KONID"]);
                    fplid = Convert.ToByte(wiersz["FPLID"]);

                    // The register id joins the document id and the contractor id, for example
                    // 1234 and 56 give "123456". This is needed because one document id can appear
                    // with several contractors.
                    string stPlatId = unikalnyIdentyfikator.ToString().Trim() + idKontrahenta.ToString();
                    
                    if (bGuid)
                    {
                        // In GUID mode the trailing characters of the GUID are replaced by the
                        // contractor id. Example: contractor 56 replaces the last two hex
                        // characters with "56".
                        stPlatId = m_guid(unikalnyIdentyfikator);

                        // With contractor 0 the GUID is kept whole, so a document without a
                        // contractor has a plain m_guid id.
                        if (idKontrahenta > 0)
                        {
                            // Example: a GUID ending in "000000000000" with contractor 123 keeps
                            // its first 33 characters and ends in "000000000123". The length stays
                            // 36.
                            stPlatId = stPlatId.Substring(0, (stPlatId.Length - idKontrahenta.ToString().Trim().Length)) + idKontrahenta.ToString().Trim();
                        }
                    }

                    // Table 4 is shared across sections, so each section filters by DORID. 21, 201
                    // and 203 are sales, and 203 is a correction.
                    if (doreid == 21 || doreid == 201 || doreid == 203)
                    {
                        // Convert.ToDateTime throws InvalidCastException for DBNull, so each sales
                        // row needs the document date, the sale date and the payment term.
                        DateTime dataDokumentu = Convert.ToDateTime(wiersz["DataDokumentu"]);
                        // This string is reused for the issue date, the tax obligation date,
                        // DEKLARACJA_VAT7 and both rate dates.
                        string stDataDokumentu = dataDokumentu.ToString("yyyy-MM-dd");

                        DateTime dataSprzedazy = Convert.ToDateTime(wiersz["DataSprzedazy"]);
                        string stDataSprzedazy = dataSprzedazy.ToString("yyyy-MM-dd");

                        DateTime terminPlatnosci = Convert.ToDateTime(wiersz["TerminPlatnosci"]);
                        // The header payment term is reused as TERMIN_PLAT and DATA_KURSU_PLAT for
                        // every payment of the document.
                        string stTerminPlatnosci = terminPlatnosci.ToString("yyyy-MM-dd");

                        // REJESTR_SPRZEDAZY_VAT
                        XmlElement xmlWezelFvRejestrSprzedazyVat = dokumentXML.CreateElement("REJESTR_SPRZEDAZY_VAT");
                        // Elements inside the register follow the AppendChild order below.
                        // Optional elements are appended at their own position only when their
                        // condition holds.
                        xmlWezelRejestrySprzedazyVat.AppendChild(xmlWezelFvRejestrSprzedazyVat);

                        XmlElement xmlWezelFvIdZrodla = dokumentXML.CreateElement("ID_ZRODLA"); // ID_ZRODLA
                        xmlWezelFvIdZrodla.InnerText = stPlatId;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvIdZrodla);

                        XmlElement xmlWezelFvRejestr = dokumentXML.CreateElement("REJESTR"); // REJESTR
                        // REJESTR is written untrimmed, while the traditional cash reports trim
                        // RejestrDocelowy before grouping by it.
                        xmlWezelFvRejestr.InnerText = wiersz["RejestrDocelowy"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvRejestr);

                        XmlElement xmlWezelFvDtWyst = dokumentXML.CreateElement("DATA_WYSTAWIENIA"); // DATA_WYSTAWIENIA
                        xmlWezelFvDtWyst.InnerText = stDataDokumentu;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvDtWyst);

                        XmlElement xmlWezelFvDtSprz = dokumentXML.CreateElement("DATA_SPRZEDAZY"); // DATA_SPRZEDAZY
                        xmlWezelFvDtSprz.InnerText = stDataSprzedazy;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvDtSprz);

                        XmlElement xmlWezelFvTermin = dokumentXML.CreateElement("TERMIN"); // TERMIN
                        xmlWezelFvTermin.InnerText = stTerminPlatnosci;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvTermin);

                        if (!bNiePonizejDolegliwosci)
                        {
                            XmlElement xmlWezelFvNrDok = dokumentXML.CreateElement("DATA_DATAOBOWIAZKUPODATKOWEGO"); // DataObowiazkuPodatkowego
                            // The tax obligation date is always set to the issue date.
                            xmlWezelFvNrDok.InnerText = stDataDokumentu;
                            xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNrDok);
                        }

                        XmlElement xmlWezelFvNrDok2 = dokumentXML.CreateElement("NUMER"); // NUMER
                        xmlWezelFvNrDok2.InnerText = wiersz["PelnyNrDokumentu"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNrDok2);

                        XmlElement xmlWezelFvKorekta = dokumentXML.CreateElement("KOREKTA"); // KOREKTA
                        // Within sales, only DORID 203 counts as a correction, and only it
                        // receives KOREKTA_NUMER taken from OpisDokumentuKorygowanego.
                        xmlWezelFvKorekta.InnerText = (doreid == 203) ? "Tak" : "Nie";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvKorekta);

                        if (doreid == 203)
                        {
                            XmlElement xmlWezelFvKorektaNumer = dokumentXML.CreateElement("KOREKTA_NUMER"); // KOREKTA_NUMER
                            xmlWezelFvKorektaNumer.InnerText = wiersz["OpisDokumentuKorygowanego"].ToString();
                            xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvKorektaNumer);
                        }

                        XmlElement xmlWezelFvWewnetrzna = dokumentXML.CreateElement("WEWNETRZNA"); //WEWNETRZNA
                        xmlWezelFvWewnetrzna.InnerText = "Nie";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvWewnetrzna);

                        XmlElement xmlWezelFvFiskalna = dokumentXML.CreateElement("FISKALNA"); //  FISKALNA
                        // Only DORID 21 is marked fiscal and retail.
                        xmlWezelFvFiskalna.InnerText = (doreid == 21) ? "Tak" : "Nie";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvFiskalna);

                        XmlElement xmlWezelFvDetaliczna = dokumentXML.CreateElement("DETALICZNA"); // DETALICZNA
                        xmlWezelFvDetaliczna.InnerText = (doreid == 21) ? "Tak" : "Nie";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvDetaliczna);

                        XmlElement xmlWezelFvEksport = dokumentXML.CreateElement("EKSPORT"); // EKSPORT
                        // An empty Eksport value becomes "Nie". Any other value is passed on
                        // trimmed, like the contractor's export flag.
                        xmlWezelFvEksport.InnerText = (wiersz["Eksport"].ToString().Length > 0) ? wiersz["Eksport"].ToString().Trim() : "Nie";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvEksport);

                        XmlElement xmlWezelFvFinalny = dokumentXML.CreateElement("FINALNY"); // FINALNY
                        // KONID 0 means no contractor, so the buyer is written as final and the
                        // subject as "!NIEOKREŚLONY!".
                        xmlWezelFvFinalny.InnerText = (Convert.ToInt32(wiersz["KONID"]) == 0) ? "Tak" : "Nie";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvFinalny);

                        XmlElement xmlWezelFvTypPodm = dokumentXML.CreateElement("TYP_PODMIOTU"); // TYP_PODMIOTU
                        xmlWezelFvTypPodm.InnerText = "kontrahent";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvTypPodm);

                        XmlElement xmlWezelFvPodmiot = dokumentXML.CreateElement("PODMIOT"); // PODMIOT
                        // PODMIOT is the contractor short name, the same text written as AKRONIM
                        // in the contractor section.
                        xmlWezelFvPodmiot.InnerText = (Convert.ToInt32(wiersz["KONID"]) == 0) ? "!NIEOKREŚLONY!" : wiersz["KONSkrot"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvPodmiot);

                        XmlElement xmlWezelFvNazwa1 = dokumentXML.CreateElement("NAZWA1"); // NAZWA1
                        xmlWezelFvNazwa1.InnerText = wiersz["KONNazwa1"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNazwa1);

                        XmlElement xmlWezelFvNazwa2 = dokumentXML.CreateElement("NAZWA2"); // NAZWA2
                        xmlWezelFvNazwa2.InnerText = wiersz["KONNazwa2"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNazwa2);

                        XmlElement xmlWezelFvNipKraj = dokumentXML.CreateElement("NIP_KRAJ"); // NIP_KRAJ
                        xmlWezelFvNipKraj.InnerText = wiersz["KONEUNIP"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNipKraj);

                        XmlElement xmlWezelFvNip = dokumentXML.CreateElement("NIP"); // NIP
                        xmlWezelFvNip.InnerText = wiersz["KONNIP"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNip);

                        XmlElement xmlWezelFvUlica = dokumentXML.CreateElement("ULICA"); // ULICA
                        xmlWezelFvUlica.InnerText = wiersz["KONUlica"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvUlica);

                        XmlElement xmlWezelFvNRDomu = dokumentXML.CreateElement("NR_DOMU"); // NR_DOMU
                        // NR_DOMU and NR_LOKALU are always empty. The whole street address goes
                        // into ULICA.
                        xmlWezelFvNRDomu.InnerText = string.Empty;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNRDomu);

                        XmlElement xmlWezelFvNRLokalu = dokumentXML.CreateElement("NR_LOKALU"); // NR_LOKALU
                        xmlWezelFvNRLokalu.InnerText = string.Empty;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNRLokalu);

                        XmlElement xmlWezelFvMiasto = dokumentXML.CreateElement("MIASTO"); // MIASTO
                        xmlWezelFvMiasto.InnerText = wiersz["KONMiasto"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvMiasto);

                        XmlElement xmlWezelFvKodPocztowy = dokumentXML.CreateElement("KOD_POCZTOWY"); // KOD_POCZTOWY
                        xmlWezelFvKodPocztowy.InnerText = wiersz["KONKodPocztowy"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvKodPocztowy);

                        XmlElement xmlWezelFvPoczta = dokumentXML.CreateElement("POCZTA"); // POCZTA
                        // POCZTA repeats the city value from KONMiasto.
                        xmlWezelFvPoczta.InnerText = wiersz["KONMiasto"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvPoczta);

                        XmlElement xmlWezelFvKategoria = dokumentXML.CreateElement("KATEGORIA"); // KATEGORIA
                        xmlWezelFvKategoria.InnerText = wiersz["KategoriaGlowna"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvKategoria);

                        if (bPrzepiszOdbiorce)
                        {
                            // The payer block needs TSFID 35 or higher, as well as a non-empty
                            // payer short name.
                            if ((wiersz["PlatnikSkrot"].ToString().Trim().Length > 0) && (Narzedzia.Parametry.TSFID >= 35))
                            {
                                // TYP_PLATNIKA, PLATNIK and PLATNIK_NIP are appended together or
                                // not at all.
                                XmlElement xmlWezelFvTypPlatnika = dokumentXML.CreateElement("TYP_PLATNIKA"); // TYP_PLATNIKA
                                xmlWezelFvTypPlatnika.InnerText = "kontrahent";
                                xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvTypPlatnika);

                                XmlElement xmlWezelFvPlatnik = dokumentXML.CreateElement("PLATNIK"); // PLATNIK
                                xmlWezelFvPlatnik.InnerText = wiersz["PlatnikSkrot"].ToString().Trim();
                                xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvPlatnik);

                                XmlElement xmlWezelFvPlatnikNip = dokumentXML.CreateElement("PLATNIK_NIP"); // PLATNIK_NIP
                                xmlWezelFvPlatnikNip.InnerText = wiersz["PlatnikNIP"].ToString().Trim();
                                xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvPlatnikNip);
                            }
                        }

                        XmlElement xmlWezelFvOpis = dokumentXML.CreateElement("OPIS"); // OPIS
                        xmlWezelFvOpis.InnerText = wiersz["Opis"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvOpis);

                        XmlElement xmlWezelFvFormaPlatnosci = dokumentXML.CreateElement("FORMA_PLATNOSCI"); // FORMA_PLATNOSCI
                        // FORMA_PLATNOSCI is the untrimmed FPLNazwa of the header row.
                        xmlWezelFvFormaPlatnosci.InnerText = wiersz["FPLNazwa"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvFormaPlatnosci);

                        XmlElement xmlWezelFvFormaPlatnosciId = dokumentXML.CreateElement("FORMA_PLATNOSCI_ID"); // FORMA_PLATNOSCI_ID
                        // FORMA_PLATNOSCI_ID is always the raw FPLID number, whatever the GUID
                        // switch says.
                        xmlWezelFvFormaPlatnosciId.InnerText = wiersz["FPLID"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvFormaPlatnosciId);

                        XmlElement xmlWezelFvDeklaracjaVat7 = dokumentXML.CreateElement("DEKLARACJA_VAT7"); // DEKLARACJA_VAT7
                        // The VAT declaration period is the document month, for example
                        // "2015-03-17" gives "2015-03".
                        xmlWezelFvDeklaracjaVat7.InnerText = stDataDokumentu.Substring(0, 7);
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvDeklaracjaVat7);

                        XmlElement xmlWezelFvKursWaluty = dokumentXML.CreateElement("KURS_WALUTY"); // KURS_WALUTY
                        // The rate source is the fixed literal "NBP" in every register and payment
                        // of this file.
                        xmlWezelFvKursWaluty.InnerText = "NBP";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvKursWaluty);

                        // DORID 21 never gets a WALUTA element, even when its WALSkrot is not PLN.
                        if ((doreid == 201) || (doreid == 203))
                        {
                            // The currency element is written only for DORIDs 201 and 203 in a
                            // non-PLN currency, and only when foreign-currency output is on.
                            if ((wiersz["WALSkrot"].ToString() != "PLN") && !bCzyBrakWalut)
                            {
                                XmlElement xmlWezelFvWaluta = dokumentXML.CreateElement("WALUTA"); // WALUTA
                                xmlWezelFvWaluta.InnerText = wiersz["WALSkrot"].ToString();
                                xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvWaluta);
                            }
                        }

                        XmlElement xmlWezelFvNotWaluIle = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ILE"); // NOTOWANIE_WALUTY_ILE
                        if (!bCzyBrakWalut)
                        {
                            // The decimal comma is swapped for a dot, because values are formatted
                            // with the current culture.
                            xmlWezelFvNotWaluIle.InnerText = wiersz["WALKurs"].ToString().Replace(",", ".");
                        }
                        else
                        {
                            // With currency output off, the rate is forced to 1, matching the
                            // system-currency amounts written to NETTO and VAT.
                            xmlWezelFvNotWaluIle.InnerText = "1";
                        }
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNotWaluIle);

                        XmlElement xmlWezelFvNotWaluZaIle = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ZA_ILE"); // NOTOWANIE_WALUTY_ZA_ILE
                        // The divisor and the whole second rate group are fixed to 1, with the
                        // issue date as their date.
                        xmlWezelFvNotWaluZaIle.InnerText = "1";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNotWaluZaIle);

                        XmlElement xmlWezelFvDtKursu = dokumentXML.CreateElement("DATA_KURSU"); // DATA_KURSU
                        // The rate date is the issue date, not the sale date.
                        xmlWezelFvDtKursu.InnerText = stDataDokumentu;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvDtKursu);

                        XmlElement xmlWezelFvKursKsiegowania = dokumentXML.CreateElement("KURS_DO_KSIEGOWANIA"); // KURS_DO_KSIEGOWANIA
                        // KURS_DO_KSIEGOWANIA and KURS_WALUTY_2 use upper-case "NIE", while other
                        // yes/no fields use "Nie" and "Tak".
                        xmlWezelFvKursKsiegowania.InnerText = "NIE";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvKursKsiegowania);

                        XmlElement xmlWezelFvKursWaluty2 = dokumentXML.CreateElement("KURS_WALUTY_2"); // KURS_WALUTY_2
                        xmlWezelFvKursWaluty2.InnerText = "NIE";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvKursWaluty2);

                        XmlElement xmlWezelFvNotWaluIle2 = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ILE_2"); // NOTOWANIE_WALUTY_ILE_2
                        xmlWezelFvNotWaluIle2.InnerText = "1";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNotWaluIle2);

                        XmlElement xmlWezelFvNotWaluZaIle2 = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ZA_ILE_2"); // NOTOWANIE_WALUTY_ZA_ILE_2
                        xmlWezelFvNotWaluZaIle2.InnerText = "1";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNotWaluZaIle2);

                        XmlElement xmlWezelFvDtKursu2 = dokumentXML.CreateElement("DATA_KURSU_2"); // DATA_KURSU_2
                        xmlWezelFvDtKursu2.InnerText = stDataDokumentu;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvDtKursu2);

                        // When CzyZaznaczacJPK is true, the register carries JPK_FA "Tak".
                        // Otherwise the element is left out.
                        if (CzyZaznaczacJPK)
                        {
                            XmlElement xmlWezelFvJPK = dokumentXML.CreateElement("JPK_FA");
                            xmlWezelFvJPK.InnerText = "Tak";
                            xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvJPK);
                        }

                        // The split-payment flag needs TSFID 45 or higher.
                        if (Narzedzia.Parametry.TSFID >= 45)
                        {
                            XmlElement xmlWezelFvMPP = dokumentXML.CreateElement("MPP"); // MPP
                            // CzyMPP must be convertible to bool. DBNull throws
                            // InvalidCastException.
                            xmlWezelFvMPP.InnerText = (Convert.ToBoolean(wiersz["CzyMPP"]) ? "Tak" : "Nie");
                            xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvMPP);
                        }

                        // POZYCJE
                        XmlElement xmlWezelFVPozycje = dokumentXML.CreateElement("POZYCJE");
                        // POZYCJE is appended even when the filter below matches no lines, which
                        // leaves an empty element.
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFVPozycje);

                        // The filter uses both the document id and the contractor, the same pair
                        // that builds the register id.
                        wzPozycjeF.Filter = "UnikalnyIdentyfikator = " + unikalnyIdentyfikator + " and KONID = " + idKontrahenta;

                        // Only rows matching the filter assigned just above are enumerated. With
                        // no match the loop body never runs.
                        foreach (DataRowView wiersz2 in wzPozycjeF)
                        {
                            XmlElement xmlWezelPozycja = dokumentXML.CreateElement("POZYCJA");
                            xmlWezelFVPozycje.AppendChild(xmlWezelPozycja);

                            XmlElement xmlWezelKategoriaPos = dokumentXML.CreateElement("KATEGORIA_POS");
                            xmlWezelKategoriaPos.InnerText = wiersz2["KategoriaPozycji"].ToString();
                            xmlWezelPozycja.AppendChild(xmlWezelKategoriaPos);

                            XmlElement xmlWezelStawkaVat = dokumentXML.CreateElement("STAWKA_VAT");
                            // VATProcent is written as its ToString text with any comma changed to
                            // a dot. For example, 23,00 becomes 23.00.
                            xmlWezelStawkaVat.InnerText = wiersz2["VATProcent"].ToString().Replace(",", ".");
                            xmlWezelPozycja.AppendChild(xmlWezelStawkaVat);

                            XmlElement xmlWezelStatusVat = dokumentXML.CreateElement("STATUS_VAT");
                            // Convert.ToBoolean throws for DBNull, so both flags must be filled on
                            // every invoice line.
                            bool zwolniona = Convert.ToBoolean(wiersz2["CzyZwolniona"]);
                            bool niepodlega = Convert.ToBoolean(wiersz2["CzyNiePodlega"]);
                            // When a line is both exempt and out of scope, exempt wins because it
                            // is checked last.
                            string status = ("opodatkowana");
                            if (niepodlega)
                            {
                                status = ("nie podlega");
                            }
                            if (zwolniona)
                            {
                                status = ("zwolniona");
                            }                            
                            xmlWezelStatusVat.InnerText = status;
                            xmlWezelPozycja.AppendChild(xmlWezelStatusVat);

                            XmlElement xmlWezelFvNetto = dokumentXML.CreateElement("NETTO");
                            // With currency output off, NETTO and VAT are the system amounts.
                            // Otherwise they are the currency amounts. The _SYS fields are always
                            // system amounts.
                            if (bCzyBrakWalut)
                            {
                                xmlWezelFvNetto.InnerText = wiersz2["KwotaNetto"].ToString().Replace(",", ".");
                            }
                            else
                            {
                                xmlWezelFvNetto.InnerText = wiersz2["KwotaNettoWaluta"].ToString().Replace(",", ".");
                            }
                            xmlWezelPozycja.AppendChild(xmlWezelFvNetto);

                            XmlElement xmlWezelFvVAT = dokumentXML.CreateElement("VAT");
                            if (bCzyBrakWalut)
                            {
                                xmlWezelFvVAT.InnerText = wiersz2["KwotaVAT"].ToString().Replace(",", ".");
                            }
                            else
                            {
                                xmlWezelFvVAT.InnerText = wiersz2["KwotaVATWaluta"].ToString().Replace(",", ".");
                            }
                            xmlWezelPozycja.AppendChild(xmlWezelFvVAT);

                            XmlElement xmlWezelFvNettoSys = dokumentXML.CreateElement("NETTO_SYS");
                            // NETTO_SYS and VAT_SYS always take the system amounts. With currency
                            // output off they equal NETTO and VAT.
                            xmlWezelFvNettoSys.InnerText = wiersz2["KwotaNetto"].ToString().Replace(",", ".");                            
                            xmlWezelPozycja.AppendChild(xmlWezelFvNettoSys);

                            XmlElement xmlWezelFvVATSys = dokumentXML.CreateElement("VAT_SYS");
                            xmlWezelFvVATSys.InnerText = wiersz2["KwotaVAT"].ToString().Replace(",", ".");
                            xmlWezelPozycja.AppendChild(xmlWezelFvVATSys);

                            XmlElement xmlWezelRodzajSprzedazy = dokumentXML.CreateElement("RODZAJ_SPRZEDAZY");
                            // RODZAJ_SPRZEDAZY stays empty unless switch TowaryWOptimie is "1".
                            if (Narzedzia.Semafory._WartoscSemafora("TowaryWOptimie") == "1")
                            {
                                // The switch is read again for each line, inside the loop, rather
                                // than once before the section.
                                xmlWezelRodzajSprzedazy.InnerText = "towary";
                            }
                            // RODZAJ_SPRZEDAZY is appended even when it stays empty.
                            xmlWezelPozycja.AppendChild(xmlWezelRodzajSprzedazy);
                            
                            XmlElement xmlWezelFvProporcja = dokumentXML.CreateElement("UWZ_W_PROPORCJI");
                            // UWZ_W_PROPORCJI is "Tak" for every sales line.
                            xmlWezelFvProporcja.InnerText = "Tak";
                            xmlWezelPozycja.AppendChild(xmlWezelFvProporcja);

                            XmlElement xmlWezelKolumnaKPR = dokumentXML.CreateElement("KOLUMNA_KPR");
                            // Example: with the switch on, a line with KwotaNetto -10.00 on DORID
                            // 201 is set to "Nie księgować", while the same line on DORID 203
                            // stays "Sprzedaż". Convert.ToDecimal throws for DBNull, but that
                            // conversion runs only when the switch is on.
                            if ((bNieKsiegowacUjemnychKP) && (Convert.ToDecimal(wiersz2["KwotaNetto"]) < 0) && (doreid != 203))
                            {
                                xmlWezelKolumnaKPR.InnerText = "Nie księgować";
                            }
                            else
                            {
                                xmlWezelKolumnaKPR.InnerText = "Sprzedaż";
                            }
                            xmlWezelPozycja.AppendChild(xmlWezelKolumnaKPR);

                            XmlElement xmlWezelKolumnaRyczalt = dokumentXML.CreateElement("KOLUMNA_RYCZALT");
                            // KOLUMNA_RYCZALT is fixed to "Nie księgować" for every sales line.
                            xmlWezelKolumnaRyczalt.InnerText = "Nie księgować";
                            xmlWezelPozycja.AppendChild(xmlWezelKolumnaRyczalt);
                        }


                        // PLATNOSCI
                        XmlElement xmlWezelFVPlatnosci = dokumentXML.CreateElement("PLATNOSCI");
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFVPlatnosci);

                        // Same document and contractor filter as the lines, applied to table 6.
                        wzPlatnosciF.Filter = "UnikalnyIdentyfikator = " + unikalnyIdentyfikator + " and KONID = " + idKontrahenta;

                        foreach (DataRowView wiersz2 in wzPlatnosciF)
                        {
                            // Overwrites the shared fplid with the payment's own method, so each
                            // payment id gets its own suffix.
                            fplid = Convert.ToByte(wiersz2["FPLID"]);

                            XmlElement xmlWezelFVPlatnosc = dokumentXML.CreateElement("PLATNOSC");
                            xmlWezelFVPlatnosci.AppendChild(xmlWezelFVPlatnosc);

                            // The payment id is needed whenever a settlement will refer to it.
                            // That happens in cash-settlement mode for cash payments (FPTID 1), or
                            // whenever settlement documents exist.
                            if (((Narzedzia.Parametry.TSFID >= 36) && (Narzedzia.Semafory._WartoscSemafora("PritenoZRozliczeniemGotowki") == "1") && Convert.ToInt32(wiersz2["FPTID"]) == 1) || czyEksportowacRozliczenia)
                            {
                                // Example without GUIDs: payment of document 1234, contractor 56,
                                // method 3 gives "123456P3". The id part comes from the payment
                                // row, while the contractor comes from the header.
                                XmlElement xmlWezelFVPlatnoscPlatId = dokumentXML.CreateElement("ID_ZRODLA_PLAT");
                                // Payment id = document id + contractor + "P" + payment method.
                                // The settlement sections rebuild exactly this string for
                                // ROWID_LEWEGO.
                                xmlWezelFVPlatnoscPlatId.InnerText = (bGuid ? m_guid(Convert.ToInt64(wiersz2["UnikalnyIdentyfikator"])) : wiersz2["UnikalnyIdentyfikator"].ToString().Trim()) + (idKontrahenta.ToString().Trim() + "P" + fplid.ToString().Trim());
                                xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatId);
                            }

                            XmlElement xmlWezelFVPlatnoscPlatDtPlat = dokumentXML.CreateElement("TERMIN_PLAT");
                            // TERMIN_PLAT is the header's payment term for every payment, not a
                            // date taken from the payment row.
                            xmlWezelFVPlatnoscPlatDtPlat.InnerText = stTerminPlatnosci;
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatDtPlat);

                            XmlElement xmlWezelFVPlatnoscPlatFormaPlat = dokumentXML.CreateElement("FORMA_PLATNOSCI_PLAT");
                            xmlWezelFVPlatnoscPlatFormaPlat.InnerText = wiersz2["FPLNazwa"].ToString();
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatFormaPlat);

                            XmlElement xmlWezelFVPlatnoscPlatWaluta = dokumentXML.CreateElement("WALUTA_PLAT");
                            // PLN, or currency output off, gives an empty CDATA element instead of
                            // a currency code.
                            if ((wiersz2["WALSkrot"].ToString() == "PLN") || bCzyBrakWalut)
                            {
                                // An empty CDATA section serializes as <![CDATA[]]>, so the
                                // element is written with empty content rather than as a
                                // self-closing tag.
                                XmlCDataSection CDataSekcja = dokumentXML.CreateCDataSection(string.Empty);
                                xmlWezelFVPlatnoscPlatWaluta.AppendChild(CDataSekcja);
                            }
                            else
                            {
                                xmlWezelFVPlatnoscPlatWaluta.InnerText = wiersz2["WALSkrot"].ToString();
                            }
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatWaluta);

                            XmlElement xmlWezelFVPlatnoscPlatKursWaluty = dokumentXML.CreateElement("KURS_WALUTY_PLAT");
                            xmlWezelFVPlatnoscPlatKursWaluty.InnerText = "NBP";
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatKursWaluty);

                            XmlElement xmlWezelFVPlatnoscPlatNotWalIle = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ILE_PLAT");
                            if (bCzyBrakWalut)
                            {
                                xmlWezelFVPlatnoscPlatNotWalIle.InnerText = "1";
                            }
                            else
                            {
                                // Each payment has its own WALKurs, so a payment's rate can differ
                                // from the rate in the register header.
                                xmlWezelFVPlatnoscPlatNotWalIle.InnerText = wiersz2["WALKurs"].ToString().Replace(",", ".");
                            }
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatNotWalIle);

                            XmlElement xmlWezelFVPlatnoscPlatNotWalZaIle = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ZA_ILE_PLAT");
                            xmlWezelFVPlatnoscPlatNotWalZaIle.InnerText = "1";
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatNotWalZaIle);

                            XmlElement xmlWezelFVPlatnoscKwotaPLN = dokumentXML.CreateElement("KWOTA_PLN_PLAT");
                            // KWOTA_PLN_PLAT always takes Kwota. KWOTA_PLAT below switches to
                            // KwotaWWalucie only when currency output is on.
                            xmlWezelFVPlatnoscKwotaPLN.InnerText = wiersz2["Kwota"].ToString().Replace(",", ".");
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscKwotaPLN);

                            XmlElement xmlWezelFVPlatnoscKwota = dokumentXML.CreateElement("KWOTA_PLAT");
                            if (bCzyBrakWalut)
                            {
                                xmlWezelFVPlatnoscKwota.InnerText = wiersz2["Kwota"].ToString().Replace(",", ".");
                            }
                            else
                            {
                                xmlWezelFVPlatnoscKwota.InnerText = wiersz2["KwotaWWalucie"].ToString().Replace(",", ".");
                            }
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscKwota);

                            XmlElement xmlWezelFVPlatnoscKierunek = dokumentXML.CreateElement("KIERUNEK");
                            // For sales the direction is passed through from the payment row. The
                            // purchase section computes it from DORID instead.
                            xmlWezelFVPlatnoscKierunek.InnerText = wiersz2["Kierunek"].ToString();
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscKierunek);

                            XmlElement xmlWezelFVPlatnoscPlatDtKursu = dokumentXML.CreateElement("DATA_KURSU_PLAT");
                            // The rate date of each payment is also the header payment term.
                            xmlWezelFVPlatnoscPlatDtKursu.InnerText = stTerminPlatnosci;
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatDtKursu);

                            // WALUTA_DOK needs TSFID 26 or higher and follows the same
                            // PLN-or-empty rule as WALUTA_PLAT.
                            if (Narzedzia.Parametry.TSFID >= 26)
                            {
                                XmlElement xmlWezelFVPlatnoscWalutaDok = dokumentXML.CreateElement("WALUTA_DOK");
                                if ((wiersz2["WALSkrot"].ToString() == "PLN") || bCzyBrakWalut)
                                {
                                    XmlCDataSection CDataSekcja = dokumentXML.CreateCDataSection(string.Empty);
                                    xmlWezelFVPlatnoscWalutaDok.AppendChild(CDataSekcja);
                                }
                                else
                                {
                                    xmlWezelFVPlatnoscWalutaDok.InnerText = wiersz2["WALSkrot"].ToString();
                                }
                                xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscWalutaDok);
                            }
                        }

                        // KODY_JPK is appended whenever TSFID is 45 or higher, even if no codes
                        // follow.
                        if (Narzedzia.Parametry.TSFID >= 45)
                        {
                            // KODY_JPK
                            XmlElement xmlWezelFvJPKKody = dokumentXML.CreateElement("KODY_JPK");
                            xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvJPKKody);
                            // The codes are a ';' separated list. Empty items, such as a trailing
                            // ';', are skipped.
                            if (wiersz["KodyJPK"].ToString().Length > 1)
                            {
                                // The outer test needs at least two characters, so a one-character
                                // value is skipped whole. Example: "GTU_01;GTU_12;" splits into
                                // two codes and a trailing empty item, giving two KOD_JPK
                                // elements.
                                List<string> kodyJpk = new List<string>(wiersz["KodyJPK"].ToString().Split(';'));
                                foreach (string kodJPK in kodyJpk)
                                {
                                    if (kodJPK.Length > 0)
                                    {
                                        XmlElement xmlWezelJPKKod = dokumentXML.CreateElement("KOD_JPK");
                                        xmlWezelFvJPKKody.AppendChild(xmlWezelJPKKod);

                                        XmlElement xmlWezelJPKKodKod = dokumentXML.CreateElement("KOD");
                                        xmlWezelJPKKodKod.InnerText = kodJPK;
                                        xmlWezelJPKKod.AppendChild(xmlWezelJPKKodKod);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            #endregion Kategoria Pozycji: FAKTURY SPRZEDAZY

            #region Kategoria Pozycji: FAKTURY ZAKUPU

            // The purchase wrapper and its header are written only when table 4 has at least one
            // row with DORID 200 or 202.
            if (czyEksportowacFakturyVATZakup)
            {
                // The variable names repeat those of the sales section, but the elements built
                // here belong to the purchase registers.
                XmlElement xmlWezelRejestrySprzedazyVat = dokumentXML.CreateElement("REJESTRY_ZAKUPU_VAT"); // Rejestry_zakupu_vat
                wezelKorzeniaXML.AppendChild(xmlWezelRejestrySprzedazyVat);

                XmlElement xmlWezelWersjeFV = dokumentXML.CreateElement("WERSJA"); // Wersja
                xmlWezelWersjeFV.InnerText = "2.00"; // 2.00
                xmlWezelRejestrySprzedazyVat.AppendChild(xmlWezelWersjeFV);

                XmlElement xmlWezelBazaZrdIdFV = dokumentXML.CreateElement("BAZA_ZRD_ID"); // Baza_zrd_id
                xmlWezelBazaZrdIdFV.InnerText = "ZALTAREN";
                xmlWezelRejestrySprzedazyVat.AppendChild(xmlWezelBazaZrdIdFV);

                XmlElement xmlWezelBazaDocIdFV = dokumentXML.CreateElement("BAZA_DOC_ID"); // Baza_doc_id
                xmlWezelBazaDocIdFV.InnerText = strDodatkowyParametr;
                xmlWezelRejestrySprzedazyVat.AppendChild(xmlWezelBazaDocIdFV);

                wzPozycjeF.Filter = string.Empty;
                wzPlatnosciF.Filter = string.Empty;

                // As in sales, the conversions below run for every row of table 4 before the DORID
                // test.
                foreach (DataRow wiersz in DaneFK.Tables[4].Rows)
                {
                    doreid = Convert.ToByte(wiersz["DORID"]);
                    unikalnyIdentyfikator = Convert.ToInt64(wiersz["UnikalnyIdentyfikator"]);
                    idKontrahenta = Convert.ToInt32(wiersz["KONID"]);
                    fplid = Convert.ToByte(wiersz["FPLID"]);

                    if (doreid == 200 || doreid == 202)
                    {
                        DateTime dataDokumentu = Convert.ToDateTime(wiersz["DataDokumentu"]);
                        string stDataDokumentu = dataDokumentu.ToString("yyyy-MM-dd");

                        DateTime dataSprzedazy = Convert.ToDateTime(wiersz["DataSprzedazy"]);
                        string stDataSprzedazy = dataSprzedazy.ToString("yyyy-MM-dd");

                        DateTime dataWplywu = Convert.ToDateTime(wiersz["DataWplywu"]);
                        // The receipt date is read only for purchases, so DataWplywu must be
                        // convertible on every purchase row.
                        string stDataWplywu = dataWplywu.ToString("yyyy-MM-dd");

                        DateTime terminPlatnosci = Convert.ToDateTime(wiersz["TerminPlatnosci"]);
                        string stTerminPlatnosci = terminPlatnosci.ToString("yyyy-MM-dd");

                        // REJESTR_ZAKUPU_VAT
                        XmlElement xmlWezelFvRejestrSprzedazyVat = dokumentXML.CreateElement("REJESTR_ZAKUPU_VAT");
                        xmlWezelRejestrySprzedazyVat.AppendChild(xmlWezelFvRejestrSprzedazyVat);

                        XmlElement xmlWezelFvIdZrodla = dokumentXML.CreateElement("ID_ZRODLA"); // ID_ZRODLA
                        // Purchase register ids use the document id alone, without the contractor
                        // suffix used for sales.
                        xmlWezelFvIdZrodla.InnerText = (bGuid ? m_guid(Convert.ToInt64(wiersz["UnikalnyIdentyfikator"])) : wiersz["UnikalnyIdentyfikator"].ToString().Trim());
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvIdZrodla);

                        XmlElement xmlWezelFvRejestr = dokumentXML.CreateElement("REJESTR"); // REJESTR
                        xmlWezelFvRejestr.InnerText = wiersz["RejestrDocelowy"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvRejestr);

                        XmlElement xmlWezelFvDtWyst = dokumentXML.CreateElement("DATA_WYSTAWIENIA"); // DATA_WYSTAWIENIA
                        xmlWezelFvDtWyst.InnerText = stDataDokumentu;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvDtWyst);

                        XmlElement xmlWezelFvDtSprz = dokumentXML.CreateElement("DATA_ZAKUPU"); // DATA_ZAKUPU
                        xmlWezelFvDtSprz.InnerText = stDataSprzedazy;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvDtSprz);

                        XmlElement xmlWezelFvDtWplywu = dokumentXML.CreateElement("DATA_WPLYWU"); // DATA_WPLYWU
                        xmlWezelFvDtWplywu.InnerText = stDataWplywu;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvDtWplywu);

                        XmlElement xmlWezelFvTermin = dokumentXML.CreateElement("TERMIN"); // TERMIN
                        xmlWezelFvTermin.InnerText = stTerminPlatnosci;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvTermin);

                        if (!bNiePonizejDolegliwosci)
                        {
                            XmlElement xmlWezelFvNrDok = dokumentXML.CreateElement("DATA_DATAOBOWIAZKUPODATKOWEGO"); // DataObowiazkuPodatkowego
                            xmlWezelFvNrDok.InnerText = stDataDokumentu;
                            xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNrDok);
                        }

                        XmlElement xmlWezelFvNrDok2 = dokumentXML.CreateElement("NUMER"); // NUMER
                        xmlWezelFvNrDok2.InnerText = wiersz["PelnyNrDokumentu"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNrDok2);

                        XmlElement xmlWezelFvKorekta = dokumentXML.CreateElement("KOREKTA"); // KOREKTA
                        // Within purchases, DORID 202 is the correction and the only one to get
                        // KOREKTA_NUMER.
                        xmlWezelFvKorekta.InnerText = (doreid == 202) ? "Tak" : "Nie";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvKorekta);

                        if (doreid == 202)
                        {
                            XmlElement xmlWezelFvKorektaNumer = dokumentXML.CreateElement("KOREKTA_NUMER"); // KOREKTA_NUMER
                            xmlWezelFvKorektaNumer.InnerText = wiersz["OpisDokumentuKorygowanego"].ToString();
                            xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvKorektaNumer);
                        }

                        XmlElement xmlWezelFvWewnetrzna = dokumentXML.CreateElement("WEWNETRZNA"); //WEWNETRZNA
                        xmlWezelFvWewnetrzna.InnerText = "Nie";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvWewnetrzna);

                        XmlElement xmlWezelFvFiskalna = dokumentXML.CreateElement("FISKALNA"); //  FISKALNA
                        // FISKALNA and DETALICZNA are fixed to "Nie" for every purchase.
                        xmlWezelFvFiskalna.InnerText ="Nie";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvFiskalna);

                        XmlElement xmlWezelFvDetaliczna = dokumentXML.CreateElement("DETALICZNA"); // DETALICZNA
                        xmlWezelFvDetaliczna.InnerText = "Nie";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvDetaliczna);

                        XmlElement xmlWezelFvEksport = dokumentXML.CreateElement("EKSPORT"); // EKSPORT
                        xmlWezelFvEksport.InnerText = (wiersz["Eksport"].ToString().Length > 0) ? wiersz["Eksport"].ToString().Trim() : "Nie";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvEksport);

                        XmlElement xmlWezelFvFinalny = dokumentXML.CreateElement("FINALNY"); // FINALNY
                        // FINALNY is always "Nie" here, even when KONID is 0, unlike in sales.
                        xmlWezelFvFinalny.InnerText = "Nie";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvFinalny);

                        XmlElement xmlWezelFvRolnik = dokumentXML.CreateElement("ROLNIK"); // Rolnik
                        // KONCzyRolnik must be convertible to bool. DBNull throws.
                        xmlWezelFvRolnik.InnerText = Convert.ToBoolean(wiersz["KONCzyRolnik"]) ? "Tak" : "Nie";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvRolnik);

                        XmlElement xmlWezelFvTypPodm = dokumentXML.CreateElement("TYP_PODMIOTU"); // TYP_PODMIOTU
                        xmlWezelFvTypPodm.InnerText = "kontrahent";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvTypPodm);

                        XmlElement xmlWezelFvPodmiot = dokumentXML.CreateElement("PODMIOT"); // PODMIOT
                        // With KONID 0, PODMIOT becomes "!NIEOKREŚLONY!", as in sales.
                        xmlWezelFvPodmiot.InnerText = (Convert.ToInt32(wiersz["KONID"]) == 0) ? "!NIEOKREŚLONY!" : wiersz["KONSkrot"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvPodmiot);

                        XmlElement xmlWezelFvNazwa1 = dokumentXML.CreateElement("NAZWA1"); // NAZWA1
                        xmlWezelFvNazwa1.InnerText = wiersz["KONNazwa1"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNazwa1);

                        XmlElement xmlWezelFvNazwa2 = dokumentXML.CreateElement("NAZWA2"); // NAZWA2
                        xmlWezelFvNazwa2.InnerText = wiersz["KONNazwa2"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNazwa2);

                        XmlElement xmlWezelFvNipKraj = dokumentXML.CreateElement("NIP_KRAJ"); // NIP_KRAJ
                        xmlWezelFvNipKraj.InnerText = wiersz["KONEUNIP"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNipKraj);

                        XmlElement xmlWezelFvNip = dokumentXML.CreateElement("NIP"); // NIP
                        xmlWezelFvNip.InnerText = wiersz["KONNIP"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNip);

                        XmlElement xmlWezelFvUlica = dokumentXML.CreateElement("ULICA"); // ULICA
                        xmlWezelFvUlica.InnerText = wiersz["KONUlica"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvUlica);

                        XmlElement xmlWezelFvNRDomu = dokumentXML.CreateElement("NR_DOMU"); // NR_DOMU
                        xmlWezelFvNRDomu.InnerText = string.Empty;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNRDomu);

                        XmlElement xmlWezelFvNRLokalu = dokumentXML.CreateElement("NR_LOKALU"); // NR_LOKALU
                        xmlWezelFvNRLokalu.InnerText = string.Empty;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNRLokalu);

                        XmlElement xmlWezelFvMiasto = dokumentXML.CreateElement("MIASTO"); // MIASTO
                        xmlWezelFvMiasto.InnerText = wiersz["KONMiasto"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvMiasto);

                        XmlElement xmlWezelFvKodPocztowy = dokumentXML.CreateElement("KOD_POCZTOWY"); // KOD_POCZTOWY
                        xmlWezelFvKodPocztowy.InnerText = wiersz["KONKodPocztowy"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvKodPocztowy);

                        XmlElement xmlWezelFvPoczta = dokumentXML.CreateElement("POCZTA"); // POCZTA
                        xmlWezelFvPoczta.InnerText = wiersz["KONMiasto"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvPoczta);

                        XmlElement xmlWezelFvKategoria = dokumentXML.CreateElement("KATEGORIA"); // KATEGORIA
                        xmlWezelFvKategoria.InnerText = wiersz["KategoriaGlowna"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvKategoria);

                        #region PLATNIK
                        // The payer block has the same two conditions as in sales: a non-empty
                        // payer short name and TSFID 35 or higher.
                        if (bPrzepiszOdbiorce)
                        {
                            if ((wiersz["PlatnikSkrot"].ToString().Trim().Length > 0) && (Narzedzia.Parametry.TSFID >= 35))
                            {
                                XmlElement xmlWezelFvTypPlatnika = dokumentXML.CreateElement("TYP_PLATNIKA"); // TYP_PLATNIKA
                                xmlWezelFvTypPlatnika.InnerText = "kontrahent";
                                xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvTypPlatnika);

                                XmlElement xmlWezelFvPlatnik = dokumentXML.CreateElement("PLATNIK"); // PLATNIK
                                xmlWezelFvPlatnik.InnerText = wiersz["PlatnikSkrot"].ToString().Trim();
                                xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvPlatnik);

                                XmlElement xmlWezelFvPlatnikNip = dokumentXML.CreateElement("PLATNIK_NIP"); // PLATNIK_NIP
                                xmlWezelFvPlatnikNip.InnerText = wiersz["PlatnikNIP"].ToString().Trim();
                                xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvPlatnikNip);
                            }
                        }
                        #endregion PLATNIK

                        XmlElement xmlWezelFvOpis = dokumentXML.CreateElement("OPIS"); // OPIS
                        xmlWezelFvOpis.InnerText = wiersz["Opis"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvOpis);

                        XmlElement xmlWezelFvFormaPlatnosci = dokumentXML.CreateElement("FORMA_PLATNOSCI"); // FORMA_PLATNOSCI
                        // FORMA_PLATNOSCI and FORMA_PLATNOSCI_ID come from the header, while each
                        // payment below carries its own method.
                        xmlWezelFvFormaPlatnosci.InnerText = wiersz["FPLNazwa"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvFormaPlatnosci);

                        XmlElement xmlWezelFvFormaPlatnosciId = dokumentXML.CreateElement("FORMA_PLATNOSCI_ID"); // FORMA_PLATNOSCI_ID
                        xmlWezelFvFormaPlatnosciId.InnerText = wiersz["FPLID"].ToString();
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvFormaPlatnosciId);

                        XmlElement xmlWezelFvDeklaracjaVat7 = dokumentXML.CreateElement("DEKLARACJA_VAT7"); // DEKLARACJA_VAT7
                        // The VAT declaration month is the first seven characters of the issue
                        // date.
                        xmlWezelFvDeklaracjaVat7.InnerText = stDataDokumentu.Substring(0, 7);
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvDeklaracjaVat7);

                        XmlElement xmlWezelFvKursWaluty = dokumentXML.CreateElement("KURS_WALUTY"); // KURS_WALUTY
                        xmlWezelFvKursWaluty.InnerText = "NBP";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvKursWaluty);

                        // Purchases are always written at rate 1 with an empty currency, whatever
                        // the currency switch says.
                        XmlElement xmlWezelFvNotWaluIle = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ILE"); // NOTOWANIE_WALUTY_ILE
                        xmlWezelFvNotWaluIle.InnerText = "1";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNotWaluIle);

                        XmlElement xmlWezelFvNotWaluZaIle = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ZA_ILE"); // NOTOWANIE_WALUTY_ZA_ILE
                        xmlWezelFvNotWaluZaIle.InnerText = "1";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNotWaluZaIle);

                        XmlElement xmlWezelFvDtKursu = dokumentXML.CreateElement("DATA_KURSU"); // DATA_KURSU
                        xmlWezelFvDtKursu.InnerText = stDataDokumentu;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvDtKursu);

                        XmlElement xmlWezelFvKursKsiegowania = dokumentXML.CreateElement("KURS_DO_KSIEGOWANIA"); // KURS_DO_KSIEGOWANIA
                        xmlWezelFvKursKsiegowania.InnerText = "NIE";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvKursKsiegowania);

                        XmlElement xmlWezelFvKursWaluty2 = dokumentXML.CreateElement("KURS_WALUTY_2"); // KURS_WALUTY_2
                        xmlWezelFvKursWaluty2.InnerText = "NIE";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvKursWaluty2);

                        XmlElement xmlWezelFvNotWaluIle2 = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ILE_2"); // NOTOWANIE_WALUTY_ILE_2
                        xmlWezelFvNotWaluIle2.InnerText = "1";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNotWaluIle2);

                        XmlElement xmlWezelFvNotWaluZaIle2 = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ZA_ILE_2"); // NOTOWANIE_WALUTY_ZA_ILE_2
                        xmlWezelFvNotWaluZaIle2.InnerText = "1";
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvNotWaluZaIle2);

                        XmlElement xmlWezelFvDtKursu2 = dokumentXML.CreateElement("DATA_KURSU_2"); // DATA_KURSU_2
                        xmlWezelFvDtKursu2.InnerText = stDataDokumentu;
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvDtKursu2);

                        if (CzyZaznaczacJPK)
                        {
                            XmlElement xmlWezelFvJPK = dokumentXML.CreateElement("JPK_FA");
                            xmlWezelFvJPK.InnerText = "Tak";
                            xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvJPK);
                        }

                        // POZYCJE
                        XmlElement xmlWezelFVPozycje = dokumentXML.CreateElement("POZYCJE");
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFVPozycje);

                        // Invoice lines are filtered by document and contractor, as in sales,
                        // although the purchase register id uses the document id alone.
                        wzPozycjeF.Filter = "UnikalnyIdentyfikator = " + unikalnyIdentyfikator + " and KONID = " + idKontrahenta;

                        foreach (DataRowView wiersz2 in wzPozycjeF)
                        {
                            XmlElement xmlWezelPozycja = dokumentXML.CreateElement("POZYCJA");
                            xmlWezelFVPozycje.AppendChild(xmlWezelPozycja);

                            XmlElement xmlWezelKategoriaPos = dokumentXML.CreateElement("KATEGORIA_POS");
                            xmlWezelKategoriaPos.InnerText = wiersz2["KategoriaPozycji"].ToString();
                            xmlWezelPozycja.AppendChild(xmlWezelKategoriaPos);

                            XmlElement xmlWezelStawkaVat = dokumentXML.CreateElement("STAWKA_VAT");
                            // The rate text gets the same comma-to-dot replacement as in sales.
                            xmlWezelStawkaVat.InnerText = wiersz2["VATProcent"].ToString().Replace(",", ".");
                            xmlWezelPozycja.AppendChild(xmlWezelStawkaVat);

                            XmlElement xmlWezelStatusVat = dokumentXML.CreateElement("STATUS_VAT");
                            bool zwolniona = Convert.ToBoolean(wiersz2["CzyZwolniona"]);
                            bool niepodlega = Convert.ToBoolean(wiersz2["CzyNiePodlega"]);
                            string status = ("opodatkowana");
                            if (niepodlega)
                            {
                                status = ("nie podlega");
                            }
                            if (zwolniona)
                            {
                                status = ("zwolniona");
                            }
                            xmlWezelStatusVat.InnerText = status;
                            xmlWezelPozycja.AppendChild(xmlWezelStatusVat);

                            XmlElement xmlWezelFvNetto = dokumentXML.CreateElement("NETTO");
                            // Purchase lines write KwotaNetto and KwotaVAT both as the main
                            // amounts and as the _SYS amounts, in line with the fixed rate of 1.
                            xmlWezelFvNetto.InnerText = wiersz2["KwotaNetto"].ToString().Replace(",", ".");
                            xmlWezelPozycja.AppendChild(xmlWezelFvNetto);

                            XmlElement xmlWezelFvVAT = dokumentXML.CreateElement("VAT");
                            xmlWezelFvVAT.InnerText = wiersz2["KwotaVAT"].ToString().Replace(",", ".");
                            xmlWezelPozycja.AppendChild(xmlWezelFvVAT);

                            XmlElement xmlWezelFvNettoSys = dokumentXML.CreateElement("NETTO_SYS");
                            xmlWezelFvNettoSys.InnerText = wiersz2["KwotaNetto"].ToString().Replace(",", ".");
                            xmlWezelPozycja.AppendChild(xmlWezelFvNettoSys);

                            XmlElement xmlWezelFvVATSys = dokumentXML.CreateElement("VAT_SYS");
                            xmlWezelFvVATSys.InnerText = wiersz2["KwotaVAT"].ToString().Replace(",", ".");
                            xmlWezelPozycja.AppendChild(xmlWezelFvVATSys);

                            XmlElement xmlWezelRodzajZakupu = dokumentXML.CreateElement("RODZAJ_ZAKUPU");
                            // RODZAJ_ZAKUPU is fixed to "towary" for every purchase line, with no
                            // switch, unlike the sales line kind.
                            xmlWezelRodzajZakupu.InnerText = "towary";
                            xmlWezelPozycja.AppendChild(xmlWezelRodzajZakupu);

                            if (bOdliczenia)
                            {
                                XmlElement xmlWezelFvodliczenia = dokumentXML.CreateElement("ODLICZENIA_VAT");
                                // The value is lower-case "tak", unlike the "Tak" used elsewhere.
                                xmlWezelFvodliczenia.InnerText = "tak";
                                xmlWezelPozycja.AppendChild(xmlWezelFvodliczenia);
                            }

                            XmlElement xmlWezelKolumnaKPR = dokumentXML.CreateElement("KOLUMNA_KPR");
                            // KOLUMNA_KPR is "towary" for every purchase line, whatever the sign
                            // of its amount.
                            xmlWezelKolumnaKPR.InnerText = "towary";
                            xmlWezelPozycja.AppendChild(xmlWezelKolumnaKPR);
                        }

                        // PLATNOSCI
                        XmlElement xmlWezelFVPlatnosci = dokumentXML.CreateElement("PLATNOSCI");
                        xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFVPlatnosci);

                        wzPlatnosciF.Filter = "UnikalnyIdentyfikator = " + unikalnyIdentyfikator + " and KONID = " + idKontrahenta;

                        // Purchase payments never get ID_ZRODLA_PLAT, so no settlement built below
                        // can point to them.
                        foreach (DataRowView wiersz2 in wzPlatnosciF)
                        {
                            XmlElement xmlWezelFVPlatnosc = dokumentXML.CreateElement("PLATNOSC");
                            xmlWezelFVPlatnosci.AppendChild(xmlWezelFVPlatnosc);

                            XmlElement xmlWezelFVPlatnoscPlatDtPlat = dokumentXML.CreateElement("TERMIN_PLAT");
                            xmlWezelFVPlatnoscPlatDtPlat.InnerText = stTerminPlatnosci;
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatDtPlat);

                            XmlElement xmlWezelFVPlatnoscPlatFormaPlat = dokumentXML.CreateElement("FORMA_PLATNOSCI_PLAT");
                            xmlWezelFVPlatnoscPlatFormaPlat.InnerText = wiersz2["FPLNazwa"].ToString();
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatFormaPlat);

                            XmlElement xmlWezelFVPlatnoscPlatFormaPlatId = dokumentXML.CreateElement("FORMA_PLATNOSCI_ID_PLAT");
                            // FORMA_PLATNOSCI_ID_PLAT is written only for purchase payments and
                            // holds the raw FPLID.
                            xmlWezelFVPlatnoscPlatFormaPlatId.InnerText = wiersz2["FPLID"].ToString();
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatFormaPlatId);

                            XmlElement xmlWezelFVPlatnoscPlatWaluta = dokumentXML.CreateElement("WALUTA_PLAT");
                            // The payment currency is always written as an empty CDATA element for
                            // purchases.
                            XmlCDataSection CDataSekcjaP = dokumentXML.CreateCDataSection(string.Empty);
                            xmlWezelFVPlatnoscPlatWaluta.AppendChild(CDataSekcjaP);
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatWaluta);

                            XmlElement xmlWezelFVPlatnoscPlatKursWaluty = dokumentXML.CreateElement("KURS_WALUTY_PLAT");
                            xmlWezelFVPlatnoscPlatKursWaluty.InnerText = "NBP";
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatKursWaluty);

                            XmlElement xmlWezelFVPlatnoscPlatNotWalIle = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ILE_PLAT");
                            xmlWezelFVPlatnoscPlatNotWalIle.InnerText = "1";
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatNotWalIle);

                            XmlElement xmlWezelFVPlatnoscPlatNotWalZaIle = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ZA_ILE_PLAT");
                            xmlWezelFVPlatnoscPlatNotWalZaIle.InnerText = "1";
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatNotWalZaIle);

                            XmlElement xmlWezelFVPlatnoscKwotaPLN = dokumentXML.CreateElement("KWOTA_PLN_PLAT");
                            xmlWezelFVPlatnoscKwotaPLN.InnerText = wiersz2["Kwota"].ToString().Replace(",", ".");
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscKwotaPLN);

                            XmlElement xmlWezelFVPlatnoscKwota = dokumentXML.CreateElement("KWOTA_PLAT");
                            // KWOTA_PLAT and KWOTA_PLN_PLAT are both Kwota, in line with the fixed
                            // rate of 1.
                            xmlWezelFVPlatnoscKwota.InnerText = wiersz2["Kwota"].ToString().Replace(",", ".");                 
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscKwota);

                            XmlElement xmlWezelFVPlatnoscKierunek = dokumentXML.CreateElement("KIERUNEK");
                            // DORID 200 gives an outgoing payment and the correction 202 an
                            // incoming one.
                            xmlWezelFVPlatnoscKierunek.InnerText = doreid == 200 ? "rozchód" : "przychód";
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscKierunek);

                            XmlElement xmlWezelFVPlatnoscPlatDtKursu = dokumentXML.CreateElement("DATA_KURSU_PLAT");
                            xmlWezelFVPlatnoscPlatDtKursu.InnerText = stTerminPlatnosci;
                            xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscPlatDtKursu);

                            if (Narzedzia.Parametry.TSFID >= 26)
                            {
                                XmlElement xmlWezelFVPlatnoscWalutaDok = dokumentXML.CreateElement("WALUTA_DOK");
                                // Here the element is appended before its CDATA child is added,
                                // the reverse order of the sales code. The output is the same.
                                xmlWezelFVPlatnosc.AppendChild(xmlWezelFVPlatnoscWalutaDok);
                                XmlCDataSection CDataSekcjaW = dokumentXML.CreateCDataSection(string.Empty);
                                xmlWezelFVPlatnoscWalutaDok.AppendChild(CDataSekcjaW);
                            }
                        }

                        if (Narzedzia.Parametry.TSFID >= 45)
                        {
                            // KODY_JPK
                            XmlElement xmlWezelFvJPKKody = dokumentXML.CreateElement("KODY_JPK");
                            xmlWezelFvRejestrSprzedazyVat.AppendChild(xmlWezelFvJPKKody);
                            // Same code list handling as in sales: at least two characters, split
                            // on ';', empty items skipped.
                            if (wiersz["KodyJPK"].ToString().Length > 1)
                            {
                                List<string> kodyJpk = new List<string>(wiersz["KodyJPK"].ToString().Split(';'));
                                foreach (string kodJPK in kodyJpk)
                                {
                                    if (kodJPK.Length > 0)
                                    {
                                        XmlElement xmlWezelJPKKod = dokumentXML.CreateElement("KOD_JPK");
                                        xmlWezelFvJPKKody.AppendChild(xmlWezelJPKKod);

                                        XmlElement xmlWezelJPKKodKod = dokumentXML.CreateElement("KOD");
                                        xmlWezelJPKKodKod.InnerText = kodJPK;
                                        xmlWezelJPKKod.AppendChild(xmlWezelJPKKodKod);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            #endregion Kategoria Pozycji: FAKTURY ZAKUPU

            #region Kategoria Pozycji: RAPORTY KASOWE

            #region Raporty Kasowe - wersja na płatności

            // The payment-based cash reports need TSFID 36 or higher plus switch
            // PritenoZRozliczeniemGotowki. Otherwise the traditional version below runs, again only
            // from TSFID 36.
            if ((Narzedzia.Parametry.TSFID >= 36) && (Narzedzia.Semafory._WartoscSemafora("PritenoZRozliczeniemGotowki") == "1"))
            {

                // Reports and settlements in this version depend on sales documents existing. With
                // none, this branch writes nothing, and the traditional version does not run
                // either, because it is the else of the outer test.
                if (czyEksportowacFakturyVAT)
                {
                    // RAPORTY_KB is appended to ROOT after the purchase registers and before
                    // ROZLICZENIA.
                    XmlElement xmlWezelRaportyKB = dokumentXML.CreateElement("RAPORTY_KB"); // Raporty_KB
                    wezelKorzeniaXML.AppendChild(xmlWezelRaportyKB);

                    XmlElement xmlWezelWersjeRaportyKB = dokumentXML.CreateElement("WERSJA"); //  Wersja
                    xmlWezelWersjeRaportyKB.InnerText = "2.00"; // 2.00
                    xmlWezelRaportyKB.AppendChild(xmlWezelWersjeRaportyKB);

                    XmlElement xmlWezelBazaZrdIdRaportyKB = dokumentXML.CreateElement("BAZA_ZRD_ID"); // Baza_zrd_id
                    xmlWezelBazaZrdIdRaportyKB.InnerText = "ZALTAREN";
                    xmlWezelRaportyKB.AppendChild(xmlWezelBazaZrdIdRaportyKB);

                    XmlElement xmlWezelBazaDocIdRaportyKB = dokumentXML.CreateElement("BAZA_DOC_ID"); // Baza_doc_id
                    xmlWezelBazaDocIdRaportyKB.InnerText = strDodatkowyParametr;
                    xmlWezelRaportyKB.AppendChild(xmlWezelBazaDocIdRaportyKB);


                    // A report is started only once for each cash point and calendar date, kept
                    // in raportyKBUtworzone.
                    HashSet<string> raportyKBUtworzone = new HashSet<string>();
                    // Holds the SSP_Konto of the sales row that is opening a report. It is used as
                    // RACHUNEK and in every number of that report.
                    string record_Konto = string.Empty;

                    // Only sales rows (DORID 21, 201 and 203) open reports. Each report's cash
                    // point and date come from these header rows, not from the payments.
                    foreach (DataRow wiersz in DaneFK.Tables[4].Rows)
                    {
                        doreid = Convert.ToByte(wiersz["DORID"]);

                        switch (doreid)
                        {
                            case 21:
                            case 201:
                            case 203:
                                break;
                            default:
                                // continue moves straight to the next header row of table 4.
                                continue;
                        }

                        DateTime dataDokumentu = Convert.ToDateTime(wiersz["DataDokumentu"]);
                        // Reports are numbered by day of year. The year is taken from the document
                        // date.
                        int biezaca_data = dataDokumentu.DayOfYear;

                        // Convert.ToInt32 needs a convertible SSPID on every sales row, including
                        // rows that repeat an existing key.
                        int biezacy_SSPID = Convert.ToInt32(wiersz["SSPID"]);
                        record_Konto = wiersz["SSP_Konto"].ToString();

                        // The rows are not sorted, so each cash point and date is remembered and
                        // starts only one report.
                        if (raportyKBUtworzone.Add(biezacy_SSPID + "/" + dataDokumentu.ToString("yyyy-MM-dd")))
                        {
                            // Example: cash point 3 on 2015-03-17 gives the key "3/2015-03-17". A
                            // second sales row with the same pair adds nothing, so its payments
                            // are not listed twice.
                            XmlElement xmlWezelRaportKB = dokumentXML.CreateElement("RAPORT_KB");
                            xmlWezelRaportyKB.AppendChild(xmlWezelRaportKB);

                            // The report's own ID_ZRODLA is an empty CDATA element.
                            XmlElement xmlWezelIDZrodla = dokumentXML.CreateElement("ID_ZRODLA");
                            xmlWezelRaportKB.AppendChild(xmlWezelIDZrodla);

                            XmlCDataSection CDataSekcjaIDZrodla = dokumentXML.CreateCDataSection(string.Empty);
                            xmlWezelIDZrodla.AppendChild(CDataSekcjaIDZrodla);

                            XmlElement xmlWezelRachunek = dokumentXML.CreateElement("RACHUNEK");
                            // RACHUNEK is the trimmed account, while NUMER and the entry numbers
                            // below use record_Konto untrimmed.
                            xmlWezelRachunek.InnerText = record_Konto.Trim();
                            xmlWezelRaportKB.AppendChild(xmlWezelRachunek);

                            XmlElement xmlWezelRachunekId = dokumentXML.CreateElement("RACHUNEK_ID");
                            xmlWezelRaportKB.AppendChild(xmlWezelRachunekId);

                            XmlCDataSection CDataSekcjaRachunekId = dokumentXML.CreateCDataSection(string.Empty);
                            xmlWezelRachunekId.AppendChild(CDataSekcjaRachunekId);

                            DateTime dataOtwarcia = Convert.ToDateTime(wiersz["DataDokumentu"]);
                            // Opening and closing dates are the same day in this version.
                            DateTime dataZamkniecia = dataOtwarcia;

                            XmlElement xmlWezelDataOtwarcia = dokumentXML.CreateElement("DATA_OTWARCIA");
                            xmlWezelDataOtwarcia.InnerText = dataOtwarcia.ToString("yyyy-MM-dd");
                            xmlWezelRaportKB.AppendChild(xmlWezelDataOtwarcia);

                            XmlElement xmlWezelDataZamkniecia = dokumentXML.CreateElement("DATA_ZAMKNIECIA");
                            xmlWezelDataZamkniecia.InnerText = dataZamkniecia.ToString("yyyy-MM-dd");
                            xmlWezelRaportKB.AppendChild(xmlWezelDataZamkniecia);

                            XmlElement xmlWezelSymbolDok = dokumentXML.CreateElement("SYMBOL_DOKUMENTU");
                            xmlWezelSymbolDok.InnerText = stPrefix;
                            xmlWezelRaportKB.AppendChild(xmlWezelSymbolDok);

                            XmlElement xmlWezelSymbolDokumentuId = dokumentXML.CreateElement("SYMBOL_DOKUMENTU_ID");
                            xmlWezelRaportKB.AppendChild(xmlWezelSymbolDokumentuId);

                            XmlCDataSection CDataSekcjaSymbolDokumentuId = dokumentXML.CreateCDataSection(string.Empty);
                            xmlWezelSymbolDokumentuId.AppendChild(CDataSekcjaSymbolDokumentuId);

                            XmlElement xmlWezelNumer = dokumentXML.CreateElement("NUMER");
                            // Example: prefix RKB, day 45, year 2015, account KASA gives
                            // "RKB/45/2015/KASA".
                            xmlWezelNumer.InnerText = stPrefix + "/" +
                                biezaca_data + "/" +
                                dataOtwarcia.Year + "/" +
                                record_Konto;
                            xmlWezelRaportKB.AppendChild(xmlWezelNumer);

                            XmlElement xmlWezelNumeratorNumerNr = dokumentXML.CreateElement("NUMERATOR_NUMER_NR");
                            // The number is the day of the year. For example, 14 February gives
                            // 45.
                            xmlWezelNumeratorNumerNr.InnerText = biezaca_data.ToString();
                            xmlWezelRaportKB.AppendChild(xmlWezelNumeratorNumerNr);

                            XmlElement xmlWezelNumerObcy = dokumentXML.CreateElement("NUMER_OBCY");
                            xmlWezelRaportKB.AppendChild(xmlWezelNumerObcy);

                            XmlCDataSection CDataSekcjaNumerObcy = dokumentXML.CreateCDataSection(string.Empty);
                            xmlWezelNumerObcy.AppendChild(CDataSekcjaNumerObcy);


                            //Płatności
                            XmlElement xmlWezelZapisyKB = dokumentXML.CreateElement("ZAPISY_KB");
                            xmlWezelRaportKB.AppendChild(xmlWezelZapisyKB);

                            // LP counts the entries of this report, starting at 1 for the first
                            // matching payment.
                            int lp_zapisu = 0;

                            // Scans every payment row for cash (FPTID 1) on this cash point and
                            // date. Contractor data come from each payment's own document when it
                            // is in table 4.
                            for (int nPlat = 0; nPlat < DaneFK.Tables[6].Rows.Count; nPlat++)
                            {
                                // Payments are matched by FPTID 1 and cash point alone, so a cash
                                // payment of any document on this cash point and date is listed,
                                // not only payments of sales documents.
                                if (Convert.ToInt32(DaneFK.Tables[6].Rows[nPlat]["FPTID"]) == 1 && Convert.ToInt32(DaneFK.Tables[6].Rows[nPlat]["SSPID"]) == biezacy_SSPID)
                                {
                                    // Only the date parts are compared, so the time of day on
                                    // either value does not matter.
                                    if (Convert.ToDateTime(DaneFK.Tables[6].Rows[nPlat]["DataDokumentu"]).Date == dataDokumentu.Date)
                                    {
                                        lp_zapisu++;

                                        XmlElement xmlWezelZapisKB = dokumentXML.CreateElement("ZAPIS_KB");
                                        xmlWezelZapisyKB.AppendChild(xmlWezelZapisKB);

                                        // The payment's id is concatenated into a DataTable.Select
                                        // filter. The first matching header row supplies the
                                        // contractor data below.
                                        DataRow[] wierszePlatnosci = DaneFK.Tables[4].Select("UnikalnyIdentyfikator=" + DaneFK.Tables[6].Rows[nPlat]["UnikalnyIdentyfikator"].ToString());
                                        // If the payment's document is not in table 4, the
                                        // contractor of the sales row that opened this report is
                                        // used instead.
                                        idKontrahenta = Convert.ToInt32(wierszePlatnosci.Length > 0 ? wierszePlatnosci[0]["KONID"] : wiersz["KONID"]);

                                        // Example without GUIDs: payment of document 1234,
                                        // contractor 56, method 3 gives "123456K3".
                                        XmlElement xmlWezelIdZrodlaZapisu = dokumentXML.CreateElement("ID_ZRODLA_ZAPISU"); // Id_zrodla_zapisu
                                        // Entry id = payment id + contractor + "K" + method. This
                                        // matches ROWID_PRAWEGO in the settlements below.
                                        xmlWezelIdZrodlaZapisu.InnerText = (bGuid ? m_guid(Convert.ToInt64(DaneFK.Tables[6].Rows[nPlat]["UnikalnyIdentyfikator"])) : DaneFK.Tables[6].Rows[nPlat]["UnikalnyIdentyfikator"].ToString().Trim()) + (idKontrahenta.ToString().Trim() + "K" + DaneFK.Tables[6].Rows[nPlat]["FPLID"].ToString().Trim());
                                        xmlWezelZapisKB.AppendChild(xmlWezelIdZrodlaZapisu);

                                        XmlElement xmlWezelSymbolZapisu = dokumentXML.CreateElement("SYMBOL_DOKUMENTU_ZAPISU");
                                        // "KP" only for the direction text "przychód". Any other
                                        // Kierunek value gives "KW".
                                        xmlWezelSymbolZapisu.InnerText = DaneFK.Tables[6].Rows[nPlat]["Kierunek"].ToString() == "przychód" ? "KP" : "KW";
                                        xmlWezelZapisKB.AppendChild(xmlWezelSymbolZapisu);

                                        XmlElement xmlWezelSymbolZapisuId = dokumentXML.CreateElement("SYMBOL_DOKUMENTU_ZAPISU_ID");
                                        xmlWezelZapisKB.AppendChild(xmlWezelSymbolZapisuId);

                                        XmlCDataSection CDataSekcjaSymbolZapisuId = dokumentXML.CreateCDataSection(string.Empty);
                                        xmlWezelSymbolZapisuId.AppendChild(CDataSekcjaSymbolZapisuId);

                                        string stDataDokumentu = Convert.ToDateTime(DaneFK.Tables[6].Rows[nPlat]["DataDokumentu"]).ToString("yyyy-MM-dd");

                                        XmlElement xmlWezelDataDok = dokumentXML.CreateElement("DATA_DOK");
                                        xmlWezelDataDok.InnerText = stDataDokumentu;
                                        xmlWezelZapisKB.AppendChild(xmlWezelDataDok);

                                        XmlElement xmlWezelNumerZapisu = dokumentXML.CreateElement("NUMER_ZAPISU");
                                        // Example: direction przychód, settling number 17, year
                                        // 2015, account KASA give "KP/17/2015/KASA". The year
                                        // comes from the report date, which equals the payment
                                        // date here.
                                        xmlWezelNumerZapisu.InnerText = (DaneFK.Tables[6].Rows[nPlat]["Kierunek"].ToString() == "przychód" ? "KP" : "KW") + "/" +
                                            DaneFK.Tables[6].Rows[nPlat]["NrDokumentuRozliczajacego"].ToString() + "/" +
                                            dataOtwarcia.Year + "/" +
                                            record_Konto;
                                        xmlWezelZapisKB.AppendChild(xmlWezelNumerZapisu);

                                        XmlElement xmlWezelNumeratorRejestr = dokumentXML.CreateElement("NUMERATOR_REJESTR");
                                        // The numerator register is the untrimmed cash point
                                        // account, the same text that ends the entry number.
                                        xmlWezelNumeratorRejestr.InnerText = record_Konto;
                                        xmlWezelZapisKB.AppendChild(xmlWezelNumeratorRejestr);

                                        XmlElement xmlWezelNumeratorNumerNrZapisu = dokumentXML.CreateElement("NUMERATOR_NUMER_NR_ZAPISU");
                                        xmlWezelNumeratorNumerNrZapisu.InnerText = DaneFK.Tables[6].Rows[nPlat]["NrDokumentuRozliczajacego"].ToString();
                                        xmlWezelZapisKB.AppendChild(xmlWezelNumeratorNumerNrZapisu);

                                        XmlElement xmlWezelNumerObcyZapisu = dokumentXML.CreateElement("NUMER_OBCY_ZAPISU");
                                        xmlWezelZapisKB.AppendChild(xmlWezelNumerObcyZapisu);

                                        XmlCDataSection CDataSekcjaNumerObcyZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                        xmlWezelNumerObcyZapisu.AppendChild(CDataSekcjaNumerObcyZapisu);

                                        XmlElement xmlWezelLpZapisu = dokumentXML.CreateElement("LP");
                                        xmlWezelLpZapisu.InnerText = lp_zapisu.ToString();
                                        xmlWezelZapisKB.AppendChild(xmlWezelLpZapisu);

                                        XmlElement xmlWezelTypZapisu = dokumentXML.CreateElement("TYP");
                                        // TYP is passed through from the payment row, while the
                                        // traditional version derives it from DORID and the method
                                        // name.
                                        xmlWezelTypZapisu.InnerText = DaneFK.Tables[6].Rows[nPlat]["Typ"].ToString();
                                        xmlWezelZapisKB.AppendChild(xmlWezelTypZapisu);

                                        XmlElement xmlWezelKwotaZapisu = dokumentXML.CreateElement("KWOTA");
                                        // KWOTA and KWOTA_PLN both take the payment's Kwota, and
                                        // the currency fields stay empty.
                                        xmlWezelKwotaZapisu.InnerText = DaneFK.Tables[6].Rows[nPlat]["Kwota"].ToString().Replace(",", ".");
                                        xmlWezelZapisKB.AppendChild(xmlWezelKwotaZapisu);

                                        XmlElement xmlWezelWalutaZapisu = dokumentXML.CreateElement("WALUTA");
                                        xmlWezelZapisKB.AppendChild(xmlWezelWalutaZapisu);

                                        XmlCDataSection CDataSekcjaWalutaZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                        xmlWezelWalutaZapisu.AppendChild(CDataSekcjaWalutaZapisu);

                                        XmlElement xmlWezelWalutaDokZapisu = dokumentXML.CreateElement("WALUTA_DOK");
                                        xmlWezelZapisKB.AppendChild(xmlWezelWalutaDokZapisu);

                                        XmlCDataSection CDataSekcjaWalutaDokZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                        xmlWezelWalutaDokZapisu.AppendChild(CDataSekcjaWalutaDokZapisu);

                                        //<KURS_WALUTY>NBP</KURS_WALUTY>
                                        XmlElement xmlWezelKursWalutyZapisu = dokumentXML.CreateElement("KURS_WALUTY");
                                        xmlWezelKursWalutyZapisu.InnerText = "NBP";
                                        xmlWezelZapisKB.AppendChild(xmlWezelKursWalutyZapisu);

                                        //<NOTOWANIE_WALUTY_ILE>1</NOTOWANIE_WALUTY_ILE>
                                        XmlElement xmlWezelNotowanieWalutyIleZapisu = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ILE");
                                        xmlWezelNotowanieWalutyIleZapisu.InnerText = "1";
                                        xmlWezelZapisKB.AppendChild(xmlWezelNotowanieWalutyIleZapisu);

                                        //<NOTOWANIE_WALUTY_ZA_ILE>1</NOTOWANIE_WALUTY_ZA_ILE>
                                        XmlElement xmlWezelNotowanieWalutyZaIleZapisu = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ZA_ILE");
                                        xmlWezelNotowanieWalutyZaIleZapisu.InnerText = "1";
                                        xmlWezelZapisKB.AppendChild(xmlWezelNotowanieWalutyZaIleZapisu);

                                        //<DATA_KURSU>2010-06-28</DATA_KURSU>
                                        string stDataKursu = Convert.ToDateTime(DaneFK.Tables[6].Rows[nPlat]["DataDokumentu"]).ToString("yyyy-MM-dd");
                                        XmlElement xmlWezelDataKursuZapisu = dokumentXML.CreateElement("DATA_KURSU");
                                        xmlWezelDataKursuZapisu.InnerText = stDataKursu;
                                        xmlWezelZapisKB.AppendChild(xmlWezelDataKursuZapisu);

                                        //<KWOTA_PLN>300.00</KWOTA_PLN>
                                        XmlElement xmlWezelKwotaPlnZapisu = dokumentXML.CreateElement("KWOTA_PLN");
                                        xmlWezelKwotaPlnZapisu.InnerText = DaneFK.Tables[6].Rows[nPlat]["Kwota"].ToString().Replace(",", ".");
                                        xmlWezelZapisKB.AppendChild(xmlWezelKwotaPlnZapisu);

                                        //<KIERUNEK>przychód</KIERUNEK>
                                        XmlElement xmlWezelKierunekZapisu = dokumentXML.CreateElement("KIERUNEK");
                                        xmlWezelKierunekZapisu.InnerText = DaneFK.Tables[6].Rows[nPlat]["Kierunek"].ToString();
                                        xmlWezelZapisKB.AppendChild(xmlWezelKierunekZapisu);

                                        //<PODLEGA_ROZLICZENIU>Tak</PODLEGA_ROZLICZENIU>
                                        XmlElement xmlWezelPodlegaRozliczeniuZapisu = dokumentXML.CreateElement("PODLEGA_ROZLICZENIU");
                                        // Every entry is marked for settlement, so ROZLICZENIA can
                                        // link it to its invoice payment.
                                        xmlWezelPodlegaRozliczeniuZapisu.InnerText = "Tak";
                                        xmlWezelZapisKB.AppendChild(xmlWezelPodlegaRozliczeniuZapisu);

                                        //<TYP_PODMIOTU>kontrahent</TYP_PODMIOTU>
                                        XmlElement xmlWezelTypPodmiotuZapisu = dokumentXML.CreateElement("TYP_PODMIOTU");
                                        xmlWezelTypPodmiotuZapisu.InnerText = "kontrahent";
                                        xmlWezelZapisKB.AppendChild(xmlWezelTypPodmiotuZapisu);

                                        //<JEST_WYNAGRODZENIEM>Nie</JEST_WYNAGRODZENIEM>
                                        XmlElement xmlWezelJestWynagrodzeniemZapisu = dokumentXML.CreateElement("JEST_WYNAGRODZENIEM");
                                        xmlWezelJestWynagrodzeniemZapisu.InnerText = "Nie";
                                        xmlWezelZapisKB.AppendChild(xmlWezelJestWynagrodzeniemZapisu);

                                        //<PODMIOT>Skrot01</PODMIOT>

                                        // The contractor block is added only when the payment's
                                        // document exists in table 4.
                                        if (wierszePlatnosci.Length > 0)
                                        {
                                            XmlElement xmlWezelPodmiotZapisu = dokumentXML.CreateElement("PODMIOT");
                                            // With KONID 0 on the payment's document, PODMIOT
                                            // becomes "!NIEOKREŚLONY!".
                                            xmlWezelPodmiotZapisu.InnerText = Convert.ToInt32(wierszePlatnosci[0]["KONID"]) == 0 ? "!NIEOKREŚLONY!" : wierszePlatnosci[0]["KONSkrot"].ToString();
                                            xmlWezelZapisKB.AppendChild(xmlWezelPodmiotZapisu);

                                            //<PODMIOT_NIP>aaa</PODMIOT_NIP>
                                            XmlElement xmlWezelPodmiotNipZapisu = dokumentXML.CreateElement("PODMIOT_NIP");
                                            xmlWezelPodmiotNipZapisu.InnerText = wierszePlatnosci[0]["KONNIP"].ToString().Trim();
                                            xmlWezelZapisKB.AppendChild(xmlWezelPodmiotNipZapisu);

                                            //<NAZWA1>mmm</NAZWA1>
                                            XmlElement xmlWezelNazwa1PodmiotZapisu = dokumentXML.CreateElement("NAZWA1");
                                            xmlWezelNazwa1PodmiotZapisu.InnerText = wierszePlatnosci[0]["KONNazwa1"].ToString().Trim();
                                            xmlWezelZapisKB.AppendChild(xmlWezelNazwa1PodmiotZapisu);

                                            //<NAZWA2>aaa</NAZWA2>
                                            XmlElement xmlWezelNazwa2PodmiotZapisu = dokumentXML.CreateElement("NAZWA2");
                                            xmlWezelNazwa2PodmiotZapisu.InnerText = wierszePlatnosci[0]["KONNazwa2"].ToString().Trim();
                                            xmlWezelZapisKB.AppendChild(xmlWezelNazwa2PodmiotZapisu);

                                            //<ULICA>mmm</ULICA>
                                            XmlElement xmlWezelUlicaPodmiotuZapisu = dokumentXML.CreateElement("ULICA");
                                            xmlWezelUlicaPodmiotuZapisu.InnerText = wierszePlatnosci[0]["KONUlica"].ToString().Trim();
                                            xmlWezelZapisKB.AppendChild(xmlWezelUlicaPodmiotuZapisu);

                                            //<NR_DOMU>bbb</NR_DOMU>
                                            XmlElement xmlWezelNrDomuPodmiotuZapisu = dokumentXML.CreateElement("NR_DOMU");
                                            xmlWezelNrDomuPodmiotuZapisu.InnerText = string.Empty;
                                            xmlWezelZapisKB.AppendChild(xmlWezelNrDomuPodmiotuZapisu);

                                            //<NR_LOKALU>ccc</NR_LOKALU>
                                            XmlElement xmlWezelNrLokaluPodmiotuZapisu = dokumentXML.CreateElement("NR_LOKALU");
                                            xmlWezelNrLokaluPodmiotuZapisu.InnerText = string.Empty;
                                            xmlWezelZapisKB.AppendChild(xmlWezelNrLokaluPodmiotuZapisu);

                                            //<MIASTO>mmm</MIASTO>
                                            XmlElement xmlWezelMiastoPodmiotuZapisu = dokumentXML.CreateElement("MIASTO");
                                            xmlWezelMiastoPodmiotuZapisu.InnerText = wierszePlatnosci[0]["KONMiasto"].ToString().Trim();
                                            xmlWezelZapisKB.AppendChild(xmlWezelMiastoPodmiotuZapisu);

                                            //<KOD_POCZTOWY>44-212</KOD_POCZTOWY>
                                            XmlElement xmlWezelKodPodmiotuZapisu = dokumentXML.CreateElement("KOD_POCZTOWY");
                                            xmlWezelKodPodmiotuZapisu.InnerText = wierszePlatnosci[0]["KONKodPocztowy"].ToString().Trim();
                                            xmlWezelZapisKB.AppendChild(xmlWezelKodPodmiotuZapisu);

                                            //<POCZTA>mmm</POCZTA>
                                            XmlElement xmlWezelPocztaPodmiotuZapisu = dokumentXML.CreateElement("POCZTA");
                                            xmlWezelPocztaPodmiotuZapisu.InnerText = wierszePlatnosci[0]["KONMiasto"].ToString().Trim();
                                            xmlWezelZapisKB.AppendChild(xmlWezelPocztaPodmiotuZapisu);

                                            //<DODATKOWE />
                                            XmlElement xmlWezelDodatkowePodmiotuZapisu = dokumentXML.CreateElement("DODATKOWE");
                                            // The bank, card, category, description and account
                                            // fields are written as empty CDATA elements.
                                            xmlWezelZapisKB.AppendChild(xmlWezelDodatkowePodmiotuZapisu);

                                            XmlCDataSection CDataSekcjaDodatkowePodmiotuZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                            xmlWezelDodatkowePodmiotuZapisu.AppendChild(CDataSekcjaDodatkowePodmiotuZapisu);


                                            //<BANK_NR />
                                            XmlElement xmlWezelBankNrZapisu = dokumentXML.CreateElement("BANK_NR");
                                            xmlWezelZapisKB.AppendChild(xmlWezelBankNrZapisu);

                                            XmlCDataSection CDataSekcjaBankNrZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                            xmlWezelBankNrZapisu.AppendChild(CDataSekcjaBankNrZapisu);

                                            //<BANK_ID />
                                            XmlElement xmlWezelBankIdPodmiotuZapisu = dokumentXML.CreateElement("BANK_ID");
                                            xmlWezelZapisKB.AppendChild(xmlWezelBankIdPodmiotuZapisu);

                                            XmlCDataSection CDataSekcjaBankIdPodmiotuZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                            xmlWezelBankIdPodmiotuZapisu.AppendChild(CDataSekcjaBankIdPodmiotuZapisu);

                                            //<NR_RACHUNKU />
                                            XmlElement xmlWezelNrRachunkuZapisu = dokumentXML.CreateElement("NR_RACHUNKU");
                                            xmlWezelZapisKB.AppendChild(xmlWezelNrRachunkuZapisu);

                                            XmlCDataSection CDataSekcjaNrRachunkuZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                            xmlWezelNrRachunkuZapisu.AppendChild(CDataSekcjaNrRachunkuZapisu);

                                            //<IBAN>Nie</IBAN>
                                            XmlElement xmlWezelIbanZapisu = dokumentXML.CreateElement("IBAN");
                                            xmlWezelIbanZapisu.InnerText = "Nie";
                                            xmlWezelZapisKB.AppendChild(xmlWezelIbanZapisu);

                                            //<KARTA_KR />
                                            XmlElement xmlWezelKartaKrZapisu = dokumentXML.CreateElement("KARTA_KR");
                                            xmlWezelZapisKB.AppendChild(xmlWezelKartaKrZapisu);

                                            XmlCDataSection CDataSekcjaKartaKrZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                            xmlWezelKartaKrZapisu.AppendChild(CDataSekcjaKartaKrZapisu);

                                            //<KARTA_KR_NUMER />
                                            XmlElement xmlWezelKartaKrNumerZapisu = dokumentXML.CreateElement("KARTA_KR_NUMER");
                                            xmlWezelZapisKB.AppendChild(xmlWezelKartaKrNumerZapisu);

                                            XmlCDataSection CDataSekcjaKartaKrNumerZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                            xmlWezelKartaKrNumerZapisu.AppendChild(CDataSekcjaKartaKrNumerZapisu);

                                            //<KATEGORIA />
                                            XmlElement xmlWezelKategoriaZapisu = dokumentXML.CreateElement("KATEGORIA");
                                            xmlWezelZapisKB.AppendChild(xmlWezelKategoriaZapisu);

                                            XmlCDataSection CDataSekcjaKategoriaZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                            xmlWezelKategoriaZapisu.AppendChild(CDataSekcjaKategoriaZapisu);

                                            //<KATEGORIA_ID />
                                            XmlElement xmlWezelKategoriaIdZapisu = dokumentXML.CreateElement("KATEGORIA_ID");
                                            xmlWezelZapisKB.AppendChild(xmlWezelKategoriaIdZapisu);

                                            XmlCDataSection CDataSekcjaKategoriaIdZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                            xmlWezelKategoriaIdZapisu.AppendChild(CDataSekcjaKategoriaIdZapisu);

                                            //<OPIS />
                                            XmlElement xmlWezelOpisZapisu = dokumentXML.CreateElement("OPIS");
                                            xmlWezelZapisKB.AppendChild(xmlWezelOpisZapisu);

                                            XmlCDataSection CDataSekcjaOpisZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                            xmlWezelOpisZapisu.AppendChild(CDataSekcjaOpisZapisu);

                                            //<KONTO />
                                            XmlElement xmlWezelKontoZapisu = dokumentXML.CreateElement("KONTO");
                                            xmlWezelZapisKB.AppendChild(xmlWezelKontoZapisu);

                                            XmlCDataSection CDataSekcjaKontoZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                            xmlWezelKontoZapisu.AppendChild(CDataSekcjaKontoZapisu);
                                        }
                                    }
                                }

                            }

                        }
                    }

                    #region Faworyzowanie faktur przed innymi dokumentami
                    // ROZLICZENIA is appended to ROOT right after RAPORTY_KB, so it follows the
                    // reports in the file.
                    XmlElement xmlWezelRozliczenia = dokumentXML.CreateElement("ROZLICZENIA");
                    wezelKorzeniaXML.AppendChild(xmlWezelRozliczenia);

                    XmlElement xmlWezelRozliczeniaWersja = dokumentXML.CreateElement("WERSJA");
                    xmlWezelRozliczeniaWersja.InnerText = "2.00";
                    xmlWezelRozliczenia.AppendChild(xmlWezelRozliczeniaWersja);

                    XmlElement xmlWezelRozliczeniaBazaZrdId = dokumentXML.CreateElement("BAZA_ZRD_ID");
                    xmlWezelRozliczeniaBazaZrdId.InnerText = "ZALTAREN";
                    xmlWezelRozliczenia.AppendChild(xmlWezelRozliczeniaBazaZrdId);

                    XmlElement xmlWezelRozliczeniaBazaDocId = dokumentXML.CreateElement("BAZA_DOC_ID");
                    xmlWezelRozliczeniaBazaDocId.InnerText = strDodatkowyParametr;
                    xmlWezelRozliczenia.AppendChild(xmlWezelRozliczeniaBazaDocId);

                    // Each cash payment belonging to a sales document is settled against the entry
                    // with "P" on the left and "K" on the right. The rest of the id is the same.
                    for (int nPlat = 0; nPlat < DaneFK.Tables[6].Rows.Count; nPlat++)
                    {
                        // Only FPTID 1 payments are settled. Unlike the report loop, cash point
                        // and date are not checked here.
                        if (Convert.ToInt32(DaneFK.Tables[6].Rows[nPlat]["FPTID"]) == 1)
                        {
                            DataRow[] wierszePlatnosci = DaneFK.Tables[4].Select("UnikalnyIdentyfikator=" + DaneFK.Tables[6].Rows[nPlat]["UnikalnyIdentyfikator"].ToString());

                            if (wierszePlatnosci.Length > 0)
                            {
                                // Only the first header row with this id is used for the invoice
                                // number, date, contractor and cash point account.
                                DataRow wierszIdentyfikatorFaktury = wierszePlatnosci[0];

                                doreid = Convert.ToByte(wierszIdentyfikatorFaktury["DORID"]);

                                switch (doreid)
                                {
                                    case 21:
                                    case 201:
                                    case 203:
                                        break;
                                    default:
                                        // Inside the for loop, continue moves on to the next
                                        // payment.
                                        continue;
                                }

                                XmlElement xmlWezelRowRozliczenia = dokumentXML.CreateElement("ROZLICZENIE");
                                xmlWezelRozliczenia.AppendChild(xmlWezelRowRozliczenia);

                                XmlElement xmlWezelRowIdZrodlaRozliczenia = dokumentXML.CreateElement("ID_ZRODLA");
                                xmlWezelRowRozliczenia.AppendChild(xmlWezelRowIdZrodlaRozliczenia);

                                XmlCDataSection CDataSekcjaRowIdZrodlaRozliczenia = dokumentXML.CreateCDataSection(string.Empty);
                                xmlWezelRowIdZrodlaRozliczenia.AppendChild(CDataSekcjaRowIdZrodlaRozliczenia);

                                XmlElement xmlWezelNumerLewegoDokumentuRozliczenia = dokumentXML.CreateElement("NUMER_LEWEGO_DOKUMENTU");
                                // The left document is identified by the invoice's full number.
                                xmlWezelNumerLewegoDokumentuRozliczenia.InnerText = wierszIdentyfikatorFaktury["PelnyNrDokumentu"].ToString();
                                xmlWezelRowRozliczenia.AppendChild(xmlWezelNumerLewegoDokumentuRozliczenia);

                                // The right-hand number has to match NUMER_ZAPISU built above:
                                // direction/settling number/year/account.
                                string strKontoSSP = wierszIdentyfikatorFaktury["SSP_Konto"].ToString();
                                XmlElement xmlWezelNumerPrawegoDokumentuRozliczenia = dokumentXML.CreateElement("NUMER_PRAWEGO_DOKUMENTU");
                                xmlWezelNumerPrawegoDokumentuRozliczenia.InnerText = (DaneFK.Tables[6].Rows[nPlat]["Kierunek"].ToString() == "przychód" ? "KP" : "KW") + "/" +
                                          DaneFK.Tables[6].Rows[nPlat]["NrDokumentuRozliczajacego"].ToString() + "/" +
                                          Convert.ToDateTime(DaneFK.Tables[6].Rows[nPlat]["DataDokumentu"]).Year + "/" +
                                          strKontoSSP;
                                xmlWezelRowRozliczenia.AppendChild(xmlWezelNumerPrawegoDokumentuRozliczenia);

                                XmlElement xmlWezelDataDokumentuRozliczenia = dokumentXML.CreateElement("DATA_DOKUMENTU");
                                // The document date in year-month-day form, for example
                                // 2015-03-17.
                                xmlWezelDataDokumentuRozliczenia.InnerText = Convert.ToDateTime(wierszIdentyfikatorFaktury["DataDokumentu"]).ToString("yyyy-MM-dd");
                                xmlWezelRowRozliczenia.AppendChild(xmlWezelDataDokumentuRozliczenia);

                                XmlElement xmlWezelTypLewegoDokumentuRozliczenia = dokumentXML.CreateElement("TYP_LEWEGO_DOKUMENTU");
                                xmlWezelTypLewegoDokumentuRozliczenia.InnerText = "zdarzenie";
                                xmlWezelRowRozliczenia.AppendChild(xmlWezelTypLewegoDokumentuRozliczenia);

                                // The contractor is taken from the invoice before both ids are
                                // built, so the "P" and "K" ids share the same contractor part as
                                // in the report entry.
                                idKontrahenta = Convert.ToInt32(wierszIdentyfikatorFaktury["KONID"]);

                                XmlElement xmlWezelRowidLewegoRozliczenia = dokumentXML.CreateElement("ROWID_LEWEGO");
                                // Example without GUIDs: invoice 1234, contractor 56, method 3
                                // gives "123456P3", the same string as ID_ZRODLA_PLAT in the sales
                                // register.
                                xmlWezelRowidLewegoRozliczenia.InnerText = (bGuid ? m_guid(Convert.ToInt64(wierszIdentyfikatorFaktury["UnikalnyIdentyfikator"])) : wierszIdentyfikatorFaktury["UnikalnyIdentyfikator"].ToString().Trim()) + (idKontrahenta.ToString().Trim() + "P" + DaneFK.Tables[6].Rows[nPlat]["FPLID"].ToString().Trim());
                                xmlWezelRowRozliczenia.AppendChild(xmlWezelRowidLewegoRozliczenia);

                                XmlElement xmlWezelTypPrawegoDokumentuRozliczenia = dokumentXML.CreateElement("TYP_PRAWEGO_DOKUMENTU");
                                xmlWezelTypPrawegoDokumentuRozliczenia.InnerText = "zapis";
                                xmlWezelRowRozliczenia.AppendChild(xmlWezelTypPrawegoDokumentuRozliczenia);

                                // ROWID_PRAWEGO = Unikalny Identyfikator + ID kontrahenta + K + Id płatności
                                XmlElement xmlWezelROWidPrawegoRozliczenia = dokumentXML.CreateElement("ROWID_PRAWEGO");
                                xmlWezelROWidPrawegoRozliczenia.InnerText = (bGuid ? m_guid(Convert.ToInt64(DaneFK.Tables[6].Rows[nPlat]["UnikalnyIdentyfikator"])) : DaneFK.Tables[6].Rows[nPlat]["UnikalnyIdentyfikator"].ToString().Trim()) + (idKontrahenta.ToString().Trim() + "K" + DaneFK.Tables[6].Rows[nPlat]["FPLID"].ToString().Trim());
                                xmlWezelRowRozliczenia.AppendChild(xmlWezelROWidPrawegoRozliczenia);

                                XmlElement xmlWezelKwotaRozliczenia = dokumentXML.CreateElement("KWOTA");
                                // The settled amount is the payment's Kwota, with the comma
                                // changed to a dot.
                                xmlWezelKwotaRozliczenia.InnerText = DaneFK.Tables[6].Rows[nPlat]["Kwota"].ToString().Replace(",", ".");
                                xmlWezelRowRozliczenia.AppendChild(xmlWezelKwotaRozliczenia);
                            }
                        }
                    }
                    #endregion Faworyzowanie faktur przed innymi dokumentami
                }
            }
            else
            #endregion Raporty Kasowe - wersja na płatności

            #region Raporty Kasowe - wersja tradycyjna
            if (Narzedzia.Parametry.TSFID >= 36)
            {
                // Runs only when table 4 has settlement rows with a non-zero amount (DOTID 3 or
                // 4).
                if (czyEksportowacRozliczenia)
                {
                    // This section is reached only when the payment-based test failed, because it
                    // is the else branch of that test. It then needs TSFID 36 or higher and at
                    // least one settlement row.
                    XmlElement xmlWezelRaportyKB = dokumentXML.CreateElement("RAPORTY_KB"); // Raporty_KB
                    wezelKorzeniaXML.AppendChild(xmlWezelRaportyKB);

                    XmlElement xmlWezelRaportyKBWersja = dokumentXML.CreateElement("WERSJA"); //  Wersja
                    xmlWezelRaportyKBWersja.InnerText = "2.00"; // 2.00
                    xmlWezelRaportyKB.AppendChild(xmlWezelRaportyKBWersja);

                    XmlElement xmlWezelRaportyKBBazaZrdId = dokumentXML.CreateElement("BAZA_ZRD_ID"); // Baza_zrd_id
                    xmlWezelRaportyKBBazaZrdId.InnerText = "ZALTAREN";
                    xmlWezelRaportyKB.AppendChild(xmlWezelRaportyKBBazaZrdId);

                    XmlElement xmlWezelRaportyKBBazaDocId = dokumentXML.CreateElement("BAZA_DOC_ID"); // Baza_doc_id
                    xmlWezelRaportyKBBazaDocId.InnerText = strDodatkowyParametr;
                    xmlWezelRaportyKB.AppendChild(xmlWezelRaportyKBBazaDocId);

                    // The record_ variables hold the key of the last report opened. They start at
                    // zero or empty, so the year test makes the first row always open a report.
                    int biezacy_Miesiac = 0;
                    int biezacy_Dzien = 0;
                    byte biezacy_FPLID = 0;
                    byte record_FPLID = 0;
                    string biezacy_Rejestr = string.Empty;
                    string record_Rejestr = string.Empty;
                    int record_BIEZACY_MIESIAC = 0;
                    int record_BIEZACY_DZIEN = 0;
                    int record_BIEZACY_ROK = 0;
                    int biezaca_data = 0;

                    // The sort has to match the grouping key below, so that rows of one report
                    // come one after another and each report starts only once.
                    DataView widokDokumentow = DaneFK.Tables[4].DefaultView;
                    if (bNumeracjaDomyslnyFpl)
                    {
                        // Sorting by FPLID, then by date, keeps each payment method's rows
                        // together and in date order.
                        widokDokumentow.Sort = "FPLID , DataDokumentu";
                    }
                    else if (bNumeracjaDomyslnyRejestr)
                    {
                        widokDokumentow.Sort = "RejestrDocelowy , DataDokumentu";
                    }
                    else
                    {
                        // In the plain-suffix mode only the date is sorted, because every report
                        // uses the same account.
                        widokDokumentow.Sort = "DataDokumentu";
                    }
                    // The copy keeps its sort order, because DefaultView is also used by the
                    // unsorted scans of Rows.
                    DataTable tabelaPosortowana = widokDokumentow.ToTable();

                    decimal dkwota = 0;
                    string stNazwaPlatnosci = string.Empty;
                    // In the plain mode the suffix text stays as the account for every report.
                    string record_Konto = stSufix;

                    // Only the sorted copy drives report creation. The entries themselves are
                    // gathered from the unsorted table below.
                    foreach (DataRow wiersz in tabelaPosortowana.Rows)
                    {
                        doreid = Convert.ToByte(wiersz["DORID"]);

                        // Only cash documents (DORID 101, 102, 111, 112) go into the traditional
                        // reports.
                        if (doreid != 101 && doreid != 102 && doreid != 111 && doreid != 112)
                        {
                            // Rows that are not cash documents never open a report and never
                            // change the stored key.
                            continue;
                        }

                        DateTime dataDokumentu = Convert.ToDateTime(wiersz["DataDokumentu"]);
                        // Day of year, month and day are all taken. Which of them decides depends
                        // on the per-day switch.
                        biezaca_data = dataDokumentu.DayOfYear;
                        biezacy_Miesiac = dataDokumentu.Month;
                        biezacy_Dzien = dataDokumentu.Day;
                        biezacy_FPLID = Convert.ToByte(wiersz["FPLID"]);
                        biezacy_Rejestr = wiersz["RejestrDocelowy"].ToString().Trim();

                        // A new day counts only when per-day reports are on. Comparing day of
                        // month alone, days 5 of January and 5 of February look equal, but the
                        // month check catches that case. A change of year always starts a new
                        // report.
                        bool bNowyDzien = ((biezacy_Dzien != record_BIEZACY_DZIEN) && bRaportyWgDni) || dataDokumentu.Year != record_BIEZACY_ROK;
                        bool bNowyRaport;
                        if (bNumeracjaDomyslnyFpl)
                        {
                            // Example with FPLID grouping and monthly reports: rows (FPLID 1,
                            // 2015-03-02), (1, 2015-03-20) and (2, 2015-03-05) open two reports,
                            // one for method 1 in March and one for method 2.
                            bNowyRaport = biezacy_FPLID != record_FPLID || biezacy_Miesiac != record_BIEZACY_MIESIAC || bNowyDzien;
                        }
                        else if (bNumeracjaDomyslnyRejestr)
                        {
                            bNowyRaport = biezacy_Rejestr != record_Rejestr || biezacy_Miesiac != record_BIEZACY_MIESIAC || bNowyDzien;
                        }
                        else
                        {
                            // In the plain-suffix mode only the month, the day switch and the year
                            // can start a new report.
                            bNowyRaport = biezacy_Miesiac != record_BIEZACY_MIESIAC || bNowyDzien;
                        }

                        if (bNowyRaport)
                        {
                            // The name is trimmed before being cut. For example, "Gotówka" becomes
                            // "Gotów".
                            stNazwaPlatnosci = wiersz["FPLNazwa"].ToString().Trim();
                            // The payment name is cut to 5 characters to form the account part of
                            // the numbers.
                            if (stNazwaPlatnosci.Length > 5)
                            {
                                stNazwaPlatnosci = stNazwaPlatnosci.Substring(0, 5);
                            }

                            if (bNumeracjaDomyslnyFpl)
                            {
                                // In the plain-suffix mode neither branch runs, so record_Konto
                                // keeps the suffix text set before the loop.
                                record_Konto = stNazwaPlatnosci;
                            }
                            else if (bNumeracjaDomyslnyRejestr)
                            {
                                record_Konto = biezacy_Rejestr;
                            }

                            XmlElement xmlWezelRaportKB = dokumentXML.CreateElement("RAPORT_KB");
                            xmlWezelRaportyKB.AppendChild(xmlWezelRaportKB);

                            XmlElement xmlWezelIDZrodla = dokumentXML.CreateElement("ID_ZRODLA");
                            xmlWezelRaportKB.AppendChild(xmlWezelIDZrodla);

                            XmlCDataSection CDataSekcjaIDZrodla = dokumentXML.CreateCDataSection(string.Empty);
                            xmlWezelIDZrodla.AppendChild(CDataSekcjaIDZrodla);

                            XmlElement xmlWezelRachunek = dokumentXML.CreateElement("RACHUNEK");
                            // RACHUNEK is the account chosen for this report: the cut method name,
                            // the register, or the suffix text.
                            xmlWezelRachunek.InnerText = record_Konto;
                            xmlWezelRaportKB.AppendChild(xmlWezelRachunek);

                            XmlElement xmlWezelRachunekId = dokumentXML.CreateElement("RACHUNEK_ID");
                            xmlWezelRaportKB.AppendChild(xmlWezelRachunekId);

                            XmlCDataSection CDataSekcjaRachunekId = dokumentXML.CreateCDataSection(string.Empty);
                            xmlWezelRachunekId.AppendChild(CDataSekcjaRachunekId);

                            // In per-day mode the opening date is the document date itself,
                            // including any time part, formatted to the day.
                            DateTime dataOtwarcia = Convert.ToDateTime(wiersz["DataDokumentu"]);
                            if (!bRaportyWgDni)
                            {
                                // Monthly reports run from the 1st to the last day of the month.
                                // Example: 2015-02-17 gives 2015-02-01 to 2015-02-28.
                                dataOtwarcia = new DateTime(dataOtwarcia.Year, dataOtwarcia.Month, 1);
                            }
                            DateTime dataZamkniecia;
                            if (!bRaportyWgDni)
                            {
                                dataZamkniecia = dataOtwarcia.AddMonths(1).AddDays(-1);
                            }
                            else
                            {
                                dataZamkniecia = dataOtwarcia;
                            }

                            XmlElement xmlWezelDataOtwarcia = dokumentXML.CreateElement("DATA_OTWARCIA");
                            xmlWezelDataOtwarcia.InnerText = dataOtwarcia.ToString("yyyy-MM-dd");
                            xmlWezelRaportKB.AppendChild(xmlWezelDataOtwarcia);

                            XmlElement xmlWezelDataZamkniecia = dokumentXML.CreateElement("DATA_ZAMKNIECIA");
                            xmlWezelDataZamkniecia.InnerText = dataZamkniecia.ToString("yyyy-MM-dd");
                            xmlWezelRaportKB.AppendChild(xmlWezelDataZamkniecia);

                            XmlElement xmlWezelSymbolDok = dokumentXML.CreateElement("SYMBOL_DOKUMENTU");
                            xmlWezelSymbolDok.InnerText = stPrefix;
                            xmlWezelRaportKB.AppendChild(xmlWezelSymbolDok);

                            XmlElement xmlWezelSymbolDokumentuId = dokumentXML.CreateElement("SYMBOL_DOKUMENTU_ID");
                            xmlWezelRaportKB.AppendChild(xmlWezelSymbolDokumentuId);

                            XmlCDataSection CDataSekcjaSymbolDokumentuId = dokumentXML.CreateCDataSection(string.Empty);
                            xmlWezelSymbolDokumentuId.AppendChild(CDataSekcjaSymbolDokumentuId);

                            XmlElement xmlWezelNumer = dokumentXML.CreateElement("NUMER");
                            // Example with monthly reports, prefix RKB, March 2015 and account
                            // "Gotów" gives "RKB/3/2015/Gotów". The month is not zero-padded here.
                            // In per-day mode the middle part is the day of year.
                            xmlWezelNumer.InnerText = stPrefix + "/" +
                                (bRaportyWgDni ? biezaca_data : biezacy_Miesiac) + "/" +
                                dataOtwarcia.Year + "/" +
                                record_Konto;
                            xmlWezelRaportKB.AppendChild(xmlWezelNumer);

                            XmlElement xmlWezelNumeratorNumerNr = dokumentXML.CreateElement("NUMERATOR_NUMER_NR");
                            xmlWezelNumeratorNumerNr.InnerText = (bRaportyWgDni ? biezaca_data : biezacy_Miesiac).ToString();
                            xmlWezelRaportKB.AppendChild(xmlWezelNumeratorNumerNr);

                            XmlElement xmlWezelNumerObcy = dokumentXML.CreateElement("NUMER_OBCY");
                            xmlWezelRaportKB.AppendChild(xmlWezelNumerObcy);

                            XmlCDataSection CDataSekcjaNumerObcy = dokumentXML.CreateCDataSection(string.Empty);
                            xmlWezelNumerObcy.AppendChild(CDataSekcjaNumerObcy);


                            //Płatności
                            XmlElement xmlWezelZapisyKB = dokumentXML.CreateElement("ZAPISY_KB");
                            xmlWezelRaportKB.AppendChild(xmlWezelZapisyKB);

                            // LP restarts at 1 for every report.
                            int lp_zapisu = 0;

                            string stTypZapisu = string.Empty;

                            // Scans the unsorted table and uses the same filters as the grouping,
                            // so each report collects all rows with its key.
                            foreach (DataRow wierszZapisu in DaneFK.Tables[4].Rows)
                            {
                                // The same DORID test as the grouping loop, so only cash documents
                                // become entries.
                                doreid = Convert.ToByte(wierszZapisu["DORID"]);

                                if (doreid != 101 && doreid != 102 && doreid != 111 && doreid != 112)
                                {
                                    continue;
                                }

                                // In the plain-suffix mode neither the FPLID test nor the register
                                // test applies, so every cash row of the period goes into the one
                                // report.
                                if (bNumeracjaDomyslnyFpl && Convert.ToByte(wierszZapisu["FPLID"]) != biezacy_FPLID)
                                {
                                    continue;
                                }

                                if (bNumeracjaDomyslnyRejestr && wierszZapisu["RejestrDocelowy"].ToString().Trim() != biezacy_Rejestr)
                                {
                                    continue;
                                }

                                DateTime dataZapisu = Convert.ToDateTime(wierszZapisu["DataDokumentu"]);
                                // The year is compared together with the month, or with the day
                                // of year in per-day mode.
                                if (dataZapisu.Year != dataOtwarcia.Year || (bRaportyWgDni ? dataZapisu.DayOfYear != biezaca_data : dataZapisu.Month != biezacy_Miesiac))
                                {
                                    continue;
                                }

                                lp_zapisu++;

                                XmlElement xmlWezelZapisKB = dokumentXML.CreateElement("ZAPIS_KB");
                                xmlWezelZapisyKB.AppendChild(xmlWezelZapisKB);

                                idKontrahenta = Convert.ToInt32(wiersz["KONID"]);

                                XmlElement xmlWezelIdZrodlaZapisu = dokumentXML.CreateElement("ID_ZRODLA_ZAPISU"); // Id_zrodla_zapisu
                                // The entry id is the cash document's own id, with no contractor
                                // or method suffix.
                                xmlWezelIdZrodlaZapisu.InnerText = (bGuid ? m_guid(Convert.ToInt64(wierszZapisu["UnikalnyIdentyfikator"])) : wierszZapisu["UnikalnyIdentyfikator"].ToString().Trim());
                                xmlWezelZapisKB.AppendChild(xmlWezelIdZrodlaZapisu);

                                dkwota = Convert.ToDecimal(wierszZapisu["Kwota"]);

                                XmlElement xmlWezelSymbolZapisu = dokumentXML.CreateElement("SYMBOL_DOKUMENTU_ZAPISU");
                                // A positive amount is a receipt (KP). Zero or a negative amount
                                // is a payout (KW), and the amount is written as an absolute
                                // value.
                                xmlWezelSymbolZapisu.InnerText = dkwota > 0 ? "KP" : "KW";
                                xmlWezelZapisKB.AppendChild(xmlWezelSymbolZapisu);

                                XmlElement xmlWezelSymbolZapisuId = dokumentXML.CreateElement("SYMBOL_DOKUMENTU_ZAPISU_ID");
                                xmlWezelZapisKB.AppendChild(xmlWezelSymbolZapisuId);

                                XmlCDataSection CDataSekcjaSymbolZapisuId = dokumentXML.CreateCDataSection(string.Empty);
                                xmlWezelSymbolZapisuId.AppendChild(CDataSekcjaSymbolZapisuId);

                                string stDataDokumentu = dataZapisu.ToString("yyyy-MM-dd");

                                XmlElement xmlWezelDataDok = dokumentXML.CreateElement("DATA_DOK");
                                xmlWezelDataDok.InnerText = stDataDokumentu;
                                xmlWezelZapisKB.AppendChild(xmlWezelDataDok);

                                XmlElement xmlWezelNumerZapisu = dokumentXML.CreateElement("NUMER_ZAPISU");
                                // Example: a positive amount, NrDokumentu 7, March 2015 and
                                // account "Gotów" give "KP/7/03/2015/Gotów". With bPomijacMiesiac
                                // on, the month and its slash are left out, giving
                                // "KP/7/2015/Gotów".
                                xmlWezelNumerZapisu.InnerText = (dkwota > 0 ? "KP" : "KW") + "/" +
                                    wierszZapisu["NrDokumentu"].ToString() + "/" +
                                    (bPomijacMiesiac ? "" : (biezacy_Miesiac > 9 ? biezacy_Miesiac.ToString() : "0" + biezacy_Miesiac.ToString()) + "/") +
                                    dataOtwarcia.Year + "/" +
                                    record_Konto;
                                xmlWezelZapisKB.AppendChild(xmlWezelNumerZapisu);

                                XmlElement xmlWezelNumeratorRejestr = dokumentXML.CreateElement("NUMERATOR_REJESTR");
                                xmlWezelNumeratorRejestr.InnerText = record_Konto;
                                xmlWezelZapisKB.AppendChild(xmlWezelNumeratorRejestr);

                                XmlElement xmlWezelNumeratorNumerNrZapisu = dokumentXML.CreateElement("NUMERATOR_NUMER_NR_ZAPISU");
                                // NUMERATOR_NUMER_NR_ZAPISU is the raw NrDokumentu, the same value
                                // as the second part of NUMER_ZAPISU.
                                xmlWezelNumeratorNumerNrZapisu.InnerText = wierszZapisu["NrDokumentu"].ToString();
                                xmlWezelZapisKB.AppendChild(xmlWezelNumeratorNumerNrZapisu);

                                XmlElement xmlWezelNumerObcyZapisu = dokumentXML.CreateElement("NUMER_OBCY_ZAPISU");
                                xmlWezelZapisKB.AppendChild(xmlWezelNumerObcyZapisu);

                                XmlCDataSection CDataSekcjaNumerObcyZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                xmlWezelNumerObcyZapisu.AppendChild(CDataSekcjaNumerObcyZapisu);

                                XmlElement xmlWezelLpZapisu = dokumentXML.CreateElement("LP");
                                xmlWezelLpZapisu.InnerText = lp_zapisu.ToString();
                                xmlWezelZapisKB.AppendChild(xmlWezelLpZapisu);

                                XmlElement xmlWezelTypZapisu = dokumentXML.CreateElement("TYP");
                                // DORIDs 111 and 112 are transfers. Otherwise a name containing
                                // "kart" means card and anything else means cash.
                                if (doreid == 111 || doreid == 112)
                                {
                                    stTypZapisu = "przelew";
                                }
                                else if (wierszZapisu["FPLNazwa"].ToString().Contains("kart"))
                                {
                                    stTypZapisu = "karta";
                                }
                                else
                                {
                                    stTypZapisu = "gotówka";
                                }
                                xmlWezelTypZapisu.InnerText = stTypZapisu;
                                xmlWezelZapisKB.AppendChild(xmlWezelTypZapisu);

                                XmlElement xmlWezelKwotaZapisu = dokumentXML.CreateElement("KWOTA");
                                // Example: Kwota -45,50 is written as 45.50, with the direction
                                // set to rozchód below.
                                xmlWezelKwotaZapisu.InnerText = Math.Abs(dkwota).ToString().Replace(",", ".");
                                xmlWezelZapisKB.AppendChild(xmlWezelKwotaZapisu);

                                XmlElement xmlWezelWalutaZapisu = dokumentXML.CreateElement("WALUTA");
                                xmlWezelZapisKB.AppendChild(xmlWezelWalutaZapisu);

                                XmlCDataSection CDataSekcjaWalutaZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                xmlWezelWalutaZapisu.AppendChild(CDataSekcjaWalutaZapisu);

                                XmlElement xmlWezelWalutaDokZapisu = dokumentXML.CreateElement("WALUTA_DOK");
                                xmlWezelZapisKB.AppendChild(xmlWezelWalutaDokZapisu);

                                XmlCDataSection CDataSekcjaWalutaDokZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                xmlWezelWalutaDokZapisu.AppendChild(CDataSekcjaWalutaDokZapisu);

                                //<KURS_WALUTY>NBP</KURS_WALUTY>
                                XmlElement xmlWezelKursWalutyZapisu = dokumentXML.CreateElement("KURS_WALUTY");
                                xmlWezelKursWalutyZapisu.InnerText = "NBP";
                                xmlWezelZapisKB.AppendChild(xmlWezelKursWalutyZapisu);

                                //<NOTOWANIE_WALUTY_ILE>1</NOTOWANIE_WALUTY_ILE>
                                XmlElement xmlWezelNotowanieWalutyIleZapisu = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ILE");
                                xmlWezelNotowanieWalutyIleZapisu.InnerText = "1";
                                xmlWezelZapisKB.AppendChild(xmlWezelNotowanieWalutyIleZapisu);

                                //<NOTOWANIE_WALUTY_ZA_ILE>1</NOTOWANIE_WALUTY_ZA_ILE>
                                XmlElement xmlWezelNotowanieWalutyZaIleZapisu = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ZA_ILE");
                                xmlWezelNotowanieWalutyZaIleZapisu.InnerText = "1";
                                xmlWezelZapisKB.AppendChild(xmlWezelNotowanieWalutyZaIleZapisu);

                                //<DATA_KURSU>2010-06-28</DATA_KURSU>
                                string stDataKursu = dataZapisu.ToString("yyyy-MM-dd");
                                XmlElement xmlWezelDataKursuZapisu = dokumentXML.CreateElement("DATA_KURSU");
                                xmlWezelDataKursuZapisu.InnerText = stDataKursu;
                                xmlWezelZapisKB.AppendChild(xmlWezelDataKursuZapisu);

                                //<KWOTA_PLN>300.00</KWOTA_PLN>
                                XmlElement xmlWezelKwotaPlnZapisu = dokumentXML.CreateElement("KWOTA_PLN");
                                xmlWezelKwotaPlnZapisu.InnerText = Math.Abs(dkwota).ToString().Replace(",", ".");
                                xmlWezelZapisKB.AppendChild(xmlWezelKwotaPlnZapisu);

                                //<KIERUNEK>przychód</KIERUNEK>
                                XmlElement xmlWezelKierunekZapisu = dokumentXML.CreateElement("KIERUNEK");
                                // "przychód" only for a positive amount. Zero, like a negative
                                // amount, gives "rozchód".
                                xmlWezelKierunekZapisu.InnerText = dkwota > 0 ? "przychód" : "rozchód";
                                xmlWezelZapisKB.AppendChild(xmlWezelKierunekZapisu);

                                //<PODLEGA_ROZLICZENIU>Tak</PODLEGA_ROZLICZENIU>
                                XmlElement xmlWezelPodlegaRozliczeniuZapisu = dokumentXML.CreateElement("PODLEGA_ROZLICZENIU");
                                xmlWezelPodlegaRozliczeniuZapisu.InnerText = "Tak";
                                xmlWezelZapisKB.AppendChild(xmlWezelPodlegaRozliczeniuZapisu);

                                //<TYP_PODMIOTU>kontrahent</TYP_PODMIOTU>
                                XmlElement xmlWezelTypPodmiotuZapisu = dokumentXML.CreateElement("TYP_PODMIOTU");
                                xmlWezelTypPodmiotuZapisu.InnerText = "kontrahent";
                                xmlWezelZapisKB.AppendChild(xmlWezelTypPodmiotuZapisu);

                                //<JEST_WYNAGRODZENIEM>Nie</JEST_WYNAGRODZENIEM>
                                XmlElement xmlWezelJestWynagrodzeniemZapisu = dokumentXML.CreateElement("JEST_WYNAGRODZENIEM");
                                xmlWezelJestWynagrodzeniemZapisu.InnerText = "Nie";
                                xmlWezelZapisKB.AppendChild(xmlWezelJestWynagrodzeniemZapisu);

                                //<PODMIOT>Skrot01</PODMIOT>
                                XmlElement xmlWezelPodmiotZapisu = dokumentXML.CreateElement("PODMIOT");
                                // With KONID 0, PODMIOT becomes "!NIEOKREŚLONY!".
                                xmlWezelPodmiotZapisu.InnerText = Convert.ToInt32(wierszZapisu["KONID"]) == 0 ? "!NIEOKREŚLONY!" : wierszZapisu["KONSkrot"].ToString();
                                xmlWezelZapisKB.AppendChild(xmlWezelPodmiotZapisu);

                                //<PODMIOT_NIP>aaa</PODMIOT_NIP>
                                XmlElement xmlWezelPodmiotNipZapisu = dokumentXML.CreateElement("PODMIOT_NIP");
                                xmlWezelPodmiotNipZapisu.InnerText = wierszZapisu["KONNIP"].ToString().Trim();
                                xmlWezelZapisKB.AppendChild(xmlWezelPodmiotNipZapisu);

                                //<NAZWA1>mmm</NAZWA1>
                                XmlElement xmlWezelNazwa1PodmiotZapisu = dokumentXML.CreateElement("NAZWA1");
                                xmlWezelNazwa1PodmiotZapisu.InnerText = wierszZapisu["KONNazwa1"].ToString().Trim();
                                xmlWezelZapisKB.AppendChild(xmlWezelNazwa1PodmiotZapisu);

                                //<NAZWA2>aaa</NAZWA2>
                                XmlElement xmlWezelNazwa2PodmiotZapisu = dokumentXML.CreateElement("NAZWA2");
                                xmlWezelNazwa2PodmiotZapisu.InnerText = wierszZapisu["KONNazwa2"].ToString().Trim();
                                xmlWezelZapisKB.AppendChild(xmlWezelNazwa2PodmiotZapisu);

                                //<ULICA>mmm</ULICA>
                                XmlElement xmlWezelUlicaPodmiotuZapisu = dokumentXML.CreateElement("ULICA");
                                xmlWezelUlicaPodmiotuZapisu.InnerText = wierszZapisu["KONUlica"].ToString().Trim();
                                xmlWezelZapisKB.AppendChild(xmlWezelUlicaPodmiotuZapisu);

                                //<NR_DOMU>bbb</NR_DOMU>
                                XmlElement xmlWezelNrDomuPodmiotuZapisu = dokumentXML.CreateElement("NR_DOMU");
                                xmlWezelNrDomuPodmiotuZapisu.InnerText = string.Empty;
                                xmlWezelZapisKB.AppendChild(xmlWezelNrDomuPodmiotuZapisu);

                                //<NR_LOKALU>ccc</NR_LOKALU>
                                XmlElement xmlWezelNrLokaluPodmiotuZapisu = dokumentXML.CreateElement("NR_LOKALU");
                                xmlWezelNrLokaluPodmiotuZapisu.InnerText = string.Empty;
                                xmlWezelZapisKB.AppendChild(xmlWezelNrLokaluPodmiotuZapisu);

                                //<MIASTO>mmm</MIASTO>
                                XmlElement xmlWezelMiastoPodmiotuZapisu = dokumentXML.CreateElement("MIASTO");
                                xmlWezelMiastoPodmiotuZapisu.InnerText = wierszZapisu["KONMiasto"].ToString().Trim();
                                xmlWezelZapisKB.AppendChild(xmlWezelMiastoPodmiotuZapisu);

                                //<KOD_POCZTOWY>44-212</KOD_POCZTOWY>
                                XmlElement xmlWezelKodPodmiotuZapisu = dokumentXML.CreateElement("KOD_POCZTOWY");
                                xmlWezelKodPodmiotuZapisu.InnerText = wierszZapisu["KONKodPocztowy"].ToString().Trim();
                                xmlWezelZapisKB.AppendChild(xmlWezelKodPodmiotuZapisu);

                                //<POCZTA>mmm</POCZTA>
                                XmlElement xmlWezelPocztaPodmiotuZapisu = dokumentXML.CreateElement("POCZTA");
                                xmlWezelPocztaPodmiotuZapisu.InnerText = wierszZapisu["KONMiasto"].ToString().Trim();
                                xmlWezelZapisKB.AppendChild(xmlWezelPocztaPodmiotuZapisu);                                                

                                //<DODATKOWE />
                                XmlElement xmlWezelDodatkowePodmiotuZapisu = dokumentXML.CreateElement("DODATKOWE");
                                xmlWezelZapisKB.AppendChild(xmlWezelDodatkowePodmiotuZapisu);

                                XmlCDataSection CDataSekcjaDodatkowePodmiotuZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                xmlWezelDodatkowePodmiotuZapisu.AppendChild(CDataSekcjaDodatkowePodmiotuZapisu);


                                //<BANK_NR />
                                XmlElement xmlWezelBankNrZapisu = dokumentXML.CreateElement("BANK_NR");
                                xmlWezelZapisKB.AppendChild(xmlWezelBankNrZapisu);

                                XmlCDataSection CDataSekcjaBankNrZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                xmlWezelBankNrZapisu.AppendChild(CDataSekcjaBankNrZapisu);

                                //<BANK_ID />
                                XmlElement xmlWezelBankIdPodmiotuZapisu = dokumentXML.CreateElement("BANK_ID");
                                xmlWezelZapisKB.AppendChild(xmlWezelBankIdPodmiotuZapisu);

                                XmlCDataSection CDataSekcjaBankIdPodmiotuZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                xmlWezelBankIdPodmiotuZapisu.AppendChild(CDataSekcjaBankIdPodmiotuZapisu);

                                //<NR_RACHUNKU />
                                XmlElement xmlWezelNrRachunkuZapisu = dokumentXML.CreateElement("NR_RACHUNKU");
                                xmlWezelZapisKB.AppendChild(xmlWezelNrRachunkuZapisu);

                                XmlCDataSection CDataSekcjaNrRachunkuZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                xmlWezelNrRachunkuZapisu.AppendChild(CDataSekcjaNrRachunkuZapisu);

                                //<IBAN>Nie</IBAN>
                                XmlElement xmlWezelIbanZapisu = dokumentXML.CreateElement("IBAN");
                                xmlWezelIbanZapisu.InnerText = "Nie";
                                xmlWezelZapisKB.AppendChild(xmlWezelIbanZapisu);

                                //<KARTA_KR />
                                XmlElement xmlWezelKartaKrZapisu = dokumentXML.CreateElement("KARTA_KR");
                                xmlWezelZapisKB.AppendChild(xmlWezelKartaKrZapisu);

                                XmlCDataSection CDataSekcjaKartaKrZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                xmlWezelKartaKrZapisu.AppendChild(CDataSekcjaKartaKrZapisu);

                                //<KARTA_KR_NUMER />
                                XmlElement xmlWezelKartaKrNumerZapisu = dokumentXML.CreateElement("KARTA_KR_NUMER");
                                xmlWezelZapisKB.AppendChild(xmlWezelKartaKrNumerZapisu);

                                XmlCDataSection CDataSekcjaKartaKrNumerZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                xmlWezelKartaKrNumerZapisu.AppendChild(CDataSekcjaKartaKrNumerZapisu);

                                //<KATEGORIA />
                                XmlElement xmlWezelKategoriaZapisu = dokumentXML.CreateElement("KATEGORIA");
                                // The category element is added only when it has a value.
                                if (wierszZapisu["KategoriaGlowna"].ToString().Trim().Length > 0)
                                {
                                    // The emptiness test trims the value, but the written text is
                                    // untrimmed.
                                    xmlWezelKategoriaZapisu.InnerText = wierszZapisu["KategoriaGlowna"].ToString();
                                    xmlWezelZapisKB.AppendChild(xmlWezelKategoriaZapisu);
                                }                                            

                                //<KATEGORIA_ID />
                                XmlElement xmlWezelKategoriaIdZapisu = dokumentXML.CreateElement("KATEGORIA_ID");
                                xmlWezelZapisKB.AppendChild(xmlWezelKategoriaIdZapisu);

                                XmlCDataSection CDataSekcjaKategoriaIdZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                xmlWezelKategoriaIdZapisu.AppendChild(CDataSekcjaKategoriaIdZapisu);

                                //<OPIS />
                                XmlElement xmlWezelOpisZapisu = dokumentXML.CreateElement("OPIS");
                                // OPIS comes from the cash row here, while the payment-based
                                // version writes an empty CDATA element.
                                xmlWezelOpisZapisu.InnerText = wierszZapisu["Opis"].ToString();
                                xmlWezelZapisKB.AppendChild(xmlWezelOpisZapisu);

                                //<KONTO />
                                XmlElement xmlWezelKontoZapisu = dokumentXML.CreateElement("KONTO");
                                xmlWezelZapisKB.AppendChild(xmlWezelKontoZapisu);

                                XmlCDataSection CDataSekcjaKontoZapisu = dokumentXML.CreateCDataSection(string.Empty);
                                xmlWezelKontoZapisu.AppendChild(CDataSekcjaKontoZapisu);
                            }

                            // The key is saved after the entries are written, so the next sorted
                            // row is compared with this report's method, register, month, day and
                            // year.
                            record_FPLID = biezacy_FPLID;
                            record_BIEZACY_MIESIAC = biezacy_Miesiac;
                            record_Rejestr = biezacy_Rejestr;
                            record_BIEZACY_DZIEN = biezacy_Dzien;
                            record_BIEZACY_ROK = dataDokumentu.Year;
                        }
                    }

                    #region Faworyzowanie faktur przed innymi dokumentami
                    XmlElement xmlWezelRozliczenia = dokumentXML.CreateElement("ROZLICZENIA");
                    wezelKorzeniaXML.AppendChild(xmlWezelRozliczenia);

                    XmlElement xmlWezelRozliczeniaWersja = dokumentXML.CreateElement("WERSJA");
                    xmlWezelRozliczeniaWersja.InnerText = "2.00";
                    xmlWezelRozliczenia.AppendChild(xmlWezelRozliczeniaWersja);

                    XmlElement xmlWezelRozliczeniaBazaZrdId = dokumentXML.CreateElement("BAZA_ZRD_ID");
                    xmlWezelRozliczeniaBazaZrdId.InnerText = "ZALTAREN";
                    xmlWezelRozliczenia.AppendChild(xmlWezelRozliczeniaBazaZrdId);

                    XmlElement xmlWezelRozliczeniaBazaDocId = dokumentXML.CreateElement("BAZA_DOC_ID");
                    xmlWezelRozliczeniaBazaDocId.InnerText = strDodatkowyParametr;
                    xmlWezelRozliczenia.AppendChild(xmlWezelRozliczeniaBazaDocId);

                    // A second pass over the sorted copy. It is independent of which reports were
                    // opened, so every cash row linked to an invoice gets a settlement.
                    foreach (DataRow wiersz in tabelaPosortowana.Rows)
                    {
                        doreid = Convert.ToByte(wiersz["DORID"]);

                        if (doreid != 101 && doreid != 102 && doreid != 111 && doreid != 112)
                        {
                            continue;
                        }
                                
                        // Only cash rows linked to an invoice are settled.
                        if (Convert.ToInt64(wiersz["UnikalnyIdentyfikatorFaktury"]) > 0)
                        {
                            // The amount's sign picks KP or KW in the right-hand number, the same
                            // as for the entry.
                            dkwota = Convert.ToDecimal(wiersz["Kwota"]);
                            idKontrahenta = Convert.ToInt32(wiersz["KONID"]);

                            DateTime dataDokumentu = Convert.ToDateTime(wiersz["DataDokumentu"]);
                            biezaca_data = dataDokumentu.DayOfYear;
                            biezacy_Miesiac = dataDokumentu.Month;
                            biezacy_Dzien = dataDokumentu.Day;

                            stNazwaPlatnosci = wiersz["FPLNazwa"].ToString().Trim();
                            if (stNazwaPlatnosci.Length > 5)
                            {
                                stNazwaPlatnosci = stNazwaPlatnosci.Substring(0, 5);
                            }

                            string stRejestr = wiersz["RejestrDocelowy"].ToString().Trim();

                            // The account is recomputed for each row by the same rule as the
                            // report, so the right-hand number matches NUMER_ZAPISU.
                            if (bNumeracjaDomyslnyFpl)
                            {
                                // The account is recomputed per row, so in the plain-suffix mode
                                // record_Konto is still the suffix text.
                                record_Konto = stNazwaPlatnosci;
                            }
                            else if (bNumeracjaDomyslnyRejestr)
                            {
                                record_Konto = stRejestr;
                            }

                            XmlElement xmlWezelRowRozliczenia = dokumentXML.CreateElement("ROZLICZENIE");
                            xmlWezelRozliczenia.AppendChild(xmlWezelRowRozliczenia);

                            XmlElement xmlWezelRowIdZrodlaRozliczenia = dokumentXML.CreateElement("ID_ZRODLA");
                            xmlWezelRowRozliczenia.AppendChild(xmlWezelRowIdZrodlaRozliczenia);

                            XmlCDataSection CDataSekcjaRowIdZrodlaRozliczenia = dokumentXML.CreateCDataSection(string.Empty);
                            xmlWezelRowIdZrodlaRozliczenia.AppendChild(CDataSekcjaRowIdZrodlaRozliczenia);

                            XmlElement xmlWezelNumerLewegoDokumentuRozliczenia = dokumentXML.CreateElement("NUMER_LEWEGO_DOKUMENTU");
                            // The left document is identified by NumerFaktury from the cash row
                            // itself.
                            xmlWezelNumerLewegoDokumentuRozliczenia.InnerText = wiersz["NumerFaktury"].ToString();
                            xmlWezelRowRozliczenia.AppendChild(xmlWezelNumerLewegoDokumentuRozliczenia);

                            XmlElement xmlWezelNumerPrawegoDokumentuRozliczenia = dokumentXML.CreateElement("NUMER_PRAWEGO_DOKUMENTU");
                            // Same expression as NUMER_ZAPISU. Example: amount -30, NrDokumentu
                            // 12, January 2015 and account "Gotów" give "KW/12/01/2015/Gotów".
                            xmlWezelNumerPrawegoDokumentuRozliczenia.InnerText = (dkwota > 0 ? "KP" : "KW") + "/" +
                                wiersz["NrDokumentu"].ToString() + "/" +
                                (bPomijacMiesiac ? "" : (biezacy_Miesiac > 9 ? biezacy_Miesiac.ToString() : "0" + biezacy_Miesiac.ToString()) + "/") +
                                Convert.ToDateTime(wiersz["DataDokumentu"]).Year + "/" +
                                record_Konto;
                            xmlWezelRowRozliczenia.AppendChild(xmlWezelNumerPrawegoDokumentuRozliczenia);

                            XmlElement xmlWezelDataDokumentuRozliczenia = dokumentXML.CreateElement("DATA_DOKUMENTU");
                            xmlWezelDataDokumentuRozliczenia.InnerText = Convert.ToDateTime(wiersz["DataDokumentu"]).ToString("yyyy-MM-dd");
                            xmlWezelRowRozliczenia.AppendChild(xmlWezelDataDokumentuRozliczenia);

                            XmlElement xmlWezelTypLewegoDokumentuRozliczenia = dokumentXML.CreateElement("TYP_LEWEGO_DOKUMENTU");
                            xmlWezelTypLewegoDokumentuRozliczenia.InnerText = "zdarzenie";
                            xmlWezelRowRozliczenia.AppendChild(xmlWezelTypLewegoDokumentuRozliczenia);

                            // The invoice's own contractor is used when the invoice is in table 4,
                            // so that ROWID_LEWEGO matches the payment id from the sales register.
                            DataRow[] rows2 = DaneFK.Tables[4].Select("UnikalnyIdentyfikator = " + wiersz["UnikalnyIdentyfikatorFaktury"]);

                            // When no header row matches the invoice id, the cash row's own
                            // contractor is used.
                            if (rows2.Length > 0)
                            {
                                idKontrahenta = Convert.ToInt32(rows2[0]["KONID"]);
                            }
                            else
                            {
                                idKontrahenta = Convert.ToInt32(wiersz["KONID"]);
                            }

                            XmlElement xmlWezelRowidLewegoRozliczenia = dokumentXML.CreateElement("ROWID_LEWEGO");
                            // Example without GUIDs: invoice 900, contractor 56, method 3 gives
                            // "90056P3". The method is the cash row's FPLID.
                            xmlWezelRowidLewegoRozliczenia.InnerText = (bGuid ? m_guid(Convert.ToInt64(wiersz["UnikalnyIdentyfikatorFaktury"])) : wiersz["UnikalnyIdentyfikatorFaktury"].ToString().Trim()) + (idKontrahenta.ToString().Trim() + "P" + wiersz["FPLID"].ToString().Trim());
                            xmlWezelRowRozliczenia.AppendChild(xmlWezelRowidLewegoRozliczenia);

                            XmlElement xmlWezelTypPrawegoDokumentuRozliczenia = dokumentXML.CreateElement("TYP_PRAWEGO_DOKUMENTU");
                            xmlWezelTypPrawegoDokumentuRozliczenia.InnerText = "zapis";
                            xmlWezelRowRozliczenia.AppendChild(xmlWezelTypPrawegoDokumentuRozliczenia);

                            XmlElement xmlWezelROWidPrawegoRozliczenia = dokumentXML.CreateElement("ROWID_PRAWEGO");
                            // In this version the right-hand id is the cash document id alone,
                            // which matches ID_ZRODLA_ZAPISU above.
                            xmlWezelROWidPrawegoRozliczenia.InnerText = (bGuid ? m_guid(Convert.ToInt64(wiersz["UnikalnyIdentyfikator"])) : wiersz["UnikalnyIdentyfikator"].ToString().Trim());
                            xmlWezelRowRozliczenia.AppendChild(xmlWezelROWidPrawegoRozliczenia);

                            XmlElement xmlWezelKwotaRozliczenia = dokumentXML.CreateElement("KWOTA");
                            // The settled amount is the absolute cash amount, matching KWOTA in
                            // the entry.
                            xmlWezelKwotaRozliczenia.InnerText = Math.Abs(dkwota).ToString().Replace(",", ".");
                            xmlWezelRowRozliczenia.AppendChild(xmlWezelKwotaRozliczenia);
                        }
                    }
                    #endregion Faworyzowanie faktur przed innymi dokumentami
                }
            }
            #endregion Raporty Kasowe - wersja tradycyjna

            #endregion Kategoria Pozycji: RAPORTY KASOWE

            #region Kategoria Pozycji: DOKUMENTY INNE  PRZYCHOD

            // Written only when at least one listed DORID row has a negative Kwota.
            if (czyEksportowacDokumentyInnePrzychod)
            {
                XmlElement xmlWezelDokumentyInne = dokumentXML.CreateElement("DOKUMENTY_INNE_PRZYCHOD"); // Dokumenty_inne_przychod
                wezelKorzeniaXML.AppendChild(xmlWezelDokumentyInne);

                XmlElement xmlWezelDokumentyInneWersja = dokumentXML.CreateElement("WERSJA"); //  Wersja
                xmlWezelDokumentyInneWersja.InnerText = "2.00"; // 2.00
                xmlWezelDokumentyInne.AppendChild(xmlWezelDokumentyInneWersja);

                XmlElement xmlWezelDokumentyInneBazaZrdId = dokumentXML.CreateElement("BAZA_ZRD_ID"); // Baza_zrd_id
                xmlWezelDokumentyInneBazaZrdId.InnerText = "ZALTAREN";
                xmlWezelDokumentyInne.AppendChild(xmlWezelDokumentyInneBazaZrdId);

                XmlElement xmlWezelDokumentyInneBazaDocId = dokumentXML.CreateElement("BAZA_DOC_ID"); // Baza_doc_id
                xmlWezelDokumentyInneBazaDocId.InnerText = strDodatkowyParametr;
                xmlWezelDokumentyInne.AppendChild(xmlWezelDokumentyInneBazaDocId);

                // Cleared at the section start. Each document sets its own filter before the line
                // loop.
                wzPozycjeDI.Filter = string.Empty;

                // The conversions run for every header row, before the sign and DORID tests.
                foreach (DataRow wiersz in DaneFK.Tables[4].Rows)
                {
                    doreid = Convert.ToByte(wiersz["DORID"]);
                    unikalnyIdentyfikator = Convert.ToInt64(wiersz["UnikalnyIdentyfikator"]);
                    idKontrahenta = Convert.ToInt32(wiersz["KONID"]);
                    fplid = Convert.ToByte(wiersz["FPLID"]);

                    // The Kwota sign picks the section. Both sections write absolute values.
                    decimal dkwota = Convert.ToDecimal(wiersz["Kwota"]);
                    decimal dkwotaAbs = Math.Abs(dkwota);

                    // Only negative amounts come here. Positive amounts go to the expense section
                    // and zero goes to neither.
                    if (dkwota < 0)
                    {
                        // This DORID list must match the one in the Select filter that decides
                        // whether the section is written.
                        if (doreid == 1 || doreid == 2 || doreid == 3 || doreid == 4 || doreid == 5 || doreid == 8 || doreid == 9 || doreid == 10 || doreid == 11 || doreid == 12 || doreid == 14 || doreid == 15 || doreid == 16|| doreid == 23 || doreid == 25)
                        {
                            DateTime dataDokumentu = Convert.ToDateTime(wiersz["DataDokumentu"]);
                            string stDataDokumentu = dataDokumentu.ToString("yyyy-MM-dd");

                            DateTime dataSprzedazy = Convert.ToDateTime(wiersz["DataSprzedazy"]);
                            string stDataSprzedazy = dataSprzedazy.ToString("yyyy-MM-dd");

                            DateTime terminPlatnosci = Convert.ToDateTime(wiersz["TerminPlatnosci"]);
                            string stTerminPlatnosci = terminPlatnosci.ToString("yyyy-MM-dd");

                            // DOKUMENT_INNY_PRZYCHOD
                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychod = dokumentXML.CreateElement("DOKUMENT_INNY_PRZYCHOD");
                            xmlWezelDokumentyInne.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychod);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodIdZrodla = dokumentXML.CreateElement("ID_ZRODLA"); // ID_ZRODLA
                            // The id follows the GUID switch, with no contractor part.
                            xmlWezelDokumentyInneDokumentInnyPrzychodIdZrodla.InnerText = bGuid ? m_guid(Convert.ToInt64(wiersz["UnikalnyIdentyfikator"])) : wiersz["UnikalnyIdentyfikator"].ToString().Trim();
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodIdZrodla);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodSymbolDokumentu = dokumentXML.CreateElement("SYMBOL_DOKUMENTU"); // Symbol dokumentu
                            // Income documents get the fixed symbol EDP and an empty own number.
                            // The source number goes to NUMER_OBCY.
                            xmlWezelDokumentyInneDokumentInnyPrzychodSymbolDokumentu.InnerText = "EDP";
                            // EDP is written for every income document, whatever its DORID.
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodSymbolDokumentu);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodDtWyst = dokumentXML.CreateElement("DATA_WYSTAWIENIA"); // DATA_WYSTAWIENIA
                            xmlWezelDokumentyInneDokumentInnyPrzychodDtWyst.InnerText = stDataDokumentu;
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodDtWyst);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodDtSprz = dokumentXML.CreateElement("DATA_OPERACJI"); // DATA_OPERACJI
                            // DATA_OPERACJI and DATA_WPLYWU both repeat the issue date.
                            xmlWezelDokumentyInneDokumentInnyPrzychodDtSprz.InnerText = stDataDokumentu;
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodDtSprz);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodDtWplywu = dokumentXML.CreateElement("DATA_WPLYWU"); // DATA_WPLYWU
                            xmlWezelDokumentyInneDokumentInnyPrzychodDtWplywu.InnerText = stDataDokumentu;
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodDtWplywu);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodNrDok2 = dokumentXML.CreateElement("NUMER"); // NUMER
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodNrDok2);

                            XmlCDataSection CDataNumer = dokumentXML.CreateCDataSection(string.Empty);
                            // NUMER is an empty CDATA element. The source number goes into
                            // NUMER_OBCY.
                            xmlWezelDokumentyInneDokumentInnyPrzychodNrDok2.AppendChild(CDataNumer);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodNrDokObcy = dokumentXML.CreateElement("NUMER_OBCY"); // NUMER_OBCY
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodNrDokObcy);

                            XmlCDataSection CDataNumerObcy = dokumentXML.CreateCDataSection(wiersz["PelnyNrDokumentu"].ToString());
                            xmlWezelDokumentyInneDokumentInnyPrzychodNrDokObcy.AppendChild(CDataNumerObcy);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodRejestr = dokumentXML.CreateElement("REJESTR"); // REJESTR
                            xmlWezelDokumentyInneDokumentInnyPrzychodRejestr.InnerText = wiersz["RejestrDocelowy"].ToString();
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodRejestr);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodTypPodm = dokumentXML.CreateElement("TYP_PODMIOTU"); // TYP_PODMIOTU
                            xmlWezelDokumentyInneDokumentInnyPrzychodTypPodm.InnerText = "kontrahent";
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodTypPodm);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodPodmiot = dokumentXML.CreateElement("PODMIOT"); // PODMIOT
                            // With KONID 0, PODMIOT becomes "!NIEOKREŚLONY!", as in the registers.
                            xmlWezelDokumentyInneDokumentInnyPrzychodPodmiot.InnerText = (Convert.ToInt32(wiersz["KONID"]) == 0) ? "!NIEOKREŚLONY!" : wiersz["KONSkrot"].ToString();
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodPodmiot);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodNazwa1 = dokumentXML.CreateElement("NAZWA1"); // NAZWA1
                            xmlWezelDokumentyInneDokumentInnyPrzychodNazwa1.InnerText = wiersz["KONNazwa1"].ToString();
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodNazwa1);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodNazwa2 = dokumentXML.CreateElement("NAZWA2"); // NAZWA2
                            xmlWezelDokumentyInneDokumentInnyPrzychodNazwa2.InnerText = wiersz["KONNazwa2"].ToString();
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodNazwa2);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodNipKraj = dokumentXML.CreateElement("NIP_KRAJ"); // NIP_KRAJ
                            xmlWezelDokumentyInneDokumentInnyPrzychodNipKraj.InnerText = wiersz["KONEUNIP"].ToString();
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodNipKraj);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodNip = dokumentXML.CreateElement("NIP"); // NIP
                            xmlWezelDokumentyInneDokumentInnyPrzychodNip.InnerText = wiersz["KONNIP"].ToString();
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodNip);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodUlica = dokumentXML.CreateElement("ULICA"); // ULICA
                            xmlWezelDokumentyInneDokumentInnyPrzychodUlica.InnerText = wiersz["KONUlica"].ToString();
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodUlica);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodNRDomu = dokumentXML.CreateElement("NR_DOMU"); // NR_DOMU
                            xmlWezelDokumentyInneDokumentInnyPrzychodNRDomu.InnerText = string.Empty;
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodNRDomu);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodNRLokalu = dokumentXML.CreateElement("NR_LOKALU"); // NR_LOKALU
                            xmlWezelDokumentyInneDokumentInnyPrzychodNRLokalu.InnerText = string.Empty;
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodNRLokalu);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodMiasto = dokumentXML.CreateElement("MIASTO"); // MIASTO
                            xmlWezelDokumentyInneDokumentInnyPrzychodMiasto.InnerText = wiersz["KONMiasto"].ToString();
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodMiasto);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodKodPocztowy = dokumentXML.CreateElement("KOD_POCZTOWY"); // KOD_POCZTOWY
                            xmlWezelDokumentyInneDokumentInnyPrzychodKodPocztowy.InnerText = wiersz["KONKodPocztowy"].ToString();
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodKodPocztowy);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodPoczta = dokumentXML.CreateElement("POCZTA"); // POCZTA
                            xmlWezelDokumentyInneDokumentInnyPrzychodPoczta.InnerText = wiersz["KONMiasto"].ToString();
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodPoczta);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodKategoria = dokumentXML.CreateElement("KATEGORIA"); // KATEGORIA
                            xmlWezelDokumentyInneDokumentInnyPrzychodKategoria.InnerText = wiersz["KategoriaGlowna"].ToString();
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodKategoria);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodOpis = dokumentXML.CreateElement("OPIS"); // OPIS
                            xmlWezelDokumentyInneDokumentInnyPrzychodOpis.InnerText = wiersz["Opis"].ToString();
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodOpis);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodKwotaRazem = dokumentXML.CreateElement("KWOTA_RAZEM"); // KWOTA_RAZEM
                            // KWOTA_RAZEM and KWOTA_RAZEM_PLN both get the absolute header amount.
                            // For example, Kwota -120,50 is written as 120.50.
                            xmlWezelDokumentyInneDokumentInnyPrzychodKwotaRazem.InnerText = dkwotaAbs.ToString().Replace(",", ".");
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodKwotaRazem);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodWaluta = dokumentXML.CreateElement("WALUTA"); // WALUTA
                            // WALUTA is fixed to PLN, with KURS_WALUTY "--" and a rate of 1.
                            xmlWezelDokumentyInneDokumentInnyPrzychodWaluta.InnerText = "PLN";
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodWaluta);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodKursWaluty = dokumentXML.CreateElement("KURS_WALUTY"); // KURS_WALUTY
                            xmlWezelDokumentyInneDokumentInnyPrzychodKursWaluty.InnerText = "--";
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodKursWaluty);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodNotWalIle = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ILE"); // NOTOWANIE_WALUTY_ILE
                            xmlWezelDokumentyInneDokumentInnyPrzychodNotWalIle.InnerText = "1";
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodNotWalIle);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodNotWalZaIle = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ZA_ILE"); // NOTOWANIE_WALUTY_ZA_ILE
                            xmlWezelDokumentyInneDokumentInnyPrzychodNotWalZaIle.InnerText = "1";
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodNotWalZaIle);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodDtKursu = dokumentXML.CreateElement("DATA_KURSU"); // DATA_KURSU
                            xmlWezelDokumentyInneDokumentInnyPrzychodDtKursu.InnerText = stDataDokumentu;
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodDtKursu);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodKwotaRazemPln = dokumentXML.CreateElement("KWOTA_RAZEM_PLN"); // KWOTA_RAZEM_PLN
                            xmlWezelDokumentyInneDokumentInnyPrzychodKwotaRazemPln.InnerText = dkwotaAbs.ToString().Replace(",", ".");
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodKwotaRazemPln);

                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodKontrolaSumy = dokumentXML.CreateElement("KONTROLA_SUMY");
                            // KONTROLA_SUMY is "Nie" for every document.
                            xmlWezelDokumentyInneDokumentInnyPrzychodKontrolaSumy.InnerText = "Nie";
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodKontrolaSumy);

                            // Warehouse elements need TSFID 23 or higher.
                            if (Narzedzia.Parametry.TSFID >= 23)
                            {
                                // MAGAZYN
                                XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodMagz = dokumentXML.CreateElement("MAGAZYN_ZRODLOWY");
                                // The source and target warehouse names come from MagNazwa and
                                // MagNazwaZwiazany.
                                xmlWezelDokumentyInneDokumentInnyPrzychodMagz.InnerText = wiersz["MagNazwa"].ToString();
                                xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodMagz);

                                // MAGAZYN DOCELOWY
                                XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodMagd = dokumentXML.CreateElement("MAGAZYN_DOCELOWY");
                                xmlWezelDokumentyInneDokumentInnyPrzychodMagd.InnerText = wiersz["MagNazwaZwiazany"].ToString();
                                xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodMagd);
                            }

                            // POZYCJE
                            XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodPozycje = dokumentXML.CreateElement("POZYCJE");
                            xmlWezelDokumentyInneDokumentInnyPrzychod.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodPozycje);

                            // Lines are filtered by document and contractor, like invoice lines.
                            wzPozycjeDI.Filter = "UnikalnyIdentyfikator = " + unikalnyIdentyfikator + " and KONID = " + idKontrahenta;

                            foreach (DataRowView wiersz2 in wzPozycjeDI)
                            {
                                // Each line amount is written as an absolute value, so the line
                                // signs do not reach the file.
                                decimal dkwotaAbsWiersz2 = Math.Abs(Convert.ToDecimal(wiersz2["Kwota"]));

                                XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodPozycja = dokumentXML.CreateElement("POZYCJA");
                                xmlWezelDokumentyInneDokumentInnyPrzychodPozycje.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodPozycja);

                                XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodKategoriaPos = dokumentXML.CreateElement("KATEGORIA_POS");
                                xmlWezelDokumentyInneDokumentInnyPrzychodKategoriaPos.InnerText = wiersz2["KategoriaPozycji"].ToString();
                                xmlWezelDokumentyInneDokumentInnyPrzychodPozycja.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodKategoriaPos);

                                XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodWartosc = dokumentXML.CreateElement("KWOTA");
                                // Example: a line Kwota of -80 is written as 80.
                                xmlWezelDokumentyInneDokumentInnyPrzychodWartosc.InnerText = (dkwotaAbsWiersz2).ToString().Replace(",", ".");
                                xmlWezelDokumentyInneDokumentInnyPrzychodPozycja.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodWartosc);

                                XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodKontoWn = dokumentXML.CreateElement("KONTO_WN");
                                xmlWezelDokumentyInneDokumentInnyPrzychodKontoWn.InnerText = wiersz2["KontoWn"].ToString();
                                xmlWezelDokumentyInneDokumentInnyPrzychodPozycja.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodKontoWn);

                                XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodKontoMa = dokumentXML.CreateElement("KONTO_MA");
                                xmlWezelDokumentyInneDokumentInnyPrzychodKontoMa.InnerText = wiersz2["KontoMa"].ToString();
                                xmlWezelDokumentyInneDokumentInnyPrzychodPozycja.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodKontoMa);

                                XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodKolumnaKPR = dokumentXML.CreateElement("KOLUMNA_KPR");
                                // KOLUMNA_KPR is "Sprzedaż" and KOLUMNA_RYCZALT is "Nie księgować"
                                // for every income line.
                                xmlWezelDokumentyInneDokumentInnyPrzychodKolumnaKPR.InnerText = "Sprzedaż";
                                xmlWezelDokumentyInneDokumentInnyPrzychodPozycja.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodKolumnaKPR);

                                XmlElement xmlWezelDokumentyInneDokumentInnyPrzychodKolumnaRyczalt = dokumentXML.CreateElement("KOLUMNA_RYCZALT");
                                xmlWezelDokumentyInneDokumentInnyPrzychodKolumnaRyczalt.InnerText = "Nie księgować";
                                xmlWezelDokumentyInneDokumentInnyPrzychodPozycja.AppendChild(xmlWezelDokumentyInneDokumentInnyPrzychodKolumnaRyczalt);
                            }
                        }
                    }
                }
            }

            #endregion Kategoria Pozycji: DOKUMENTY INNE PRZYCHOD

            #region Kategoria Pozycji: DOKUMENTY INNE ROZCHOD

            // Written only when at least one listed DORID row has a positive Kwota.
            if (czyEksportowacDokumentyInneRozchod)
            {
                XmlElement xmlWezelDokumentyInne = dokumentXML.CreateElement("DOKUMENTY_INNE_ROZCHOD"); // Dokumenty_inne_rozchod
                wezelKorzeniaXML.AppendChild(xmlWezelDokumentyInne);

                XmlElement xmlWezelDokumentyInneWersja = dokumentXML.CreateElement("WERSJA"); //  Wersja
                xmlWezelDokumentyInneWersja.InnerText = "2.00"; // 2.00
                xmlWezelDokumentyInne.AppendChild(xmlWezelDokumentyInneWersja);

                XmlElement xmlWezelDokumentyInneBazaZrdId = dokumentXML.CreateElement("BAZA_ZRD_ID"); // Baza_zrd_id
                xmlWezelDokumentyInneBazaZrdId.InnerText = "ZALTAREN";
                xmlWezelDokumentyInne.AppendChild(xmlWezelDokumentyInneBazaZrdId);

                XmlElement xmlWezelDokumentyInneBazaDocId = dokumentXML.CreateElement("BAZA_DOC_ID"); // Baza_doc_id
                xmlWezelDokumentyInneBazaDocId.InnerText = strDodatkowyParametr;
                xmlWezelDokumentyInne.AppendChild(xmlWezelDokumentyInneBazaDocId);

                // Cleared at the section start, the same way as in the income section.
                wzPozycjeDI.Filter = string.Empty;

                foreach (DataRow wiersz in DaneFK.Tables[4].Rows)
                {
                    doreid = Convert.ToByte(wiersz["DORID"]);
                    unikalnyIdentyfikator = Convert.ToInt64(wiersz["UnikalnyIdentyfikator"]);
                    idKontrahenta = Convert.ToInt32(wiersz["KONID"]);
                    fplid = Convert.ToByte(wiersz["FPLID"]);

                    decimal dkwota = Convert.ToDecimal(wiersz["Kwota"]);
                    decimal dkwotaAbs = Math.Abs(dkwota);

                    // Only positive amounts come here.
                    if (dkwota > 0)
                    {
                        // This DORID list must match both the Select filter and the list in the
                        // income section.
                        if (doreid == 1 || doreid == 2 || doreid == 3 || doreid == 4 || doreid == 5 || doreid == 8 || doreid == 9 || doreid == 10 || doreid == 11 || doreid == 12 || doreid == 14 || doreid == 15 || doreid == 16 || doreid == 23 || doreid == 25)
                        {
                            DateTime dataDokumentu = Convert.ToDateTime(wiersz["DataDokumentu"]);
                            string stDataDokumentu = dataDokumentu.ToString("yyyy-MM-dd");

                            DateTime dataSprzedazy = Convert.ToDateTime(wiersz["DataSprzedazy"]);
                            string stDataSprzedazy = dataSprzedazy.ToString("yyyy-MM-dd");

                            DateTime terminPlatnosci = Convert.ToDateTime(wiersz["TerminPlatnosci"]);
                            string stTerminPlatnosci = terminPlatnosci.ToString("yyyy-MM-dd");

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchod = dokumentXML.CreateElement("DOKUMENT_INNY_ROZCHOD");
                            xmlWezelDokumentyInne.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchod);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodIdZrodla = dokumentXML.CreateElement("ID_ZRODLA"); // ID_ZRODLA
                            // The same id rule as for income documents.
                            xmlWezelDokumentyInneDokumentInnyRozchodIdZrodla.InnerText = bGuid ? m_guid(Convert.ToInt64(wiersz["UnikalnyIdentyfikator"])) : wiersz["UnikalnyIdentyfikator"].ToString().Trim();
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodIdZrodla);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodSymbolDok = dokumentXML.CreateElement("SYMBOL_DOKUMENTU"); // Symbol dokumentu
                            // Expense documents get the fixed symbol EDK.
                            xmlWezelDokumentyInneDokumentInnyRozchodSymbolDok.InnerText = "EDK";
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodSymbolDok);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodDtWyst = dokumentXML.CreateElement("DATA_WYSTAWIENIA"); // DATA_WYSTAWIENIA
                            xmlWezelDokumentyInneDokumentInnyRozchodDtWyst.InnerText = stDataDokumentu;
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodDtWyst);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodDtSprz = dokumentXML.CreateElement("DATA_OPERACJI"); // DATA_OPERACJI
                            xmlWezelDokumentyInneDokumentInnyRozchodDtSprz.InnerText = stDataDokumentu;
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodDtSprz);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodDtWplywu = dokumentXML.CreateElement("DATA_WPLYWU"); // DATA_WPLYWU
                            xmlWezelDokumentyInneDokumentInnyRozchodDtWplywu.InnerText = stDataDokumentu;
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodDtWplywu);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodNrDok2 = dokumentXML.CreateElement("NUMER"); // NUMER
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodNrDok2);

                            XmlCDataSection CDataNumer = dokumentXML.CreateCDataSection(string.Empty);
                            // NUMER is an empty CDATA element. The source number goes into
                            // NUMER_OBCY.
                            xmlWezelDokumentyInneDokumentInnyRozchodNrDok2.AppendChild(CDataNumer);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodNrDokObcy = dokumentXML.CreateElement("NUMER_OBCY"); // NUMER_OBCY
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodNrDokObcy);

                            XmlCDataSection CDataNumerObcy = dokumentXML.CreateCDataSection(wiersz["PelnyNrDokumentu"].ToString());
                            xmlWezelDokumentyInneDokumentInnyRozchodNrDokObcy.AppendChild(CDataNumerObcy);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodRejestr = dokumentXML.CreateElement("REJESTR"); // REJESTR
                            xmlWezelDokumentyInneDokumentInnyRozchodRejestr.InnerText = wiersz["RejestrDocelowy"].ToString();
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodRejestr);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodTypPodm = dokumentXML.CreateElement("TYP_PODMIOTU"); // TYP_PODMIOTU
                            xmlWezelDokumentyInneDokumentInnyRozchodTypPodm.InnerText = "kontrahent";
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodTypPodm);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodPodmiot = dokumentXML.CreateElement("PODMIOT"); // PODMIOT
                            xmlWezelDokumentyInneDokumentInnyRozchodPodmiot.InnerText = (Convert.ToInt32(wiersz["KONID"]) == 0) ? "!NIEOKREŚLONY!" : wiersz["KONSkrot"].ToString();
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodPodmiot);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodNazwa1 = dokumentXML.CreateElement("NAZWA1"); // NAZWA1
                            xmlWezelDokumentyInneDokumentInnyRozchodNazwa1.InnerText = wiersz["KONNazwa1"].ToString();
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodNazwa1);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodNazwa2 = dokumentXML.CreateElement("NAZWA2"); // NAZWA2
                            xmlWezelDokumentyInneDokumentInnyRozchodNazwa2.InnerText = wiersz["KONNazwa2"].ToString();
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodNazwa2);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodNipKraj = dokumentXML.CreateElement("NIP_KRAJ"); // NIP_KRAJ
                            xmlWezelDokumentyInneDokumentInnyRozchodNipKraj.InnerText = wiersz["KONEUNIP"].ToString();
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodNipKraj);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodNip = dokumentXML.CreateElement("NIP"); // NIP
                            xmlWezelDokumentyInneDokumentInnyRozchodNip.InnerText = wiersz["KONNIP"].ToString();
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodNip);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodUlica = dokumentXML.CreateElement("ULICA"); // ULICA
                            xmlWezelDokumentyInneDokumentInnyRozchodUlica.InnerText = wiersz["KONUlica"].ToString();
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodUlica);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodNRDomu = dokumentXML.CreateElement("NR_DOMU"); // NR_DOMU
                            xmlWezelDokumentyInneDokumentInnyRozchodNRDomu.InnerText = string.Empty;
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodNRDomu);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodNRLokalu = dokumentXML.CreateElement("NR_LOKALU"); // NR_LOKALU
                            xmlWezelDokumentyInneDokumentInnyRozchodNRLokalu.InnerText = string.Empty;
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodNRLokalu);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodMiasto = dokumentXML.CreateElement("MIASTO"); // MIASTO
                            xmlWezelDokumentyInneDokumentInnyRozchodMiasto.InnerText = wiersz["KONMiasto"].ToString();
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodMiasto);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodKodPocztowy = dokumentXML.CreateElement("KOD_POCZTOWY"); // KOD_POCZTOWY
                            xmlWezelDokumentyInneDokumentInnyRozchodKodPocztowy.InnerText = wiersz["KONKodPocztowy"].ToString();
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodKodPocztowy);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodPoczta = dokumentXML.CreateElement("POCZTA"); // POCZTA
                            xmlWezelDokumentyInneDokumentInnyRozchodPoczta.InnerText = wiersz["KONMiasto"].ToString();
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodPoczta);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodKategoria = dokumentXML.CreateElement("KATEGORIA"); // KATEGORIA
                            xmlWezelDokumentyInneDokumentInnyRozchodKategoria.InnerText = wiersz["KategoriaGlowna"].ToString();
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodKategoria);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodOpis = dokumentXML.CreateElement("OPIS"); // OPIS
                            xmlWezelDokumentyInneDokumentInnyRozchodOpis.InnerText = wiersz["Opis"].ToString();
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodOpis);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodKwotaRazem = dokumentXML.CreateElement("KWOTA_RAZEM"); // KWOTA_RAZEM
                            // The absolute amount is written, which equals Kwota here because it
                            // is positive.
                            xmlWezelDokumentyInneDokumentInnyRozchodKwotaRazem.InnerText = dkwotaAbs.ToString().Replace(",", ".");
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodKwotaRazem);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodWaluta = dokumentXML.CreateElement("WALUTA"); // WALUTA
                            xmlWezelDokumentyInneDokumentInnyRozchodWaluta.InnerText = "PLN";
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodWaluta);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodKursWaluty = dokumentXML.CreateElement("KURS_WALUTY"); // KURS_WALUTY
                            xmlWezelDokumentyInneDokumentInnyRozchodKursWaluty.InnerText = "--";
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodKursWaluty);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodNotWalIle = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ILE"); // NOTOWANIE_WALUTY_ILE
                            xmlWezelDokumentyInneDokumentInnyRozchodNotWalIle.InnerText = "1";
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodNotWalIle);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodNotWalZaIle = dokumentXML.CreateElement("NOTOWANIE_WALUTY_ZA_ILE"); // NOTOWANIE_WALUTY_ZA_ILE
                            xmlWezelDokumentyInneDokumentInnyRozchodNotWalZaIle.InnerText = "1";
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodNotWalZaIle);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodDtKursu = dokumentXML.CreateElement("DATA_KURSU"); // DATA_KURSU
                            xmlWezelDokumentyInneDokumentInnyRozchodDtKursu.InnerText = stDataDokumentu;
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodDtKursu);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodKwotaRazemPln = dokumentXML.CreateElement("KWOTA_RAZEM_PLN"); // KWOTA_RAZEM_PLN
                            xmlWezelDokumentyInneDokumentInnyRozchodKwotaRazemPln.InnerText = dkwotaAbs.ToString().Replace(",", ".");
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodKwotaRazemPln);

                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodKontrolaSumy = dokumentXML.CreateElement("KONTROLA_SUMY");
                            xmlWezelDokumentyInneDokumentInnyRozchodKontrolaSumy.InnerText = "Nie";
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodKontrolaSumy);

                            // The warehouse elements need TSFID 23 or higher, as in the income
                            // section.
                            if (Narzedzia.Parametry.TSFID >= 23)
                            {
                                // MAGAZYN
                                XmlElement xmlWezelDokumentyInneDokumentInnyRozchodMagz = dokumentXML.CreateElement("MAGAZYN_ZRODLOWY");
                                xmlWezelDokumentyInneDokumentInnyRozchodMagz.InnerText = wiersz["MagNazwa"].ToString();
                                xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodMagz);

                                // MAGAZYN DOCELOWY
                                XmlElement xmlWezelDokumentyInneDokumentInnyRozchodMagd = dokumentXML.CreateElement("MAGAZYN_DOCELOWY");
                                xmlWezelDokumentyInneDokumentInnyRozchodMagd.InnerText = wiersz["MagNazwaZwiazany"].ToString();
                                xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodMagd);
                            }


                            // POZYCJE
                            XmlElement xmlWezelDokumentyInneDokumentInnyRozchodPozycje = dokumentXML.CreateElement("POZYCJE");
                            xmlWezelDokumentyInneDokumentInnyRozchod.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodPozycje);

                            // Lines are filtered by document and contractor.
                            wzPozycjeDI.Filter = "UnikalnyIdentyfikator = " + unikalnyIdentyfikator + " and KONID = " + idKontrahenta;

                            foreach (DataRowView wiersz2 in wzPozycjeDI)
                            {
                                decimal dkwotaAbsWiersz2 = Math.Abs(Convert.ToDecimal(wiersz2["Kwota"]));

                                XmlElement xmlWezelDokumentyInneDokumentInnyRozchodPozycja = dokumentXML.CreateElement("POZYCJA");
                                xmlWezelDokumentyInneDokumentInnyRozchodPozycje.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodPozycja);

                                XmlElement xmlWezelDokumentyInneDokumentInnyRozchodKategoriaPos = dokumentXML.CreateElement("KATEGORIA_POS");
                                xmlWezelDokumentyInneDokumentInnyRozchodKategoriaPos.InnerText = wiersz2["KategoriaPozycji"].ToString();
                                xmlWezelDokumentyInneDokumentInnyRozchodPozycja.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodKategoriaPos);

                                XmlElement xmlWezelDokumentyInneDokumentInnyRozchodWartosc = dokumentXML.CreateElement("KWOTA");
                                // The absolute line amount is written, so a negative line on an
                                // expense document also appears as positive.
                                xmlWezelDokumentyInneDokumentInnyRozchodWartosc.InnerText = (dkwotaAbsWiersz2).ToString().Replace(",", ".");
                                xmlWezelDokumentyInneDokumentInnyRozchodPozycja.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodWartosc);

                                XmlElement xmlWezelDokumentyInneDokumentInnyRozchodKontoWn = dokumentXML.CreateElement("KONTO_WN");
                                xmlWezelDokumentyInneDokumentInnyRozchodKontoWn.InnerText = wiersz2["KontoWn"].ToString();
                                xmlWezelDokumentyInneDokumentInnyRozchodPozycja.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodKontoWn);

                                XmlElement xmlWezelDokumentyInneDokumentInnyRozchodKontoMa = dokumentXML.CreateElement("KONTO_MA");
                                xmlWezelDokumentyInneDokumentInnyRozchodKontoMa.InnerText = wiersz2["KontoMa"].ToString();
                                xmlWezelDokumentyInneDokumentInnyRozchodPozycja.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodKontoMa);

                                XmlElement xmlWezelDokumentyInneDokumentInnyRozchodKolumnaKPR = dokumentXML.CreateElement("KOLUMNA_KPR");
                                // Expense lines also use the "Sprzedaż" KPR column.
                                xmlWezelDokumentyInneDokumentInnyRozchodKolumnaKPR.InnerText = "Sprzedaż";
                                xmlWezelDokumentyInneDokumentInnyRozchodPozycja.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodKolumnaKPR);

                                XmlElement xmlWezelDokumentyInneDokumentInnyRozchodKolumnaRyczalt = dokumentXML.CreateElement("KOLUMNA_RYCZALT");
                                // KOLUMNA_RYCZALT is fixed to "Nie księgować" for every expense
                                // line.
                                xmlWezelDokumentyInneDokumentInnyRozchodKolumnaRyczalt.InnerText = "Nie księgować";
                                xmlWezelDokumentyInneDokumentInnyRozchodPozycja.AppendChild(xmlWezelDokumentyInneDokumentInnyRozchodKolumnaRyczalt);
                            }
                        }
                    }
                }
            }
            #endregion Kategoria Pozycji: DOKUMENTY INNE ROZCHOD
            #endregion Dokument XML eksportu

            // Only the file write is inside the try. An exception while building the XML is not
            // caught here and leaves the method.
            try
            {
                // OuterXml includes the declaration read by LoadXml and the whole tree in one
                // string.
                string stXMLOpt = dokumentXML.OuterXml.ToString();
                // Encoding.Default is the system ANSI code page. If writing fails, the error is
                // shown and the method returns false.
                System.IO.File.WriteAllText (Sciezka, stXMLOpt,Encoding.Default);
            }
            catch (Exception ex)
            {
                // The message is shown to the user, and false tells the caller that writing
                // failed.
                Kontrolki.MBox.PokazKomunikatBledu(ex.Message);
                return false;
            }
            // True means the file was written. An empty export still produces a file with the
            // always-written sections.
            return true;
        }
    }
}
