/*
 * Defines the database schema of the KON_Kontrahenci table as a DBTable object that the TortaDor
 * types can work with. A single static method builds the table, adds every column in the order
 * written, then the indexes, and then the foreign keys, and returns the result. Tables, columns
 * and targets are named only by strings. Those strings must match the names used by the other
 * table definitions, such as T_KSA, whose KSA_KONID refers to KON_Kontrahenci.KON_ID. No state is
 * shared between calls.
 */
using TortaDor;
namespace GarleVia {
    public class T_KON {
        /// <summary>
        /// Each call builds a new DBTable from scratch and returns it. Calling it twice gives two
        /// separate definitions, and nothing is cached on T_KON.
        /// </summary>
        public static DBTable CreateTable() {
            DBTable _t = new DBTable();
            // Other definitions refer to this exact string when they declare foreign keys, for
            // example T_KSA's FK_KSA_KontrahenciSaldaAbonamenty_KON_Kontrahenci. Renaming it means
            // updating those references too.
            _t._Name = "KON_Kontrahenci";
            // The one variable _c is reassigned to a fresh DBColumn before each column. Every
            // block therefore starts from DBColumn's own defaults, and any property a block does
            // not set, such as _is_nullable, _default_value or _column_prefix, keeps that default.
            DBColumn _c = new DBColumn();
            _c = new DBColumn();
            // This INT column is the key. It is non-nullable, carries the HIDE prefix, and becomes
            // the clustered primary key through PK_KON_Kontrahenci further down. It is also the
            // column that KSA_KONID in T_KSA points at, so changing its type affects that table.
            _c._name = "KON_ID";
            _c._type = DBTypes.INT;
            _c._is_nullable = false;
            _c._column_prefix = DBColumnPrefixes.HIDE;
            _c._friendly_name = "Indeks";
            _c._description = "Identyfikator kontrahenta/karty rabatowej.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // The short symbol is capped at 20 characters and must be supplied. The index
            // IX_KON_Skrot pairs it with KON_ID, numbered first and second.
            _c._name = "KON_Skrot";
            _c._type = DBTypes.NVARCHAR_20_;
            _c._is_nullable = false;
            _c._friendly_name = "Symbol";
            _c._description = "Symbol (skrót nazwy) kontrahenta.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Holds an INT identifier of a parent contractor. It has its own index,
            // IX_KON_KONIDNadrzedny, and its nullability is left at the DBColumn default.
            _c._name = "KON_KONIDNadrzednego";
            _c._type = DBTypes.INT;
            _c._friendly_name = "Nadrzędny";
            _c._description = "Kontrahen nadrzędny";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // TINYINT holds 0 to 255, so every KOT_KontrahenciTypy.KOT_ID this column references
            // through FK_KON_Kontrahenci_KOT_KontrahenciTypy must fall in that range. A type id of
            // 300 could not be stored here. Because the column is non-nullable, every row must
            // name a type.
            _c._name = "KON_KOTID";
            _c._type = DBTypes.TINYINT;
            _c._is_nullable = false;
            _c._friendly_name = "Typ kontrahenta";
            _c._description = "Typ kontrahenta.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // This column is non-nullable, references KOG_KontrahenciGrupy.KOG_ID, and is indexed
            // by IX_KONKOGID. Every contractor row therefore needs a group id.
            _c._name = "KON_KOGID";
            _c._type = DBTypes.INT;
            _c._is_nullable = false;
            _c._friendly_name = "Grupa kontrahentów";
            _c._description = "Identyfikator grupy kontrahentów, do której należy dany kontrahent.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // This column is a TINYINT (0 to 255) that references FPL_FormyPlatnosci.FPL_ID. Its
            // nullability is left at the default, unlike the type and group columns.
            _c._name = "KON_FPLID";
            _c._type = DBTypes.TINYINT;
            _c._friendly_name = "Forma płatności";
            _c._description = "Identyfikator domyślnej formy płatności przypisanej do kontrahenta/karty rabatowej.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // References FRB_FormyRabatowania.FRB_ID through the foreign key
            // FK_NV_KON_Kontrahenci_FRB_FormyRabatowania declared below.
            _c._name = "KON_FRBID";
            _c._type = DBTypes.INT;
            _c._friendly_name = "Rabat";
            _c._description = "Identyfikator rabtu przypisanego do danego kontrahenta/karty rabatowej.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // References CEN_Cenniki.CEN_ID through FK_KON_Kontrahenci_CEN_Cenniki.
            _c._name = "KON_CENID";
            _c._type = DBTypes.INT;
            _c._friendly_name = "Cennik";
            _c._description = "Identyfikator cennika, z którego korzysta dany kontrahent/przypisanego do danej karty rabatowej.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Points into OBR_Obrazki by OBR_ID, per FK_KON_Kontrahenci_OBR_Obrazki.
            _c._name = "KON_OBRID";
            _c._type = DBTypes.INT;
            _c._friendly_name = "Zdjęcie";
            _c._description = "Identyfikator zdjęcia kontrahenta - osoby.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // The tax number is stored as NVARCHAR(50) text, not as a number, and has its own
            // index, IX_KON_NIP, for lookups.
            _c._name = "KON_NIP";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._friendly_name = "NIP";
            _c._description = "NIP kontrahenta.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_EUNIP";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._friendly_name = "EuroNIP";
            _c._description = "Euro-NIP kontrahenta.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Together with KON_Nazwa2 this column forms IX_KON_NAZWA, with KON_Nazwa1 numbered
            // first. Of the two name parts, only this one is set non-nullable.
            _c._name = "KON_Nazwa1";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._is_nullable = false;
            _c._friendly_name = "Nazwa/Nazwisko";
            _c._description = "Pierwsza część nazwy kontrahenta";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_Nazwa2";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._friendly_name = "Nazwa cd/Imię";
            _c._description = "Druga część nazwy kontrahenta";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_Adres1";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._friendly_name = "Adres";
            _c._description = "Pierwsza część adresu";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_Adres2";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._friendly_name = "Adres cd";
            _c._description = "Druga część adresu";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_Miasto";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._friendly_name = "Miejscowość";
            _c._description = "Nazwa miejscowości (związana z kodem pocztowym).";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_KodPocztowy";
            // Postal code is limited to NVARCHAR(10), shorter than the other address fields, which
            // are 50.
            _c._type = DBTypes.NVARCHAR_10_;
            _c._friendly_name = "Kod pocztowy";
            _c._description = " Kod pocztowy miejscowości.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // The first-name and surname columns that follow both carry the HIDE prefix, while the
            // displayed name pair is KON_Nazwa1/KON_Nazwa2.
            _c._name = "KON_Imie";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._column_prefix = DBColumnPrefixes.HIDE;
            _c._friendly_name = "Imię";
            _c._description = "Imię kontrahenta - osoby.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_Nazwisko";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._column_prefix = DBColumnPrefixes.HIDE;
            _c._friendly_name = "Nazwisko";
            _c._description = "Nazwisko kontrahenta - osoby.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // The phone number has its own single-column index, IX_KON_Telefon.
            _c._name = "KON_Telefon";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._friendly_name = "Telefon";
            _c._description = "Numer telefonu kontaktowego.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_Email";
            // NVARCHAR(1000) allows up to 1000 characters. As NVARCHAR, SQL Server stores that as
            // up to 2000 bytes.
            _c._type = DBTypes.NVARCHAR_1000_;
            _c._friendly_name = "E-mail";
            _c._description = "Adres e-mail do kontrahenta.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Three bank-account columns share the same type and the same description text and
            // differ only in name and friendly name.
            _c._name = "KON_KontoBankowe";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._friendly_name = "Konto bankowe";
            _c._description = "Numer konta bankowego kontrahenta.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_KontoBankowe2";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._friendly_name = "Konto bankowe 2";
            _c._description = "Numer konta bankowego kontrahenta.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_KontoBankowe3";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._friendly_name = "Konto bankowe 3";
            _c._description = "Numer konta bankowego kontrahenta.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // The card content is the one column here with the PASSWORD prefix. It is indexed by
            // IX_KONZapisnaKarcie so a row can be found from what is read off a card, which
            // KON_CzyKoniecznaKarta depends on.
            _c._name = "KON_ZapisNaKarcie";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._column_prefix = DBColumnPrefixes.PASSWORD;
            _c._friendly_name = "Zapis na karcie";
            _c._description = "Zapis na karcie identyfikującej kontrahenta.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // SMALLDATETIME stores values to the minute. The expiry date has its own index,
            // IX_KON_DATAWAZNOSCI.
            _c._name = "KON_DataWaznosciKarty";
            _c._type = DBTypes.SMALLDATETIME;
            _c._friendly_name = "Data ważności karty";
            _c._description = "Data ważności karty identyfikującej.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_DataModyfikacji";
            _c._type = DBTypes.SMALLDATETIME;
            _c._column_prefix = DBColumnPrefixes.HIDE;
            _c._friendly_name = "Data modyfikacji";
            _c._description = "Data ostatniej modyfikacji kontrahenta/karty rabatowej";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // BIT flags in this table are non-nullable and given a default expression. The text
            // "((0))" is in SQL Server's doubled-parentheses form, so an insert that omits the
            // flag stores 0.
            _c._name = "KON_CzyKoniecznaKarta";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false;
            _c._default_value = "((0))";
            _c._friendly_name = "Konieczna karta";
            _c._description = " Flaga określa, że aby wybrać kontrahenta konieczny jest odczyt jego karty w czytniku. Kontrahent nie pojawia się na liście wyboru.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_CzyZablokowany";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false;
            _c._default_value = "((0))";
            _c._friendly_name = "Zablokowany";
            _c._description = "Pozwala czasowo zablokowac mozliwosc wyboru kontrahenta.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Deletion is recorded as this hidden flag, default 0, not by removing the row.
            _c._name = "KON_CzyUsuniety";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false;
            _c._default_value = "((0))";
            _c._column_prefix = DBColumnPrefixes.HIDE;
            _c._friendly_name = "Usunięty";
            _c._description = "Kontrahent zostal usuniety.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_Opis";
            _c._type = DBTypes.NVARCHAR_1000_;
            _c._friendly_name = "Opis";
            _c._description = "Opis kontrahenta.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_CzyCzarnaLista";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false;
            _c._default_value = "((0))";
            _c._friendly_name = "Czarna lista";
            _c._description = "Kontrahent znajduje się na czarnej liście ";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_CzyRolnikRyczaltowy";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false;
            _c._default_value = "((0))";
            _c._friendly_name = "Rolnik";
            _c._description = "Czy kontrahent jest rolnikiem ryczałtowym";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_DowodOsobisty";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._friendly_name = "Dowód numer";
            _c._description = "Seria i numer dowodu osobistego";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_Wydany";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._friendly_name = "Dowód wydany";
            _c._description = "Informacja o podmiocie wydającym dowód osobisty";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_DataWydania";
            _c._type = DBTypes.SMALLDATETIME;
            _c._friendly_name = "Dowód data";
            _c._description = "Data wydania dowodu osobistego";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // SMALLINT holds up to 32767, so the number of days must fit that. The default is 0,
            // and the column cannot be null.
            _c._name = "KON_TerminPlatnosciDni";
            _c._type = DBTypes.SMALLINT;
            _c._is_nullable = false;
            _c._default_value = "((0))";
            _c._friendly_name = "Termin płatności";
            _c._description = "Ilość dni dla proponowanego terminu płatności za fakturę";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_TSZID";
            _c._type = DBTypes.INT;
            _c._friendly_name = "Format elektorniczny";
            _c._description = "Format danych systemu informatycznego do wymiany informacji z kontrahentem";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Unlike most flags, this one defaults to 1. A row inserted without the value is
            // therefore marked as a VAT payer.
            _c._name = "KON_CzyPlatnikVAT";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false;
            _c._default_value = "((1))";
            _c._friendly_name = "Płatnik VAT";
            _c._description = "Czy kontrahent jest płatnikiem VAT";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // SMALLINT id referencing PAN_Panstwa.PAN_ID, so country ids above 32767 could not be
            // stored.
            _c._name = "KON_PANID";
            _c._type = DBTypes.SMALLINT;
            _c._friendly_name = "Państwo";
            _c._description = "Państwo pochodzenia kontrahenta (obywatelstwo)";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_PESEL";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._friendly_name = "PESEL";
            _c._description = "Numer pesel klienta";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_DataUrodzenia";
            _c._type = DBTypes.SMALLDATETIME;
            _c._friendly_name = "Data urodzenia";
            _c._description = "Data urodzenia klienta";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // This hidden BIT flag has a default of 0 and exists alongside the three-valued
            // KON_Plec column further down.
            _c._name = "KON_CzyMezczyzna";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false;
            _c._default_value = "((0))";
            _c._column_prefix = DBColumnPrefixes.HIDE;
            _c._friendly_name = "Czy mężczyzna";
            _c._description = "Płeć klienta - zaznaczyć gdy klient jest mężczyzną.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Only the name, type, nullability, default and friendly name are set, with no
            // description.
            _c._name = "KON_CzyDziecko";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false;
            _c._default_value = "((0))";
            _c._friendly_name = "Czy dziecko";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // VARCHAR rather than NVARCHAR, so this column is stored as non-Unicode text, unlike
            // the other text columns.
            _c._name = "KON_IndeksZewnetrzny";
            _c._type = DBTypes.VARCHAR_50_;
            _c._friendly_name = "Indeks zewnętrzny";
            _c._description = "Indeks w systemie zewnętrzym";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // TINYINT (0 to 255) referencing SAU_SposobyAutoryzacjiTransakcji.SAU_ID.
            _c._name = "KON_SAUID";
            _c._type = DBTypes.TINYINT;
            _c._friendly_name = "System autoryzacji";
            _c._description = "System autoryzacji przypisany do klienta";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Hidden INT referencing LOK_Lokale.LOK_ID through FK_NV_KON_Kontrahenci_LOK_Lokale.
            _c._name = "KON_LOKID";
            _c._type = DBTypes.INT;
            _c._column_prefix = DBColumnPrefixes.HIDE;
            _c._friendly_name = "Lokal założyciel";
            _c._description = "Lokal, w którym dany kontrahent został utworzony.";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // This column is VARCHAR(100), which is non-Unicode and longer than most text columns
            // here.
            _c._name = "KON_UstawienieImportuUniwersalnego";
            _c._type = DBTypes.VARCHAR_100_;
            _c._friendly_name = "Importowanie";
            _c._description = "Ustawienia importu uniwersalnego";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_CzyBlokowacNaliczanieRabatu";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false;
            _c._default_value = "((0))";
            _c._friendly_name = "Blokować nal. rabatu";
            _c._description = "Czy blokować naliczanie rabatu";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // The column sets only its name, type and friendly name, with no description.
            _c._name = "KON_KoniecOkresuKarencji";
            _c._type = DBTypes.SMALLDATETIME;
            _c._friendly_name = "Koniec okresu karencji";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_Haslo";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._friendly_name = "Haslo";
            _c._description = "Hasło do systemu online";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // The next two hidden INT columns hold operator ids, one for who entered the row and
            // one for who last edited it.
            _c._name = "KON_OPRIDWprowadzil";
            _c._type = DBTypes.INT;
            _c._column_prefix = DBColumnPrefixes.HIDE;
            _c._friendly_name = "Zakładający";
            _c._description = "Operator, który wprowadził kontrahenta";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_OPRIDEdytowal";
            _c._type = DBTypes.INT;
            _c._column_prefix = DBColumnPrefixes.HIDE;
            _c._friendly_name = "Edytujący";
            _c._description = "Operator, który ostatnio edytował kontrahenta";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Per its description, 0 means no data, 1 male and 2 female. A row inserted without a
            // value gets 0 from the "((0))" default.
            _c._name = "KON_Plec";
            _c._type = DBTypes.TINYINT;
            _c._is_nullable = false;
            _c._default_value = "((0))";
            _c._friendly_name = "Płeć";
            _c._description = " Płeć: 0 - brak danych 1 - mężczyzna 2- kobieta";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_CzyOdmawiaPodaniaDanych";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false;
            _c._default_value = "((0))";
            _c._friendly_name = "Brak zgody";
            _c._description = " Kontrahent odmawia podania danych";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Hidden SMALLDATETIME, so the entry time is kept to the minute.
            _c._name = "KON_DataWprowadzenia";
            _c._type = DBTypes.SMALLDATETIME;
            _c._column_prefix = DBColumnPrefixes.HIDE;
            _c._friendly_name = "Data wprowadzenia do systemu";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Only name and type are set, so every other property keeps the DBColumn default. The
            // foreign key FK_KON_Kontrahenci_KPW_KontrahenciPrzedzialyWiekowe ties it to KPW_KID
            // via KPW_ID.
            _c._name = "KON_KPWID";
            _c._type = DBTypes.TINYINT;
            _t.AddColumn(_c);
            _c = new DBColumn();
            // This hidden flag defaults to 1, so a new row is marked for sending during
            // synchronisation between premises unless it is cleared.
            _c._name = "KON_CzyWysylac";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false;
            _c._default_value = "((1))";
            _c._column_prefix = DBColumnPrefixes.HIDE;
            _c._friendly_name = "Czy wysyłać w synchronizacji w sieci lokali";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_CzyAnonim";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false;
            _c._default_value = "((0))";
            _c._friendly_name = "Anonim";
            _c._description = "Klient wymaga anonimizacji danych w systemie";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KON_CzySplitPayment";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false;
            _c._default_value = "((0))";
            _c._friendly_name = "Split payment";
            _c._description = "Klient korzysta z mechanizmu podzielonej płatności w VAT";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Non-nullable TIMESTAMP column with no friendly name or description. In SQL Server a
            // timestamp value is generated by the server, not supplied on insert.
            _c._name = "KON_Timestamp";
            _c._type = DBTypes.TIMESTAMP;
            _c._is_nullable = false;
            _t.AddColumn(_c);
            // _i is reused the same way as _c: a fresh DBIndex for each index. AddField takes the
            // key position number and the column name. Properties such as _is_unique are set only
            // on the primary key below.
            DBIndex _i = new DBIndex();
            _i = new DBIndex();
            _i._name = "IX_KON_DATAWAZNOSCI";
            _i.AddField(1, "KON_DataWaznosciKarty", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            _i._name = "IX_KON_KONIDNadrzedny";
            _i.AddField(1, "KON_KONIDNadrzednego", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            _i._name = "IX_KON_NAZWA";
            // Two-column index, with KON_Nazwa1 at position 1 and KON_Nazwa2 at position 2.
            _i.AddField(1, "KON_Nazwa1", false, false);
            _i.AddField(2, "KON_Nazwa2", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            _i._name = "IX_KON_NIP";
            _i.AddField(1, "KON_NIP", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            _i._name = "IX_KON_Skrot";
            _i.AddField(1, "KON_Skrot", false, false);
            // KON_ID as the second key field makes entries that share the same symbol distinct.
            _i.AddField(2, "KON_ID", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            _i._name = "IX_KON_Telefon";
            _i.AddField(1, "KON_Telefon", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            _i._name = "IX_KONKOGID";
            _i.AddField(1, "KON_KOGID", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            _i._name = "IX_KONZapisnaKarcie";
            _i.AddField(1, "KON_ZapisNaKarcie", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            // The only index marked unique, primary key, clustered and constraint. It makes KON_ID
            // the row identity, and that column is what foreign keys from other tables reference.
            _i._name = "PK_KON_Kontrahenci";
            _i._is_unique = true;
            _i._is_primary_key = true;
            _i._is_clustered = true;
            _i._is_constraint = true;
            _i.AddField(1, "KON_ID", false, false);
            _t.AddIndex(_i);
            DBCheckConstraint _cc = new DBCheckConstraint();
            // Each foreign key names a column of this table, a referenced table and a column in
            // that table, all as plain strings. They must match the names in those tables' own
            // definitions, for example KOT_ID in KOT_KontrahenciTypy.
            DBForeignKey _fk = new DBForeignKey();
            _fk = new DBForeignKey();
            _fk._name = "FK_KON_Kontrahenci_CEN_Cenniki";
            _fk._parent_column = "KON_CENID";
            _fk._referenced_object = "CEN_Cenniki";
            _fk._referenced_column = "CEN_ID";
            _t.AddForeignKey(_fk);
            _fk = new DBForeignKey();
            _fk._name = "FK_KON_Kontrahenci_FPL_FormyPlatnosci";
            _fk._parent_column = "KON_FPLID";
            _fk._referenced_object = "FPL_FormyPlatnosci";
            _fk._referenced_column = "FPL_ID";
            _t.AddForeignKey(_fk);
            _fk = new DBForeignKey();
            _fk._name = "FK_KON_Kontrahenci_KOG_KontrahenciGrupy";
            _fk._parent_column = "KON_KOGID";
            _fk._referenced_object = "KOG_KontrahenciGrupy";
            _fk._referenced_column = "KOG_ID";
            _t.AddForeignKey(_fk);
            _fk = new DBForeignKey();
            _fk._name = "FK_KON_Kontrahenci_KOT_KontrahenciTypy";
            _fk._parent_column = "KON_KOTID";
            _fk._referenced_object = "KOT_KontrahenciTypy";
            _fk._referenced_column = "KOT_ID";
            _t.AddForeignKey(_fk);
            _fk = new DBForeignKey();
            _fk._name = "FK_KON_Kontrahenci_KPW_KontrahenciPrzedzialyWiekowe";
            _fk._parent_column = "KON_KPWID";
            _fk._referenced_object = "KPW_KontrahenciPrzedzialyWiekowe";
            _fk._referenced_column = "KPW_ID";
            _t.AddForeignKey(_fk);
            _fk = new DBForeignKey();
            _fk._name = "FK_KON_Kontrahenci_OBR_Obrazki";
            _fk._parent_column = "KON_OBRID";
            _fk._referenced_object = "OBR_Obrazki";
            _fk._referenced_column = "OBR_ID";
            _t.AddForeignKey(_fk);
            _fk = new DBForeignKey();
            _fk._name = "FK_KON_Kontrahenci_PAN_Panstwa";
            _fk._parent_column = "KON_PANID";
            _fk._referenced_object = "PAN_Panstwa";
            _fk._referenced_column = "PAN_ID";
            _t.AddForeignKey(_fk);
            _fk = new DBForeignKey();
            _fk._name = "FK_KON_Kontrahenci_SAU_SposobyAutoryzacjiTransakcji";
            _fk._parent_column = "KON_SAUID";
            _fk._referenced_object = "SAU_SposobyAutoryzacjiTransakcji";
            _fk._referenced_column = "SAU_ID";
            _t.AddForeignKey(_fk);
            _fk = new DBForeignKey();
            // References FRB_FormyRabatowania.FRB_ID from KON_FRBID.
            _fk._name = "FK_NV_KON_Kontrahenci_FRB_FormyRabatowania";
            _fk._parent_column = "KON_FRBID";
            _fk._referenced_object = "FRB_FormyRabatowania";
            _fk._referenced_column = "FRB_ID";
            _t.AddForeignKey(_fk);
            _fk = new DBForeignKey();
            _fk._name = "FK_NV_KON_Kontrahenci_LOK_Lokale";
            _fk._parent_column = "KON_LOKID";
            _fk._referenced_object = "LOK_Lokale";
            _fk._referenced_column = "LOK_ID";
            _t.AddForeignKey(_fk);
            // The table is returned fully populated: columns, then indexes, then foreign keys.
            return _t;
        }
    }
}
