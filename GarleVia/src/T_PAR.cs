/*
 * Builds an in-memory DBTable description of the settings table PAR_Parametry and returns it from
 * the static CreateTable. The method fills the table in one fixed pass: columns first, each with
 * type, display name, description and sometimes a prefix or default, then the single-column and
 * unique indexes, the clustered primary key, one check constraint and the foreign keys. Indexes,
 * the check text and foreign keys name columns only by string, so they rely on the column list
 * added earlier in the same call. No static state is kept, so each call starts from nothing, and
 * the empty constructor holds no data.
 */
using System.Windows.Forms;

namespace GarleVia
{
    /// <summary>
    /// Schema of the settings table PAR_Parametry. One row is one line of settings, scoped by
    /// premises group, premises, sales station group, sales station or workstation. The remaining
    /// columns are optional settings for company data, printers, devices, sales rules, stock, hotel
    /// functions and external services.
    /// </summary>
    public class T_PAR
    {
        /// <summary>
        /// Builds the description of PAR_Parametry: the columns in the order listed, then indexes,
        /// the single check constraint and the foreign keys, and returns it. Every column named by
        /// an index, the check text or a foreign key must be among the columns added above. Each
        /// call returns a new DBTable.
        /// </summary>
        public static DBTable CreateTable()
        {
            // Created inside the method, not cached in a static field, so a caller that changes
            // the returned table does not affect the table returned by later calls.
            DBTable table = new DBTable();
            // The index, primary-key and foreign-key names below all embed the text PAR_Parametry
            // as plain strings. Changing the table name here leaves those names as they are, so
            // they would no longer match it.
            table._Name = "PAR_Parametry";
            // Start every entry with new DBColumn(). The same variable is reused for all columns
            // and no field is reset between entries. Setting fields on it without a fresh instance
            // would begin from the previous column's values, for example its _default_value,
            // _column_prefix or _is_nullable.
            DBColumn column;
            // Row identifier and sole column of the clustered primary key PK_PAR_Parametry. Apart
            // from PAR_Timestamp it is the only column explicitly set non-nullable; every other
            // column leaves _is_nullable at whatever DBColumn starts with.
            column = new DBColumn(); column._name = "PAR_ID"; column._type = DBTypes.INT; column._is_nullable = false; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "Indeks"; column._description = " Identyfikator linii parametrow."; table.AddColumn(column); 
            // First of the five scope columns. PAR_LGRID, PAR_LOKID, PAR_SSGID, PAR_SSPID and
            // PAR_STAID say which premises group, premises, sales station group, sales station or
            // workstation this settings line belongs to. All five are nullable, each has a foreign
            // key, and together they form the unique key IX_PAR_Parametry. PAR_LGRID and PAR_SSGID
            // are SMALLINT and the other three INT; any change of type must keep each equal to the
            // key it references.
            column = new DBColumn(); column._name = "PAR_LGRID"; column._type = DBTypes.SMALLINT; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "Grupa lokali"; column._description = " Wskazenie grupy lokali dla której parametry są ustawiane."; table.AddColumn(column); 
            // Premises scope column, INT. It is fourth in IX_PAR_Parametry, has its own index
            // IX_PAR_LOKID, and FK_CD_PAR_Parametry_LOK_Lokale ties it to LOK_Lokale.LOK_ID.
            // PAR_LOKIDSkladaniaZamowienProdukcji further down also references LOK_Lokale, but
            // through a key with a different name.
            column = new DBColumn(); column._name = "PAR_LOKID"; column._type = DBTypes.INT; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "Lokal"; column._description = " Wskazenie lokalu, dla którego parametry są ustawiane."; table.AddColumn(column); 
            // Sales station group scope column, third in IX_PAR_Parametry and indexed on its own
            // by IX_PAR_SSGID. It is SMALLINT like PAR_StolikiSSGDlaHotelu, the other column that
            // references SSG_StanowiskaSprzedazyGrupy.
            column = new DBColumn(); column._name = "PAR_SSGID"; column._type = DBTypes.SMALLINT; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "Grupa stanowisk sprzedazy"; column._description = " Wskazenie grupy stanowisk sprzedaży dla której parametry są ustawiane."; table.AddColumn(column); 
            // Sales station scope column, second in IX_PAR_Parametry, with its own index
            // IX_PAR_SSPID. PAR_SSPIDSejfu and PAR_SSPIDPonL also reference
            // SSP_StanowiskaSprzedazy through FK_PAR_ keys, so the three columns have to keep the
            // same INT type.
            column = new DBColumn(); column._name = "PAR_SSPID"; column._type = DBTypes.INT; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "Stanowisko sprzedazy"; column._description = " Wskazenie stanowiska sprzedaży dla którego parametry są ustawiane."; table.AddColumn(column); 
            // Unlike the other four scope columns this one has no HIDE prefix. It needs no
            // single-column index because it leads the unique IX_PAR_Parametry.
            column = new DBColumn(); column._name = "PAR_STAID"; column._type = DBTypes.INT; column._friendly_name = "Stanowisko"; column._description = " Wskazenie stanowiska dla którego parametry są ustawiane."; table.AddColumn(column); 
            // Prefix for the key identifiers of documents. The default of 1 is the smallest value
            // the check PoczatekIDWiekszyODZera accepts, so a row inserted without this column
            // still passes, while zero or a negative number is rejected. As SMALLINT the usable
            // range is 1 to 32767. The column is nullable, and a NULL makes the check evaluate to
            // unknown, which SQL treats as passing.
            column = new DBColumn(); column._name = "PAR_PoczatekID"; column._type = DBTypes.SMALLINT; column._default_value = "((1))"; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "PrzedrostekID"; column._description = "Ustawienie przedrostka identyfikatora kluczy dokumentów."; table.AddColumn(column); 
            // Company data starts here and runs through PAR_FirmaOpisDoFaktury. Further company
            // fields, such as region, district, municipality, post office, phone, mail and ILN,
            // were added near the end of the column list rather than next to these.
            column = new DBColumn(); column._name = "PAR_FirmaNazwa1"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Nazwa firmy linia 1"; column._description = "Dane firmy - pierwsza linijka nazwy"; table.AddColumn(column); 
            // Second half of the company name. Nothing in the schema joins it to PAR_FirmaNazwa1,
            // and no check requires either line to be filled. A name longer than one column holds
            // has to be split across the two by whoever enters it.
            column = new DBColumn(); column._name = "PAR_FirmaNazwa2"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Nazwa firmy linia 2"; column._description = "Dane firmy - druga linia nazwy"; table.AddColumn(column); 
            // Tax number stored as text, so separators are kept exactly as typed. Format and
            // uniqueness checks are not enforced here; the related switches are
            // PAR_CzyKontrolowacPoprawnoscNIP and PAR_BadanieUnikalnosciNIP further down.
            column = new DBColumn(); column._name = "PAR_FirmaNIP"; column._type = DBTypes.NVARCHAR_20_; column._friendly_name = "NIP"; column._description = "Dane firmy - numer NIP"; table.AddColumn(column); 
            // EU tax number, with the same NVARCHAR_20_ type as PAR_FirmaNIP. No constraint links
            // the two values.
            column = new DBColumn(); column._name = "PAR_FirmaEuroNIP"; column._type = DBTypes.NVARCHAR_20_; column._friendly_name = "EuroNIP"; column._description = "Dane firmy - numer EuroNIP"; table.AddColumn(column); 
            // Statistical number kept as text rather than a numeric type, so leading zeros survive
            // storage. A numeric column would drop them.
            column = new DBColumn(); column._name = "PAR_FirmaREGON"; column._type = DBTypes.NVARCHAR_20_; column._friendly_name = "REGON"; column._description = "Dane firmy - numer REGON"; table.AddColumn(column); 
            // Postal code as NVARCHAR_10_ text, which keeps its leading zeros and separator.
            column = new DBColumn(); column._name = "PAR_FirmaKodPocztowy"; column._type = DBTypes.NVARCHAR_10_; column._friendly_name = "Kod pocztowy"; column._description = "Dane firmy - kod pocztowy"; table.AddColumn(column); 
            // Company town. PAR_MiejsceWystawianiaFaktur is a separate column, so the place
            // printed on invoices does not have to be this town.
            column = new DBColumn(); column._name = "PAR_FirmaMiejscowosc"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Miejscowość"; column._description = "Dane firmy - miejscowość"; table.AddColumn(column); 
            // Street and house number together in one text column; the town and postal code are
            // held in the two columns above.
            column = new DBColumn(); column._name = "PAR_FirmaAdres"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Ulica i nr domu"; column._description = "Dane firmy - adres (nazwa ulicy i nr lokalu)"; table.AddColumn(column); 
            // Bank name. It is wider than most company fields (NVARCHAR_100_), the same width as
            // the account number that follows.
            column = new DBColumn(); column._name = "PAR_FirmaBank"; column._type = DBTypes.NVARCHAR_100_; column._friendly_name = "Bank"; column._description = "Dane firmy - nazwa banku"; table.AddColumn(column); 
            // Main bank account number, stored as text. PAR_DodatkoweKontoBankowe and
            // PAR_FirmaKontoBankoweVAT further down hold a second account and the account used for
            // VAT settlements.
            column = new DBColumn(); column._name = "PAR_FirmaKontoBankowe"; column._type = DBTypes.NVARCHAR_100_; column._friendly_name = "Konto bankowe"; column._description = "Dane firmy - numer konta bankowego"; table.AddColumn(column); 
            // Free text that its description places in the invoice header, next to the company
            // data above.
            column = new DBColumn(); column._name = "PAR_FirmaOpisDoFaktury"; column._type = DBTypes.NVARCHAR_100_; column._friendly_name = "Informacje dodatkowe"; column._description = "Dane firmy - informacje dodatkowe do wydruku w nagłówku faktury"; table.AddColumn(column); 
            // Month in which the financial year begins, so 4 makes the year run from April to
            // March. The column is TINYINT with no check, so nothing in this table holds it to 1
            // to 12.
            column = new DBColumn(); column._name = "PAR_PoczatekRokuKsiegowegoMiesiac"; column._type = DBTypes.TINYINT; column._friendly_name = "Początek roku księgowego - miesiąc"; column._description = " Numer miesiąca, w którym rozpoczyna się rok księgowy."; table.AddColumn(column); 
            // Town of issue printed on VAT invoices. It is kept apart from PAR_FirmaMiejscowosc so
            // that the two can differ.
            column = new DBColumn(); column._name = "PAR_MiejsceWystawianiaFaktur"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Miejsce wystawiania faktur"; column._description = "Miejscowość, w której wystawiona została faktura VAT"; table.AddColumn(column); 
            // Sender address for outgoing mail. The SMTP setup spreads over this column, the user,
            // password, server and port columns that follow, and PAR_MailSerwerDisableSSL much
            // further down.
            column = new DBColumn(); column._name = "PAR_MailAdres"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Adres e-mail"; column._description = "Adres, z którego będą wysyłane emaile"; table.AddColumn(column); 
            // Login name on the mail server, stored next to the password column that follows.
            column = new DBColumn(); column._name = "PAR_MailUzytkownik"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Użytkownik e-mail"; column._description = "Uzytkownik serwera pocztowego, z którego będą wysyłane emaile"; table.AddColumn(column); 
            // Password for the mail server user. It is held as NVARCHAR_50_ with no type or
            // constraint of its own that distinguishes it from the other text settings.
            column = new DBColumn(); column._name = "PAR_MailHaslo"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Hasło e-mail"; column._description = "Hasło użytkownika serwera pocztowego"; table.AddColumn(column); 
            // SMTP server address. The port is held separately in PAR_MailSerwerPortSMTP.
            column = new DBColumn(); column._name = "PAR_MailSerwerSMTP"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Adres serwera SMTP"; column._description = "Adres serwera pocztowego "; table.AddColumn(column); 
            // SMTP port as SMALLINT, which holds up to 32767. Common SMTP ports such as 25, 465
            // and 587 fit well within that range.
            column = new DBColumn(); column._name = "PAR_MailSerwerPortSMTP"; column._type = DBTypes.SMALLINT; column._friendly_name = "Port serwera SMTP"; column._description = "Port usługi email serwera pocztowego"; table.AddColumn(column); 
            // Support address used for problem reports. At NVARCHAR_200_ it is wider than the
            // sender address, which is NVARCHAR_50_.
            column = new DBColumn(); column._name = "PAR_MailDoSerwisu"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Adres e-mail do serwisu"; column._description = "Adres email do którego będzie można automatycznie wysyłać wiadomość z opisem problemamu"; table.AddColumn(column); 
            // Receipt printing switch. PAR_CzyDrukowacNaParagonieNazwiskoKelnera and
            // PAR_CzyResztaNaParagonie further down control other optional lines on the fiscal
            // receipt.
            column = new DBColumn(); column._name = "PAR_CzyDrukowacNaParagonieNrTransakcji"; column._type = DBTypes.BIT; column._friendly_name = "Czy drukować numer transakcji na paragonie?"; column._description = "Czy na paragonie fiskalnym ma być drukowany numer transakcji z programu?"; table.AddColumn(column); 
            // Another receipt option. Each of these flags is its own BIT column, so any
            // combination of them can be stored.
            column = new DBColumn(); column._name = "PAR_CzyDrukowacNaParagonieNazwiskoKelnera"; column._type = DBTypes.BIT; column._friendly_name = "Czy drukować nazwisko kelnera na paragonie?"; column._description = "Czy na paragonie fiskalnym ma się pojawiać nazwisko kelnera"; table.AddColumn(column); 
            // Non-fiscal bill layout chosen by ID, bound by FK_PAR_Parametry_RAD_RaportyDevEx1.
            // PAR_RADNazwaRachunek holds a layout name for the same purpose as text, with no key.
            column = new DBColumn(); column._name = "PAR_RADIDRaportRachunku"; column._type = DBTypes.INT; column._friendly_name = "Nazwa raportu rachunku"; column._description = "Format wydruku rachunku niefiskalnego, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // Preliminary bill layout by ID, bound by FK_PAR_Parametry_RAD_RaportyDevEx2. Its text
            // counterparts are PAR_RADNazwaRachunekWstepny and the text-print layout
            // PAR_PLKIDTxtWydrukRachunkuWstepnego.
            column = new DBColumn(); column._name = "PAR_RADIDRaportRachunkuWstepnego"; column._type = DBTypes.INT; column._friendly_name = "Nazwa raportu rachunku wstępnego"; column._description = "Format wydruku rachunku wstępnego, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // Number of preliminary bills per bill that an operator with only the basic permission
            // may print.
            column = new DBColumn(); column._name = "PAR_IloscDozwolonychRachunkowWstepnych"; column._type = DBTypes.INT; column._friendly_name = "Ilość dozwolonych rachunków wstępnych"; column._description = "Ile mozna wydrukować rachunków wstępnych do rachunku posiadając podstawowe uprawnienie."; table.AddColumn(column); 
            // Takeaway bill layout by ID, under FK_PAR_Parametry_RAD_RaportyDevEx3.
            // PAR_RADIDRaportRachunkuWynosKopii holds the copy printed from the closed-bills
            // screen.
            column = new DBColumn(); column._name = "PAR_RADIDRaportRachunkuWynos"; column._type = DBTypes.INT; column._friendly_name = "Nazwa raportu rachunku na wynos"; column._description = "Format wydruku rachunku niefiskalnego na wynos z dostawą, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // Copies per printout, TINYINT (0 to 255). Invoice, cash document and stock document
            // copies use the same pattern in their own columns.
            column = new DBColumn(); column._name = "PAR_IloscEgzemplarzyWydrukowRachunku"; column._type = DBTypes.TINYINT; column._friendly_name = "Ilość egzemplarzy rachunku"; column._description = "Ilość egzemplarzy wydruków rachunku"; table.AddColumn(column); 
            // Invoice layout by ID. Its key is the only report key without a suffix,
            // FK_PAR_Parametry_RAD_RaportyDevEx. PAR_RADIDRaportFakturyUproszczonej holds the
            // simplified invoice layout.
            column = new DBColumn(); column._name = "PAR_RADIDRaportFaktury"; column._type = DBTypes.INT; column._friendly_name = "Nazwa raportu faktury"; column._description = "Format wydruku faktury, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // Invoice grouping mode as TINYINT, bound by
            // FK_PAR_Parametry_FVU_FakturyVATGrupowanieArtykulow to FVU_ID, so only grouping kinds
            // present in that table can be stored.
            column = new DBColumn(); column._name = "PAR_FVUID"; column._type = DBTypes.TINYINT; column._friendly_name = "Rodzaj grupowania nazw na fakturze"; column._description = "Informacja w jaki sposób grupować artykuły na fakurze VAT"; table.AddColumn(column); 
            // Source of article names on the invoice, TINYINT.
            // FK_PAR_Parametry_FVW_FakturyVATNazwyArtykulow limits it to rows of
            // FVW_FakturyVATNazwyArtykulow.
            column = new DBColumn(); column._name = "PAR_FVWID"; column._type = DBTypes.TINYINT; column._friendly_name = "Nazwy na fakturze VAT"; column._description = "Informacja skąd pobrać dane o nazwie artykułu do fakury VAT "; table.AddColumn(column); 
            // Name printed in place of article names on the invoice in certain configurations.
            // PAR_DomyslnePKWiUUslugi holds its PKWiU, and the second pair ending in 2 works the
            // same way.
            column = new DBColumn(); column._name = "PAR_DomyslnaNazwaUslugiNaFV"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Domyślna nazwa usługi na fakturze VAT"; column._description = "Nazwa która pojawi się w miejsce nazwy artykułu na fakturze w określonej konfiguracji"; table.AddColumn(column); 
            // PKWiU code printed with PAR_DomyslnaNazwaUslugiNaFV. It is stored as text with no
            // format check.
            column = new DBColumn(); column._name = "PAR_DomyslnePKWiUUslugi"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Domyślne PKWiU usługi na FV"; column._description = "Domyślne PKWiU dla nazwy na fakturze"; table.AddColumn(column); 
            // Second default service name, the same NVARCHAR_50_ width as the first. Which
            // configuration selects name 1 or name 2 is not stated in this schema.
            column = new DBColumn(); column._name = "PAR_DomyslnaNazwaUslugiNaFV2"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Domyślna nazwa 2 usługi na fakturze VAT"; column._description = "Nazwa która pojawi się w miejsce nazwy artykułu na fakturze w określonej konfiguracji"; table.AddColumn(column); 
            // PKWiU code belonging to PAR_DomyslnaNazwaUslugiNaFV2.
            column = new DBColumn(); column._name = "PAR_DomyslnePKWiUUslugi2"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Domyślne PKWiU usługi 2 na FV"; column._description = "Domyślne PKWiU dla nazwy 2 na fakturze"; table.AddColumn(column); 
            // Invoice copies as TINYINT, so 0 to 255. Bills, cash documents and stock documents
            // have their own copy-count columns.
            column = new DBColumn(); column._name = "PAR_IloscEgzemplarzyWydrukowFaktury"; column._type = DBTypes.TINYINT; column._friendly_name = "Ilość egzemplarzy faktury VAT"; column._description = " Ilość egzemplarzy wydruków faktury VAT"; table.AddColumn(column); 
            // Invoices are printed only on the fiscal printer.
            column = new DBColumn(); column._name = "PAR_CzyFakturyNaDrukarceFiskalnej"; column._type = DBTypes.BIT; column._friendly_name = "Czy faktury VAT na drukarce fiskalnej ?"; column._description = " Czy faktury VAT mają być drukowane tylko na drukarce fiskalnej"; table.AddColumn(column); 
            // When set, POS shows the invoice before printing. It sits next to
            // PAR_CzyWysylkaEmailFakturPOS, which is further down and concerns sending invoices
            // from POS by e-mail.
            column = new DBColumn(); column._name = "PAR_CzyPodgladFakturPOS"; column._type = DBTypes.BIT; column._friendly_name = "Czy podgląd faktur na stanowisku POS ?"; column._description = "Czy podgląd faktur VAT na POS-ie przed wydrukiem?"; table.AddColumn(column); 
            // Ticket layout by ID under FK_PAR_Parametry_RAD_RaportyDevEx4. PAR_DrukarkaBiletow
            // names the printer, and PAR_RADNazwaBilety holds a text counterpart.
            column = new DBColumn(); column._name = "PAR_RADIDBilety"; column._type = DBTypes.INT; column._friendly_name = "Format raportu dla biletów"; column._description = "Format wydruku biletów, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // After the shift ends, prints a non-fiscal takings report on the fiscal printer.
            column = new DBColumn(); column._name = "PAR_CzyRaportKoncaZmianyNaDF"; column._type = DBTypes.BIT; column._friendly_name = "Czy raport zmiany drukować na drukarce fiskalnej ?"; column._description = "Czy po zakończeniu zmiany drukować na drukarce fiskalnej niefiskalny raport utargów."; table.AddColumn(column); 
            // Hides the discount information on the fiscal receipt.
            column = new DBColumn(); column._name = "PAR_CzyZablokowacWydrukRabatowNaDF"; column._type = DBTypes.BIT; column._friendly_name = "Czy zablokować wydruk rabatów na paragonie ?"; column._description = "Czy ukryć informację rabatową na paragonie fisklanym."; table.AddColumn(column); 
            // Card reader type, limited to RCK_RodzajeCzytnikowKart; PAR_RCKPolaczenie holds its
            // connection and PAR_RCKNumer its number in the system.
            column = new DBColumn(); column._name = "PAR_RCKID"; column._type = DBTypes.INT; column._friendly_name = "Rodzaj czytnika kart"; column._description = "Rodzaj czytnika kart podłączonego do komputera"; table.AddColumn(column); 
            // Free-text connection parameters for the card reader. Their format depends on the
            // reader type in PAR_RCKID and is not checked here.
            column = new DBColumn(); column._name = "PAR_RCKPolaczenie"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Połączenie z czytnikiem kart"; column._description = "Parametry określające sposób połaczenia czytnika kart do komputera"; table.AddColumn(column); 
            // Milliseconds allowed for entering the number from an operator or customer card.
            // SMALLINT caps it at 32767 ms, just under 33 s.
            column = new DBColumn(); column._name = "PAR_CzasCzytaniaKarty"; column._type = DBTypes.SMALLINT; column._friendly_name = "Czas czytania karty (ms)"; column._description = " Czas na wprowadzenie numeru zapisanego na karcie identyfikującej operatora lub klienta (w milisekundach). "; table.AddColumn(column); 
            // Number identifying this card reader in the system, a plain INT with no key.
            column = new DBColumn(); column._name = "PAR_RCKNumer"; column._type = DBTypes.INT; column._friendly_name = "Numer czytnika kart"; column._description = "Numer czytnika kart do identyfikacji z systemie"; table.AddColumn(column); 
            // Monitoring system type, limited to SMT_SystemyMonitoringuTypy; PAR_URLDlaSMT holds
            // the URL used to talk to it.
            column = new DBColumn(); column._name = "PAR_SMTID"; column._type = DBTypes.TINYINT; column._friendly_name = "Rodzaj systemu monitoringu"; column._description = "Typ obsługiwanego systemu monitorującego (kamer)"; table.AddColumn(column); 
            // Monitoring endpoint as NVARCHAR_50_ text. A longer URL than the type allows cannot
            // be stored.
            column = new DBColumn(); column._name = "PAR_URLDlaSMT"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Połączenie z systemem monitoringu"; column._description = "URL wskazujący na miejsce komunikacji z systemem monitoringu (kamer)"; table.AddColumn(column); 
            // Exchange type for caller identification, TINYINT under
            // FK_PAR_Parametry_CTT_CentraleTelefoniczneTypy. The address, password and phone
            // number columns below configure the connection to it.
            column = new DBColumn(); column._name = "PAR_CTTID"; column._type = DBTypes.TINYINT; column._friendly_name = "Rodzaj centrali telefonicznej"; column._description = "Typ centrali telefonicznej obsługującej identyfikację numeru dzwoniącego."; table.AddColumn(column); 
            // Seconds between reconnection attempts after a monitoring communication error; the
            // number of attempts is PAR_IloscProbKomunikacjiZMonitoringiem.
            column = new DBColumn(); column._name = "PAR_InterwalProbKomunikacjiZMonitoringiem"; column._type = DBTypes.INT; column._friendly_name = "Interwał prób nawiązania komunikacji z monitoringiem [s]"; column._description = "Co ile sekund należy próbować nawiązać komunikację z systemem monitoringu po błędzie komunikacji."; table.AddColumn(column); 
            // Attempts to reach the monitoring system before it is treated as not working; zero
            // means trying without limit. With PAR_InterwalProbKomunikacjiZMonitoringiem at 30 s
            // and this at 10, the system is given up after about 300 s.
            column = new DBColumn(); column._name = "PAR_IloscProbKomunikacjiZMonitoringiem"; column._type = DBTypes.INT; column._friendly_name = "Ilość prób nawiązania komunikacji z monitoringiem"; column._description = "Ile wykonywać kolejnych prób nawiązania nawiązać komunikacji z systemem monitoringu przed uznaniem, że system monitoringu nie działa. Zero oznacza nieskończoną ilość prób."; table.AddColumn(column); 
            // IP address of the exchange providing caller identification, optionally followed by a
            // colon and a port.
            column = new DBColumn(); column._name = "PAR_AdresCentraliTelefonicznej"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Adres centrali telefonicznej"; column._description = "Adres IP i ewentualnie (po dwukropku) port centrali zapewniającej identyfikację dzwoniącego"; table.AddColumn(column); 
            // Login password for the exchange, stored as text next to its address.
            column = new DBColumn(); column._name = "PAR_HasloDoCentraliTelefonicznej"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Hasło do centrali telefonicznej"; column._description = "Hasło wykorzystywane do logowania do centrali telefonicznej celem identyfikacji dzwoniącego"; table.AddColumn(column); 
            // Phone number assigned to this station so that an incoming call can be matched to it.
            // It is text, so prefixes and separators are kept as entered.
            column = new DBColumn(); column._name = "PAR_NrTelefonuOdbierajacego"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Numer telefonu odbierającego"; column._description = "Numer telefonu przypisany do stanowiska celem identyfikacji dzwoniącego klienta"; table.AddColumn(column); 
            // Turns on reading call records from the exchange. PAR_WielkoscBuforaCentrali,
            // PAR_CzasOczekiwaniaNaOdpowiedzCentrali and PAR_InterwalOdczytuCentrali describe how
            // those reads are made.
            column = new DBColumn(); column._name = "PAR_CzySerwisCentrali"; column._type = DBTypes.BIT; column._friendly_name = "Czy obsługiwać serwis central"; column._description = "Czy program ma odczytywać centrale w celu pobrania informacji o wykonanych rozmowach telefonicznych."; table.AddColumn(column); 
            // Turns on communication with the entrance gate system. The pool gate parameters in
            // PAR_BramkiBasenoweParametry are a separate setting.
            column = new DBColumn(); column._name = "PAR_CzyObslugaBramek"; column._type = DBTypes.BIT; column._friendly_name = "Czy obsługa bramek ?"; column._description = "Czy program komunikuje się z systemem bramek wejściowych"; table.AddColumn(column); 
            // Barcode reader model as INT. Its key FK_PAR_Parametry_RCE_RodzajCzytnikowEAN points
            // at RCE_RodzajeCzytnikowEAN; the key name and the table name are spelled differently.
            column = new DBColumn(); column._name = "PAR_RCEID"; column._type = DBTypes.INT; column._friendly_name = "Rodzaj czytnika kodów kreskowych"; column._description = "Rodzaj (model urządzenia) czytnika kodów kreskowych (barcode, EAN)"; table.AddColumn(column); 
            // Free-text connection parameters for the barcode reader chosen in PAR_RCEID.
            column = new DBColumn(); column._name = "PAR_CzytnikKodowKreskowychPolaczenie"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Komunikacja z czytnikiem kodów kreskowych"; column._description = "Parametry sposobu podłączenia czytnika kodów kreskowych do komputera"; table.AddColumn(column); 
            // When set, POS handles the barcode reader itself instead of through the external
            // process, and the reader is then unavailable in chef forms.
            column = new DBColumn(); column._name = "PAR_CzyBezposredniaObslugaCzytnikaEAN"; column._type = DBTypes.BIT; column._friendly_name = "Czy czytnik EAN obsługiwany bezpośrednio w POS"; column._description = "Określa czy czytnik kodów kreskowych jest obsługiwany bezpośrednio  w POS, z pominięciem procesu zewnętrznego. Uniemożliwia to wykorzystanie tego czytnika w formularzach chefa."; table.AddColumn(column); 
            // Portable stocktaking device type, INT under
            // FK_PAR_Parametry_INT_InwentaryzatoryTypy, with its connection in the next column.
            column = new DBColumn(); column._name = "PAR_INTID"; column._type = DBTypes.INT; column._friendly_name = "Rodzaj inwentaryzatora"; column._description = "Rodzaj urządzenia będącego przenośnym inwentaryzatorem (producent, model)"; table.AddColumn(column); 
            // VARCHAR rather than NVARCHAR, unlike most other connection strings here.
            column = new DBColumn(); column._name = "PAR_INTKomunikacja"; column._type = DBTypes.VARCHAR_100_; column._friendly_name = "Połączenie inwentaryzatora"; column._description = "Parametry określające sposób podłączenia inwentaryzatora."; table.AddColumn(column); 
            // Customer display type as INT, bound to WKT_WyswietlaczeKlientaTypy by
            // FK_PAR_Parametry_WKT_WyswietlaczeKlientaTypy.
            column = new DBColumn(); column._name = "PAR_WKTID"; column._type = DBTypes.INT; column._friendly_name = "Rodzaj wyświetlacza klienta"; column._description = "Typ urządzenia będącego alfanumerycznym wyświetlaczem informacji przeznaczonej dla klienta ."; table.AddColumn(column); 
            // Connection parameters for the customer display, kept as free text.
            column = new DBColumn(); column._name = "PAR_WKTPolaczenie"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Połączenie z wyświetlaczem klienta"; column._description = "Parametry określające w jaki sposób wyświetlacz alfanumeryczny klienta podłączony jest do komputera"; table.AddColumn(column); 
            // First of two 50-character advertising lines sent to the customer display or the
            // fiscal printer.
            column = new DBColumn(); column._name = "PAR_TekstReklamowy1"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "1 linia tekstu reklamowego"; column._description = "1 linia tekstu reklamowego wysyłanego do wyświetlacza bądź DF"; table.AddColumn(column); 
            // Second advertising line. PAR_TekstReklamowyNaDF further down is a separate footer
            // text for the fiscal receipt.
            column = new DBColumn(); column._name = "PAR_TekstReklamowy2"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "2 linia tekstu reklamowego"; column._description = "2 linia tekstu reklamowego wysyłanego do wyświetlacza bądź DF"; table.AddColumn(column); 
            // Modem connection text. PAR_AdresatSMS refers to this modem.
            column = new DBColumn(); column._name = "PAR_PolaczenieModemu"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Połączenie modemu"; column._description = "Sposób połaczenia modemu telefonicznego służącego do wysyłania powiadomień"; table.AddColumn(column); 
            // Two fiscal printer slots, each a type constrained to DFT_DrukarkiFiskalneTypy plus a
            // connection string in PAR_DF1Polaczenie or PAR_DF2Polaczenie.
            column = new DBColumn(); column._name = "PAR_DFTID1"; column._type = DBTypes.SMALLINT; column._friendly_name = "Typ 1 drukarki fiskalnej"; column._description = "Typ pierwszej drukarki fiskalnej"; table.AddColumn(column); 
            // Holds COM1, COM2 and so on for serial ports; when the fiscal printer service is used
            // it holds the name of the computer running that service.
            column = new DBColumn(); column._name = "PAR_DF1Polaczenie"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Połączenie 1 DF"; column._description = "Sposób połaczenia 1 DF dla portów RS COM1, COM2 itd, dla DFSerwisu - nazwa komputera z uruchomionym serwisem"; table.AddColumn(column); 
            // Second fiscal printer type, SMALLINT like PAR_DFTID1, under the numbered key
            // FK_PAR_Parametry_DFT_DrukarkiFiskalneTypy1.
            column = new DBColumn(); column._name = "PAR_DFTID2"; column._type = DBTypes.SMALLINT; column._friendly_name = "Typ 2 drukarki fiskalnej"; column._description = "Typ drugiej drukarki fiskalnej"; table.AddColumn(column); 
            // Connection for the second fiscal printer. Its description mentions only serial
            // ports, while that of PAR_DF1Polaczenie also names the service host.
            column = new DBColumn(); column._name = "PAR_DF2Polaczenie"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Połączenie 2 DF"; column._description = "Sposób połaczenia 2 DF dla portów RS COM1, COM2 itd"; table.AddColumn(column); 
            // Longest wait in seconds for the fiscal printer's answer when printing a receipt.
            column = new DBColumn(); column._name = "PAR_CzasOczekiwaniaNaOdpowiedzDF"; column._type = DBTypes.SMALLINT; column._friendly_name = "Czas oczekiwania na wydruk paragonu fiskalnego[s]"; column._description = "Maksymalny czas w sekundach, przez jaki program będzie oczekiwał na odpowiedź drukarki fiskalnej w przypadku wydruku paragonu."; table.AddColumn(column); 
            // Gives up diagnostics for speed: no log entries and less frequent polling of the
            // printer status.
            column = new DBColumn(); column._name = "PAR_CzySzybkiWydrukParagonow"; column._type = DBTypes.BIT; column._friendly_name = "Czy szybki wydruk paragonów ?"; column._description = "Program nie zapisuje informacji do logu i rzadziej odpytuje drukarkę o status wydruku."; table.AddColumn(column); 
            // Windows printer name for invoices, as text. Nothing in the schema checks that such a
            // printer exists.
            column = new DBColumn(); column._name = "PAR_DrukarkaFaktur"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Drukarka faktur"; column._description = "Nazwa drukarki, której zadaniem jest realizowanie wydruków faktur VAT"; table.AddColumn(column); 
            // Printer name for bills. PAR_DrukarkaRachunkowTXT further down is a separate printer
            // for text bills.
            column = new DBColumn(); column._name = "PAR_DrukarkaRachunkow"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Drukarka rachunków"; column._description = "Nazwa drukarki, której zadaniem jest realizowanie wydruków rachunków"; table.AddColumn(column); 
            // Makes this station the server for fiscal receipts, so other stations can hand their
            // receipts to it for printing. How often its print thread looks for work is set by
            // PAR_InterwalOdbieraniaParagonow.
            column = new DBColumn(); column._name = "PAR_CzyPrzyjmowanieParagonow"; column._type = DBTypes.BIT; column._friendly_name = "Czy przyjmowanie paragonów?"; column._description = "Czy stanowisko jest serwerem wydruku paragonów fiskalnych, inne stanowiska mogą zlecać temu wydruk paragonu fiskalnego."; table.AddColumn(column); 
            // Printer for tickets, printed with the layout in PAR_RADIDBilety.
            column = new DBColumn(); column._name = "PAR_DrukarkaBiletow"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Drukarka biletów"; column._description = "Nazwa drukarki, której zadaniem jest realizowanie wydruków biletów"; table.AddColumn(column); 
            // Printer for KP and KW cash documents; PAR_IloscEgzemplarzyWydrukowKB sets how many
            // copies of them are printed.
            column = new DBColumn(); column._name = "PAR_DrukarkaKPKW"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Drukarka KP KW"; column._description = "Nazwa drukarki, na której będą drukowane dokumenty KP i KW"; table.AddColumn(column); 
            // Printer for general reports, separate from the POS report printer in the next
            // column.
            column = new DBColumn(); column._name = "PAR_DrukarkaRaportow"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Drukarka raportów"; column._description = "Nazwa drukarki, której zadaniem jest realizowanie wydruków raportów"; table.AddColumn(column); 
            // Printer for reports run from POS.
            column = new DBColumn(); column._name = "PAR_DrukarkaRaportowPOS"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Drukarka raportów POS"; column._description = "Nazwa drukarki, której zadaniem jest realizowanie wydruków raportów z POS"; table.AddColumn(column); 
            // Printer for the financial report from POS. It has its own column, so it can differ
            // from the two report printers above.
            column = new DBColumn(); column._name = "PAR_DrukarkaRaportuFinansowego"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Drukarka raportu finansowego"; column._description = "Nazwa drukarki, której zadaniem jest wydruk raportu finansowego z POS"; table.AddColumn(column); 
            // Sales currency as TINYINT, hidden by the HIDE prefix and bound to WAL_Waluty by
            // FK_PAR_Parametry_WAL_Waluty. Its type has to stay equal to that of WAL_ID.
            column = new DBColumn(); column._name = "PAR_WALIDSprzedazy"; column._type = DBTypes.TINYINT; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "obsolete -Waluta sprzedaży"; column._description = "Waluta podstawowa ceny sprzedaży."; table.AddColumn(column); 
            // Starts sales on the floor graphic. PAR_UKSIDPreferowany chooses which layout is
            // preselected there.
            column = new DBColumn(); column._name = "PAR_CzyStartSprzedazyNaGrafiku"; column._type = DBTypes.BIT; column._friendly_name = "Czy start na grafiku"; column._description = "Czy sprzedaż rozpoczynać na grafiku reprezentującym sale"; table.AddColumn(column); 
            // Minutes since a bill was last touched before its table is marked as needing service.
            // With 15 here and 45 in PAR_ObslugaStolikaMaksymalnaIloscMinut, a table is flagged
            // after 15 minutes and blocked after 45; no constraint keeps this value below that
            // one.
            column = new DBColumn(); column._name = "PAR_SygnalizacjaBrakuObslugiStolikaMinut"; column._type = DBTypes.SMALLINT; column._friendly_name = "Sygnalizacja braku obsługi stolika minut"; column._description = "Ilość minut od ostatniego dotknięcia rachunku po jakiej stolik zostanie oznaczony jako wymagający obsługi."; table.AddColumn(column); 
            // Minutes a table may go without service before it is blocked.
            column = new DBColumn(); column._name = "PAR_ObslugaStolikaMaksymalnaIloscMinut"; column._type = DBTypes.SMALLINT; column._friendly_name = "Maksymalny czas obsługi stolika minut"; column._description = "Ilość minut jaka może upłynąć bez obsługi stolika przed jego zablokowaniem."; table.AddColumn(column); 
            // Function run automatically when a bill is opened or raised; limited to
            // FER_FunkcjeEkranuRachunku.
            column = new DBColumn(); column._name = "PAR_FukcjaStartowaRachunkuFERID"; column._type = DBTypes.INT; column._friendly_name = "Funkcja startowa rachunku"; column._description = "Wskazanie na funkcję, która zostanie uruchomiona automatycznie po otwarciu lub podniesieniu rachunku."; table.AddColumn(column); 
            // Function run by the button in the bottom-right corner of the sales screen.
            column = new DBColumn(); column._name = "PAR_FukcjaBonowaniaWPrawymDolnymRoguFERID"; column._type = DBTypes.INT; column._friendly_name = "Funkcja w prawym dolnym rogu ekranu bonowania"; column._description = "Funkcja, która ma zostać wywołana po naciśnięciu przycisku w prawym dolnym rogu ekranu"; table.AddColumn(column); 
            // Price list applied every day during the window set by PAR_HappyHoursOdGodziny and
            // PAR_HappyHoursDoGodziny. The foreign key FK_PAR_Parametry_CEN_Cenniki limits it to
            // existing price lists.
            column = new DBColumn(); column._name = "PAR_CENIDHappyHours"; column._type = DBTypes.INT; column._friendly_name = "Cennik dla happy hours"; column._description = "Nazwa cennika który ma obowiązywać codziennie w określonych parametrami godzinach"; table.AddColumn(column); 
            // Start of the happy-hours window, stored as minutes after midnight. 16:00 is 960,
            // 18:30 is 1110, and 23:59, the last minute of the day, is 1439, well inside SMALLINT.
            // It works together with PAR_HappyHoursDoGodziny and the price list in
            // PAR_CENIDHappyHours.
            column = new DBColumn(); column._name = "PAR_HappyHoursOdGodziny"; column._type = DBTypes.SMALLINT; column._friendly_name = "Happy hours od"; column._description = "Godzina (jako liczba minut od północy), od której POS przełącza sprzedaż na cennik Happy Hours."; table.AddColumn(column); 
            // End of the happy-hours window in the same minutes-after-midnight form, so 20:00 is
            // 1200. No constraint relates it to PAR_HappyHoursOdGodziny.
            column = new DBColumn(); column._name = "PAR_HappyHoursDoGodziny"; column._type = DBTypes.SMALLINT; column._friendly_name = "Happy hours do"; column._description = "Godzina (jako liczba minut od północy), do której POS korzysta z cennika Happy Hours."; table.AddColumn(column); 
            // When set, a discount given to the whole bill also applies to lines that already
            // carry their own discount.
            column = new DBColumn(); column._name = "PAR_CzySumowanieRabatow"; column._type = DBTypes.BIT; column._friendly_name = "Czy sumowanie rabatów?"; column._description = "Czy rabat do całego rachunku ma rabatować róznież pozycje wcześniej rabatowane."; table.AddColumn(column); 
            // Article added to the bill automatically with the tip's value. PAR_NapiwkuNAPID gives
            // the kind of tip and PAR_NapiwkuFRBID the discount or markup form; article and form
            // are bound by the FK_NV_ keys.
            column = new DBColumn(); column._name = "PAR_NapiwkuARTID"; column._type = DBTypes.INT; column._friendly_name = "Artykuł sprzedawany jako napiwek"; column._description = "Artykuł dobonowywany automatycznie do rachunku w wartości napiwku."; table.AddColumn(column); 
            // Tip kind as TINYINT. Its key is FK_PAR_Parametry_NAP_RodzajeNapiwkow, not an FK_NV_
            // key like the tip article and form, and it points at NAP_RodzajeNapiwkow.NAP_ID.
            column = new DBColumn(); column._name = "PAR_NapiwkuNAPID"; column._type = DBTypes.TINYINT; column._friendly_name = "Rodzaj napiwku"; column._description = "Rodzaj napiwku, relacja do tabeli NAP_NapiwkiRodzaje"; table.AddColumn(column); 
            // Discount or markup form for the tip, INT, bound by
            // FK_NV_PAR_Parametry_FRB_FormyRabatowania to FRB_FormyRabatowania.
            column = new DBColumn(); column._name = "PAR_NapiwkuFRBID"; column._type = DBTypes.INT; column._friendly_name = "Forma rabatowania dla napiwku"; column._description = "Forma rabatowania (narzutu) przypisana do napiwku."; table.AddColumn(column); 
            // Prices appear on sales buttons only when PAR_CzyFiltrowacPrzyciskiWgCen is also on.
            column = new DBColumn(); column._name = "PAR_CzyCenyNaKlawiszach"; column._type = DBTypes.BIT; column._friendly_name = "Czy ceny na klawiszach bonowania?"; column._description = "Czy na klawiszach bonowania w POS mają pojawić się ceny. Do działania opcji konieczne jest włącznenie opcji Czy filtrować przyciski wg cen."; table.AddColumn(column); 
            // Turns on automatic logout from the sales screen; the idle time is
            // PAR_CzasWylogowaniaZeSprzedazy, in seconds.
            column = new DBColumn(); column._name = "PAR_CzyAutomatycznieWylogowywac"; column._type = DBTypes.BIT; column._friendly_name = "Czy wylogowywać z ekranu sprzedaży?"; column._description = "Czy automatycznie wylogowywać operatora z ekranu sprzedaży"; table.AddColumn(column); 
            // When set, opening a bill in POS shows a form for entering the number of guests.
            column = new DBColumn(); column._name = "PAR_CzyPytanieOIloscGosci"; column._type = DBTypes.BIT; column._friendly_name = "Czy pytanie o ilość gości ?"; column._description = "Czy podczas otwarcia rachunku w POS ma się pojawić formularz do wprowadzania ilości gości"; table.AddColumn(column); 
            // Sales functions along the bottom of the screen; when cleared they sit on the right.
            column = new DBColumn(); column._name = "PAR_CzyFunkcjeBonowaniaPoziomo"; column._type = DBTypes.BIT; column._friendly_name = "Czy funkcje bonowania poziomo ?"; column._description = "Czy na ekranie bonowania funkcje bonowania umieszczone są u dołu ekranu, w przeciwnym przypadku z prawej strony."; table.AddColumn(column); 
            // TINYINT rather than BIT, so it can hold more than on and off. The meanings of its
            // values are not listed in this schema.
            column = new DBColumn(); column._name = "PAR_DodatkowyEkranKwotyRachunku"; column._type = DBTypes.TINYINT; column._friendly_name = "Wyświetlać dodatkowy ekran z kwotą przy zamk.rach."; column._description = "Wyświetlanie dodatkowego ekranu z kwotą zapłaty podczas zamykania rachunku"; table.AddColumn(column); 
            // Sort mode for articles on the sales screen, INT under
            // FK_PAR_Parametry_SRT_SortowanieTypy.
            column = new DBColumn(); column._name = "PAR_SRTID"; column._type = DBTypes.INT; column._friendly_name = "Sposób sortowania artykułów"; column._description = "Parametr określa w jaki sposób mają być porządkowane artykuły w ekranie bonowania"; table.AddColumn(column); 
            // Three-state TINYINT despite the Czy prefix. 0 allows sales and returns on one bill,
            // 1 forbids mixing them, and 2 allows mixing only when the returns offset positive
            // lines.
            column = new DBColumn(); column._name = "PAR_CzyOsobneRachunkiZwrotow"; column._type = DBTypes.TINYINT; column._friendly_name = "Czy dozwolone rachunki zawierające sprzedaż i zwroty?"; column._description = "Określa czy w POS można na jednym rachunku bonować pozycje sprzedaży i zwrotów (0-dozwolone mieszane rachunki, 1-zabronione mieszane rachunki, 2-dozwolone, gdy zwroty kompensują dodatnie pozycje)"; table.AddColumn(column); 
            // Mode code for recalculating VAT when a rate is forced by a payment form or an
            // opening type. Its values are not described here.
            column = new DBColumn(); column._name = "PAR_RodzajWymuszeniaStawkiVAT"; column._type = DBTypes.TINYINT; column._friendly_name = "Rodzaj wymuszenia stawki VAT"; column._description = "Flaga określa sposób przeliczenia VATu przy wymuszeniu stawki w formie płatności bądź typie otwarcia"; table.AddColumn(column); 
            // TINYINT; when on, choosing a table that already has a bill raises that bill instead
            // of opening a second one.
            column = new DBColumn(); column._name = "PAR_CzyJedenRachunekNaStolik"; column._type = DBTypes.TINYINT; column._friendly_name = "Czy otwierać tylko jeden rachunek na stolik?"; column._description = "Flaga określająca czy można otworzyc tylko 1 rachunek na ten sam stolik, czyli ponowne wybranie stolika podnosi istniejący rachunek."; table.AddColumn(column); 
            // Category group for top-ups of card balances, INT bound to KGR_KategorieGrupy by
            // FK_PAR_Parametry_KGR_KategorieGrupy.
            column = new DBColumn(); column._name = "PAR_KGRIDWplatNaKarty"; column._type = DBTypes.INT; column._friendly_name = "Grupa kategorii do wpłat na karty"; column._description = "Grupa kategorii do której wykonywane są wpłaty sald na karty klientów."; table.AddColumn(column); 
            // Three-state code. 1 allows closing the shift with open bills, 2 forbids it, 3 asks;
            // zero has no listed meaning.
            column = new DBColumn(); column._name = "PAR_ZamkniecieZmianyZOtwartymiRachunkami"; column._type = DBTypes.TINYINT; column._friendly_name = "Czy można zamknąć zmianę z otwartymi rachunkami?"; column._description = "Informacja czy dozwolone jest zamknięcie zmiany z otwartymi rachunkami 1 - tak, 2 - nie, 3 - pytać"; table.AddColumn(column); 
            // Bill opening type opened automatically once the previous bill is closed.
            column = new DBColumn(); column._name = "PAR_TORIDSzybkiejSprzedazy"; column._type = DBTypes.TINYINT; column._friendly_name = "Rodzaj otwarcia rachunku do sprzedaży szybkiej"; column._description = "Typ rachunku który otworzy się automatycznie, po zamknięciu poprzedniego rachunku "; table.AddColumn(column); 
            // When set, closing a shift also signs operators off from work, in addition to closing
            // the shift.
            column = new DBColumn(); column._name = "PAR_CzyZamkniecieZmianyWylogowuje"; column._type = DBTypes.BIT; column._friendly_name = "Czy zamknięcie zmiany wymeldowuje z pracy?"; column._description = " Czy zamknięcie zmiany wymeldowuje operatorów z pracy "; table.AddColumn(column); 
            // Issues stock as each bill closes. PAR_CzyAutomatycznyRozchodPoZamknieciuZmiany and
            // PAR_CzyAutomatycznyRozchodDokumentowSprzedazy are separate switches for issuing
            // stock at other points.
            column = new DBColumn(); column._name = "PAR_CzyRozchodNatychmiast"; column._type = DBTypes.BIT; column._friendly_name = "Czy rozchód po zamknięciu rachunku ?"; column._description = "Czy zamknięcie każdego rachunku ma powodować automatyczny jego rozchód."; table.AddColumn(column); 
            // Payment form for amounts paid from customers' deposited balances. The closure type
            // of that form decides how the amount is fiscalised.
            column = new DBColumn(); column._name = "PAR_FPLIDDlaWyplatZKartKlientow"; column._type = DBTypes.TINYINT; column._friendly_name = "F.p. dla wypłat z kart klientów"; column._description = "Forma płatności na którą będą przyjmowane zapłaty pobrane z sald wpłaconych klientów. Typ zamknięcia tej formy płatności określi fiskalizację kwoty."; table.AddColumn(column); 
            // Article whose name and VAT rate are used to fiscalise a top-up of a customer
            // balance.
            column = new DBColumn(); column._name = "PAR_ARTIDFiskalizacjiWplatySalda"; column._type = DBTypes.INT; column._friendly_name = "Artykuł dla fiskalizacji wpłaty"; column._description = "Artykuł którego nazwa i stawka VAT zostanie wykorzystana do zafiskalizowania wpłaty na saldo klienta."; table.AddColumn(column); 
            // Shows top-up keys among POS cash operations. The article used to fiscalise such
            // top-ups is set in PAR_ARTIDFiskalizacjiWplatySalda.
            column = new DBColumn(); column._name = "PAR_CzyKlawiszeWplatNaKPKW"; column._type = DBTypes.BIT; column._friendly_name = "Czy klawisze wpłat na salda w operacjach kasowych?"; column._description = "Czy klawisze wpłat na salda klientów i kart mają pojawić się w operacjach kasowych na POS"; table.AddColumn(column); 
            // When on, reading an unknown card offers to add it, based on the pattern in
            // PAR_KONIDWzorzecDlaNowychKlientow.
            column = new DBColumn(); column._name = "PAR_CzyDodawacKartePoOdczycieNowej"; column._type = DBTypes.BIT; column._friendly_name = "Czy automatycznie dodawać nowe karty"; column._description = "Czy w przypadku gdy zostanie odczytana nieznana karta program ma zaproponować dodanie nowej."; table.AddColumn(column); 
            // Card used as the pattern when a new card is added automatically (see
            // PAR_CzyDodawacKartePoOdczycieNowej). Only blocked cards may serve as patterns; the
            // foreign key to KON_Kontrahenci only checks that the row exists.
            column = new DBColumn(); column._name = "PAR_KONIDWzorzecDlaNowychKlientow"; column._type = DBTypes.INT; column._friendly_name = "Wzorzec nowej karty"; column._description = "W przypadku automatycznego dodawania nowej karty program skorzysta z ustawień tej karty. Tylko karty zablokowane mogą być wzorcami."; table.AddColumn(column); 
            // Loyalty points for a bill line are the line value divided by this number, then
            // multiplied by the points set on the article. The friendly name gives the value in
            // grosze. A line worth 45.00 zł (4500 gr) with a divisor of 1000 and article points of
            // 2 gives 4500 / 1000 × 2 = 9 points, before any rounding.
            column = new DBColumn(); column._name = "PAR_DzielnikWartosciDlaPunktow"; column._type = DBTypes.INT; column._friendly_name = "Dzielnik wartości dla punktów (grosze)"; column._description = "Liczba, przez którą zostanie podzielona wartość linijki, aby uzyskać liczbę punktów. Wartość zostanie przemnożona przez punkty wpisane w artykule."; table.AddColumn(column); 
            // Default on-screen keyboard language as an INT code. No key or check restricts which
            // codes can be stored.
            column = new DBColumn(); column._name = "PAR_JezykKlawiaturyEkranowej"; column._type = DBTypes.INT; column._friendly_name = "Język klawiatury ekranowej"; column._description = "Domyślnie wybrany język klawiatury ekranowej w POS-ie"; table.AddColumn(column); 
            // When set, the sales screen asks for a guest number while items are entered.
            column = new DBColumn(); column._name = "PAR_CzyAutomatycznePytanieONumerGoscia"; column._type = DBTypes.BIT; column._friendly_name = "Czy automatyczne pytanie o numer gościa ?"; column._description = "Czy podczas bonowania pojawia się pytanie o numer gościa."; table.AddColumn(column); 
            // Category that POS filters down to articles with non-zero stock.
            // PAR_CzyFiltrowacPrzyciskiWgGarmazerki, PAR_CzyPokazywacStanGarmazerki and
            // PAR_CzyZerowacGarmazerkePrzyZamknieciuZmiany all act on this same category.
            column = new DBColumn(); column._name = "PAR_KATIDGarmazerki"; column._type = DBTypes.INT; column._friendly_name = "Kategoria dla garmażerki"; column._description = "Kategoria która na POS-ie zostanie odfiltrowana do niezerowych stanów magazynowych  "; table.AddColumn(column); 
            // TINYINT choosing which cash documents are generated when the shift closes, not a
            // yes/no flag.
            column = new DBColumn(); column._name = "PAR_CzyKPNaKoniecZmiany"; column._type = DBTypes.TINYINT; column._friendly_name = "Automatyczne dokumenty kasowe na koniec zmiany"; column._description = "Jakie dokumenty kasowe mają się automatycznie wygenerować po zamknięciu zmiany."; table.AddColumn(column); 
            // Prints the kitchen order on entering the bill closing screen, rather than only on
            // leaving the bill.
            column = new DBColumn(); column._name = "PAR_ZamowieniaPoWejsciuWTotal"; column._type = DBTypes.BIT; column._friendly_name = "Czy zamówienia przy wejściu w zamknięcie rachunku"; column._description = "Czy zamówienie drukowane ma być przy wejściu w ekran zamknięcia rachunku, czy dopiero po wyjściu z rachunku."; table.AddColumn(column); 
            // Notification method for waiters as TINYINT, bound by
            // FK_PAR_Parametry_MPK_MetodaPowiadamianaKDS to MPK_MetodaPowiadamianaKDS.
            column = new DBColumn(); column._name = "PAR_MPKID"; column._type = DBTypes.TINYINT; column._friendly_name = "Metoda powiadamiania kelnerów z KDS"; column._description = "W jaki sposób powiadamiać kelnera o konieczności zgłoszenia się do wydawki."; table.AddColumn(column); 
            // Restricts returns of delivered articles to the supplier of those goods.
            column = new DBColumn(); column._name = "PAR_CzyZwrotJedynieDoDostawcy"; column._type = DBTypes.BIT; column._friendly_name = "Czy zwrot jedynie do dostawcy?"; column._description = "Wskazuje, czy artykuły dostarczone mogą być zwracane jedynie dostawcy tego towaru"; table.AddColumn(column); 
            // Takes goods off stock by batch on stock documents. The batch choice method is
            // PAR_SWPID.
            column = new DBColumn(); column._name = "PAR_CzyZdejmowanieZeStanuPartiami"; column._type = DBTypes.BIT; column._friendly_name = "Czy zdejmowanie ze stanu partiami?"; column._description = "Czy na dokumentach magazynowych towary powinny być zdejmowane partiami?"; table.AddColumn(column); 
            // False allows several recipes per article; true allows one.
            column = new DBColumn(); column._name = "PAR_CzyJednaReceptura"; column._type = DBTypes.BIT; column._friendly_name = "Czy jedna receptura dla jednego towaru?"; column._description = "Podanie false oznacza ,że towary mogą miec po kilka receptur"; table.AddColumn(column); 
            // False allows several set compositions per article; true allows one.
            column = new DBColumn(); column._name = "PAR_CzyJedenZestaw"; column._type = DBTypes.BIT; column._friendly_name = "Czy jeden zestaw dla jednego towaru?"; column._description = "Podanie false oznacza ,że towary mogą miec po kilka receptur zestawów"; table.AddColumn(column); 
            // Shows tooltips on field labels in dictionaries. It affects only how the screens look
            // and not any stored data.
            column = new DBColumn(); column._name = "PAR_CzyPodpowiedziPol"; column._type = DBTypes.BIT; column._friendly_name = "Czy widoczne podpowiedzi pól w słownikach?"; column._description = "Wskazuje, czy w słownikach widoczne będą podpowiedzi po najechaniu kursorem myszki na opis modyfikowanego pola"; table.AddColumn(column); 
            // Accounting system type for exports, INT under FK_PAR_Parametry_TSF_TypySystemowFK.
            // PAR_KomunikacjaFK and PAR_DodatkowyParametrFK describe how to reach that system.
            column = new DBColumn(); column._name = "PAR_TSFID"; column._type = DBTypes.INT; column._friendly_name = "Typ systemu finansowo księgowego"; column._description = "Typ systemu FK do którego program będzie eksportować dane."; table.AddColumn(column); 
            // Directory or address used to exchange data with the accounting system whose type is
            // PAR_TSFID.
            column = new DBColumn(); column._name = "PAR_KomunikacjaFK"; column._type = DBTypes.VARCHAR_200_; column._friendly_name = "Komunikacja z systemem finansowo księgowym"; column._description = "Sposób (parametry) komunikacji z systemem F-K (katalog lub adres)"; table.AddColumn(column); 
            // Largest number of segments an accounting account may have.
            column = new DBColumn(); column._name = "PAR_IloscSegmentowFK"; column._type = DBTypes.TINYINT; column._friendly_name = "Ilość segmentów konta księgowego"; column._description = "Maksymalna ilość segmentów występujących w  koncie księgowym"; table.AddColumn(column); 
            // Extra accounting parameter as VARCHAR_200_ text. It has a friendly name but no
            // _description, and its meaning is not stated in the schema.
            column = new DBColumn(); column._name = "PAR_DodatkowyParametrFK"; column._type = DBTypes.VARCHAR_200_; column._friendly_name = "Dodatkowy parametr systemu FK"; table.AddColumn(column); 
            // External warehouse system type as a plain INT, with no key limiting it to a
            // dictionary.
            column = new DBColumn(); column._name = "PAR_SystemZewnetrznyID"; column._type = DBTypes.INT; column._friendly_name = "Typ zewnętrznego systemu magazynowego"; column._description = "Numer rodzaju systemu zewnetrznego (magazynowego dla POS)"; table.AddColumn(column); 
            // Connection definition for the external warehouse system, as free text.
            column = new DBColumn(); column._name = "PAR_SystemZewnetrznyKomunikacja"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Komunikacja z zewnętrznym systemem magazynowym"; column._description = "Definicja sposobu komunikacji z systemem zewnetrznym"; table.AddColumn(column); 
            // Method for choosing stock batches to issue, limited to SWP_SposobyWyboruPartii.
            column = new DBColumn(); column._name = "PAR_SWPID"; column._type = DBTypes.INT; column._friendly_name = "Sposób wyboru partii magazynowych do rozchodu"; column._description = "Sposób wyboru partii do rozchodu w dokumentach magazynowych"; table.AddColumn(column); 
            // Price kind used for items on a production receipt, limited to ROC_RodzajeCen.
            column = new DBColumn(); column._name = "PAR_ROCIDPrzyjeciaZProdukcji"; column._type = DBTypes.INT; column._friendly_name = "Rodzaj cen przy przyjęciu z produkcji"; column._description = "Jakie wartości przyjmują ceny pozycji wprowadzonych na dokument przyjęcia z produkcji."; table.AddColumn(column); 
            // Program skin as TINYINT, bound to SKO_Skorki by FK_PAR_Parametry_SKO_Skorki.
            column = new DBColumn(); column._name = "PAR_SKOID"; column._type = DBTypes.TINYINT; column._friendly_name = "Wygląd programu (skórka)"; column._description = "Nazwa skórki programu, która definiuje wygląd okien i komponentów."; table.AddColumn(column); 
            // Default directory for database archive copies. It is NVARCHAR_1000_, so long paths
            // fit.
            column = new DBColumn(); column._name = "PAR_DomyslnyKatalogArchiwizacjiDanych"; column._type = DBTypes.NVARCHAR_1000_; column._friendly_name = "Ścieżka do archiwizacji"; column._description = "Domyślny katalog w którym wykonana zostanie archiwalna kopia bazy danych."; table.AddColumn(column); 
            // Age limit in days for documents used in demand analysis. At 30, documents up to 30
            // days old are included.
            column = new DBColumn(); column._name = "PAR_IloscDniWsteczPrzyAnalizieZamowien"; column._type = DBTypes.INT; column._friendly_name = "Ilość dni wstecz przy analizie zamówień"; column._description = "Określa jak stare dokumenty mają być pobierane do wykonania analizy zapotrzebowania."; table.AddColumn(column); 
            // Directory for writing and reading transfer files. The send and receive methods are
            // chosen by PAR_SPTIDWysylanie and PAR_SPTIDOdbieranie.
            column = new DBColumn(); column._name = "PAR_KatalogTransferuDokumentow"; column._type = DBTypes.NVARCHAR_1000_; column._friendly_name = "Katalog dla plików transferowych"; column._description = "Katalog w którym program będzie zapisywał i z którego będzie pobierał zapisane pliki transferowe."; table.AddColumn(column); 
            // Seconds between message reads. Zero switches reading off; it does not mean reading
            // without pause.
            column = new DBColumn(); column._name = "PAR_InterwalOdbioruWiadomosci"; column._type = DBTypes.INT; column._friendly_name = "Interwał odczytu wiadomości [s]"; column._description = "Ilość sekund pomiędzy kolejnymi odczytami wiadomości, 0 oznacza brak odczytu"; table.AddColumn(column); 
            // Partial issue of produced goods. The column has no _description, so only the
            // friendly name explains it.
            column = new DBColumn(); column._name = "PAR_CzyCzesciowoRozchodowywacProdukowane"; column._type = DBTypes.BIT; column._friendly_name = "Czy rozchodowywać częściowo towary produkowane ?"; table.AddColumn(column); 
            // Automatic stock issue for sales documents, one of several automatic issue switches
            // in this table.
            column = new DBColumn(); column._name = "PAR_CzyAutomatycznyRozchodDokumentowSprzedazy"; column._type = DBTypes.BIT; column._friendly_name = "Czy automatyczny rozchód dokumentów sprzedaży ?"; table.AddColumn(column); 
            // Address of the online order service. The PAR_PonL… columns together configure that
            // service.
            column = new DBColumn(); column._name = "PAR_PonLAdres"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Adres serwisu zamówień online"; column._description = "SystemURL, określający lokalizację serwera obsługującego."; table.AddColumn(column); 
            // Identifier of this unit at the online order service, sent alongside the address in
            // PAR_PonLAdres.
            column = new DBColumn(); column._name = "PAR_PonLIdentyfikator"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Identyfikator serwisu zamówień online"; column._description = "Parametr, określający lokalizację jednostki korzystającej z serwisu."; table.AddColumn(column); 
            // Turns on hotel and spa handling. The reservation, room and hotel-day columns are
            // related settings.
            column = new DBColumn(); column._name = "PAR_CzyObslugaSPA"; column._type = DBTypes.BIT; column._friendly_name = "Czy obsługa hotelu/SPA?"; table.AddColumn(column); 
            // Smallest time slot into which the resource reservation table is divided.
            column = new DBColumn(); column._name = "PAR_NajmniejszaJednostkaGrafikaCzasu"; column._type = DBTypes.SMALLINT; column._friendly_name = "Najmniejsza jednostka grafika czasu"; column._description = "Określa do jakiego poziomu szczegółowości (jak małe przedziały czasu) będzie rozpisana tabela rezerwacji zasobów."; table.AddColumn(column); 
            // Hour at which the reservation grid starts; PAR_GodzinaKoncowa is the hour at which
            // it ends.
            column = new DBColumn(); column._name = "PAR_GodzinaStartowa"; column._type = DBTypes.TINYINT; column._friendly_name = "Czas pracy od godziny"; column._description = "Określa od której godziny rozpoczyna się tabela grafika rezerwacji"; table.AddColumn(column); 
            // Hour at which the reservation grid ends, TINYINT. No constraint keeps it after
            // PAR_GodzinaStartowa.
            column = new DBColumn(); column._name = "PAR_GodzinaKoncowa"; column._type = DBTypes.TINYINT; column._friendly_name = "Czas pracy do godziny"; column._description = "Określa na której godzinie kończy się tabela grafika rezerwacji"; table.AddColumn(column); 
            // Instance name for the system configured by the PAR_ISAK… columns. The fallback
            // instance is PAR_ISAKInstancjaAW.
            column = new DBColumn(); column._name = "PAR_ISAKInstancja"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Instancja ISAK"; column._description = "Nazwa instancji systemu ISAK"; table.AddColumn(column); 
            // Station number in that system, a plain INT with no key.
            column = new DBColumn(); column._name = "PAR_ISAKIDStanowiska"; column._type = DBTypes.INT; column._friendly_name = "Numer stanowiska ISAK"; column._description = " Numer stanowiska systemu ISAK"; table.AddColumn(column); 
            // Login for that system, paired with the password in the next column.
            column = new DBColumn(); column._name = "PAR_ISAKLogin"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Login ISAK"; column._description = "Login dla użytkownika systemu ISAK"; table.AddColumn(column); 
            // Password for the login above, stored as NVARCHAR_50_ text.
            column = new DBColumn(); column._name = "PAR_ISAKHaslo"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Hasło ISAK"; column._description = " Hasło dla użytkownika systemu ISAK"; table.AddColumn(column); 
            // Main server address for that system, NVARCHAR_200_. PAR_ISAKADRESSerweraAW holds the
            // fallback server.
            column = new DBColumn(); column._name = "PAR_ISAKADRESSerwera"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Adres serwera ISAK"; column._description = "Adres serwera systemu ISAK"; table.AddColumn(column); 
            // Main server port as INT. Unlike PAR_MailSerwerPortSMTP, it is not limited to
            // SMALLINT.
            column = new DBColumn(); column._name = "PAR_ISAKPort"; column._type = DBTypes.INT; column._friendly_name = "Port serwera ISAK"; column._description = "Port serwera systemu ISAK"; table.AddColumn(column); 
            // Fallback ISAK instance. PAR_ISAKADRESSerweraAW and PAR_ISAKPortAW mirror the main
            // server settings.
            column = new DBColumn(); column._name = "PAR_ISAKInstancjaAW"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Awaryjna instacja ISAK"; column._description = "Nazwa instancji awaryjnej systemu ISAK"; table.AddColumn(column); 
            // Fallback server address, the same width as the main one.
            column = new DBColumn(); column._name = "PAR_ISAKADRESSerweraAW"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Serwer awaryjny ISAK"; column._description = "Adres serwera awaryjnego ISAK"; table.AddColumn(column); 
            // Fallback port as INT. Its friendly name does not say fallback, but it pairs with
            // PAR_ISAKADRESSerweraAW.
            column = new DBColumn(); column._name = "PAR_ISAKPortAW"; column._type = DBTypes.INT; column._friendly_name = "Port ISAK"; column._description = "Port systemu ISAK"; table.AddColumn(column); 
            // Graphic presentation of bill lines, hidden by the HIDE prefix.
            column = new DBColumn(); column._name = "PAR_CzyRachunekGraficzny"; column._type = DBTypes.BIT; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "Czy rachunek graficzny"; column._description = "Czy formularz rachunku ma prezentować linijki w sposób graficzny?"; table.AddColumn(column); 
            // Copies of cash documents as TINYINT (0 to 255). They print on the printer in
            // PAR_DrukarkaKPKW.
            column = new DBColumn(); column._name = "PAR_IloscEgzemplarzyWydrukowKB"; column._type = DBTypes.TINYINT; column._friendly_name = "Ilość egzemplarzy dokumentów kasowych"; column._description = "Ilość egzemplarzy wydruku dokumentów kasowych"; table.AddColumn(column); 
            // What the second POS monitor shows, as TINYINT with no key. PAR_DrugiEkran… columns
            // set the table width, rows and font for it.
            column = new DBColumn(); column._name = "PAR_FDEID"; column._type = DBTypes.TINYINT; column._friendly_name = "Rodzaj operacji na drugim monitorze ?"; column._description = " Jaka operacja wykonywana jest na drugim monitorze POS"; table.AddColumn(column); 
            // Hotel lock type as TINYINT, bound to ZAT_ZamkiTypy by
            // FK_PAR_Parametry_ZAT_ZamkiTypy.
            column = new DBColumn(); column._name = "PAR_ZATID"; column._type = DBTypes.TINYINT; column._friendly_name = "Typ zamków hotelowych"; column._description = "Typ zainstalowanych w obiekcie zamków hotelowych."; table.AddColumn(column); 
            // Code written to hotel cards. Every lock must hold the same code, so changing it here
            // alone leaves cards and locks with different codes.
            column = new DBColumn(); column._name = "PAR_KodAutoryzacjiZamkow"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Kod autoryzacyjny zamków"; column._description = "Kod, który będzie zapisany na karcie. Każdy zamek hotelowy musi mieć wprogramowany ten sam kod autoryzacyjny."; table.AddColumn(column); 
            // Days back for the list of event plans in POS. TINYINT limits it, and
            // PAR_IloscDniPlanowaniaWPOSDo, to 255.
            column = new DBColumn(); column._name = "PAR_IloscDniPlanowaniaWPOSOd"; column._type = DBTypes.TINYINT; column._friendly_name = "Ilość dni wstecz dla planowań w POS"; column._description = " Zakres dni wstecz dla jakich wyświetlana jest lista planowań imprezy w POS"; table.AddColumn(column); 
            // Days ahead for the same list. With 3 back and 7 ahead on the 10th, plans from the
            // 7th to the 17th are listed.
            column = new DBColumn(); column._name = "PAR_IloscDniPlanowaniaWPOSDo"; column._type = DBTypes.TINYINT; column._friendly_name = "Ilość dni do przodu dla planowań w POS"; column._description = " Zakres dni do przodu dla jakich wyświetlana jest lista planowań imprezy w POS"; table.AddColumn(column); 
            // Preselects the first payment form on the bill closing screen.
            column = new DBColumn(); column._name = "PAR_CzyWybranaFPNaEkranieZamknieciaRachunku"; column._type = DBTypes.BIT; column._friendly_name = "Automatycznie zaznaczać fp na ekranie zamknięcia rach.?"; column._description = "Czy automatycznie zaznaczać pierwszą formę płatności na ekranie zamknięcia rachunku"; table.AddColumn(column); 
            // Hides personal data on the takeaway delivery screen.
            column = new DBColumn(); column._name = "PAR_CzyUkrycDaneOsoboweWDelivery"; column._type = DBTypes.BIT; column._friendly_name = "Ukrywać dane osobowe na ekranie dostaw na wynos?"; column._description = "Czy ukrywać dane osobowe na ekranie dostaw na wynos"; table.AddColumn(column); 
            // Hour from which the program starts reminding that the shift must be closed, as INT.
            // The unit and range are not constrained. PAR_CzyWymuszajZamkniecieZmiany makes the
            // close mandatory.
            column = new DBColumn(); column._name = "PAR_GodzinaZadaniaZamknieciaZmiany"; column._type = DBTypes.INT; column._friendly_name = "Godzina zadania zamknięcia zmiany"; column._description = "Godzina przed którą system zacznie informować o koniecznosci zamknięcia zmiany"; table.AddColumn(column); 
            // Allows WZ documents to be entered in net prices.
            column = new DBColumn(); column._name = "PAR_CzyWyborRodzajuCenNaWZ"; column._type = DBTypes.BIT; column._friendly_name = "Wybór rodzaju cen na WZ?"; column._description = "Umożliwienie wprowadzania dokumentu WZ w cenach netto "; table.AddColumn(column); 
            // Kind of sales screen used for articles from categories, as an INT code with no key.
            column = new DBColumn(); column._name = "PAR_SposobBonowaniaArtykulow"; column._type = DBTypes.INT; column._friendly_name = "Sposób bonowania artykułów"; column._description = "Jaki rodzaj ekranu bonowania ma obsługiwać artykuły z kategorii."; table.AddColumn(column); 
            // Number of closed bills shown on screen to operators without the permission.
            column = new DBColumn(); column._name = "PAR_IloscWidocznychZamknietychRachunkow"; column._type = DBTypes.INT; column._friendly_name = "Ilość widocznych zamkniętych rachunków"; column._description = "Ilość rachunków widocznych na ekranie zamkniętych dla operatorów bez uprawnień"; table.AddColumn(column); 
            // Forces the shift to close before the hour in PAR_GodzinaZadaniaZamknieciaZmiany.
            column = new DBColumn(); column._name = "PAR_CzyWymuszajZamkniecieZmiany"; column._type = DBTypes.BIT; column._friendly_name = "Wymuszaj zamknięcie zmiany"; column._description = "Wymuś zamknięcie zmiany przed godziną zamknięcia zmiany."; table.AddColumn(column); 
            // Layout for bill copies from the closed-bills screen, under
            // FK_PAR_Parametry_RAD_RaportyDevEx5. PAR_RADNazwaRachunekKopia is its text
            // counterpart.
            column = new DBColumn(); column._name = "PAR_RADIDRaportRachunkuKopii"; column._type = DBTypes.INT; column._friendly_name = "Nazwa raportu kopii rachunku"; column._description = "Format wydruku rachunku niefiskalnego z ekranu rachunków zamkniętych, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // Layout for takeaway copies from the closed-bills screen, under
            // FK_PAR_Parametry_RAD_RaportyDevEx6.
            column = new DBColumn(); column._name = "PAR_RADIDRaportRachunkuWynosKopii"; column._type = DBTypes.INT; column._friendly_name = "Nazwa raportu kopii rachunku na wynos"; column._description = "Format wydruku rachunku niefiskalnego na wynos z ekranu rachunków zamkniętych, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // Contractor group used for that external system, bound by
            // FK_PAR_Parametry_KOG_KontrahenciGrupy to KOG_KontrahenciGrupy.
            column = new DBColumn(); column._name = "PAR_KOGIDGrupaKontrahentowISAK"; column._type = DBTypes.INT; column._friendly_name = "Grupa kontrahentów ISAK"; column._description = "Grupa kontrahentów ISAK"; table.AddColumn(column); 
            // Contractor group offered when a bill is opened in POS, under
            // FK_PAR_Parametry_KOG_KontrahenciGrupy1.
            column = new DBColumn(); column._name = "PAR_KOGIDOtwarciaRachunku"; column._type = DBTypes.INT; column._friendly_name = "Grupa kontrahentów do otwarcia rachunku w POS"; column._description = "Grupa kontrahentów do otwarcia rachunku w POS"; table.AddColumn(column); 
            // Kind of contractor screen in POS, TINYINT with no key.
            column = new DBColumn(); column._name = "PAR_RodzajEkranuKontrahentowPOS"; column._type = DBTypes.TINYINT; column._friendly_name = "Ekran kontrahentów POS"; column._description = "Rodzaj ekranu kontrahentów wyświetlanego w POS"; table.AddColumn(column); 
            // Category credited with converted points, bound to KAT_Kategorie by
            // FK_PAR_Parametry_KAT_Kategorie1.
            column = new DBColumn(); column._name = "PAR_KATIDDlaWplatyZISAK"; column._type = DBTypes.INT; column._friendly_name = "Kategoria z ISAK"; column._description = "Kategoria na którą przeliczane są punkty odczytane z ISAK"; table.AddColumn(column); 
            // Points read from ISAK that have to be spent to get one grosz. At 10, 2500 points
            // become 250 gr, that is 2.50 zł, credited to the category in PAR_KATIDDlaWplatyZISAK.
            column = new DBColumn(); column._name = "PAR_IlePunktowKosztujeGrosz"; column._type = DBTypes.INT; column._friendly_name = "Ile kosztuje grosz"; column._description = "Ile punktów odczytanych z ISAK trzeba wydać aby zamienić go na 1 grosz"; table.AddColumn(column); 
            // Width in pixels of the menu or bill table on the second screen.
            column = new DBColumn(); column._name = "PAR_DrugiEkranSzerokoscTabeli"; column._type = DBTypes.INT; column._friendly_name = "Drugi ekran - szerokość tabeli"; column._description = "Szerokość tabeli zawierającej menu lub rachunek w pixelach "; table.AddColumn(column); 
            // Rows of the bill or menu shown in that table.
            column = new DBColumn(); column._name = "PAR_DrugiEkranIloscWierszy"; column._type = DBTypes.INT; column._friendly_name = "Drugi ekran - ilość wierszy"; column._description = "Ile wierszy rachunku lub menu ma być wyświetlanych w tabeli"; table.AddColumn(column); 
            // Font size for that table. These three INT settings have no checks, so zero or
            // negative values are not rejected here.
            column = new DBColumn(); column._name = "PAR_DrugiEkranWielkoscCzcionki"; column._type = DBTypes.INT; column._friendly_name = "Drugi ekran - wielkość czcionki"; column._description = "Wielkość czcionki, która jest wyświetlana w tabeli menu lub rachunku"; table.AddColumn(column); 
            // Phone number to which the shift sales report is sent as SMS through the modem set in
            // PAR_PolaczenieModemu.
            column = new DBColumn(); column._name = "PAR_AdresatSMS"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Adresat SMS raportu zamknięcia zmiany"; column._description = "Numer telefonu na który przez modem zostanie wysłany SMS z raportem obrotu sprzedaży."; table.AddColumn(column); 
            // Floor layout shown as selected by default on the sales station.
            column = new DBColumn(); column._name = "PAR_UKSIDPreferowany"; column._type = DBTypes.INT; column._friendly_name = "Preferowany układ sali"; column._description = "Układ sali wyświetlany na stanowisku sprzedaży jako domyślnie wybrany"; table.AddColumn(column); 
            // Prints a confirmation on the fiscal printer when goods are issued against a card
            // limit.
            column = new DBColumn(); column._name = "PAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty"; column._type = DBTypes.BIT; column._friendly_name = "Czy drukować potwierdzenie wydania"; column._description = "Czy na drukarce fiskalnej drukować potwierdzenie wydania towaru za limit z karty. "; table.AddColumn(column); 
            // Article sold when the bill contains lines paid from a card's limit;
            // PAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty adds a printed confirmation for
            // such issues.
            column = new DBColumn(); column._name = "PAR_ARTIDRejestrujacyGratis"; column._type = DBTypes.INT; column._friendly_name = "Artykuł rejestrujący gratis"; column._description = "Artykuł, który ma być sprzedany gdy na rachunku znajdują się pozycje zapłacone limitem z karty."; table.AddColumn(column); 
            // Kind of uniqueness check for customer tax numbers, an INT code with no key.
            // PAR_CzyKontrolowacPoprawnoscNIP further down switches format checking.
            column = new DBColumn(); column._name = "PAR_BadanieUnikalnosciNIP"; column._type = DBTypes.INT; column._friendly_name = "Badanie unikalności NIP-u"; column._description = "Rodzaj badania unikalności NIP-u kontrahenta"; table.AddColumn(column); 
            // Port of the hotel lock programmer, as text. The lock type is PAR_ZATID.
            column = new DBColumn(); column._name = "PAR_PortProgramatoraZamkowHotelowych"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Port programatora zamków hotelowych"; column._description = "Port programatora zamków hotelowych"; table.AddColumn(column); 
            // Longest wait in minutes for an online order, after which the order is not fulfilled.
            // With 45, an order waiting longer than 45 minutes is dropped.
            column = new DBColumn(); column._name = "PAR_PonLMaksymalnyCzasOczekiwaniaZamowieniaMinut"; column._type = DBTypes.INT; column._friendly_name = "Max. czas oczekiwania na zamówienie z serwisu zamówień online [min]"; column._description = "Maksymalny czas oczekiwania na zamówienie po którym zamówienie nie będzie zrealizowane"; table.AddColumn(column); 
            // Starts the online order process automatically when the system starts.
            column = new DBColumn(); column._name = "PAR_PonLCzyUruchamiacAutomatycznie"; column._type = DBTypes.BIT; column._friendly_name = "Czy automatycznie uruchamiać proces obsługi serwisu zamówień online?"; column._description = "Automatycznie uruchamiać proces obsługi serwisu zamówień online przy starcie systemu"; table.AddColumn(column); 
            // Printer for price labels, named as text like the other printer columns.
            column = new DBColumn(); column._name = "PAR_DrukarkaEtykiet"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Drukarka etykiet"; column._description = "Drukarka wykorzystywana do drukowania fiszek cenowych"; table.AddColumn(column); 
            // Printer name or network path of the printer resource for text bills.
            column = new DBColumn(); column._name = "PAR_DrukarkaRachunkowTXT"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Drukarka rachunków tekstowych"; column._description = "Nazwa drukarki lub ścieżka dostepu do zasobu drukarki, na której ma być wykonywane zadanie drukowania rachunku tekstowego."; table.AddColumn(column); 
            // When set, text bills print on the fiscal printer.
            column = new DBColumn(); column._name = "PAR_CzyWydrukiRachunkuNaDF"; column._type = DBTypes.BIT; column._friendly_name = "Czy wydruk rachunku txt na DF"; column._description = "Czy wydruki rachunków tekstowych wykonywać na drukarce fiskalnej."; table.AddColumn(column); 
            // First of the PLKID text layouts for bills, takeaway bills, their copies and
            // preliminary bills; none of them has a foreign key.
            column = new DBColumn(); column._name = "PAR_PLKIDTxtWydrukRachunku"; column._type = DBTypes.INT; column._friendly_name = "Nazwa schematu rachunku txt"; column._description = "Format tekstowego wydruku rachunku niefiskalnego."; table.AddColumn(column); 
            // Text layout for takeaway bills, INT with no key, like PAR_PLKIDTxtWydrukRachunku.
            column = new DBColumn(); column._name = "PAR_PLKIDTxtWydrukRachunkuWynos"; column._type = DBTypes.INT; column._friendly_name = "Nazwa schematu rachunku na wynos txt"; column._description = "Format tekstowego wydruku rachunku niefiskalnego na wynos."; table.AddColumn(column); 
            // Text layout for bill copies. Its description is the same as the one for the original
            // bill layout.
            column = new DBColumn(); column._name = "PAR_PLKIDTxtWydrukRachunkuKopii"; column._type = DBTypes.INT; column._friendly_name = "Nazwa schematu kopii rachunku txt"; column._description = "Format tekstowego wydruku rachunku niefiskalnego."; table.AddColumn(column); 
            // Text layout for takeaway bill copies.
            column = new DBColumn(); column._name = "PAR_PLKIDTxtWydrukRachunkuWynosKopii"; column._type = DBTypes.INT; column._friendly_name = "Nazwa schematu kopii rachunku na wynos txt"; column._description = "Format tekstowego wydruku kopii rachunku niefiskalnego na wynos."; table.AddColumn(column); 
            // Text layout for preliminary bills, paired with the graphic layout in
            // PAR_RADIDRaportRachunkuWstepnego.
            column = new DBColumn(); column._name = "PAR_PLKIDTxtWydrukRachunkuWstepnego"; column._type = DBTypes.INT; column._friendly_name = "Nazwa schematu wstępnego rachunku txt"; column._description = "Format tekstowego wydruku rachunku wstępnego."; table.AddColumn(column); 
            // Master switch for filtering sales buttons by price. PAR_CzyCenyNaKlawiszach,
            // PAR_CzyUkrywacCenyZerowe, PAR_CzyUkrywacCenyKatalogoweWPOS and
            // PAR_CzyZawartosciNaKlawiszach have no effect while it is off.
            column = new DBColumn(); column._name = "PAR_CzyFiltrowacPrzyciskiWgCen"; column._type = DBTypes.BIT; column._friendly_name = "Czy filtrować przyciski bonowania wg cen"; column._description = "Czy ukrywać przyciski bonowania, dla których cena artykułu nie spełnia warunków dostępności w cenniku. Opcja wymagana dla pokazania cen na przyciskach bonowania i ukrycia cen zerowych."; table.AddColumn(column); 
            // Hides buttons of articles priced at zero; needs PAR_CzyFiltrowacPrzyciskiWgCen.
            column = new DBColumn(); column._name = "PAR_CzyUkrywacCenyZerowe"; column._type = DBTypes.BIT; column._friendly_name = "Czy ukrywać ceny zerowe"; column._description = "Czy ukrywać przyciski bonowania, związane z artykułami o cenie sprzedaży równej zero. Dla działania wymaga włączenia opcji filtrowania przycisków wg cen. Do działania opcji konieczne jest włącznenie opcji Czy filtrować przyciski wg cen."; table.AddColumn(column); 
            // TINYINT, not BIT. Hides buttons of articles in the PAR_KATIDGarmazerki category that
            // are not marked or have no positive stock.
            column = new DBColumn(); column._name = "PAR_CzyFiltrowacPrzyciskiWgGarmazerki"; column._type = DBTypes.TINYINT; column._friendly_name = "Czy filtrować przyciski bonowania wg garmażerki"; column._description = "Czy ukrywać przyciski bonowania, artykułów z kategorii garmażerki, które nie są oznaczone lub które nie mają niedodatni stan."; table.AddColumn(column); 
            // Shows the stock entered for PAR_KATIDGarmazerki articles on their sales buttons.
            column = new DBColumn(); column._name = "PAR_CzyPokazywacStanGarmazerki"; column._type = DBTypes.BIT; column._friendly_name = "Czy pokazywać stan dla garmażerki"; column._description = "Czy na przyciskach bonowania, dla artykułów należących do kategorii garmażerki, umieszczać informację o stanie wprowadzonym w garmażerce."; table.AddColumn(column); 
            // Seconds of inactivity before the operator is logged out of the sales screen, when
            // PAR_CzyAutomatycznieWylogowywac is on.
            column = new DBColumn(); column._name = "PAR_CzasWylogowaniaZeSprzedazy"; column._type = DBTypes.INT; column._friendly_name = "Czas automatycznego wylogowania z ekranu sprzedaży [s]"; column._description = "Czas bezczynności, po którym operator zostanie automatycznie wylogowany z ekranu sprzedaży"; table.AddColumn(column); 
            // Resets the stock of the PAR_KATIDGarmazerki category to zero when the shift closes.
            column = new DBColumn(); column._name = "PAR_CzyZerowacGarmazerkePrzyZamknieciuZmiany"; column._type = DBTypes.BIT; column._friendly_name = "Czy zerować garmażerkę przy zamknięciu zmiany"; column._description = "Czy zerować stan artykułów należących do kategorii garmażerki przy zamknięciu zmiany."; table.AddColumn(column); 
            // Kind of export file of contractor turnover, produced when the sales report is
            // printed. It is an INT code.
            column = new DBColumn(); column._name = "PAR_RodzajEksportuKart"; column._type = DBTypes.INT; column._friendly_name = "Rodzaj pliku eksportu z danymi o obrotach kontrahentów"; column._description = "Rodzaj pliku eksportu obrotów z kontrahentami, generowanego podczas wydruku raportu sprzedaży."; table.AddColumn(column); 
            // Hides set and pizza components on the sales screen by default.
            column = new DBColumn(); column._name = "PAR_CzyUkrywacSkladnikiZestawuPoBonowaniu"; column._type = DBTypes.BIT; column._friendly_name = "Czy ukrywać składniki"; column._description = "Składniki zestawu i pizzy są domyślnie niewidoczne na ekranie bonowania."; table.AddColumn(column); 
            // Runs the top-left button's action as soon as a bill is raised.
            column = new DBColumn(); column._name = "PAR_CzyUruchamiacPierwszyPrzyciskBonowania"; column._type = DBTypes.BIT; column._friendly_name = "Wcisnąć pierwszy przycisk"; column._description = "Czy po podniesieniu rachunku automatycznie wykonywać akcję związaną z górnym lewym przyciskiem"; table.AddColumn(column); 
            // Kind of list of entered items on the open bill screen, as an INT code.
            column = new DBColumn(); column._name = "PAR_RodzajListyBonowania"; column._type = DBTypes.INT; column._friendly_name = "Rodzaj listy bonowania"; column._description = "Rodzaj listy zabonowanych pozycji na ekranie otwartego rachunku"; table.AddColumn(column); 
            // Colours entered items by serving order on that list.
            column = new DBColumn(); column._name = "PAR_CzyKolorowacKolejnoscPodawania"; column._type = DBTypes.BIT; column._friendly_name = "Czy kolorować kolejność bonowania"; column._description = "Określa czy na liście zabonowanych pozycji kolejność bonowania ma być zaznaczona różnymi kolorami"; table.AddColumn(column); 
            // Shows the last service date on bill buttons on the open bills screen. The next three
            // columns add other details to the same buttons.
            column = new DBColumn(); column._name = "PAR_CzyDataObslugiNaPrzyciskuRachunku"; column._type = DBTypes.BIT; column._friendly_name = "Czy data obsługi na przycisku rachunku"; column._description = "Czy pokazywać datę ostatniej obsługi rachunku na przycisku rachunku w ekranie otwartych rachunków"; table.AddColumn(column); 
            // Shows the bill opening date on its button.
            column = new DBColumn(); column._name = "PAR_CzyDataOtwarciaNaPrzyciskuRachunku"; column._type = DBTypes.BIT; column._friendly_name = "Czy data otwarcia na przycisku rachunku"; column._description = "Czy pokazywać datę otwarcia rachunku na przycisku rachunku w ekranie otwartych rachunków"; table.AddColumn(column); 
            // Shows the operator's surname on the bill button.
            column = new DBColumn(); column._name = "PAR_CzyOperatorNaPrzyciskuRachunku"; column._type = DBTypes.BIT; column._friendly_name = "Czy nazwisko operatora na przycisku rachunku"; column._description = "Czy pokazywać nazwisko operatora na przycisku rachunku w ekranie otwartych rachunków"; table.AddColumn(column); 
            // Shows the bill numbers, daily and takeaway, on the bill button.
            column = new DBColumn(); column._name = "PAR_CzyNrRachunkuNaPrzyciskuRachunku"; column._type = DBTypes.BIT; column._friendly_name = "Czy nr rachunku na przycisku rachunku"; column._description = "Czy pokazywać nr rachunku, dzienny i na wynos na przycisku rachunku w ekranie otwartych rachunków"; table.AddColumn(column); 
            // Yes, no or ask for closing a shift without the operators' takings declarations. No
            // numbers are given for these states here, so do not assume they match the 1/2/3 of
            // PAR_ZamkniecieZmianyZOtwartymiRachunkami.
            column = new DBColumn(); column._name = "PAR_ZamkniecieZmianyBezRozliczenia"; column._type = DBTypes.TINYINT; column._friendly_name = "Czy zamykać zmianę bez rozliczenia"; column._description = "Określa czy zmiana może zostać zamknięta bez wprowadzenia deklaracji utargu przez operatorów. Tak - można zamknąć; Nie - program odmówi zamknięcia zmiany; Pytać - program zażąda wprowadzenia deklaracji od operatorów."; table.AddColumn(column); 
            // Payment form for change given from voucher payments and recorded on a KW. Unlike
            // three other FPL columns, no foreign key is declared for it.
            column = new DBColumn(); column._name = "PAR_FPLIDResztyZBonow"; column._type = DBTypes.TINYINT; column._friendly_name = "Forma płatności dla reszty z talonów"; column._description = "Forma płatności na którą zostanie zarejestrowana dokumentem KW oddana nadpłata z form płatności typu talon"; table.AddColumn(column); 
            // Shows delivery price changes in colour. It has no _description.
            column = new DBColumn(); column._name = "PAR_CzyKolorowacDostawy"; column._type = DBTypes.BIT; column._friendly_name = "Czy pokazywać zmianę ceny dostawy kolorami ?"; table.AddColumn(column); 
            // Hour at which the hotel day begins; PAR_KoniecDobyHotelowej is the hour at which it
            // ends.
            column = new DBColumn(); column._name = "PAR_PoczatekDobyHotelowej"; column._type = DBTypes.INT; column._friendly_name = "Początek doby hotelowej"; column._description = "Godzina, o której rozpoczyna się doba hotelowa."; table.AddColumn(column); 
            // End hour of the hotel day, INT. No constraint relates it to
            // PAR_PoczatekDobyHotelowej.
            column = new DBColumn(); column._name = "PAR_KoniecDobyHotelowej"; column._type = DBTypes.INT; column._friendly_name = "Koniec doby hotelowej"; column._description = "Godzina, o której kończy się doba hotelowa."; table.AddColumn(column); 
            // Folder of the lock service program, NVARCHAR_200_.
            column = new DBColumn(); column._name = "PAR_KatalogProgramuSerwisowegoZamkow"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Katalog programu zamków"; column._description = "Ścieżka dostępu do folderu, w którym znajduje się program serwisowy do obsługi zamków hotelowych."; table.AddColumn(column); 
            // Smallest time unit for table reservations in POS.
            column = new DBColumn(); column._name = "PAR_DomyslnyInterwalRezerwacjiStolikow"; column._type = DBTypes.TINYINT; column._friendly_name = "Interwał rezerwacji stolików"; column._description = "Minimalna jednostka czasu dla rezerwacji solików w POS."; table.AddColumn(column); 
            // Days by which the ECR read date is moved back from today. At 2, a read on the 10th
            // uses the 8th.
            column = new DBColumn(); column._name = "PAR_DomyslnaIloscDniOpoznieniaOdczytuECR"; column._type = DBTypes.TINYINT; column._friendly_name = "Domyślne opóźnienie odczytu ECR w dniach"; column._description = "O tyle dni cofa się data odczytu kas ECR w stosunku do dzisiejszej"; table.AddColumn(column); 
            // Carries the cash in the till over to the new shift with KP and KW documents after
            // the shift closes.
            column = new DBColumn(); column._name = "PAR_CzyPrzeniescKaseNaNowaZmiane"; column._type = DBTypes.BIT; column._friendly_name = "Czy przenieść kasę na nową zmianę"; column._description = "Czy po zamknięciu zmiany przenieść stan środków w kasie na nową zmianę dokumentami KP i KW."; table.AddColumn(column); 
            // Street and house number filled in when the customer collects a phone order in
            // person.
            column = new DBColumn(); column._name = "PAR_DomyslnyAdresDlaSprzedazyBezAdresu"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Domyślny adres dla sprzedaży na wynos"; column._description = "Nazwa ulicy i numer domu, który będzie wpisywany w przypadku gdy klient sam odbierze zamówiony telefonicznie towar (take away)."; table.AddColumn(column); 
            // Which KDS window this station runs, as TINYINT. PAR_CzyKDSDwustanowy sets whether
            // confirmations use two stages.
            column = new DBColumn(); column._name = "PAR_RodzajKDS"; column._type = DBTypes.TINYINT; column._friendly_name = "Rodzaj okna KDS"; column._description = "Wybór okna KDS, które ma być obsługiwane na stanowisku."; table.AddColumn(column); 
            // Seconds between the receipt thread's queries to the database for receipts waiting to
            // be printed.
            column = new DBColumn(); column._name = "PAR_InterwalOdbieraniaParagonow"; column._type = DBTypes.INT; column._friendly_name = "Interwal odbierania paragonów [s]"; column._description = "Co ile sekund wątek drukujący paragony, ma wysyłać zapytanie do bazy o to czy istnieją paragony do wydrukowania."; table.AddColumn(column); 
            // Category needing the licence for drinks up to 4.5 % alcohol and beer. Unlike
            // PAR_KATIDGarmazerki, none of the three licence categories has a foreign key.
            column = new DBColumn(); column._name = "PAR_KATIDKoncesjiAlkoholuNiskie"; column._type = DBTypes.INT; column._friendly_name = "Kategoria koncesji niskoprocetowych i piwa"; column._description = "Kategoria artykułów, których sprzedaż wymaga posiadania koncesji na sprzedaż napoi o zawartości do 4,5% alkoholu oraz piwa."; table.AddColumn(column); 
            // Category for drinks from 4.5 % to 18 %. The boundaries come from the descriptions,
            // and nothing checks that the three categories differ.
            column = new DBColumn(); column._name = "PAR_KATIDKoncesjiAlkoholuSrednie"; column._type = DBTypes.INT; column._friendly_name = "Kategoria koncesji średnioprocentowych"; column._description = "Kategoria artykułów, których sprzedaż wymaga posiadania koncesji na sprzedaż napoi o zawartości od 4,5% do 18% alkoholu."; table.AddColumn(column); 
            // Category for drinks above 18 % alcohol.
            column = new DBColumn(); column._name = "PAR_KATIDKoncesjiAlkoholuWysokie"; column._type = DBTypes.INT; column._friendly_name = "Kategoria koncesji wysokoprocetowych"; column._description = "Kategoria artykułów, których sprzedaż wymaga posiadania koncesji na sprzedaż napoi o zawartości powyżej 18% alkoholu."; table.AddColumn(column); 
            // Makes the stock query among POS line functions ask the central database.
            column = new DBColumn(); column._name = "PAR_CzyPOSPytaOStanCentrale"; column._type = DBTypes.BIT; column._friendly_name = "Czy zapytanie o stan w centrali"; column._description = "Czy funkcja pokaz stan w funkcjach linijki POS zapytuje do centralnej bazy."; table.AddColumn(column); 
            // Computer name or IP of the central SQL server, including the instance. With
            // PAR_PolaczenieZCentralaLogin, PAR_PolaczenieZCentralaHaslo and
            // PAR_PolaczenieZCentralaBaza it describes the connection to the central database.
            column = new DBColumn(); column._name = "PAR_PolaczenieZCentralaSerwer"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Adres serwera SQL centrali"; column._description = "Nazwa komputera lub adres IP serwera SQL wraz z instancją, na którym zainstalowana jest centralna baza danych."; table.AddColumn(column); 
            // Login for the central SQL server.
            column = new DBColumn(); column._name = "PAR_PolaczenieZCentralaLogin"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Użytkownik w bazie centrali"; column._description = "Użytkownik (login) do centralnego serwera SQL."; table.AddColumn(column); 
            // Password for that login, stored as text alongside the server, login and database
            // name.
            column = new DBColumn(); column._name = "PAR_PolaczenieZCentralaHaslo"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Hasło użytkownika bazy centrali"; column._description = "Hasło użytkownika do bazy centralnej serwera SQL."; table.AddColumn(column); 
            // Name of the central database to open on that server.
            column = new DBColumn(); column._name = "PAR_PolaczenieZCentralaBaza"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Nazwa centralnej bazy danych"; column._description = "Nazwa bazy danych, do której użytkownik ma dostać dostęp."; table.AddColumn(column); 
            // Concerns articles that have only a catalogue price and no price-list entry; needs
            // PAR_CzyFiltrowacPrzyciskiWgCen.
            column = new DBColumn(); column._name = "PAR_CzyUkrywacCenyKatalogoweWPOS"; column._type = DBTypes.BIT; column._friendly_name = "Czy ukrywac ceny katalogowe w POS"; column._description = "Czy artykuły dla których nie zdefiniowano ceny w cenniku (jedynie cenę katalogową) pokazywać w POS. Do działania opcji konieczne jest włącznenie opcji Czy filtrować przyciski wg cen."; table.AddColumn(column); 
            // Article sold on the WZ when a correction is issued to an invoice that groups
            // articles.
            column = new DBColumn(); column._name = "PAR_ARTIDArtykulKorekty"; column._type = DBTypes.INT; column._friendly_name = "Artykuł dla WZ z faktury korekty"; column._description = "Artykuł, który ma być sprzedany na WZ gdy wystawiamy korektę do faktury z grupowaniem artykułów."; table.AddColumn(column); 
            // Charges zero-priced items in the hotel. It has no _description.
            column = new DBColumn(); column._name = "PAR_CzyNaliczacRachunkiZeroweWHotelu"; column._type = DBTypes.BIT; column._friendly_name = "Czy naliczać pozycje z ceną 0 w hotelu?"; table.AddColumn(column); 
            // Payment form on which bills worth zero are closed automatically;
            // PAR_CzyNaliczacRachunkiZeroweWHotelu decides whether such lines are charged in the
            // hotel.
            column = new DBColumn(); column._name = "PAR_FPLIDDomyslnaDlaRachunkowZerowychWHotelu"; column._type = DBTypes.TINYINT; column._friendly_name = "Forma płatności dla rachunków zerowych"; column._description = "Forma płatności na jaką zamykane są automatycznie rachunki o wartości 0"; table.AddColumn(column); 
            // Order of set components on the sales list and the kitchen order after entry, as a
            // TINYINT code.
            column = new DBColumn(); column._name = "PAR_PorzadekSkladnikowZestawuPoBonowaniu"; column._type = DBTypes.TINYINT; column._friendly_name = "Porzadek składnikow zestawu po bonowaniu"; column._description = "W jakim porządku mają się ułożyć składniki zestawu na liście bonowania i zamówieniu po zabonowaniu."; table.AddColumn(column); 
            // Allows kitchen notes to be defined for set components as well.
            column = new DBColumn(); column._name = "PAR_CzyOpisyDoKuchniDlaSkladnikowZestawow"; column._type = DBTypes.BIT; column._friendly_name = "Czy opisy do kuchni dla składników zestawów"; column._description = "Czy opisy do kuchni można definiować również dla składników zestawów."; table.AddColumn(column); 
            // Raw material quantities in recipes are raised by the loss factor, so for a 10 % loss
            // 200 g becomes 220 g.
            column = new DBColumn(); column._name = "PAR_CzyAutomatycznieDodawacStratyDoReceptur"; column._type = DBTypes.BIT; column._friendly_name = "Czy automatycznie dodawać straty do receptur"; column._description = "Uruchomienie tej opcji powoduje, że ilości surowców są automatycznie powiększane o współczynnik strat."; table.AddColumn(column); 
            // Ignores a forced closure type when bills are closed in POS.
            column = new DBColumn(); column._name = "PAR_CzyIgnorowacWymuszenieTZR"; column._type = DBTypes.BIT; column._friendly_name = "Czy ignorować wymuszanie typu zamknięcia rachunku"; column._description = "Czy ignorować wymuszanie typu zamknięcia rachunku podczas zamykania rachunku na POS"; table.AddColumn(column); 
            // How the program behaves when the card balance is zero.
            column = new DBColumn(); column._name = "PAR_SposobDzialaniaPrzyBrakuSalda"; column._type = DBTypes.TINYINT; column._friendly_name = "Restrykcje przy braku salda"; column._description = "W jaki sposób program ma się zachować gdy na karcie jest saldo zerowe."; table.AddColumn(column); 
            // Balances the value of items taken off against the item received when a KO document
            // is saved.
            column = new DBColumn(); column._name = "PAR_CzyBilansowacDokumentKOPrzyZapisie"; column._type = DBTypes.BIT; column._friendly_name = "Czy bilansować KO"; column._description = "Czy bilansować wartość pozycji zdejmowanych z pozycją przyjmowaną podczas zapisu dokumentu KO."; table.AddColumn(column); 
            // Pattern contractor for customers taken from the hotel, under
            // FK_PAR_Parametry_KON_Kontrahenci1.
            column = new DBColumn(); column._name = "PAR_KONIDWzorKontrahentaZewnetrznegoHotelu"; column._type = DBTypes.INT; column._friendly_name = "Wzór kontrahenta pobieranego z hotelu"; column._description = "Opis kontrahenta pobieranego z hotelu"; table.AddColumn(column); 
            // Authorisation method of the external hotel system, TINYINT bound to
            // SAU_SposobyAutoryzacjiTransakcji.
            column = new DBColumn(); column._name = "PAR_SAUIDZewnetrznySystemHotelowyDlaSPA"; column._type = DBTypes.TINYINT; column._friendly_name = "Zewnętrzny system hotelowy"; column._description = "Opis sposobu autoryzacji zewnętrznego systemu hotelowego"; table.AddColumn(column); 
            // Lower end of the two-digit prefix range that marks a scanned barcode as weighed.
            // With 20 here and 29 in PAR_PrefiksWazonegoKoduKreskowegoDo, codes starting with 20
            // through 29 are read as weighed. The barcode table must also give such codes their
            // proper, non-default barcode type.
            column = new DBColumn(); column._name = "PAR_PrefiksWazonegoKoduKreskowegoOd"; column._type = DBTypes.SMALLINT; column._friendly_name = "Prefiks kodu kreskowego ważonego od XX"; column._description = "Dwucyfrowy prefiks kodu, którego występowanie ma identyfikować odczytany kod kreskowy jako ważony. Istotne jest by w tabeli kodów kreskowych był ustawiony odpowiedni, a nie domyślny, typ kodu kreskowego."; table.AddColumn(column); 
            // Upper end of the weighed-barcode prefix range. It is SMALLINT although only two
            // digits are meaningful.
            column = new DBColumn(); column._name = "PAR_PrefiksWazonegoKoduKreskowegoDo"; column._type = DBTypes.SMALLINT; column._friendly_name = "Prefiks kodu kreskowego ważonego do YY"; column._description = "Dwucyfrowy prefiks kodu, którego występowanie ma identyfikować odczytany kod kreskowy jako ważony. Istotne jest by w tabeli kodów kreskowych był ustawiony odpowiedni, a nie domyślny, typ kodu kreskowego."; table.AddColumn(column); 
            // Contractor group assigned to customers created in the takeaway delivery window.
            column = new DBColumn(); column._name = "PAR_KOGIDDlaDelivery"; column._type = DBTypes.INT; column._friendly_name = "Grupa kontrahentów dla klientów z delivery"; column._description = "Grupa kontrahentów, do której przypisywany jest klient zakładany w oknie dostawy na wynos."; table.AddColumn(column); 
            // Opens the cash drawer when a shift opens.
            column = new DBColumn(); column._name = "PAR_CzyOtwarcieSzufladyPrzyOtwarciuZmiany"; column._type = DBTypes.BIT; column._friendly_name = "Czy otwierać szufladę przy otwarciu zmiany"; column._description = "Czy otwierać szufladę przy otwarciu zmiany"; table.AddColumn(column); 
            // Company region. It and the two columns that follow have no _description.
            column = new DBColumn(); column._name = "PAR_FirmaWojewodztwo"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Województwo"; table.AddColumn(column); 
            // Company district, part of the address fields added at the end of the company data.
            column = new DBColumn(); column._name = "PAR_FirmaPowiat"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Powiat"; table.AddColumn(column); 
            // Company municipality, the last of the three administrative division fields.
            column = new DBColumn(); column._name = "PAR_FirmaGmina"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Gmina"; table.AddColumn(column); 
            // Columns marked KT 1 in their friendly names, from here to
            // PAR_IloscPunktowGastronomicznych, hold premises data: kind and category of the
            // premises, whether it offers hotel services, months of operation and numbers of
            // outlets.
            column = new DBColumn(); column._name = "PAR_ROBID"; column._type = DBTypes.INT; column._friendly_name = "Rodzaj obiektu ( KT 1)"; table.AddColumn(column); 
            // Whether the premises offer hotel services, one of the KT 1 premises data.
            column = new DBColumn(); column._name = "PAR_CzyObiektSwiadczyUslugiHotelowe"; column._type = DBTypes.BIT; column._friendly_name = "Czy obiekt świadczy usługi hotelowe (KT1) ?"; table.AddColumn(column); 
            // Premises category as INT, bound by FK_PAR_Parametry_KOH_KategorieObiektowHotelowych.
            column = new DBColumn(); column._name = "PAR_KOHID"; column._type = DBTypes.INT; column._friendly_name = "Kategoria obiektu ( KT 1)"; table.AddColumn(column); 
            // One bit per month in which the premises operate, January to December over the next
            // twelve columns.
            column = new DBColumn(); column._name = "PAR_CzyPracujeStyczen"; column._type = DBTypes.BIT; column._friendly_name = "Czy pracuje w styczniu ?"; table.AddColumn(column); 
            // February.
            column = new DBColumn(); column._name = "PAR_CzyPracujeLuty"; column._type = DBTypes.BIT; column._friendly_name = "Czy pracuje w lutym ?"; table.AddColumn(column); 
            // March.
            column = new DBColumn(); column._name = "PAR_CzyPracujeMarzec"; column._type = DBTypes.BIT; column._friendly_name = "Czy pracuje w marcu ?"; table.AddColumn(column); 
            // April.
            column = new DBColumn(); column._name = "PAR_CzyPracujeKwiecien"; column._type = DBTypes.BIT; column._friendly_name = "Czy pracuje w kwietniu ?"; table.AddColumn(column); 
            // May.
            column = new DBColumn(); column._name = "PAR_CzyPracujeMaj"; column._type = DBTypes.BIT; column._friendly_name = "Czy pracuje w maju ?"; table.AddColumn(column); 
            // June.
            column = new DBColumn(); column._name = "PAR_CzyPracujeCzerwiec"; column._type = DBTypes.BIT; column._friendly_name = "Czy pracuje w czerwcu ?"; table.AddColumn(column); 
            // July.
            column = new DBColumn(); column._name = "PAR_CzyPracujeLipiec"; column._type = DBTypes.BIT; column._friendly_name = "Czy pracuje w lipcu ?"; table.AddColumn(column); 
            // August.
            column = new DBColumn(); column._name = "PAR_CzyPracujeSierpien"; column._type = DBTypes.BIT; column._friendly_name = "Czy pracuje w sierpniu ?"; table.AddColumn(column); 
            // September.
            column = new DBColumn(); column._name = "PAR_CzyPracujeWrzesien"; column._type = DBTypes.BIT; column._friendly_name = "Czy pracuje we wrześniu ?"; table.AddColumn(column); 
            // October.
            column = new DBColumn(); column._name = "PAR_CzyPracujePazdziernik"; column._type = DBTypes.BIT; column._friendly_name = "Czy pracuje w październiku ?"; table.AddColumn(column); 
            // November.
            column = new DBColumn(); column._name = "PAR_CzyPracujeListopad"; column._type = DBTypes.BIT; column._friendly_name = "Czy pracuje w listopadzie ?"; table.AddColumn(column); 
            // December; a premises open all year has all twelve bits set.
            column = new DBColumn(); column._name = "PAR_CzyPracujeGrudzien"; column._type = DBTypes.BIT; column._friendly_name = "Czy pracuje w grudniu ?"; table.AddColumn(column); 
            // Number of restaurants as TINYINT, 0 to 255. Its name starts with a lower-case i,
            // unlike the other Ilosc columns.
            column = new DBColumn(); column._name = "PAR_iloscRestauracji"; column._type = DBTypes.TINYINT; column._friendly_name = "Ilość posiadanych restauracji ( KT 1)"; table.AddColumn(column); 
            // Number of bars.
            column = new DBColumn(); column._name = "PAR_IloscBarow"; column._type = DBTypes.TINYINT; column._friendly_name = "Ilość posiadanych barów ( KT 1)"; table.AddColumn(column); 
            // Number of canteens.
            column = new DBColumn(); column._name = "PAR_IloscStolowek"; column._type = DBTypes.TINYINT; column._friendly_name = "Ilość posiadanych stołówek ( KT 1)"; table.AddColumn(column); 
            // Number of food outlets, ending the KT 1 group.
            column = new DBColumn(); column._name = "PAR_IloscPunktowGastronomicznych"; column._type = DBTypes.TINYINT; column._friendly_name = "Ilość punktów gastronomicznych ( KT 1)"; table.AddColumn(column); 
            // Company post office address. It stands apart from the other company address columns.
            column = new DBColumn(); column._name = "PAR_FirmaPoczta"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Adres poczta"; table.AddColumn(column); 
            // When set, kitchen orders with a set preparation time print at once; otherwise they
            // are produced at the declared time.
            column = new DBColumn(); column._name = "PAR_CzyZamowieniaOpoznioneGenerowacNatychmiast"; column._type = DBTypes.BIT; column._friendly_name = "Czy zamówienia opóźnione generować natychmiast"; column._description = "Czy zamówienia na kuchnię z zaznaczonym czasem realizacji mają być generowane (drukowane) natychmiast. W przeciwnym razie zostaną wygenerowane w czasie zadeklarowanym."; table.AddColumn(column); 
            // Documents that have document groups defined can be saved only after a group is
            // chosen.
            column = new DBColumn(); column._name = "PAR_CzyKoniecznaGrupaDokumentow"; column._type = DBTypes.BIT; column._friendly_name = "Czy konieczna grupa dokumentów"; column._description = "Czy dokumenty, dla których zdefiniowano grupy dokumentów mogą być zapisane tylko wtedy, gdy wybrana zostanie grupa dokumentów."; table.AddColumn(column); 
            // Tax threshold control. It has no _description.
            column = new DBColumn(); column._name = "PAR_CzyKontrolaSchodkaPodatkowego"; column._type = DBTypes.BIT; column._friendly_name = "Czy kontrola schodka podatkowego ?"; table.AddColumn(column); 
            // Default nutrition group, INT under FK_PAR_Parametry_ZGZ_ZywienieGrupyZywieniowe.
            column = new DBColumn(); column._name = "PAR_ZGZIDDomyslna"; column._type = DBTypes.INT; column._friendly_name = "Domyślna grupa żywieniowa"; table.AddColumn(column); 
            // Shows available contents and units on sales buttons; needs
            // PAR_CzyFiltrowacPrzyciskiWgCen.
            column = new DBColumn(); column._name = "PAR_CzyZawartosciNaKlawiszach"; column._type = DBTypes.BIT; column._friendly_name = "Czy zawartości na klawiszach"; column._description = "Czy na klawiszach bonowania mają być prezentowane informacje o dostępnych w sprzedazy zawartościach i jednostkach. Do działania opcji konieczne jest włącznenie opcji Czy filtrować przyciski wg cen."; table.AddColumn(column); 
            // Validates customer tax numbers as they are entered.
            column = new DBColumn(); column._name = "PAR_CzyKontrolowacPoprawnoscNIP"; column._type = DBTypes.BIT; column._friendly_name = "Czy kontrolować NIP"; column._description = "Czy kontrolować poprawność wprowadzonego numeru NIP klienta."; table.AddColumn(column); 
            // Transfer receiving method as TINYINT, under
            // FK_PAR_Parametry_SPT_SposobyPrzesylaniaTransferow.
            column = new DBColumn(); column._name = "PAR_SPTIDOdbieranie"; column._type = DBTypes.TINYINT; column._friendly_name = "Sposób odbierania transferów"; table.AddColumn(column); 
            // Transfer sending method, under FK_PAR_Parametry_SPT_SposobyPrzesylaniaTransferow1.
            column = new DBColumn(); column._name = "PAR_SPTIDWysylanie"; column._type = DBTypes.TINYINT; column._friendly_name = "Sposób wysyłania transferów"; table.AddColumn(column); 
            // Article for the climate fee, bound by FK_PAR_Parametry_ART_Artykuly3.
            column = new DBColumn(); column._name = "PAR_ARTIDOplataKlimatyczna"; column._type = DBTypes.INT; column._friendly_name = "Artykuł opłata klimatyczna"; table.AddColumn(column); 
            // Day of the stay from which the climate fee is charged;
            // PAR_CzyOplataNaliczanaOdDobyHotelowej decides whether fees are counted by hotel
            // days.
            column = new DBColumn(); column._name = "PAR_DzienOdJakiegoNaliczamyOplateKlimatyczna"; column._type = DBTypes.INT; column._friendly_name = "Od jakiego dnia pobytu naliczać opłatę klimat.?"; table.AddColumn(column); 
            // Counts climate fees by hotel days rather than calendar days.
            column = new DBColumn(); column._name = "PAR_CzyOplataNaliczanaOdDobyHotelowej"; column._type = DBTypes.BIT; column._friendly_name = "Czy opłata klimatyczna naliczana według dób hotelowych ?"; table.AddColumn(column); 
            // Places production orders on the central database.
            column = new DBColumn(); column._name = "PAR_CzyZamowieniaProdukcjiNaBazieCentralnej"; column._type = DBTypes.BIT; column._friendly_name = "Czy zamówienia produkcji na bazie centralnej ?"; table.AddColumn(column); 
            // Premises to which this station sends production orders.
            column = new DBColumn(); column._name = "PAR_LOKIDSkladaniaZamowienProdukcji"; column._type = DBTypes.INT; column._friendly_name = "Lokal do składania zamówień produkcji"; column._description = "Lokal (fabryka), do którego z danego stanowiska są składane zamówienia z modułu zamówienia produkcji."; table.AddColumn(column); 
            // Waiter pager system type as TINYINT, with its port in the next column.
            column = new DBColumn(); column._name = "PAR_TypSystemuPrzywolawczego"; column._type = DBTypes.TINYINT; column._friendly_name = "Typ systemu przywoławczego"; column._description = "Rodzaj systemu przywoławczego kelnerów do stolików."; table.AddColumn(column); 
            // Port or method of the waiter pager system, as text.
            column = new DBColumn(); column._name = "PAR_PolaczenieSystemuPrzywolawczego"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Polaczenie systemu przywoławczego"; column._description = "Opis metody (port) systemu powiadamiania kelnerów."; table.AddColumn(column); 
            // What the bill screen header shows, as a TINYINT code.
            column = new DBColumn(); column._name = "PAR_TypNaglowkaEkranuRachunku"; column._type = DBTypes.TINYINT; column._friendly_name = "Typ nagłówka ekranu rachunku"; column._description = "Określa jakie informacje mają być prezentowane w nagłówku rachunku."; table.AddColumn(column); 
            // Largest number of parts a pizza can be divided into on the pizza screen.
            column = new DBColumn(); column._name = "PAR_MaksymalnyPodzialPizzy"; column._type = DBTypes.TINYINT; column._friendly_name = "Maksymalny podział pizzy"; column._description = "Na ile maksymalnie różnych części można podzielić pizzę w ekranie pizzy."; table.AddColumn(column); 
            // Prints pivot tables without a coloured background.
            column = new DBColumn(); column._name = "PAR_CzyWydrukOlapBezKolorow"; column._type = DBTypes.BIT; column._friendly_name = "Czy wydruk z tabeli przestawnej bez kolorów"; column._description = " Czy wydruk z tabeli przestawnej bez kolorowego tła (oszczędność tonera)"; table.AddColumn(column); 
            // Article for phone calls, under FK_PAR_Parametry_ART_Artykuly4.
            column = new DBColumn(); column._name = "PAR_ARTIDRozmowTelefonicznych"; column._type = DBTypes.INT; column._friendly_name = "Artykuł dla rozmów telefonicznych"; table.AddColumn(column); 
            // Shortest stay in days that incurs the climate fee. With a minimum of 3 and a 5-day
            // stay, PAR_CzyPoPrzekroczeniuOkresuOplataZaCalyPobyt set charges all 5 days.
            column = new DBColumn(); column._name = "PAR_MinimalnyOkresDlaOplatyKlimatycznejDni"; column._type = DBTypes.INT; column._friendly_name = "Minimalny czas pobytu dla naliczenia opł.klimat."; table.AddColumn(column); 
            // Charges the climate fee for the whole stay once
            // PAR_MinimalnyOkresDlaOplatyKlimatycznejDni is exceeded.
            column = new DBColumn(); column._name = "PAR_CzyPoPrzekroczeniuOkresuOplataZaCalyPobyt"; column._type = DBTypes.BIT; column._friendly_name = "Czy po przekroczeniu opł. klimat naliczać opłatę za cały okres ?"; table.AddColumn(column); 
            // Unlocks the room phone at check-in, as TINYINT rather than BIT.
            column = new DBColumn(); column._name = "PAR_OdblokowanieTelefonuPrzyMeldowaniu"; column._type = DBTypes.TINYINT; column._friendly_name = "Odblokowanie telefonu przy meldowaniu"; column._description = "Czy podczas meldowania ma zostać automatycznie odblokowany telefon."; table.AddColumn(column); 
            // Locks the room phone at checkout, the counterpart of the column above.
            column = new DBColumn(); column._name = "PAR_ZablokowanieTelefonuPrzyWymeldowaniu"; column._type = DBTypes.TINYINT; column._friendly_name = "Zablokowanie telefonu przy wymeldowaniu"; column._description = "Czy podczas wymeldowania ma zostać automatycznie zablokowany telefon."; table.AddColumn(column); 
            // Sales station that acts as the safe into which POS takings are paid.
            column = new DBColumn(); column._name = "PAR_SSPIDSejfu"; column._type = DBTypes.INT; column._friendly_name = "Stanowisko sprzedaży będące sejfem"; column._description = "Stanowisko sprzedaży będące sejfem do wpłacania utargów z POS"; table.AddColumn(column); 
            // Builds the stock issue journal. It has no _description.
            column = new DBColumn(); column._name = "PAR_CzyBudowacDziennikRozchodu"; column._type = DBTypes.BIT; column._friendly_name = "Czy budować dziennik rozchodu ?"; table.AddColumn(column); 
            // Seconds between reads from the online order service. The 5 s named as default in the
            // description is not a schema default; the column declares none.
            column = new DBColumn(); column._name = "PAR_PonLCzasSnuWatkuSekund"; column._type = DBTypes.INT; column._friendly_name = "Interwał odczytu z serwisu zamówień online"; column._description = "Określa ile sekund upływa między kolejnymi odczytami zamówień z serwisu zamówień online (domyślnie 5 s)"; table.AddColumn(column); 
            // Minutes from receiving an online order to delivery. The 30 in the description is not
            // declared as a schema default.
            column = new DBColumn(); column._name = "PAR_PonLDomyslnyCzasDostawyMinut"; column._type = DBTypes.INT; column._friendly_name = "Domyślny czas dostawy"; column._description = "Ile wynosi domyślny czas upływający między zamówieniem odebranym z serwisu zamówień online a dostarczeniem do klienta (w minutach) domyślnie 30"; table.AddColumn(column); 
            // Password for the online order service, stored as text.
            column = new DBColumn(); column._name = "PAR_PonLAuthPasswd"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Hasło do serwisu zamówień online"; table.AddColumn(column); 
            // Private key for the online order service, stored as NVARCHAR_50_ text.
            column = new DBColumn(); column._name = "PAR_PonLAuthPrivKey"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Klucz prywatny do serwisu zamówień online"; table.AddColumn(column); 
            // A split pizza takes the price of its dearest part. Halves priced 28.00 and 34.00
            // sell for 34.00.
            column = new DBColumn(); column._name = "PAR_CzyPizzaDzielonaWCenieNajdrozszej"; column._type = DBTypes.BIT; column._friendly_name = "Czy pizza dzielona w cenie najdroższej"; column._description = "Czy cena pizzy podzielonej ma byc taka jak cena najdroższej z pizz  wybranych do dzielenia."; table.AddColumn(column); 
            // Operators who only deliver can pick orders solely by scanning the bill's barcode.
            column = new DBColumn(); column._name = "PAR_CzyKierowcaWybieraTylkoKodem"; column._type = DBTypes.BIT; column._friendly_name = "Czy kierowca wybiera zamówienia wyłącznie z kodu kreskowego"; column._description = "Czy operator będący tylko dostarczycielem może wybierać zamówienia wyłącznie przez odczyt kodu kreskowego z rachunku."; table.AddColumn(column); 
            // Article for hotel advances, under FK_PAR_Parametry_ART_Artykuly5.
            column = new DBColumn(); column._name = "PAR_ARTIDZaliczkiHotelowej"; column._type = DBTypes.INT; column._friendly_name = "Artykuł zaliczki hotelowej"; table.AddColumn(column); 
            // Prints the change amount on the fiscal receipt.
            column = new DBColumn(); column._name = "PAR_CzyResztaNaParagonie"; column._type = DBTypes.BIT; column._friendly_name = "Czy drukować kwotę reszty na paragonie?"; column._description = "Czy na paragonie fiskalnym ma być drukowana kwota reszty"; table.AddColumn(column); 
            // When set, a missing issue direction is passed over without telling the operator, and
            // the issue continues.
            column = new DBColumn(); column._name = "PAR_CzyIgnorowacBrakKierunkuRozchodu"; column._type = DBTypes.BIT; column._friendly_name = "Czy ignorować brak kierunku rozchodu?"; column._description = "Czy ignorować brak przypisania kierunku rozchodu nie informując operatora i nie przerywając dalszego rozchodu?"; table.AddColumn(column); 
            // Call records read from the exchange in one batch; a larger batch runs more steadily,
            // a smaller one faster.
            column = new DBColumn(); column._name = "PAR_WielkoscBuforaCentrali"; column._type = DBTypes.INT; column._friendly_name = "Wielkość bufora centrali"; column._description = "Ilość rekordów rozmów odczytywanych jednorazowo z centrali telefonicznej. Większa ilość stabilizuje pracę, mniejsza przyspiesza."; table.AddColumn(column); 
            // Seconds the program waits for the exchange to answer.
            column = new DBColumn(); column._name = "PAR_CzasOczekiwaniaNaOdpowiedzCentrali"; column._type = DBTypes.INT; column._friendly_name = "Czas oczekiwania na odpowiedź centrali"; column._description = "Ilośc sekund oczekiwania przez  program na odpowiedź z centrali telefonicznej."; table.AddColumn(column); 
            // Seconds between two attempts to read data from the exchange.
            column = new DBColumn(); column._name = "PAR_InterwalOdczytuCentrali"; column._type = DBTypes.INT; column._friendly_name = "Interwał odczytu centrali"; column._description = "Ilość sekund jaka upływa pomiędzy dwoma kolejnymi próbami odczytu danych z centrali telefoniczenej."; table.AddColumn(column); 
            // Confirmations between KDS and POS go in two stages, preliminary and final readiness.
            column = new DBColumn(); column._name = "PAR_CzyKDSDwustanowy"; column._type = DBTypes.BIT; column._friendly_name = "Dwustanowy KDS"; column._description = "Czy potwierdzenia przesyłane pomiędzy KDS i POS odbywają się w dwu etapach - wstępnej i ostatecznej gotowaości."; table.AddColumn(column); 
            // Lets an operator registered in another sales station group of the same premises work
            // here.
            column = new DBColumn(); column._name = "PAR_CzyMeldowanieDoPracyWLokalu"; column._type = DBTypes.BIT; column._friendly_name = "Czy meldowanie do pracy w lokalu"; column._description = "Czy program ma zezwalać na pracę operatorowi zameldowanemu w innej grupie stanowisk sprzedaży danego lokalu."; table.AddColumn(column); 
            // Gap in minutes between the current time and the planned preparation time beyond
            // which a bill is marked as hidden.
            column = new DBColumn(); column._name = "PAR_IleMinutOpoznieniaUkrywaRachunek"; column._type = DBTypes.INT; column._friendly_name = "Ile minut opóźnienia ukrywa rachunek"; column._description = "Jaka różnica czasu między czasem aktualnym, a czasem planowanego przygotowania powoduje oznaczenie rachunku jako ukryty."; table.AddColumn(column); 
            // Scanning a barcode that carries a bill identifier attaches that bill to the open
            // one.
            column = new DBColumn(); column._name = "PAR_CzyLaczycRachunkiPoBarCode"; column._type = DBTypes.BIT; column._friendly_name = "Czy dołączyć rachunek odczytany barcodem"; column._description = "Czy po odczytaniu barcodu, który zawiera identyfikator rachunku, automatycznie dołączyć rachunek do otwartego rachunku."; table.AddColumn(column); 
            // Days of customer turnover shown in the bill details. 0 means all turnover and 1 the
            // current day, so 7 covers today and the six days before.
            column = new DBColumn(); column._name = "PAR_IloscDniDoObliczaniaObrotu"; column._type = DBTypes.INT; column._friendly_name = "Ilość dni do obliczania obrotu"; column._description = "Obrot klienta prezentowany w ekranie szczegółów rachunku jest obliczony z N ostatnich dni. Zero oznacza cały obrót. Jeden oznacza bieżący dzień."; table.AddColumn(column); 
            // Same rule in months: 0 is all turnover, 1 the current month, and 3 the current month
            // plus the two before.
            column = new DBColumn(); column._name = "PAR_IloscMiesiecyDoObliczaniaObrotu"; column._type = DBTypes.INT; column._friendly_name = "Ilość miesięcy do obliczania obrotu"; column._description = "Obrot klienta prezentowany w ekranie szczegółów rachunku jest obliczony z N ostatnich miesięcy. Zero oznacza cały obrót, jeden oznacza bieżący miesiąc."; table.AddColumn(column); 
            // Inverted sense: set means the mail server is used without encryption; cleared means
            // SSL, which the description calls the default.
            column = new DBColumn(); column._name = "PAR_MailSerwerDisableSSL"; column._type = DBTypes.BIT; column._friendly_name = "Czy serwer SMTP bez SSL"; column._description = "Czy serwer pocztowy ma wykonywać komunikację przez standardowy protokół bez szyfrowania. W przeciwnym razie będzie się komunikować przez protokół SSL (domyślnie)."; table.AddColumn(column); 
            // Payment form for payments made on the online order site. TINYINT, under
            // FK_PAR_Parametry_FPL_FormyPlatnosci2.
            column = new DBColumn(); column._name = "PAR_PonLFPLIDPlatnosciOnline"; column._type = DBTypes.TINYINT; column._friendly_name = "Forma płatności online"; column._description = "Forma płatności, na którą rejestrowana jest płatność wykonana na stronie serwisu zamówień online."; table.AddColumn(column); 
            // Allows several stations to edit one reservation.
            column = new DBColumn(); column._name = "PAR_CzyMozliwaWielostanowiskowaEdycjaRezerwacji"; column._type = DBTypes.BIT; column._friendly_name = "Czy możliwa wielostanowiskowa edycja rezerwacji ?"; table.AddColumn(column); 
            // Voids all parts of a split pizza together.
            column = new DBColumn(); column._name = "PAR_CzyStornowacWszystkieCzesciPizzy"; column._type = DBTypes.BIT; column._friendly_name = "Czy stornować wszystkie części pizzy?"; table.AddColumn(column); 
            // Voids articles added automatically after an entered article.
            column = new DBColumn(); column._name = "PAR_CzyStornowacDobonowaneAutomatycznie"; column._type = DBTypes.BIT; column._friendly_name = "Czy stornować automatyczne?"; column._description = "Czy stornować artykuły automatycznie dobonowane po artykule bonowanym."; table.AddColumn(column); 
            // Subject line of the reservation confirmation e-mail, NVARCHAR_100_.
            column = new DBColumn(); column._name = "PAR_TytulMailaPotwierdzajacegoRezerwacje"; column._type = DBTypes.NVARCHAR_100_; column._friendly_name = "Tytuł maila potwierdzającego rezerwację"; table.AddColumn(column); 
            // Despite the Czy prefix, it is TINYINT and its friendly name calls it the invoice
            // fiscalisation method.
            column = new DBColumn(); column._name = "PAR_CzyPytacOParagonPoWystawieniuFaktury"; column._type = DBTypes.TINYINT; column._friendly_name = "Sposób fiskalizacji faktur"; table.AddColumn(column); 
            // Shows only articles assigned to this premises through their category.
            column = new DBColumn(); column._name = "PAR_CzyArtykulyWgLokalu"; column._type = DBTypes.BIT; column._friendly_name = "Czy filtrować artykuły wg lokalu?"; column._description = "Czy na liście artykułów mają się pojawić tylko przypisane poprzez kategorię do danego lokalu"; table.AddColumn(column); 
            // Allows reservations that overlap finished ones.
            column = new DBColumn(); column._name = "PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona"; column._type = DBTypes.BIT; column._friendly_name = "Czy można nakładać rezerwacje na zakończone?"; table.AddColumn(column); 
            // Rejects PZ documents with a zero price.
            column = new DBColumn(); column._name = "PAR_CzyBlokowacPZZCenaZero"; column._type = DBTypes.BIT; column._friendly_name = "Czy blokować możliwość wystawienia PZ z ceną 0?"; column._description = "Opcja umożliwiająca zablokowanie wprowadzenia do systemu dokumentu PZ z ceną 0"; table.AddColumn(column); 
            // Blocks printing report macros while items remain unissued, and closes the accounting
            // period.
            column = new DBColumn(); column._name = "PAR_CzyBlokowacWydrukMakrOtwartyOkres"; column._type = DBTypes.BIT; column._friendly_name = "Czy zamykać okres księgowy przy wydruku makr raportów?"; column._description = "Blokowanie wydruku makr w sytuacji gdy istnieją nierozchodowane i zamykanie okresu księgowego."; table.AddColumn(column); 
            // Checks stock of the needed ingredients while selling in POS.
            column = new DBColumn(); column._name = "PAR_CzyKontrolaStanuPrzyBonowaniu"; column._type = DBTypes.BIT; column._friendly_name = "Czy kontrola stanu"; column._description = "Czy podczas bonowania w POS kontrolować stan magazynowy potrzebnych składników."; table.AddColumn(column); 
            // Question about the reason for a void after ordering, as an INT code.
            column = new DBColumn(); column._name = "PAR_PytanieOPowodStorna"; column._type = DBTypes.INT; column._friendly_name = "Powód storna"; column._description = "Pytanie o powód storna po zamówieniu"; table.AddColumn(column); 
            // Question about the reason for voiding the whole bill.
            column = new DBColumn(); column._name = "PAR_PytanieOPowodStornaCalosci"; column._type = DBTypes.INT; column._friendly_name = "Powód storna całości"; column._description = "Pytanie o powód storna wykonanego z funkcji rachunku (storna całości)"; table.AddColumn(column); 
            // Question about the reason for a return, that is an entry with negative quantity.
            column = new DBColumn(); column._name = "PAR_PytanieOPowodZwrotu"; column._type = DBTypes.INT; column._friendly_name = "Pytanie o powód zwrotu"; column._description = "Pytanie o powód zwrotu (bonowania z ujemną ilością)"; table.AddColumn(column); 
            // E-mail of the reception manager, NVARCHAR_200_.
            column = new DBColumn(); column._name = "PAR_EmailKierownikaRecepcji"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Adres email kierownika recepcji"; table.AddColumn(column); 
            // Approves production orders automatically.
            column = new DBColumn(); column._name = "PAR_CzyZatwierdzanieZMPAutomatyczne"; column._type = DBTypes.BIT; column._friendly_name = "Czy zamówienia produkcji zatw.automat. ?"; table.AddColumn(column); 
            // Bases production orders on JP.
            column = new DBColumn(); column._name = "PAR_CzyZamowieniaProdukcjiWedlugJP"; column._type = DBTypes.BIT; column._friendly_name = "Czy zamówienia produkcji według JP ?"; table.AddColumn(column); 
            // Restricts sales to assigned categories. TINYINT despite the Czy prefix.
            column = new DBColumn(); column._name = "PAR_CzyOgraniczenieSprzedazyDoKATPrzypisanych"; column._type = DBTypes.TINYINT; column._friendly_name = "Ograniczenie sprzedaży do kategorii"; table.AddColumn(column); 
            // Stored as VARCHAR(50) although it is the value by which contractor IDs are increased
            // in the export file. It is also applied to account numbers generated when
            // PAR_CzyDopisywacKontaKontrahentom is on.
            column = new DBColumn(); column._name = "PAR_DodatekDoIDkontrahentaPrzyWysylcedoFK"; column._type = DBTypes.VARCHAR_50_; column._friendly_name = "Wartość powiększenia ID kontr. do FK"; column._description = "Wartość powiększenia ID kontr. do FK w pliku eksportu do programu Symfonia, oraz wygenerowanego numeru konta przy zaznaczonej opcji: Czy automatycznie dopisywać konta nowym kontrahentom"; table.AddColumn(column); 
            // Generates accounting accounts while contractors are entered, numbered with the
            // increase in PAR_DodatekDoIDkontrahentaPrzyWysylcedoFK.
            column = new DBColumn(); column._name = "PAR_CzyDopisywacKontaKontrahentom"; column._type = DBTypes.BIT; column._friendly_name = "Czy automatycznie dopisywać konta nowym kontrahentom"; column._description = "Czy podczas wprowadzania kontrahentów automatycznie generować konta księgowe"; table.AddColumn(column); 
            // Issues stock while generating PP documents.
            column = new DBColumn(); column._name = "PAR_CzyAutomatycznyRozchodWGerenowaniuDokumentowProdukcji"; column._type = DBTypes.BIT; column._friendly_name = "Czy rozchód w generowaniu dokumentów PP ?"; table.AddColumn(column); 
            // Invoices issued to bills take the sales assigned to the fiscal printer with this
            // number.
            column = new DBColumn(); column._name = "PAR_NrDFRachunkuDoFaktury"; column._type = DBTypes.INT; column._friendly_name = "Do faktury wybierać sprzedaż przypisaną do nr df"; column._description = "Do faktury wystawianej do rachunków wybierać sprzedaż przypisaną do drukarki fiskalnej nr"; table.AddColumn(column); 
            // Allows sales invoices for 0 zł.
            column = new DBColumn(); column._name = "PAR_CzyWolnoWystawiacZeroweFakturyVATSprzedazy"; column._type = DBTypes.BIT; column._friendly_name = "Czy wystawiać faktury sprzedaży na 0 zł."; table.AddColumn(column); 
            // Period in days within which reservations are merged.
            column = new DBColumn(); column._name = "PAR_DlugoscOkresuLaczeniaRezerwacjiDni"; column._type = DBTypes.INT; column._friendly_name = "Długość okresu łączenia rezerwacji dni"; table.AddColumn(column); 
            // Shows a screen for typing a card number by hand.
            column = new DBColumn(); column._name = "PAR_CzyMozliweWpisanieNumeruKartyZReki"; column._type = DBTypes.BIT; column._friendly_name = "Czy wyświetlać ekran do wpisania numeru karty z ręki"; table.AddColumn(column); 
            // Asks for contractor data when a new card is added.
            column = new DBColumn(); column._name = "PAR_CzyPytacODaneKontrahenta"; column._type = DBTypes.BIT; column._friendly_name = "Czy pytać o dane kontrahenta dla nowej karty "; table.AddColumn(column); 
            // Company code for the loyalty programme configured by this column and the five after
            // it.
            column = new DBColumn(); column._name = "PAR_PaybackKodFirmy"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Kod firmy - Payback"; table.AddColumn(column); 
            // Station code for that programme.
            column = new DBColumn(); column._name = "PAR_PaybackKodStanowiska"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Kod stanowiska - Payback"; table.AddColumn(column); 
            // Shipment code for that programme.
            column = new DBColumn(); column._name = "PAR_PaybackKodWysylki"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Kod wysyłki - Payback"; table.AddColumn(column); 
            // FTP address used to exchange files with that programme.
            column = new DBColumn(); column._name = "PAR_PaybackAdresFTP"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Adres FTP - Payback"; table.AddColumn(column); 
            // FTP user.
            column = new DBColumn(); column._name = "PAR_PaybackUzytkownikFTP"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Użytkownik FTP - Payback"; table.AddColumn(column); 
            // FTP password, stored as text.
            column = new DBColumn(); column._name = "PAR_PaybackHasloFTP"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Hasło FTP - Payback"; table.AddColumn(column); 
            // Name of article feature P. It and the next two columns label features used to
            // describe goods.
            column = new DBColumn(); column._name = "PAR_NazwaCechyP"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Nazwa cechy P opisującej towar"; table.AddColumn(column); 
            // Name of article feature R.
            column = new DBColumn(); column._name = "PAR_NazwaCechyR"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Nazwa cechy R opisującej towar"; table.AddColumn(column); 
            // Name of article feature K.
            column = new DBColumn(); column._name = "PAR_NazwaCechyK"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Nazwa cechy K opisującej towar"; table.AddColumn(column); 
            // Issues stock automatically after the shift closes.
            column = new DBColumn(); column._name = "PAR_CzyAutomatycznyRozchodPoZamknieciuZmiany"; column._type = DBTypes.BIT; column._friendly_name = "Czy rozchód na zamknięcie zmiany"; column._description = "Czy automatyczny rozchód po zamknięciu zmiany."; table.AddColumn(column); 
            // Allows a barcode to belong to more than one article.
            column = new DBColumn(); column._name = "PAR_CzyNieUnikalnyKodKreskowy"; column._type = DBTypes.BIT; column._friendly_name = "Czy nieunikalny kod kreskowy ?"; table.AddColumn(column); 
            // Simplified invoice layout, under FK_PAR_Parametry_RAD_RaportyDevEx7. Its description
            // limits it to amounts up to 450 PLN.
            column = new DBColumn(); column._name = "PAR_RADIDRaportFakturyUproszczonej"; column._type = DBTypes.INT; column._friendly_name = "Nazwa raportu faktury uproszczonej"; column._description = "Format wydruku faktury, drukowanej dla kwot do 450 PLN"; table.AddColumn(column); 
            // Footer text on the fiscal receipt; some printers ignore it.
            column = new DBColumn(); column._name = "PAR_TekstReklamowyNaDF"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Tekst reklamowy w stopce DF"; column._description = "Tekst reklamowy drukowany w stopce paragonu fiskalnego. Parametr nie działa dla niektórych drukarek."; table.AddColumn(column); 
            // Extended goods list. It has no _description.
            column = new DBColumn(); column._name = "PAR_CzyRozszerzonaListaTowarow"; column._type = DBTypes.BIT; column._friendly_name = "Czy rozszerzona lista towarów ?"; table.AddColumn(column); 
            // Hides climate fee charges.
            column = new DBColumn(); column._name = "PAR_CzyUkrytaOplataKlimatyczna"; column._type = DBTypes.BIT; column._friendly_name = "Czy ukryte naliczenie opłat klimatycznych ?"; table.AddColumn(column); 
            // Creates cash documents for sales invoices automatically. TINYINT, so it can be more
            // than on and off.
            column = new DBColumn(); column._name = "PAR_KPDoFaktur"; column._type = DBTypes.TINYINT; column._friendly_name = "Automatyczne dokumenty kasowe do faktur sprzedaży"; column._description = "Czy wystawiać automatyczne dokumenty kasowe do faktur sprzedaży"; table.AddColumn(column); 
            // Creates cash documents for bills automatically, with the same TINYINT form.
            column = new DBColumn(); column._name = "PAR_KPDoRachunkow"; column._type = DBTypes.TINYINT; column._friendly_name = "Automatyczne dokumenty kasowe do rachunków"; column._description = "Czy wystawiać automatyczne dokumenty kasowe do rachunków"; table.AddColumn(column); 
            // Stops turnover-based customer discounts from being recalculated when a shift opens.
            column = new DBColumn(); column._name = "PAR_CzyBlokowacPrzeliczanieRabatow"; column._type = DBTypes.BIT; column._friendly_name = "Czy blokować przeliczanie rabatów przy otwarciu zmiany?"; column._description = "Czy blokować nalicznie rabatów zależnych od obrotu klienta przy otwarciu zmiany?"; table.AddColumn(column); 
            // Keeps stock in a currency.
            column = new DBColumn(); column._name = "PAR_CzyGospodarkaMagazynowaWWalucie"; column._type = DBTypes.BIT; column._friendly_name = "Czy gospodarka magazynowa w walucie?"; table.AddColumn(column); 
            // Lets the VAT rate depend on the till.
            column = new DBColumn(); column._name = "PAR_CzyVATZaleznyOdKasy"; column._type = DBTypes.BIT; column._friendly_name = "Czy stawka VAT zależy od kasy ?"; table.AddColumn(column); 
            // Prints receipt lines in the order they were entered.
            column = new DBColumn(); column._name = "PAR_CzyParagonWgKolejnosci"; column._type = DBTypes.BIT; column._friendly_name = "Czy paragon wg kolejności bonowania ?"; table.AddColumn(column); 
            // Precision of costing display, as TINYINT.
            column = new DBColumn(); column._name = "PAR_DokladnoscPrezentacjiKalkulacji"; column._type = DBTypes.TINYINT; column._friendly_name = "Dokładność prezentacji kalkulacji"; table.AddColumn(column); 
            // One bit per weekday treated as weekend, Monday to Sunday. This first column carries
            // the group label as its friendly name.
            column = new DBColumn(); column._name = "PAR_CzyPoniedzialekWeekend"; column._type = DBTypes.BIT; column._friendly_name = "Dni weekendowe"; table.AddColumn(column); 
            // Tuesday.
            column = new DBColumn(); column._name = "PAR_CzyWtorekWeekend"; column._type = DBTypes.BIT; column._friendly_name = "Czy weekend we wtorek ?"; table.AddColumn(column); 
            // Wednesday.
            column = new DBColumn(); column._name = "PAR_CzySrodaWeekend"; column._type = DBTypes.BIT; column._friendly_name = "Czy weekend w środę ?"; table.AddColumn(column); 
            // Thursday.
            column = new DBColumn(); column._name = "PAR_CzyCzwartekWeekend"; column._type = DBTypes.BIT; column._friendly_name = "Czy weekend w czwartek ?"; table.AddColumn(column); 
            // Friday.
            column = new DBColumn(); column._name = "PAR_CzyPiatekWeekend"; column._type = DBTypes.BIT; column._friendly_name = "Czy weekend w piątek ?"; table.AddColumn(column); 
            // Saturday.
            column = new DBColumn(); column._name = "PAR_CzySobotaWeekend"; column._type = DBTypes.BIT; column._friendly_name = "Czy weekend w sobotę ?"; table.AddColumn(column); 
            // Sunday; setting this and Saturday gives a usual two-day weekend.
            column = new DBColumn(); column._name = "PAR_CzyNiedzielaWeekend"; column._type = DBTypes.BIT; column._friendly_name = "Czy weekend w niedzielę ?"; table.AddColumn(column); 
            // Detailed head counts in JP.
            column = new DBColumn(); column._name = "PAR_CzySzczegoloweIlosciLudziWJP"; column._type = DBTypes.BIT; column._friendly_name = "Czy szczegółowe ilości ludzi w JP?"; table.AddColumn(column); 
            // What the reservation diagram shows by default, as TINYINT.
            column = new DBColumn(); column._name = "PAR_CoPokazywacNaDiagramieRezerwacji"; column._type = DBTypes.TINYINT; column._friendly_name = "Na diagramie pokazywać"; column._description = "Jakie dane mają być domyślnie prezentowane na diagramie rezerwacji"; table.AddColumn(column); 
            // Turns on hostel reservations.
            column = new DBColumn(); column._name = "PAR_CzyRezerwacjeHostelowe"; column._type = DBTypes.BIT; column._friendly_name = "Czy rezerwacje hostelowe ?"; table.AddColumn(column); 
            // Turns on staff shifts.
            column = new DBColumn(); column._name = "PAR_CzyZmianyZalogi"; column._type = DBTypes.BIT; column._friendly_name = "Czy zmiany załogi ?"; table.AddColumn(column); 
            // Copies of stock documents, TINYINT, 0 to 255.
            column = new DBColumn(); column._name = "PAR_IloscEgzemplarzyWydrukowMagazynowych"; column._type = DBTypes.TINYINT; column._friendly_name = "Ilość egzemplarzy dokumentów magazynowych"; column._description = "Ilość egzemplarzy wydruku dokumentów magazynowych"; table.AddColumn(column); 
            // Shows a blocking message in POS after a bad barcode, stopping further sales until it
            // is dismissed.
            column = new DBColumn(); column._name = "PAR_CzyBlokowacPoBlednymBarcode"; column._type = DBTypes.BIT; column._friendly_name = "Czy blokować po błędnym barcode"; column._description = "Czy po odczytaniu błędnego barcode wyświetlać na POS komunikat blokujący uniemożliwiający dalszą sprzedaż. "; table.AddColumn(column); 
            // Blocks issuing financial documents such as invoices and cash documents when no shift
            // is open.
            column = new DBColumn(); column._name = "PAR_CzyBlokowacDokumentyKasoweBezZmiany"; column._type = DBTypes.BIT; column._friendly_name = "Czy blokada dokumentów finansowych bez otwartej zmiany?"; column._description = " Blokowanie wystawiania dokumentów (FV, DKB, itp) bez otwartej zmiany"; table.AddColumn(column); 
            // Incidental contractor for accounting, under FK_PAR_Parametry_KON_Kontrahenci2.
            column = new DBColumn(); column._name = "PAR_KONIDIncydentalnego"; column._type = DBTypes.INT; column._friendly_name = "Kontrahent incydentalny dla FK"; table.AddColumn(column); 
            // PKD symbol and description, as NVARCHAR_200_ text.
            column = new DBColumn(); column._name = "PAR_PKD"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "PKD (symbol i opis)"; table.AddColumn(column); 
            // Margin in minutes at the start of a lock card's validity;
            // PAR_RezerwaCzasowaProgramowaniaZamkaKoniec is the margin at the end.
            column = new DBColumn(); column._name = "PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek"; column._type = DBTypes.SMALLINT; column._friendly_name = "Rezerwa czasowa  karty zamka początek (minut)"; table.AddColumn(column); 
            // Margin in minutes at the end of the card's validity. With 30 here and 15 at the
            // start, a stay from 14:00 to 11:00 yields a card from 13:45 to 11:30.
            column = new DBColumn(); column._name = "PAR_RezerwaCzasowaProgramowaniaZamkaKoniec"; column._type = DBTypes.SMALLINT; column._friendly_name = "Rezerwa czasowa  karty zamka koniec (minut)"; table.AddColumn(column); 
            // Universal substitutes apply to requisitions.
            column = new DBColumn(); column._name = "PAR_CzyZamiennikiUniwersalneDotyczaAsygnat"; column._type = DBTypes.BIT; column._friendly_name = "Czy zamienniki uniwersalne dotyczą asygnat ?"; table.AddColumn(column); 
            // Allows a bill to be sent to a non-paying guest.
            column = new DBColumn(); column._name = "PAR_CzyMoznaPrzeslacRachunekNaGosciaNieplacacego"; column._type = DBTypes.BIT; column._friendly_name = "Czy można przesłać rachunek na gościa nieplacącego ?"; table.AddColumn(column); 
            // Longest delay in days for fulfilling a reservation.
            column = new DBColumn(); column._name = "PAR_MaksymalneOpoznienieWykonaniaRezerwacji"; column._type = DBTypes.INT; column._friendly_name = "Maksymalne opóźnienie wykonania rezerwacji dni"; table.AddColumn(column); 
            // Changes the shift date to the closing date.
            column = new DBColumn(); column._name = "PAR_CzyDataNaglowkaZmianyZgodnaZDataZamkniecia"; column._type = DBTypes.BIT; column._friendly_name = "Czy zmieniać datę zmiany na datę zamknięcia ?"; table.AddColumn(column); 
            // Blocks summing bills on the reservation list.
            column = new DBColumn(); column._name = "PAR_CzyZablokowacObliczanieSumRachunkowNaLiscie"; column._type = DBTypes.BIT; column._friendly_name = "Czy zablokować liczenie sum rachunków na liście rezerwacji ?"; table.AddColumn(column); 
            // Default contractor for production orders, under FK_PAR_Parametry_KON_Kontrahenci3.
            column = new DBColumn(); column._name = "PAR_KONIDZamowienProdukcji"; column._type = DBTypes.INT; column._friendly_name = "Kontrahent domyślny zamówień  produkcji"; table.AddColumn(column); 
            // Document group for production losses, SMALLINT under
            // FK_PAR_Parametry_DOG_DokumentyGrupy. Its name has no ID part, unlike the other DOG
            // columns.
            column = new DBColumn(); column._name = "PAR_DOGStratWProcesachProdukcji"; column._type = DBTypes.SMALLINT; column._friendly_name = "Grupa dokumentów strat w procesach produkcji"; table.AddColumn(column); 
            // At checkout, fills the registration up to the number of persons in the reservation.
            column = new DBColumn(); column._name = "PAR_DomeldowanieDoIlosciOsob"; column._type = DBTypes.TINYINT; column._friendly_name = "Czy domeldowywać do liczby osób?"; column._description = "Czy przy wymeldowywaniu uzupełniać meldunek do ilości osób z rezerwacji "; table.AddColumn(column); 
            // Cash document group treated as repayment of credit on bills.
            column = new DBColumn(); column._name = "PAR_DOGIDSplatyKredytu"; column._type = DBTypes.SMALLINT; column._friendly_name = "Grupa dokumentów do spłaty kredytu"; column._description = "Grupa dokumentów kasowych, która jest traktowana jako zapłata kredytów do rachunków   "; table.AddColumn(column); 
            // Document group for automatic transfers, under FK_PAR_Parametry_DOG_DokumentyGrupy2.
            column = new DBColumn(); column._name = "PAR_DOGIDTransferowAutomatycznych"; column._type = DBTypes.SMALLINT; column._friendly_name = "Grupa dokumentów transferów automatycznych"; table.AddColumn(column); 
            // Accepts deliveries only at agreed prices.
            column = new DBColumn(); column._name = "PAR_CzyDostawyTylkoWCenachUzgodnionych"; column._type = DBTypes.BIT; column._friendly_name = "Czy dostawy tylko w cenach uzgodnionych?"; table.AddColumn(column); 
            // Kind of sales invoices, as TINYINT.
            column = new DBColumn(); column._name = "PAR_RodzajFakturSprzedazy"; column._type = DBTypes.TINYINT; column._friendly_name = "Rodzaj faktur sprzedaży"; table.AddColumn(column); 
            // Costs cutting at equal prices.
            column = new DBColumn(); column._name = "PAR_CzyKalkulacjaRozbioruWJednakowychCenach"; column._type = DBTypes.BIT; column._friendly_name = "Czy kalkulacja rozbioru w jednakowych cenach ?"; table.AddColumn(column); 
            // Merged name for sent bills. It and the next two columns govern how sent bills are
            // merged.
            column = new DBColumn(); column._name = "PAR_NazwaScalonaRachunkowWysylanych"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Nazwa scalona rachunkow wysylanych"; table.AddColumn(column); 
            // VAT rate for merged sent bills, as TINYINT.
            column = new DBColumn(); column._name = "PAR_ScalonaStawkaVATRachunkowWysylanych"; column._type = DBTypes.TINYINT; column._friendly_name = "Stawka VAT do scalania rachunków wysyłanych"; table.AddColumn(column); 
            // Price calculation for merged sent bills.
            column = new DBColumn(); column._name = "PAR_WyliczenieCenScaloneRachunkowWysylanych"; column._type = DBTypes.TINYINT; column._friendly_name = "Wyliczenie ceny dla scalonych rachunków wysyłanych"; table.AddColumn(column); 
            // Hotel heating type, with its communication parameters in the next column.
            column = new DBColumn(); column._name = "PAR_TypOgrzewaniaHotelowego"; column._type = DBTypes.TINYINT; column._friendly_name = "Typ ogrzewania hotelowego"; table.AddColumn(column); 
            // Heating communication parameters, NVARCHAR_1000_.
            column = new DBColumn(); column._name = "PAR_ParametryKomunikacjiZOgrzewaniem"; column._type = DBTypes.NVARCHAR_1000_; column._friendly_name = "Parametry komunikacji z systemem ogrzewania"; table.AddColumn(column); 
            // Minutes needed to heat a room.
            column = new DBColumn(); column._name = "PAR_CzasNagrzaniaPokojuMinut"; column._type = DBTypes.INT; column._friendly_name = "Czas nagrzania pokoju w minutach"; table.AddColumn(column); 
            // Allows check-in to a dirty room, as TINYINT.
            column = new DBColumn(); column._name = "PAR_MeldowanieWBrudnymPokoju"; column._type = DBTypes.TINYINT; column._friendly_name = "Czy meldować w brudnym pokoju?"; table.AddColumn(column); 
            // Issues menus and plans by recipe instead of by own stock.
            column = new DBColumn(); column._name = "PAR_IgnorowanieRozchoduZWlasnegoStanuWJadlospisach"; column._type = DBTypes.BIT; column._friendly_name = "Rozchód jadłospisów/planowań zawsze według receptur"; table.AddColumn(column); 
            // Ignores returns when issuing stock.
            column = new DBColumn(); column._name = "PAR_CzyIgnorowacZwrotyWRozchodzie"; column._type = DBTypes.BIT; column._friendly_name = "Czy ignorować zwroty w rozchodzie ?"; table.AddColumn(column); 
            // Recalculates ordered quantities in production processes.
            column = new DBColumn(); column._name = "PAR_CzyPrzeliczacIloscZamowionaWProcesachProdukcji"; column._type = DBTypes.BIT; column._friendly_name = "Czy przeliczać dostawy w procesach produkcji ?"; table.AddColumn(column); 
            // Contractor group for individual catering, under
            // FK_PAR_Parametry_KOG_KontrahenciGrupy2.
            column = new DBColumn(); column._name = "PAR_KOGIDZywieniaIndywidualnego"; column._type = DBTypes.INT; column._friendly_name = "Grupa kontrahentów żywienia indywidualnego"; table.AddColumn(column); 
            // Extra bank account printed on invoices.
            column = new DBColumn(); column._name = "PAR_DodatkoweKontoBankowe"; column._type = DBTypes.NVARCHAR_100_; column._friendly_name = "Dodatkowe konto bankowe na faktury"; table.AddColumn(column); 
            // Company e-mail, unrelated to the sender address in PAR_MailAdres.
            column = new DBColumn(); column._name = "PAR_FirmaMailDoFirmy"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Mail do firmy"; table.AddColumn(column); 
            // Company phone number as text.
            column = new DBColumn(); column._name = "PAR_FirmaTelefon"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Telefon do firmy"; table.AddColumn(column); 
            // Merges bills either all together or separately per guest.
            column = new DBColumn(); column._name = "PAR_CzyScalanieWedlugGosci"; column._type = DBTypes.BIT; column._friendly_name = "Czy scalanie według gości?"; column._description = " Parametr określający, czy rachunki mają być scalane wszystkie razem czy według gości"; table.AddColumn(column); 
            // Number of persons per room filled in when a new reservation is created.
            column = new DBColumn(); column._name = "PAR_DomyslnaIloscOsobWPokoju"; column._type = DBTypes.TINYINT; column._friendly_name = "Domyślna ilość osób w pokoju"; column._description = " Ustawienie domyślnej ilosci osób w pokoju przy tworzeniu nowej rezerwacji"; table.AddColumn(column); 
            // Most columns on the automatic sales screen. The 6 in the description is not a schema
            // default.
            column = new DBColumn(); column._name = "PAR_MaxIloscKolumnBonowania"; column._type = DBTypes.TINYINT; column._friendly_name = "Max ilość kolumn na ekranie bonowania"; column._description = " Maksymalna ilość kolumn automatycznego ekranu bonowania (domyślnie 6)"; table.AddColumn(column); 
            // Most rows on the automatic sales screen. The 6 in the description is likewise not
            // declared as a default.
            column = new DBColumn(); column._name = "PAR_MaxIloscWierszyBonowania"; column._type = DBTypes.TINYINT; column._friendly_name = "Max ilość wierszy na ekranie bonowania"; column._description = " Maksymalna ilość wierszy automatycznego ekranu bonowania (domyślnie 6)"; table.AddColumn(column); 
            // Prints a separate receipt for each VAT rate.
            column = new DBColumn(); column._name = "PAR_CzyOsobneParagonyNaKazdaStawke"; column._type = DBTypes.BIT; column._friendly_name = "Czy osobne paragony na stawki VAT ?"; table.AddColumn(column); 
            // Handles links between persons in the hotel.
            column = new DBColumn(); column._name = "PAR_CzyObslugaPowiazanOsobWHotelu"; column._type = DBTypes.BIT; column._friendly_name = "Czy obsługa powiązań osób w hotelu ?"; table.AddColumn(column); 
            // Contractor feature for the delivery point, under
            // FK_PAR_Parametry_KOC_KontrahenciCechy.
            column = new DBColumn(); column._name = "PAR_CechaOpisujacaPunktDostawy"; column._type = DBTypes.INT; column._friendly_name = "Cecha kontrahenta opisujaca punkt dostawy"; table.AddColumn(column); 
            // Contractor feature for the maximum return percentage, under
            // FK_PAR_Parametry_KOC_KontrahenciCechy1.
            column = new DBColumn(); column._name = "PAR_CechaOpisujacaMaksymalnyProcentZwrotu"; column._type = DBTypes.INT; column._friendly_name = "Cecha kontrahenta opisujaca maksymalny procent zwrotów"; table.AddColumn(column); 
            // Client name for the SMS system whose kind is PAR_RodzajSystemuSMS.
            column = new DBColumn(); column._name = "PAR_SMSAPINazwaKlienta"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Nazwa klienta systemu SMS"; table.AddColumn(column); 
            // Password for the SMS system, stored as text.
            column = new DBColumn(); column._name = "PAR_SMSAPIHaslo"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Hasło do systemu SMS"; table.AddColumn(column); 
            // Sender label for SMS. Its friendly name says it must be registered with the
            // operator.
            column = new DBColumn(); column._name = "PAR_SMSAPITelefonZwrotny"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Opis SMS (musi być zarejestrowany u operatora)"; table.AddColumn(column); 
            // Kind of SMS system as INT, with no key.
            column = new DBColumn(); column._name = "PAR_RodzajSystemuSMS"; column._type = DBTypes.INT; column._friendly_name = "Rodzaj systemu wysyłania SMS"; table.AddColumn(column); 
            // Requires strong passwords.
            column = new DBColumn(); column._name = "PAR_CzyKontrolaBezpieczenstwaHasla"; column._type = DBTypes.BIT; column._friendly_name = "Czy wymóg bezpiecznych haseł ?"; table.AddColumn(column); 
            // Directory of order files, NVARCHAR_500_.
            column = new DBColumn(); column._name = "PAR_KatalogPlikowZamowien"; column._type = DBTypes.NVARCHAR_500_; column._friendly_name = "Katalog plików zamówień "; table.AddColumn(column); 
            // Contractor feature marking the need to generate orders. Unlike two other feature
            // columns, it has no foreign key.
            column = new DBColumn(); column._name = "PAR_CechaOpisujacaGenerowanieZamowien"; column._type = DBTypes.INT; column._friendly_name = "Cecha opisująca konieczność generowania zamówień"; table.AddColumn(column); 
            // Turns on approval of supplier orders by a person holding the approval permission;
            // the two thresholds are PAR_KwotaZamowieniaMala and PAR_KwotaZamowieniaDuza.
            column = new DBColumn(); column._name = "PAR_CzyZatwierdzanieZamowien"; column._type = DBTypes.BIT; column._friendly_name = "Czy konieczność zatwierdzania zamówień?"; column._description = "Zamowienia do dostawcow wymagają zatwierdzenia przez osobę posiadającą uprawnienie do zatwierdzania zamówień"; table.AddColumn(column); 
            // Orders above this amount need approval from someone allowed to approve small-amount
            // orders. The amount has two decimal places, and no constraint in this table relates
            // it to PAR_KwotaZamowieniaDuza.
            column = new DBColumn(); column._name = "PAR_KwotaZamowieniaMala"; column._type = DBTypes.DECIMAL_19_2_; column._friendly_name = "Kwota zamówienia mała"; column._description = "Jeśli zamówienie przekracza podaną kwotę to wymagana jest autoryzacja osoby posiadającej uprawnienie do zatwierdzania zamówień z małą kwotą."; table.AddColumn(column); 
            // Orders above this amount need approval from someone allowed to approve large-amount
            // orders. With 1000.00 as the small limit and 5000.00 as the large one, a 3000.00
            // order exceeds only the first.
            column = new DBColumn(); column._name = "PAR_KwotaZamowieniaDuza"; column._type = DBTypes.DECIMAL_19_2_; column._friendly_name = "Kwota zamówienia duża"; column._description = "Jeśli zamówienie przekracza podaną kwotę to wymagana jest autoryzacja osoby posiadającej uprawnienie do zatwierdzania zamówień z dużą kwotą."; table.AddColumn(column); 
            // Banking system kind as INT; files from it are read from PAR_KatalogPlikowZBanku.
            column = new DBColumn(); column._name = "PAR_RodzajSystemuBankowego"; column._type = DBTypes.INT; column._friendly_name = "Rodzaj systemu bankowego"; table.AddColumn(column); 
            // Directory with files from the bank.
            column = new DBColumn(); column._name = "PAR_KatalogPlikowZBanku"; column._type = DBTypes.NVARCHAR_500_; column._friendly_name = "Katalog z plikami z banku"; table.AddColumn(column); 
            // How reservation confirmations are sent by e-mail, as TINYINT.
            column = new DBColumn(); column._name = "PAR_WysylkaPotwRez"; column._type = DBTypes.TINYINT; column._friendly_name = "Wysyłanie potwierdzeń rezerwacji e-mail"; column._description = "Sposób wysyłania potwierdzeń rezerwacji"; table.AddColumn(column); 
            // Every this many days an empty room is set to need refreshing. The procedure runs
            // when a shift is opened.
            column = new DBColumn(); column._name = "PAR_OdswiezaniePokoi"; column._type = DBTypes.TINYINT; column._friendly_name = "Co ile dni odświeżanie pokoju"; column._description = "HouseKeeping - co ile dni ustawiać status odświeżania pustego pokoju. Procedura uruchamiana przy otwarciu zmiany"; table.AddColumn(column); 
            // Station whose assignments, such as categories, are used when talking to the online
            // order service.
            column = new DBColumn(); column._name = "PAR_SSPIDPonL"; column._type = DBTypes.INT; column._friendly_name = "Stanowisko dla serwisu zamówień online"; column._description = "Stanowisko, z którego pobierane są informacje (np. przypisane kategorie) do komunikacji z serwisem zamówień online."; table.AddColumn(column); 
            // ILN of the company premises, as text.
            column = new DBColumn(); column._name = "PAR_FirmaILN"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "ILN lokalizacji firmy(lokalu)"; table.AddColumn(column); 
            // Places raw material orders on the central database.
            column = new DBColumn(); column._name = "PAR_CzyZamowieniaSurowcowNaBazieCentralnej"; column._type = DBTypes.BIT; column._friendly_name = "Czy zamówienia surowców na bazie centralnej ?"; table.AddColumn(column); 
            // Voucher layout, under FK_PAR_Parametry_RAD_RaportyDevEx_Bony.
            column = new DBColumn(); column._name = "PAR_RADIDBony"; column._type = DBTypes.INT; column._friendly_name = "Format raportu dla bonów"; column._description = " Format wydruku bonów, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // Numbers invoices by sale date.
            column = new DBColumn(); column._name = "PAR_CzyNumeracjaFVOdDatySprzedazy"; column._type = DBTypes.BIT; column._friendly_name = "Czy numeracja faktur od daty sprzedaży ?"; table.AddColumn(column); 
            // Fingerprint reader kind as INT.
            column = new DBColumn(); column._name = "PAR_RodzajCzytnikaLiniiPapilarnych"; column._type = DBTypes.INT; column._friendly_name = "Rodzaj czytnika linii papilarnych"; table.AddColumn(column); 
            // Sales station group whose tables may be assigned to hotel guests. SMALLINT, matching
            // the SSG key it references.
            column = new DBColumn(); column._name = "PAR_StolikiSSGDlaHotelu"; column._type = DBTypes.SMALLINT; column._friendly_name = "Stoliki z grupy stanowisk sprzedaży"; column._description = "Lista stolików z danej grupy stanowisk możliwych do przypisania gościom w hotelu."; table.AddColumn(column); 
            // Skips date control during stock issue.
            column = new DBColumn(); column._name = "PAR_CzyBrakKontroliDatyWRozchodzie"; column._type = DBTypes.BIT; column._friendly_name = "Czy brak kontroli daty w rozchodzie ?"; table.AddColumn(column); 
            // Company logo picture, under FK_PAR_Parametry_OBR_Obrazki.
            column = new DBColumn(); column._name = "PAR_OBRIDLogo"; column._type = DBTypes.INT; column._friendly_name = "Logo firmy"; table.AddColumn(column); 
            // API key for a map service, used according to its description in the contractor
            // dictionary and in delivery.
            column = new DBColumn(); column._name = "PAR_KluczGoogleMaps"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Klucz Google Maps"; column._description = "Wykorzystany w słowniku kaontrahentów i w delivery"; table.AddColumn(column); 
            // Contractor feature holding the recipient's ILN.
            column = new DBColumn(); column._name = "PAR_CechaOpisujacaKodOdbiorcy"; column._type = DBTypes.INT; column._friendly_name = "Cecha opisująca ILN odbiorcy"; table.AddColumn(column); 
            // Contractor feature holding our number at the recipient.
            column = new DBColumn(); column._name = "PAR_CechaOpisujacaNaszNumerUOdbiorcy"; column._type = DBTypes.INT; column._friendly_name = "Cecha opisująca nasz numer u odbiorcy"; table.AddColumn(column); 
            // Tax office code needed to generate JPK files.
            column = new DBColumn(); column._name = "PAR_KodUrzeduSkarbowego"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Kod urzędu skarbowego"; column._description = "Informacja potrzebna do wygenerowania plików JPK"; table.AddColumn(column); 
            // USB camera setting, NVARCHAR_500_.
            column = new DBColumn(); column._name = "PAR_Kamera"; column._type = DBTypes.NVARCHAR_500_; column._friendly_name = "Kamera USB"; table.AddColumn(column); 
            // Method for closing bills added to a guest by hand, as TINYINT.
            column = new DBColumn(); column._name = "PAR_MetodaZamykaniaRachunkowDodanychDoGoscia"; column._type = DBTypes.TINYINT; column._friendly_name = "Metoda zamykania rachunków dodawanych do gościa"; column._description = " Metoda zamykania rachunków dodawanych z ręki do gościa"; table.AddColumn(column); 
            // Housekeeping tasks are generated automatically when a room's status changes.
            column = new DBColumn(); column._name = "PAR_AutomatyczneGenerowanieZadanHouseKeepingu"; column._type = DBTypes.BIT; column._friendly_name = "Automatyczne generowanie zadań dla HouseKeepingu"; column._description = "Automatyczne generowanie zadań dla HouseKeepingu po zmianie statusu pokoju"; table.AddColumn(column); 
            // Cleaning a room sets its status to To check instead of ready.
            column = new DBColumn(); column._name = "PAR_CzySprzatnieciePokojuPodlegaSkontrolowaniu"; column._type = DBTypes.BIT; column._friendly_name = "Czy sprzątniecie pokoju podlega skontrolowaniu"; column._description = " Sprzątniecie pokoju ustawia status pokoju na Do sprawdzenia"; table.AddColumn(column); 
            // Sends SMS about new faults to housekeeping, as TINYINT.
            column = new DBColumn(); column._name = "PAR_CzyWysylacSMSoNowejUsterce"; column._type = DBTypes.TINYINT; column._friendly_name = "Czy wysyłać SMSa o nowej usterce"; column._description = " Wysyłanie SMSa do pracowników Housekeepingu o dodaniu nowej usterki"; table.AddColumn(column); 
            // Setting for sending charges to a room.
            column = new DBColumn(); column._name = "PAR_WysylanieObciazenNaPokoj"; column._type = DBTypes.TINYINT; column._friendly_name = "Ustawienie wysyłania obciążęń na pokój"; table.AddColumn(column); 
            // Refreshes the room diagram automatically.
            column = new DBColumn(); column._name = "PAR_AutomatyczneOdswiezanieDiagramuRezerwacji"; column._type = DBTypes.BIT; column._friendly_name = "Czy automatycznie odświeżać diagram pokoi?"; table.AddColumn(column); 
            // Places in a room without a price in the price list take the price of the first
            // place. If the first place costs 200.00 and the extra bed has no price, the extra bed
            // is charged 200.00.
            column = new DBColumn(); column._name = "PAR_NiewycenioneMiejscaWCeniePierwszego"; column._type = DBTypes.BIT; column._friendly_name = "Niewycenione miejsca w cenie pierwszego"; column._description = " Miejscom w pokoju, które nie mają ceny w cenniku, zostanie przypisana cena za miejsce pierwsze"; table.AddColumn(column); 
            // Starts the meal control screen in card reading mode.
            column = new DBColumn(); column._name = "PAR_CzyKontrolaWyzywieniaZaPomocaKart"; column._type = DBTypes.BIT; column._friendly_name = "Czy Kontrola wyżywienia za pomocą kart"; column._description = " Uruchomienie ekranu kontroli wyżywienia w trybie odczytu kart"; table.AddColumn(column); 
            // Marks a large customer database.
            column = new DBColumn(); column._name = "PAR_CzyDuzaBazaKlientow"; column._type = DBTypes.BIT; column._friendly_name = "Czy duża baza klientów ?"; table.AddColumn(column); 
            // API key for a social network service, NVARCHAR_100_.
            column = new DBColumn(); column._name = "PAR_ZALTARENFacebookApiKey"; column._type = DBTypes.NVARCHAR_100_; column._friendly_name = "Facebook API Key"; table.AddColumn(column); 
            // Document reader type as TINYINT.
            column = new DBColumn(); column._name = "PAR_TypCzytnikaDokumentow"; column._type = DBTypes.TINYINT; column._friendly_name = "Typ czytnika dokumentów"; table.AddColumn(column); 
            // External ticket system kind as INT, with its connection in the next column.
            column = new DBColumn(); column._name = "PAR_ZewnetrznySystemBiletow"; column._type = DBTypes.INT; column._friendly_name = "Zewnętrzny system biletowy"; table.AddColumn(column); 
            // Connection to the external ticket system, NVARCHAR_500_.
            column = new DBColumn(); column._name = "PAR_ZewnetrznySystemBiletowParametry"; column._type = DBTypes.NVARCHAR_500_; column._friendly_name = "Połączenie do zewn. syst. bilet."; table.AddColumn(column); 
            // Checks stock when PP documents are generated automatically.
            column = new DBColumn(); column._name = "PAR_CzyKontrolaStanuPrzyAutomatycznymGenerowaniuPP"; column._type = DBTypes.BIT; column._friendly_name = "Czy kontrola stanu przy automatycznym generowaniu PP ?"; table.AddColumn(column); 
            // Asks for a discount before a preliminary bill is printed.
            column = new DBColumn(); column._name = "PAR_CzyPytacORabatPrzyWydrukuRachunkuWstepnego"; column._type = DBTypes.BIT; column._friendly_name = "Czy pytać o rabat przy wydruku rachunku wstępnego ?"; table.AddColumn(column); 
            // Checks the quantities returned against the bill in POS.
            column = new DBColumn(); column._name = "PAR_CzyKontrolaIlosciZwracanychPOS"; column._type = DBTypes.BIT; column._friendly_name = "Czy kontrola ilości zwracanych do rachunku"; column._description = "Czy kontrolować ilości zwracanych artykułów do rachunku w POS"; table.AddColumn(column); 
            // Minutes before a reservation that the floor plan starts marking the table as
            // reserved. At 30, a 19:00 reservation shows from 18:30.
            column = new DBColumn(); column._name = "PAR_IloscMinutPrzedRezerwacjaStolika"; column._type = DBTypes.SMALLINT; column._friendly_name = "Ile minut przed rezerwacją pokazywać ją na grafiku sali?"; column._description = " Ile minut przed rezerwacją oznaczać na grafiku sali że dany stolik jest zarezerwowany "; table.AddColumn(column); 
            // Type of external reservation monitoring system, with parameters in the next column.
            column = new DBColumn(); column._name = "PAR_ZewnetrznySystemMonitorujacyRezerwacjeTyp"; column._type = DBTypes.TINYINT; column._friendly_name = "Typ zewn. systemu monitorowania rezerw."; table.AddColumn(column); 
            // Parameters of the reservation monitoring system.
            column = new DBColumn(); column._name = "PAR_ZewnetrznySystemMonitorujacyRezerwacjeParametry"; column._type = DBTypes.NVARCHAR_500_; column._friendly_name = "Parametry zewn. sys.monitor.rezerw."; table.AddColumn(column); 
            // Type of external transaction monitoring system.
            column = new DBColumn(); column._name = "PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp"; column._type = DBTypes.TINYINT; column._friendly_name = "Typ zewn. syst. monitorowania transakcji"; table.AddColumn(column); 
            // Parameters of the transaction monitoring system.
            column = new DBColumn(); column._name = "PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry"; column._type = DBTypes.NVARCHAR_500_; column._friendly_name = "Parametry zewn. syst. monit. transakcji"; table.AddColumn(column); 
            // Upper limit for one sales line, computed as quantity times price; 3 × 12.50 = 37.50
            // is the value compared with it. DECIMAL(9,2) holds at most 9 999 999.99.
            column = new DBColumn(); column._name = "PAR_MaksymalnaWartoscPozycjiBonowania"; column._type = DBTypes.DECIMAL_9_2_; column._friendly_name = "Maksymalna wartość pozycji"; column._description = "Maksymalna wartość pozycji (ilość x cena) jaka może być zabonowana w POS"; table.AddColumn(column); 
            // Waiter pager kind as INT; connection in the next column.
            column = new DBColumn(); column._name = "PAR_RodzajPrzywolywaczaKelnerow"; column._type = DBTypes.INT; column._friendly_name = "Rodzaj przywoływacza kelnerów"; table.AddColumn(column); 
            // Waiter pager connection.
            column = new DBColumn(); column._name = "PAR_PolaczeniePrzywolywaczaKelnerow"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Połączenie przywoływacza kelnerów"; table.AddColumn(column); 
            // Customer pager kind.
            column = new DBColumn(); column._name = "PAR_RodzajPrzywolywaczaKlientow"; column._type = DBTypes.INT; column._friendly_name = "Rodzaj przywoływacza klientów"; table.AddColumn(column); 
            // Customer pager connection.
            column = new DBColumn(); column._name = "PAR_PolaczeniePrzywolywaczaKlientow"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Połączenie przywoływacza klientów"; table.AddColumn(column); 
            // API key for a translation service.
            column = new DBColumn(); column._name = "PAR_KluczYandex"; column._type = DBTypes.NVARCHAR_100_; column._friendly_name = "Klucz Yandex ( tłumacz)"; table.AddColumn(column); 
            // Mask for the description of invoices issued from reservations.
            column = new DBColumn(); column._name = "PAR_MaskaOpisuFakturyZRezerwacji"; column._type = DBTypes.NVARCHAR_100_; column._friendly_name = "Maska dla opisu faktury wystawianej z rezerwacji"; table.AddColumn(column); 
            // POS asks whether to send the invoice by e-mail when it is issued.
            column = new DBColumn(); column._name = "PAR_CzyWysylkaEmailFakturPOS"; column._type = DBTypes.BIT; column._friendly_name = "Czy wysyłać emailem FV na stanowisku POS?"; column._description = "Czy podczas wystawienia faktury VAT POS ma pytać o wysłanie faktury emailem."; table.AddColumn(column); 
            // Records detailed operations on contractors.
            column = new DBColumn(); column._name = "PAR_CzySzczegoloweZapisyOperacjiNaKontrahentach"; column._type = DBTypes.BIT; column._friendly_name = "Czy zapisywać szczegóły operacji na kontrahentach"; table.AddColumn(column); 
            // Bank account for VAT settlements, NVARCHAR_100_.
            column = new DBColumn(); column._name = "PAR_FirmaKontoBankoweVAT"; column._type = DBTypes.NVARCHAR_100_; column._friendly_name = "Konto bankowe VAT"; column._description = "Dane firmy - numer konta bankowego dla rozliczeń podatku VAT"; table.AddColumn(column); 
            // Pool locker type as TINYINT.
            column = new DBColumn(); column._name = "PAR_SzafkiBasenoweTyp"; column._type = DBTypes.TINYINT; column._friendly_name = "Typ szafek basenowych"; table.AddColumn(column); 
            // Pool locker parameters.
            column = new DBColumn(); column._name = "PAR_SzafkiBasenoweParametry"; column._type = DBTypes.NVARCHAR_100_; column._friendly_name = "Szafki basenowe parametry"; table.AddColumn(column); 
            // Pool gate parameters.
            column = new DBColumn(); column._name = "PAR_BramkiBasenoweParametry"; column._type = DBTypes.NVARCHAR_100_; column._friendly_name = "Bramki basenowe parametry"; table.AddColumn(column); 
            // Turns on clean and dirty statuses for tables.
            column = new DBColumn(); column._name = "PAR_CzyObslugaStatusowStolikow"; column._type = DBTypes.BIT; column._friendly_name = "Czy obsługa statusów stolików?"; column._description = "Czy obslugiwać statusy solików: czysty/brudny? "; table.AddColumn(column); 
            // First of the PAR_RADNazwa… columns. They name the same layouts as the PAR_RADID…
            // columns (tickets, vouchers, invoice, simplified invoice, bill, bill copy,
            // preliminary bill, takeaway bill and its copy), but as text. No foreign key covers
            // them, so nothing in the schema ties the stored name to an existing report.
            column = new DBColumn(); column._name = "PAR_RADNazwaBilety"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Format raportu dla biletów"; column._description = "Format wydruku biletów, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // Voucher layout name as text.
            column = new DBColumn(); column._name = "PAR_RADNazwaBony"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Format raportu dla bonów"; column._description = " Format wydruku bonów, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // Invoice layout name as text.
            column = new DBColumn(); column._name = "PAR_RADNazwaFaktura"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Nazwa raportu faktury"; column._description = "Format wydruku faktury, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // Simplified invoice layout name as text.
            column = new DBColumn(); column._name = "PAR_RADNazwaFakturaUproszczona"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Nazwa raportu faktury uproszczonej"; column._description = "Format wydruku faktury, drukowanej dla kwot do 450 PLN"; table.AddColumn(column); 
            // Bill layout name as text.
            column = new DBColumn(); column._name = "PAR_RADNazwaRachunek"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Nazwa raportu rachunku"; column._description = "Format wydruku rachunku niefiskalnego, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // Bill copy layout name as text.
            column = new DBColumn(); column._name = "PAR_RADNazwaRachunekKopia"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Nazwa raportu kopii rachunku"; column._description = "Format wydruku rachunku niefiskalnego z ekranu rachunków zamkniętych, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // Preliminary bill layout name as text.
            column = new DBColumn(); column._name = "PAR_RADNazwaRachunekWstepny"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Nazwa raportu rachunku wstępnego"; column._description = "Format wydruku rachunku wstępnego, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // Takeaway bill layout name as text.
            column = new DBColumn(); column._name = "PAR_RADNazwaRachunekWynos"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Nazwa raportu rachunku na wynos"; column._description = "Format wydruku rachunku niefiskalnego na wynos z dostawą, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // Takeaway copy layout name as text, last of the PAR_RADNazwa… columns.
            column = new DBColumn(); column._name = "PAR_RADNazwaRachunekWynosKopia"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Nazwa raportu kopii rachunku na wynos"; column._description = "Format wydruku rachunku niefiskalnego na wynos z ekranu rachunków zamkniętych, powiązanie z tabelą RAD_RaportyDevEx"; table.AddColumn(column); 
            // Sets the checkout date to the date of the checkout operation.
            column = new DBColumn(); column._name = "PAR_ZmianaDatyMeldunkuPrzyWymeldowywaniu"; column._type = DBTypes.TINYINT; column._friendly_name = "Zmiana daty meldunku przy wymeldowywaniu"; column._description = " Czy data operacji wymeldowania ma byc ustawiona jako data wymeldowania"; table.AddColumn(column); 
            // Server of the loyalty service configured by the next three columns.
            column = new DBColumn(); column._name = "PAR_LoyaltyPlantServer"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "LoyaltyPlant serwer"; table.AddColumn(column); 
            // Version of that service.
            column = new DBColumn(); column._name = "PAR_LoyaltyPlantWersja"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "LoyaltyPlant wersja"; table.AddColumn(column); 
            // API key for that service.
            column = new DBColumn(); column._name = "PAR_LoyaltyPlantAPIKEY"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "LoyaltyPlant APIKey"; table.AddColumn(column); 
            // Establishment identifier at that service.
            column = new DBColumn(); column._name = "PAR_LoyaltyPlantEstablishmentID"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "LoyaltyPlant EstablishmentID"; table.AddColumn(column); 
            // Type of QR code printed with the receipt, as INT.
            column = new DBColumn(); column._name = "PAR_TypKoduQR"; column._type = DBTypes.INT; column._friendly_name = "Typ kodu QR drukowanego z paragonem"; table.AddColumn(column); 
            // Parking system type as TINYINT.
            column = new DBColumn(); column._name = "PAR_TypSystemuParkingowego"; column._type = DBTypes.TINYINT; column._friendly_name = "Typ systemu parkingowego"; table.AddColumn(column); 
            // Parking system connection, NVARCHAR_200_.
            column = new DBColumn(); column._name = "PAR_PolaczenieDoSystemuParkingowego"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Połączenie do systemu parkingowego"; table.AddColumn(column); 
            // Connection parameters for the ordering terminal named in the column, NVARCHAR_1000_.
            column = new DBColumn(); column._name = "PAR_PolaczenieBoneter"; column._type = DBTypes.NVARCHAR_1000_; column._friendly_name = "Parametry połączenia Boneter"; table.AddColumn(column); 
            // Contractor group for external systems. Unlike some KOG columns, it has no foreign
            // key.
            column = new DBColumn(); column._name = "PAR_KOGIDKontrahenciZewnetrznychSystemow"; column._type = DBTypes.INT; column._friendly_name = "Grupa kontrahentów systemy zewnętrzne"; table.AddColumn(column); 
            // Requires a stay type.
            column = new DBColumn(); column._name = "PAR_CzyWymagacTypuPobytu"; column._type = DBTypes.BIT; column._friendly_name = "Czy wymagać podania Typu pobytu?"; table.AddColumn(column); 
            // Requires a reservation source.
            column = new DBColumn(); column._name = "PAR_CzyWymagacZrodlaRezerwacji"; column._type = DBTypes.BIT; column._friendly_name = "Czy wymagać podania Źródła rezerwacji?"; table.AddColumn(column); 
            // Requires a reservation channel.
            column = new DBColumn(); column._name = "PAR_CzyWymagacKanaluRezerwacji"; column._type = DBTypes.BIT; column._friendly_name = "Czy wymagać podania Kanału rezerwacji?"; table.AddColumn(column); 
            // Requires a reservation segment.
            column = new DBColumn(); column._name = "PAR_CzyWymagacSegmentuRezerwacji"; column._type = DBTypes.BIT; column._friendly_name = "Czy wymagać Segmentu rezerwacji?"; table.AddColumn(column); 
            // Client ID for a delivery platform API; with the next two columns it forms that
            // platform's credentials.
            column = new DBColumn(); column._name = "PAR_UberEatsClientId"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Uber Eats API Client ID"; table.AddColumn(column); 
            // Client secret for that API, stored as text.
            column = new DBColumn(); column._name = "PAR_UberEatsClientSecret"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Uber Eats API Client Secret"; table.AddColumn(column); 
            // Store ID at that platform.
            column = new DBColumn(); column._name = "PAR_UberEatsStoreId"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Uber Eats API Store ID"; table.AddColumn(column); 
            // Treats rooms marked as failed as free rooms.
            column = new DBColumn(); column._name = "PAR_TraktujAwarieJakoWolnePokoje"; column._type = DBTypes.BIT; column._friendly_name = "Traktuj awarie jak wolne pokoje"; table.AddColumn(column); 
            // Name of the stay value that matches the reservation price.
            column = new DBColumn(); column._name = "PAR_NazwaWartosciPobytuZgodnaZCenaRezerwacji"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Nazwa wartości pobytu zgodna z ceną rezerwacji"; table.AddColumn(column); 
            // Company GUID at the online payment service.
            column = new DBColumn(); column._name = "PAR_EspagoLinkGUID"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Płatności online Espago Link GUID firmy"; table.AddColumn(column); 
            // API password for the online payment service.
            column = new DBColumn(); column._name = "PAR_EspagoLinkApiHaslo"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Płatności online Espago Link API hasło"; table.AddColumn(column); 
            // Payment form for the loyalty service, as TINYINT with no foreign key.
            column = new DBColumn(); column._name = "PAR_FPLIDLoyaltyPlant"; column._type = DBTypes.TINYINT; column._friendly_name = "Forma płatności dla LoyaltyPlant"; table.AddColumn(column); 
            // Delivery system kind as TINYINT; the columns that follow describe its server and
            // client.
            column = new DBColumn(); column._name = "PAR_RodzajSystemuDowozu"; column._type = DBTypes.TINYINT; column._friendly_name = "Rodzaj systemu dowozu"; table.AddColumn(column); 
            // Address of the delivery server.
            column = new DBColumn(); column._name = "PAR_AdresSerweraDowozu"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Adres serwera dowozu"; table.AddColumn(column); 
            // Key for the delivery server.
            column = new DBColumn(); column._name = "PAR_KluczSerweraDowozu"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Klucz serwera dowozu"; table.AddColumn(column); 
            // Delivery system parameters.
            column = new DBColumn(); column._name = "PAR_ParametrySystemuDowozu"; column._type = DBTypes.NVARCHAR_200_; column._friendly_name = "Parametry systemu dowozu"; table.AddColumn(column); 
            // Client ID at the delivery system.
            column = new DBColumn(); column._name = "PAR_IDKlientaDowozu"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "ID klienta dowozu"; table.AddColumn(column); 
            // In SQL Server TIMESTAMP is a row version. The server fills it on every insert and
            // update and refuses explicit values, so it is declared non-nullable and no code
            // should assign it. A value that differs between read and save shows that the row was
            // changed in the meantime. It is the only column without a friendly name or
            // description.
            column = new DBColumn(); column._name = "PAR_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; table.AddColumn(column); 
            // Declared once and then reused, like column. Each index entry starts with new
            // DBIndex() so that flags such as _is_unique from a previous index are not carried
            // over.
            DBIndex index;
            // The four single-column indexes match the foreign keys on PAR_LGRID, PAR_LOKID,
            // PAR_SSGID and PAR_SSPID. Checking for dependent settings rows when a premises group,
            // premises, sales station group or sales station is deleted then needs no table scan.
            // PAR_STAID is covered by being the first column of IX_PAR_Parametry.
            index = new DBIndex(); index._name = "IX_PAR_LGRID"; index.AddField(1, "PAR_LGRID", false, false); table.AddIndex(index); 
            // Index on the premises scope column, created the same way as IX_PAR_LGRID.
            index = new DBIndex(); index._name = "IX_PAR_LOKID"; index.AddField(1, "PAR_LOKID", false, false); table.AddIndex(index); 
            // Unique over the five scope columns, ordered from workstation (PAR_STAID) down to
            // premises group (PAR_LGRID). A given combination of workstation, sales station, sales
            // station group, premises and premises group can therefore hold only one settings row.
            // Under SQL Server a unique index treats NULLs as equal. So only one row may leave all
            // five columns null, and each premises may have only one row with the other four null.
            // Because PAR_STAID leads the key, lookups by workstation alone can use this index,
            // which is why PAR_STAID has no single-column index of its own.
            index = new DBIndex(); index._name = "IX_PAR_Parametry"; index._is_unique = true; index.AddField(1, "PAR_STAID", false, false); index.AddField(2, "PAR_SSPID", false, false); index.AddField(3, "PAR_SSGID", false, false); index.AddField(4, "PAR_LOKID", false, false); index.AddField(5, "PAR_LGRID", false, false); table.AddIndex(index); 
            // Index for the sales station group column.
            index = new DBIndex(); index._name = "IX_PAR_SSGID"; index.AddField(1, "PAR_SSGID", false, false); table.AddIndex(index); 
            // Index for the sales station column.
            index = new DBIndex(); index._name = "IX_PAR_SSPID"; index.AddField(1, "PAR_SSPID", false, false); table.AddIndex(index); 
            // Clustered primary key on PAR_ID, declared as a constraint. Rows are stored in PAR_ID
            // order, not by scope; lookups by scope go through IX_PAR_Parametry and the
            // single-column scope indexes.
            index = new DBIndex(); index._name = "PK_PAR_Parametry"; index._is_unique = true; index._is_primary_key = true; index._is_clustered = true; index._is_constraint = true; index.AddField(1, "PAR_ID", false, false); table.AddIndex(index); 
            // Declared once because the table has a single check constraint.
            DBCheckConstraint checkConstraint;
            // Keeps PAR_PoczatekID above zero; the default ((1)) on that column satisfies it. The
            // expression is a plain string naming the column in brackets. Renaming PAR_PoczatekID
            // above does not update it, so both places have to change together.
            checkConstraint = new DBCheckConstraint(); checkConstraint._name = "PoczatekIDWiekszyODZera"; checkConstraint._text = "([PAR_PoczatekID]>(0))"; table.AddCheckConstraint(checkConstraint); 
            // Foreign keys. The five FK_CD_ keys bind the scope columns; the rest tie settings to
            // dictionaries, articles, contractors and report definitions. Where several keys reach
            // the same table, the names end in a running number (Artykuly1 to Artykuly5,
            // RaportyDevEx1 to RaportyDevEx7, Kontrahenci1 to Kontrahenci3), so a new key needs
            // the next unused number. A referencing column must have the same type as the key it
            // points at. That is why every reference to FPL_FormyPlatnosci is TINYINT and those to
            // DOG_DokumentyGrupy and SSG_StanowiskaSprzedazyGrupy are SMALLINT.
            DBForeignKey foreignKey;
            // Binds the premises group scope column to LGR_LokaleGrupy.LGR_ID. A non-null value
            // must exist there.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_CD_PAR_Parametry_LGR_LokaleGrupy"; foreignKey._parent_column = "PAR_LGRID"; foreignKey._referenced_object = "LGR_LokaleGrupy"; foreignKey._referenced_column = "LGR_ID"; table.AddForeignKey(foreignKey); 
            // Binds the premises scope column to LOK_Lokale.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_CD_PAR_Parametry_LOK_Lokale"; foreignKey._parent_column = "PAR_LOKID"; foreignKey._referenced_object = "LOK_Lokale"; foreignKey._referenced_column = "LOK_ID"; table.AddForeignKey(foreignKey); 
            // Binds the sales station group scope column to SSG_StanowiskaSprzedazyGrupy.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_CD_PAR_Parametry_SSG_StanowiskaSprzedazyGrupy"; foreignKey._parent_column = "PAR_SSGID"; foreignKey._referenced_object = "SSG_StanowiskaSprzedazyGrupy"; foreignKey._referenced_column = "SSG_ID"; table.AddForeignKey(foreignKey); 
            // Binds the sales station scope column to SSP_StanowiskaSprzedazy.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_CD_PAR_Parametry_SSP_StanowiskaSprzedazy"; foreignKey._parent_column = "PAR_SSPID"; foreignKey._referenced_object = "SSP_StanowiskaSprzedazy"; foreignKey._referenced_column = "SSP_ID"; table.AddForeignKey(foreignKey); 
            // Binds the workstation scope column to STA_Stanowiska.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_CD_PAR_Parametry_STA_Stanowiska"; foreignKey._parent_column = "PAR_STAID"; foreignKey._referenced_object = "STA_Stanowiska"; foreignKey._referenced_column = "STA_ID"; table.AddForeignKey(foreignKey); 
            // Binds the tip article to ART_Artykuly.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_NV_PAR_Parametry_ART_Artykuly"; foreignKey._parent_column = "PAR_NapiwkuARTID"; foreignKey._referenced_object = "ART_Artykuly"; foreignKey._referenced_column = "ART_ID"; table.AddForeignKey(foreignKey); 
            // Binds the tip discount form to FRB_FormyRabatowania.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_NV_PAR_Parametry_FRB_FormyRabatowania"; foreignKey._parent_column = "PAR_NapiwkuFRBID"; foreignKey._referenced_object = "FRB_FormyRabatowania"; foreignKey._referenced_column = "FRB_ID"; table.AddForeignKey(foreignKey); 
            // Binds the balance top-up article; it is the unnumbered ART key.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_ART_Artykuly"; foreignKey._parent_column = "PAR_ARTIDFiskalizacjiWplatySalda"; foreignKey._referenced_object = "ART_Artykuly"; foreignKey._referenced_column = "ART_ID"; table.AddForeignKey(foreignKey); 
            // Binds the gift article, Artykuly1.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_ART_Artykuly1"; foreignKey._parent_column = "PAR_ARTIDRejestrujacyGratis"; foreignKey._referenced_object = "ART_Artykuly"; foreignKey._referenced_column = "ART_ID"; table.AddForeignKey(foreignKey); 
            // Binds the correction article, Artykuly2.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_ART_Artykuly2"; foreignKey._parent_column = "PAR_ARTIDArtykulKorekty"; foreignKey._referenced_object = "ART_Artykuly"; foreignKey._referenced_column = "ART_ID"; table.AddForeignKey(foreignKey); 
            // Binds the climate fee article, Artykuly3.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_ART_Artykuly3"; foreignKey._parent_column = "PAR_ARTIDOplataKlimatyczna"; foreignKey._referenced_object = "ART_Artykuly"; foreignKey._referenced_column = "ART_ID"; table.AddForeignKey(foreignKey); 
            // Binds the phone call article, Artykuly4.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_ART_Artykuly4"; foreignKey._parent_column = "PAR_ARTIDRozmowTelefonicznych"; foreignKey._referenced_object = "ART_Artykuly"; foreignKey._referenced_column = "ART_ID"; table.AddForeignKey(foreignKey); 
            // Binds the hotel advance article, Artykuly5, the highest ART number used.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_ART_Artykuly5"; foreignKey._parent_column = "PAR_ARTIDZaliczkiHotelowej"; foreignKey._referenced_object = "ART_Artykuly"; foreignKey._referenced_column = "ART_ID"; table.AddForeignKey(foreignKey); 
            // Binds the happy-hours price list to CEN_Cenniki.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_CEN_Cenniki"; foreignKey._parent_column = "PAR_CENIDHappyHours"; foreignKey._referenced_object = "CEN_Cenniki"; foreignKey._referenced_column = "CEN_ID"; table.AddForeignKey(foreignKey); 
            // Binds the exchange type to CTT_CentraleTelefoniczneTypy.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_CTT_CentraleTelefoniczneTypy"; foreignKey._parent_column = "PAR_CTTID"; foreignKey._referenced_object = "CTT_CentraleTelefoniczneTypy"; foreignKey._referenced_column = "CTT_ID"; table.AddForeignKey(foreignKey); 
            // Binds the first fiscal printer type.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_DFT_DrukarkiFiskalneTypy"; foreignKey._parent_column = "PAR_DFTID1"; foreignKey._referenced_object = "DFT_DrukarkiFiskalneTypy"; foreignKey._referenced_column = "DFT_ID"; table.AddForeignKey(foreignKey); 
            // Binds the second fiscal printer type with suffix 1.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_DFT_DrukarkiFiskalneTypy1"; foreignKey._parent_column = "PAR_DFTID2"; foreignKey._referenced_object = "DFT_DrukarkiFiskalneTypy"; foreignKey._referenced_column = "DFT_ID"; table.AddForeignKey(foreignKey); 
            // Binds the production loss group to DOG_DokumentyGrupy.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_DOG_DokumentyGrupy"; foreignKey._parent_column = "PAR_DOGStratWProcesachProdukcji"; foreignKey._referenced_object = "DOG_DokumentyGrupy"; foreignKey._referenced_column = "DOG_ID"; table.AddForeignKey(foreignKey); 
            // Binds the credit repayment group, DokumentyGrupy1.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_DOG_DokumentyGrupy1"; foreignKey._parent_column = "PAR_DOGIDSplatyKredytu"; foreignKey._referenced_object = "DOG_DokumentyGrupy"; foreignKey._referenced_column = "DOG_ID"; table.AddForeignKey(foreignKey); 
            // Binds the automatic transfer group, DokumentyGrupy2.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_DOG_DokumentyGrupy2"; foreignKey._parent_column = "PAR_DOGIDTransferowAutomatycznych"; foreignKey._referenced_object = "DOG_DokumentyGrupy"; foreignKey._referenced_column = "DOG_ID"; table.AddForeignKey(foreignKey); 
            // Binds the bill start function to FER_FunkcjeEkranuRachunku.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_FER_FunkcjeEkranuRachunku"; foreignKey._parent_column = "PAR_FukcjaStartowaRachunkuFERID"; foreignKey._referenced_object = "FER_FunkcjeEkranuRachunku"; foreignKey._referenced_column = "FER_ID"; table.AddForeignKey(foreignKey); 
            // Binds the bottom-right function, FunkcjeEkranuRachunku1.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_FER_FunkcjeEkranuRachunku1"; foreignKey._parent_column = "PAR_FukcjaBonowaniaWPrawymDolnymRoguFERID"; foreignKey._referenced_object = "FER_FunkcjeEkranuRachunku"; foreignKey._referenced_column = "FER_ID"; table.AddForeignKey(foreignKey); 
            // Binds the payment form for card payouts to FPL_FormyPlatnosci.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_FPL_FormyPlatnosci"; foreignKey._parent_column = "PAR_FPLIDDlaWyplatZKartKlientow"; foreignKey._referenced_object = "FPL_FormyPlatnosci"; foreignKey._referenced_column = "FPL_ID"; table.AddForeignKey(foreignKey); 
            // Binds the zero-bill payment form, FormyPlatnosci1.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_FPL_FormyPlatnosci1"; foreignKey._parent_column = "PAR_FPLIDDomyslnaDlaRachunkowZerowychWHotelu"; foreignKey._referenced_object = "FPL_FormyPlatnosci"; foreignKey._referenced_column = "FPL_ID"; table.AddForeignKey(foreignKey); 
            // Binds the online payment form, FormyPlatnosci2.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_FPL_FormyPlatnosci2"; foreignKey._parent_column = "PAR_PonLFPLIDPlatnosciOnline"; foreignKey._referenced_object = "FPL_FormyPlatnosci"; foreignKey._referenced_column = "FPL_ID"; table.AddForeignKey(foreignKey); 
            // Binds the invoice grouping mode.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_FVU_FakturyVATGrupowanieArtykulow"; foreignKey._parent_column = "PAR_FVUID"; foreignKey._referenced_object = "FVU_FakturyVATGrupowanieArtykulow"; foreignKey._referenced_column = "FVU_ID"; table.AddForeignKey(foreignKey); 
            // Binds the invoice name source.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_FVW_FakturyVATNazwyArtykulow"; foreignKey._parent_column = "PAR_FVWID"; foreignKey._referenced_object = "FVW_FakturyVATNazwyArtykulow"; foreignKey._referenced_column = "FVW_ID"; table.AddForeignKey(foreignKey); 
            // Binds the stocktaking device type.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_INT_InwentaryzatoryTypy"; foreignKey._parent_column = "PAR_INTID"; foreignKey._referenced_object = "INT_InwentaryzatoryTypy"; foreignKey._referenced_column = "INT_ID"; table.AddForeignKey(foreignKey); 
            // Binds the category in PAR_KATIDGarmazerki to KAT_Kategorie.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_KAT_Kategorie"; foreignKey._parent_column = "PAR_KATIDGarmazerki"; foreignKey._referenced_object = "KAT_Kategorie"; foreignKey._referenced_column = "KAT_ID"; table.AddForeignKey(foreignKey); 
            // Binds the points category, Kategorie1.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_KAT_Kategorie1"; foreignKey._parent_column = "PAR_KATIDDlaWplatyZISAK"; foreignKey._referenced_object = "KAT_Kategorie"; foreignKey._referenced_column = "KAT_ID"; table.AddForeignKey(foreignKey); 
            // Binds the top-up category group.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_KGR_KategorieGrupy"; foreignKey._parent_column = "PAR_KGRIDWplatNaKarty"; foreignKey._referenced_object = "KGR_KategorieGrupy"; foreignKey._referenced_column = "KGR_ID"; table.AddForeignKey(foreignKey); 
            // Binds the delivery point feature to KOC_KontrahenciCechy.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_KOC_KontrahenciCechy"; foreignKey._parent_column = "PAR_CechaOpisujacaPunktDostawy"; foreignKey._referenced_object = "KOC_KontrahenciCechy"; foreignKey._referenced_column = "KOC_ID"; table.AddForeignKey(foreignKey); 
            // Binds the return percentage feature, KontrahenciCechy1.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_KOC_KontrahenciCechy1"; foreignKey._parent_column = "PAR_CechaOpisujacaMaksymalnyProcentZwrotu"; foreignKey._referenced_object = "KOC_KontrahenciCechy"; foreignKey._referenced_column = "KOC_ID"; table.AddForeignKey(foreignKey); 
            // Binds a contractor group to KOG_KontrahenciGrupy.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_KOG_KontrahenciGrupy"; foreignKey._parent_column = "PAR_KOGIDGrupaKontrahentowISAK"; foreignKey._referenced_object = "KOG_KontrahenciGrupy"; foreignKey._referenced_column = "KOG_ID"; table.AddForeignKey(foreignKey); 
            // Binds the bill-opening group, KontrahenciGrupy1.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_KOG_KontrahenciGrupy1"; foreignKey._parent_column = "PAR_KOGIDOtwarciaRachunku"; foreignKey._referenced_object = "KOG_KontrahenciGrupy"; foreignKey._referenced_column = "KOG_ID"; table.AddForeignKey(foreignKey); 
            // Binds the individual catering group, KontrahenciGrupy2.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_KOG_KontrahenciGrupy2"; foreignKey._parent_column = "PAR_KOGIDZywieniaIndywidualnego"; foreignKey._referenced_object = "KOG_KontrahenciGrupy"; foreignKey._referenced_column = "KOG_ID"; table.AddForeignKey(foreignKey); 
            // Binds the premises category.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_KOH_KategorieObiektowHotelowych"; foreignKey._parent_column = "PAR_KOHID"; foreignKey._referenced_object = "KOH_KategorieObiektowHotelowych"; foreignKey._referenced_column = "KOH_ID"; table.AddForeignKey(foreignKey); 
            // Binds the card pattern contractor to KON_Kontrahenci.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_KON_Kontrahenci"; foreignKey._parent_column = "PAR_KONIDWzorzecDlaNowychKlientow"; foreignKey._referenced_object = "KON_Kontrahenci"; foreignKey._referenced_column = "KON_ID"; table.AddForeignKey(foreignKey); 
            // Binds the hotel contractor pattern, Kontrahenci1.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_KON_Kontrahenci1"; foreignKey._parent_column = "PAR_KONIDWzorKontrahentaZewnetrznegoHotelu"; foreignKey._referenced_object = "KON_Kontrahenci"; foreignKey._referenced_column = "KON_ID"; table.AddForeignKey(foreignKey); 
            // Binds the incidental contractor, Kontrahenci2.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_KON_Kontrahenci2"; foreignKey._parent_column = "PAR_KONIDIncydentalnego"; foreignKey._referenced_object = "KON_Kontrahenci"; foreignKey._referenced_column = "KON_ID"; table.AddForeignKey(foreignKey); 
            // Binds the production order contractor, Kontrahenci3.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_KON_Kontrahenci3"; foreignKey._parent_column = "PAR_KONIDZamowienProdukcji"; foreignKey._referenced_object = "KON_Kontrahenci"; foreignKey._referenced_column = "KON_ID"; table.AddForeignKey(foreignKey); 
            // Binds the production order premises. Its name has no FK_CD_ prefix, unlike the scope
            // key on LOK_Lokale.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_LOK_Lokale"; foreignKey._parent_column = "PAR_LOKIDSkladaniaZamowienProdukcji"; foreignKey._referenced_object = "LOK_Lokale"; foreignKey._referenced_column = "LOK_ID"; table.AddForeignKey(foreignKey); 
            // Binds the KDS notification method.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_MPK_MetodaPowiadamianaKDS"; foreignKey._parent_column = "PAR_MPKID"; foreignKey._referenced_object = "MPK_MetodaPowiadamianaKDS"; foreignKey._referenced_column = "MPK_ID"; table.AddForeignKey(foreignKey); 
            // Binds the tip kind to NAP_RodzajeNapiwkow.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_NAP_RodzajeNapiwkow"; foreignKey._parent_column = "PAR_NapiwkuNAPID"; foreignKey._referenced_object = "NAP_RodzajeNapiwkow"; foreignKey._referenced_column = "NAP_ID"; table.AddForeignKey(foreignKey); 
            // Binds the company logo to OBR_Obrazki.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_OBR_Obrazki"; foreignKey._parent_column = "PAR_OBRIDLogo"; foreignKey._referenced_object = "OBR_Obrazki"; foreignKey._referenced_column = "OBR_ID"; table.AddForeignKey(foreignKey); 
            // Report layouts chosen by ID. Every PAR_RADID… column points at RAD_RaportyDevEx
            // through one of these keys, so a layout in use cannot be deleted while a settings row
            // refers to it. Bilety and Bony use the same target under the names RaportyDevEx4 and
            // RaportyDevEx_Bony.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_RAD_RaportyDevEx"; foreignKey._parent_column = "PAR_RADIDRaportFaktury"; foreignKey._referenced_object = "RAD_RaportyDevEx"; foreignKey._referenced_column = "RAD_ID"; table.AddForeignKey(foreignKey); 
            // Binds the voucher layout; the suffix is _Bony instead of a number.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_RAD_RaportyDevEx_Bony"; foreignKey._parent_column = "PAR_RADIDBony"; foreignKey._referenced_object = "RAD_RaportyDevEx"; foreignKey._referenced_column = "RAD_ID"; table.AddForeignKey(foreignKey); 
            // Binds the bill layout, RaportyDevEx1.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_RAD_RaportyDevEx1"; foreignKey._parent_column = "PAR_RADIDRaportRachunku"; foreignKey._referenced_object = "RAD_RaportyDevEx"; foreignKey._referenced_column = "RAD_ID"; table.AddForeignKey(foreignKey); 
            // Binds the preliminary bill layout, 2.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_RAD_RaportyDevEx2"; foreignKey._parent_column = "PAR_RADIDRaportRachunkuWstepnego"; foreignKey._referenced_object = "RAD_RaportyDevEx"; foreignKey._referenced_column = "RAD_ID"; table.AddForeignKey(foreignKey); 
            // Binds the takeaway layout, 3.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_RAD_RaportyDevEx3"; foreignKey._parent_column = "PAR_RADIDRaportRachunkuWynos"; foreignKey._referenced_object = "RAD_RaportyDevEx"; foreignKey._referenced_column = "RAD_ID"; table.AddForeignKey(foreignKey); 
            // Binds the ticket layout, 4.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_RAD_RaportyDevEx4"; foreignKey._parent_column = "PAR_RADIDBilety"; foreignKey._referenced_object = "RAD_RaportyDevEx"; foreignKey._referenced_column = "RAD_ID"; table.AddForeignKey(foreignKey); 
            // Binds the bill copy layout, 5.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_RAD_RaportyDevEx5"; foreignKey._parent_column = "PAR_RADIDRaportRachunkuKopii"; foreignKey._referenced_object = "RAD_RaportyDevEx"; foreignKey._referenced_column = "RAD_ID"; table.AddForeignKey(foreignKey); 
            // Binds the takeaway copy layout, 6.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_RAD_RaportyDevEx6"; foreignKey._parent_column = "PAR_RADIDRaportRachunkuWynosKopii"; foreignKey._referenced_object = "RAD_RaportyDevEx"; foreignKey._referenced_column = "RAD_ID"; table.AddForeignKey(foreignKey); 
            // Binds the simplified invoice layout, 7, the highest number used.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_RAD_RaportyDevEx7"; foreignKey._parent_column = "PAR_RADIDRaportFakturyUproszczonej"; foreignKey._referenced_object = "RAD_RaportyDevEx"; foreignKey._referenced_column = "RAD_ID"; table.AddForeignKey(foreignKey); 
            // Binds the barcode reader type to RCE_RodzajeCzytnikowEAN.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_RCE_RodzajCzytnikowEAN"; foreignKey._parent_column = "PAR_RCEID"; foreignKey._referenced_object = "RCE_RodzajeCzytnikowEAN"; foreignKey._referenced_column = "RCE_ID"; table.AddForeignKey(foreignKey); 
            // Binds the card reader type to RCK_RodzajeCzytnikowKart.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_RCK_RodzajeCzytnikowKart"; foreignKey._parent_column = "PAR_RCKID"; foreignKey._referenced_object = "RCK_RodzajeCzytnikowKart"; foreignKey._referenced_column = "RCK_ID"; table.AddForeignKey(foreignKey); 
            // Binds the premises kind to ROB_RodzajeObiektowHotelowych.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_ROB_RodzajeObiektowHotelowych"; foreignKey._parent_column = "PAR_ROBID"; foreignKey._referenced_object = "ROB_RodzajeObiektowHotelowych"; foreignKey._referenced_column = "ROB_ID"; table.AddForeignKey(foreignKey); 
            // Binds the production price kind to ROC_RodzajeCen.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_ROC_RodzajeCen"; foreignKey._parent_column = "PAR_ROCIDPrzyjeciaZProdukcji"; foreignKey._referenced_object = "ROC_RodzajeCen"; foreignKey._referenced_column = "ROC_ID"; table.AddForeignKey(foreignKey); 
            // Binds the hotel authorisation method.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_SAU_SposobyAutoryzacjiTransakcji"; foreignKey._parent_column = "PAR_SAUIDZewnetrznySystemHotelowyDlaSPA"; foreignKey._referenced_object = "SAU_SposobyAutoryzacjiTransakcji"; foreignKey._referenced_column = "SAU_ID"; table.AddForeignKey(foreignKey); 
            // Binds the skin.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_SKO_Skorki"; foreignKey._parent_column = "PAR_SKOID"; foreignKey._referenced_object = "SKO_Skorki"; foreignKey._referenced_column = "SKO_ID"; table.AddForeignKey(foreignKey); 
            // Binds the monitoring system type.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_SMT_SystemyMonitoringuTypy"; foreignKey._parent_column = "PAR_SMTID"; foreignKey._referenced_object = "SMT_SystemyMonitoringuTypy"; foreignKey._referenced_column = "SMT_ID"; table.AddForeignKey(foreignKey); 
            // Binds the transfer receiving method.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_SPT_SposobyPrzesylaniaTransferow"; foreignKey._parent_column = "PAR_SPTIDOdbieranie"; foreignKey._referenced_object = "SPT_SposobyPrzesylaniaTransferow"; foreignKey._referenced_column = "SPT_ID"; table.AddForeignKey(foreignKey); 
            // Binds the transfer sending method, suffix 1.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_SPT_SposobyPrzesylaniaTransferow1"; foreignKey._parent_column = "PAR_SPTIDWysylanie"; foreignKey._referenced_object = "SPT_SposobyPrzesylaniaTransferow"; foreignKey._referenced_column = "SPT_ID"; table.AddForeignKey(foreignKey); 
            // Binds the article sort mode.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_SRT_SortowanieTypy"; foreignKey._parent_column = "PAR_SRTID"; foreignKey._referenced_object = "SRT_SortowanieTypy"; foreignKey._referenced_column = "SRT_ID"; table.AddForeignKey(foreignKey); 
            // Binds the hotel table group to SSG_StanowiskaSprzedazyGrupy, a second key to that
            // table.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_SSG_StanowiskaSprzedazyGrupy"; foreignKey._parent_column = "PAR_StolikiSSGDlaHotelu"; foreignKey._referenced_object = "SSG_StanowiskaSprzedazyGrupy"; foreignKey._referenced_column = "SSG_ID"; table.AddForeignKey(foreignKey); 
            // Binds the safe station to SSP_StanowiskaSprzedazy.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_SSP_StanowiskaSprzedazy"; foreignKey._parent_column = "PAR_SSPIDSejfu"; foreignKey._referenced_object = "SSP_StanowiskaSprzedazy"; foreignKey._referenced_column = "SSP_ID"; table.AddForeignKey(foreignKey); 
            // Binds the online-order station, StanowiskaSprzedazy1.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_SSP_StanowiskaSprzedazy1"; foreignKey._parent_column = "PAR_SSPIDPonL"; foreignKey._referenced_object = "SSP_StanowiskaSprzedazy"; foreignKey._referenced_column = "SSP_ID"; table.AddForeignKey(foreignKey); 
            // Binds the batch choice method.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_SWP_SposobyWyboruPartii"; foreignKey._parent_column = "PAR_SWPID"; foreignKey._referenced_object = "SWP_SposobyWyboruPartii"; foreignKey._referenced_column = "SWP_ID"; table.AddForeignKey(foreignKey); 
            // Binds the quick-sale opening type to TOR_TypyOtwarciaRachunku.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_TOR_TypyOtwarciaRachunku"; foreignKey._parent_column = "PAR_TORIDSzybkiejSprzedazy"; foreignKey._referenced_object = "TOR_TypyOtwarciaRachunku"; foreignKey._referenced_column = "TOR_ID"; table.AddForeignKey(foreignKey); 
            // Binds the accounting system type.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_TSF_TypySystemowFK"; foreignKey._parent_column = "PAR_TSFID"; foreignKey._referenced_object = "TSF_TypySystemowFK"; foreignKey._referenced_column = "TSF_ID"; table.AddForeignKey(foreignKey); 
            // Binds the preferred floor layout to UKS_UkladySali.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_UKS_UkladySali"; foreignKey._parent_column = "PAR_UKSIDPreferowany"; foreignKey._referenced_object = "UKS_UkladySali"; foreignKey._referenced_column = "UKS_ID"; table.AddForeignKey(foreignKey); 
            // Binds the hidden sales currency to WAL_Waluty.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_WAL_Waluty"; foreignKey._parent_column = "PAR_WALIDSprzedazy"; foreignKey._referenced_object = "WAL_Waluty"; foreignKey._referenced_column = "WAL_ID"; table.AddForeignKey(foreignKey); 
            // Binds the customer display type.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_WKT_WyswietlaczeKlientaTypy"; foreignKey._parent_column = "PAR_WKTID"; foreignKey._referenced_object = "WKT_WyswietlaczeKlientaTypy"; foreignKey._referenced_column = "WKT_ID"; table.AddForeignKey(foreignKey); 
            // Binds the hotel lock type.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_ZAT_ZamkiTypy"; foreignKey._parent_column = "PAR_ZATID"; foreignKey._referenced_object = "ZAT_ZamkiTypy"; foreignKey._referenced_column = "ZAT_ID"; table.AddForeignKey(foreignKey); 
            // Binds the default nutrition group, the last key added.
            foreignKey = new DBForeignKey(); foreignKey._name = "FK_PAR_Parametry_ZGZ_ZywienieGrupyZywieniowe"; foreignKey._parent_column = "PAR_ZGZIDDomyslna"; foreignKey._referenced_object = "ZGZ_ZywienieGrupyZywieniowe"; foreignKey._referenced_column = "ZGZ_ID"; table.AddForeignKey(foreignKey); 
            // Returns the table with all columns, indexes, the check constraint and keys added by
            // this call.
            return table;
        }
        /// <summary>
        /// No fields are set; CreateTable is static and needs no instance.
        /// </summary>
        public T_PAR()
        {
        }
    }
}
