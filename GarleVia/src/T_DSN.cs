/*
 * Describes the DSN_DokumentySprzedazyNaglowki table as a DBTable built in one static call: a
 * BIGINT key, many reference columns, flags with server defaults, money and date fields, nine
 * secondary indexes, a clustered primary key, two check constraints and thirteen foreign keys.
 * Columns are attached first, then indexes, then checks, then keys. Every index, check and key
 * names columns by strings that match the column names added above, so renaming a column means
 * editing each repeat. Each call returns a fresh table and keeps no state between calls.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using TortaDor;

namespace GarleVia
{
    public class T_DSN
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "DSN_DokumentySprzedazyNaglowki";

            DBColumn column = new DBColumn();

            //DSN_ID
            column = new DBColumn();
            // DSN_ID is required, becomes the clustered primary key below, and the
            // CK_DSN_IDWiekszeOdZera check accepts only values above 0.
            column._name = "DSN_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            column._friendly_name = "Identyfikator nagłówka dokumentu sprzedaży";
            table.AddColumn(column);

            //DSN_FVNID
            column = new DBColumn();
            // Unlike DSN_ID, this column leaves _is_nullable unset. It is matched to FVN_ID by a
            // foreign key and has its own index with fill factor 75.
            column._name = "DSN_FVNID";
            column._type = DBTypes.BIGINT;
            column._friendly_name = "Identyfikator nagłówka faktury VAT sprzedaży powiązanego z danym dokumentem sprzedaży, relacja do tabeli FVN_FakturyVATNaglowki";
            table.AddColumn(column);

            //DSN_SSPID
            column = new DBColumn();
            // Carries both a short friendly name and a longer _description; it is required and
            // keyed to SSP_StanowiskaSprzedazy, with an index at fill factor 80.
            column._name = "DSN_SSPID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Kasa";
            column._description = "Identyfikator SSP_StanowiskaSprzedazy, na której został założony dany dokument,  relacja do tabeli SSP_StanowiskaSprzedazy";
            table.AddColumn(column);

            //DSN_KONID
            column = new DBColumn();
            // DSN_KONID and DSN_KDDID are tied by the CK_DSN_WpisanieDanychKontrahenta check
            // below: both must be NULL or both must be set, so changing the nullability of one
            // without the other affects which rows that check accepts.
            column._name = "DSN_KONID";
            column._type = DBTypes.INT;
            column._friendly_name = "Kontrahent";
            column._description = "Identyfikator kontrahenta, na którego wystawiony jest dany dokument, relacja do tabeli KON_Kontrahenci";
            table.AddColumn(column);

            //DSN_KDDID
            column = new DBColumn();
            // Partner of DSN_KONID in the check below; it has a foreign key to KDD_ID but no index
            // of its own.
            column._name = "DSN_KDDID";
            column._type = DBTypes.INT;
            column._friendly_name = "Identyfikator kontrahenta zapisanego w tabeli przechowującej dane kontrahentów zapisane w dokumentach, relacja do tabeli KDD_KontrahenciDoDokumentow";
            table.AddColumn(column);

            //DSN_CENID
            column = new DBColumn();
            // DSN_CENID and DSN_FRBID leave _is_nullable unset and each has a foreign key, to
            // CEN_Cenniki and FRB_FormyRabatowania.
            column._name = "DSN_CENID";
            column._type = DBTypes.INT;
            column._friendly_name = "Poziom cen";
            column._description = "Identyfikator cennika, z któergo pobrano ceny do danego dokumentu, relacja do tabeli CEN_Cenniki";
            table.AddColumn(column);

            //DSN_FRBID
            column = new DBColumn();
            column._name = "DSN_FRBID";
            column._type = DBTypes.INT;
            column._friendly_name = "Rabat";
            column._description = "Identyfikator rabatu do całego rachunku, relacja do tabeli FRB_FormyRabatowania";
            table.AddColumn(column);

            //DSN_OPRID
            column = new DBColumn();
            // Required reference to OPR_Operatorzy; DSN_OPRIDZamykajacy further down points to the
            // same table through a second key.
            column._name = "DSN_OPRID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Operator";
            column._description = "Identyfikator Operatora, wystawiającego dany dokument, relacja do tabeli OPR_Operatorzy";
            table.AddColumn(column);

            //DSN_DORID
            column = new DBColumn();
            // TINYINT allows values 0 to 255. SQL Server requires a foreign key column and its
            // referenced column to have the same type, so DOR_ID must also be TINYINT for
            // FK_DSN_DokumentySprzedazyNaglowki_DOR_DokumentyRodzaje to be created.
            column._name = "DSN_DORID";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._friendly_name = "Identyfikator rodzaju dokumentu,  relacja do tabeli DOR_DokumentyRodzaje";
            table.AddColumn(column);

            //DSN_DOGID
            column = new DBColumn();
            // Only a name and a type are set; its SMALLINT type must match DOG_ID for the foreign
            // key below.
            column._name = "DSN_DOGID";
            column._type = DBTypes.SMALLINT;
            table.AddColumn(column);

            //DSN_NrDokumentu
            column = new DBColumn();
            // IX_DSN_NR on this column is not unique, so this description does not stop two
            // headers from sharing a DSN_NrDokumentu.
            column._name = "DSN_NrDokumentu";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = ";Numer dokumentu";
            table.AddColumn(column);

            //DSN_PelnyNrDokumentu
            column = new DBColumn();
            // Required 50-character Unicode text, set apart from the integer DSN_NrDokumentu
            // above.
            column._name = "DSN_PelnyNrDokumentu";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nr";
            column._description = "Pełny numer dokumentu (do wydruku)";
            table.AddColumn(column);

            //DSN_DataModyfikacji
            column = new DBColumn();
            // The getdate() default is applied by the server only when an insert leaves the column
            // out; a later update does not refresh it, so an update must set it itself.
            // SMALLDATETIME keeps minutes only: 10:15:29 is stored as 10:15 and 10:15:30 as 10:16.
            column._name = "DSN_DataModyfikacji";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            column._default_value = "(getdate())";
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = ";Data i czas ostatniej modyfikacji dokumentu";
            table.AddColumn(column);

            //DSN_CzyPodlegaRozchodowi
            column = new DBColumn();
            // Default 1, so a new header counts for DSN_CzyPodlegaRozchodowi unless the insert
            // says 0; the BIT flags that follow default to 0 instead.
            column._name = "DSN_CzyPodlegaRozchodowi";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Rozchodowywać";
            column._description = "Flaga określająca czy dany dokument podlega rozchodowi";
            table.AddColumn(column);

            //DSN_CzyAnulowany
            column = new DBColumn();
            // Required with default 0, so an insert that omits it creates a header with
            // DSN_CzyAnulowany = 0.
            column._name = "DSN_CzyAnulowany";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Flaga oznaczająca że dany dokument został anulowany";
            table.AddColumn(column);

            //DSN_OpisDokumentu
            column = new DBColumn();
            column._name = "DSN_OpisDokumentu";
            column._type = DBTypes.NVARCHAR_1000_;
            column._friendly_name = "Opis";
            column._description = "Opis dokumentu";
            table.AddColumn(column);

            //DSN_DataDokumentu
            column = new DBColumn();
            // Required and indexed by IX_DSN_DATA; it has no friendly name, unlike the columns
            // above it.
            column._name = "DSN_DataDokumentu";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            column._default_value = "(((2008)-(1))-(1))";
            table.AddColumn(column);

            //DSN_IloscOsobDoPlanowania
            column = new DBColumn();
            // From here on, most columns set only a name and a type, leaving _is_nullable,
            // friendly name and description unset.
            column._name = "DSN_IloscOsobDoPlanowania";
            column._type = DBTypes.DECIMAL_9_3_;
            table.AddColumn(column);

            //DSN_CenaWynegocjowana
            column = new DBColumn();
            column._name = "DSN_CenaWynegocjowana";
            column._type = DBTypes.DECIMAL_9_2_;
            table.AddColumn(column);

            //DSN_CzyKwotaNetto
            column = new DBColumn();
            // DSN_CzyKwotaNetto, DSN_CzyWystawicFaktureVAT, DSN_CzyWystawicZVATEM22 and
            // DSN_CzyWyslane are each non-null BIT with default 0, so an insert may omit all four.
            column._name = "DSN_CzyKwotaNetto";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);

            //DSN_KwotaZaliczki
            column = new DBColumn();
            column._name = "DSN_KwotaZaliczki";
            column._type = DBTypes.DECIMAL_9_2_;
            table.AddColumn(column);

            //DSN_TerminWplatyZaliczki
            column = new DBColumn();
            column._name = "DSN_TerminWplatyZaliczki";
            column._type = DBTypes.SMALLDATETIME;
            table.AddColumn(column);

            //DSN_SymbolImprezy
            column = new DBColumn();
            column._name = "DSN_SymbolImprezy";
            column._type = DBTypes.NVARCHAR_50_;
            table.AddColumn(column);

            //DSN_ZakladanyRabatProcentowy
            column = new DBColumn();
            column._name = "DSN_ZakladanyRabatProcentowy";
            column._type = DBTypes.DECIMAL_9_3_;
            table.AddColumn(column);

            //DSN_CzyWystawicFaktureVAT
            column = new DBColumn();
            column._name = "DSN_CzyWystawicFaktureVAT";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);

            //DSN_CzyWystawicZVATEM22
            column = new DBColumn();
            column._name = "DSN_CzyWystawicZVATEM22";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);

            //DSN_DMNID
            column = new DBColumn();
            // DSN_DMNID gets neither an index nor a foreign key in this description.
            column._name = "DSN_DMNID";
            column._type = DBTypes.BIGINT;
            table.AddColumn(column);

            //DSN_CzyWyslane
            column = new DBColumn();
            column._name = "DSN_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);

            //DSN_ZDIID
            column = new DBColumn();
            // SMALLINT, so ZDI_ID must match that type for
            // FK_DSN_DokumentySprzedazyNaglowki_ZDI_ZywienieDIety; the column also has its own
            // index.
            column._name = "DSN_ZDIID";
            column._type = DBTypes.SMALLINT;
            table.AddColumn(column);

            //DSN_ZGZID
            column = new DBColumn();
            // INT reference with its own index IX_DSN_ZGZID and a key to
            // ZGZ_ZywienieGrupyZywieniowe.
            column._name = "DSN_ZGZID";
            column._type = DBTypes.INT;
            table.AddColumn(column);

            //DSN_StawkaZywieniowa
            column = new DBColumn();
            column._name = "DSN_StawkaZywieniowa";
            column._type = DBTypes.DECIMAL_9_2_;
            table.AddColumn(column);

            //DSN_DataOtwarcia
            column = new DBColumn();
            // DSN_DataOtwarcia has an index; DSN_DataZamkniecia below has none.
            column._name = "DSN_DataOtwarcia";
            column._type = DBTypes.SMALLDATETIME;
            table.AddColumn(column);

            //DSN_DataZamkniecia
            column = new DBColumn();
            column._name = "DSN_DataZamkniecia";
            column._type = DBTypes.SMALLDATETIME;
            table.AddColumn(column);

            //DSN_OPRIDZamykajacy
            column = new DBColumn();
            // Second reference to OPR_Operatorzy next to DSN_OPRID; it leaves _is_nullable unset,
            // while DSN_OPRID is required.
            column._name = "DSN_OPRIDZamykajacy";
            column._type = DBTypes.INT;
            table.AddColumn(column);

            //DSN_DataImprezy
            column = new DBColumn();
            column._name = "DSN_DataImprezy";
            column._type = DBTypes.SMALLDATETIME;
            table.AddColumn(column);

            //DSN_Kontakt
            column = new DBColumn();
            // VARCHAR_100_ is the only non-Unicode text type used in this table; the other text
            // columns are NVARCHAR.
            column._name = "DSN_Kontakt";
            column._type = DBTypes.VARCHAR_100_;
            table.AddColumn(column);

            //DSN_ZMZID
            column = new DBColumn();
            // TINYINT reference to ZMZ_ZmianyZalogi through the last foreign key.
            column._name = "DSN_ZMZID";
            column._type = DBTypes.TINYINT;
            table.AddColumn(column);

            //DSN_KursWalutyPanstwa
            column = new DBColumn();
            column._name = "DSN_KursWalutyPanstwa";
            column._type = DBTypes.DECIMAL_9_6_;
            table.AddColumn(column);

            //DSN_Timestamp
            column = new DBColumn();
            // Rowversion kept by the server, changed on each insert and update of the row.
            column._name = "DSN_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);

            //INDEXES--------------
            //IX_DSN_DATA
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_DSN_DATA";
            // A fill factor of 80 leaves about 20% of each leaf page empty when the index is
            // built, which leaves room for rows inserted out of key order before pages must split.
            index._index_fill_factor = 80;
            index.AddField(DBIndexColumnType.ASC, "DSN_DataDokumentu", false, false);
            table.AddIndex(index);

            //IX_DSN_DataOtwarcia
            index = new DBIndex();
            index._name = "IX_DSN_DataOtwarcia";
            index.AddField(DBIndexColumnType.ASC, "DSN_DataOtwarcia", false, false);
            // DSN_DataOtwarcia is the key; DSN_ID is added with the INCLUDED type, not as a second
            // ASC key part.
            index.AddField(DBIndexColumnType.INCLUDED, "DSN_ID", false, true);
            table.AddIndex(index);

            //IX_DSN_DORID
            index = new DBIndex();
            index._name = "IX_DSN_DORID";
            index.AddField(DBIndexColumnType.ASC, "DSN_DORID", false, false);
            table.AddIndex(index);

            //IX_DSN_FVNID
            index = new DBIndex();
            index._name = "IX_DSN_FVNID";
            // Fill factor 75 leaves about a quarter of each leaf page free; IX_DSN_KONID below
            // uses the same value.
            index._index_fill_factor = 75;
            index.AddField(DBIndexColumnType.ASC, "DSN_FVNID", false, false);
            table.AddIndex(index);

            //IX_DSN_KONID
            index = new DBIndex();
            index._name = "IX_DSN_KONID";
            index._index_fill_factor = 75;
            index.AddField(DBIndexColumnType.ASC, "DSN_KONID", false, false);
            table.AddIndex(index);

            //IX_DSN_NR
            index = new DBIndex();
            // Sets no fill factor, as do IX_DSN_DORID, IX_DSN_ZDIID and IX_DSN_ZGZID.
            index._name = "IX_DSN_NR";
            index.AddField(DBIndexColumnType.ASC, "DSN_NrDokumentu", false, false);
            table.AddIndex(index);

            //IX_DSN_SSPID
            index = new DBIndex();
            index._name = "IX_DSN_SSPID";
            index._index_fill_factor = 80;
            index.AddField(DBIndexColumnType.ASC, "DSN_SSPID", false, false);
            table.AddIndex(index);

            //IX_DSN_ZDIID
            index = new DBIndex();
            index._name = "IX_DSN_ZDIID";
            index.AddField(DBIndexColumnType.ASC, "DSN_ZDIID", false, false);
            table.AddIndex(index);

            //IX_DSN_ZGZID
            index = new DBIndex();
            index._name = "IX_DSN_ZGZID";
            index.AddField(DBIndexColumnType.ASC, "DSN_ZGZID", false, false);
            table.AddIndex(index);

            //PK_DSN_DokumentySprzedazyNaglowki
            index = new DBIndex();
            // The only unique index here; as the clustered index, it makes the table's rows stored
            // in DSN_ID order.
            index._name = "PK_DSN_DokumentySprzedazyNaglowki";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(DBIndexColumnType.ASC, "DSN_ID", false, false);
            table.AddIndex(index);

            DBCheckConstraint check = new DBCheckConstraint();

            //CK_DSN_IDWiekszeOdZera
            check = new DBCheckConstraint();
            check._name = "CK_DSN_IDWiekszeOdZera";
            // Example: DSN_ID = 0 or -5 is rejected, and DSN_ID = 1 is accepted.
            check._text = "([DSN_ID]>(0))";
            table.AddCheckConstraint(check);

            //CK_DSN_WpisanieDanychKontrahenta
            check = new DBCheckConstraint();
            check._name = "CK_DSN_WpisanieDanychKontrahenta";
            // AND binds tighter than OR, so this reads as (both NULL) or (both NOT NULL). Trace:
            // KONID = 7 and KDDID = NULL makes both halves false, so the row is rejected; KONID =
            // 7 and KDDID = 3 is accepted; both NULL is accepted.
            check._text = "([DSN_KONID] IS NULL AND [DSN_KDDID] IS NULL OR [DSN_KONID] IS NOT NULL AND [DSN_KDDID] IS NOT NULL)";
            table.AddCheckConstraint(check);

            //FK--------------
            DBForeignKey key = new DBForeignKey();

            //FK_DSN_DokumentySprzedazyNaglowki_CEN_Cenniki
            key = new DBForeignKey();
            // Each key ties a DSN column to another table's ID column. Creating it in the database
            // needs that table and column to exist already and to have the same type as the DSN
            // column.
            key._name = "FK_DSN_DokumentySprzedazyNaglowki_CEN_Cenniki";
            key._parent_column = "DSN_CENID";
            key._referenced_object = "CEN_Cenniki";
            key._referenced_column = "CEN_ID";
            table.AddForeignKey(key);

            //FK_DSN_DokumentySprzedazyNaglowki_DOG_DokumentyGrupy
            key = new DBForeignKey();
            key._name = "FK_DSN_DokumentySprzedazyNaglowki_DOG_DokumentyGrupy";
            key._parent_column = "DSN_DOGID";
            key._referenced_object = "DOG_DokumentyGrupy";
            key._referenced_column = "DOG_ID";
            table.AddForeignKey(key);

            //FK_DSN_DokumentySprzedazyNaglowki_DOR_DokumentyRodzaje
            key = new DBForeignKey();
            key._name = "FK_DSN_DokumentySprzedazyNaglowki_DOR_DokumentyRodzaje";
            key._parent_column = "DSN_DORID";
            key._referenced_object = "DOR_DokumentyRodzaje";
            key._referenced_column = "DOR_ID";
            table.AddForeignKey(key);

            //FK_DSN_DokumentySprzedazyNaglowki_FRB_FormyRabatowania
            key = new DBForeignKey();
            key._name = "FK_DSN_DokumentySprzedazyNaglowki_FRB_FormyRabatowania";
            key._parent_column = "DSN_FRBID";
            key._referenced_object = "FRB_FormyRabatowania";
            key._referenced_column = "FRB_ID";
            table.AddForeignKey(key);

            //FK_DSN_DokumentySprzedazyNaglowki_FVN_FakturyVATNaglowki
            key = new DBForeignKey();
            key._name = "FK_DSN_DokumentySprzedazyNaglowki_FVN_FakturyVATNaglowki";
            key._parent_column = "DSN_FVNID";
            key._referenced_object = "FVN_FakturyVATNaglowki";
            key._referenced_column = "FVN_ID";
            table.AddForeignKey(key);

            //FK_DSN_DokumentySprzedazyNaglowki_KDD_KontrahenciDoDokumentow
            key = new DBForeignKey();
            key._name = "FK_DSN_DokumentySprzedazyNaglowki_KDD_KontrahenciDoDokumentow";
            key._parent_column = "DSN_KDDID";
            key._referenced_object = "KDD_KontrahenciDoDokumentow";
            key._referenced_column = "KDD_ID";
            table.AddForeignKey(key);

            //FK_DSN_DokumentySprzedazyNaglowki_KON_Kontrahenci
            key = new DBForeignKey();
            key._name = "FK_DSN_DokumentySprzedazyNaglowki_KON_Kontrahenci";
            key._parent_column = "DSN_KONID";
            key._referenced_object = "KON_Kontrahenci";
            key._referenced_column = "KON_ID";
            table.AddForeignKey(key);

            //FK_DSN_DokumentySprzedazyNaglowki_OPR_Operatorzy
            key = new DBForeignKey();
            key._name = "FK_DSN_DokumentySprzedazyNaglowki_OPR_Operatorzy";
            key._parent_column = "DSN_OPRID";
            key._referenced_object = "OPR_Operatorzy";
            key._referenced_column = "OPR_ID";
            table.AddForeignKey(key);

            //FK_DSN_DokumentySprzedazyNaglowki_OPR_Operatorzy1
            key = new DBForeignKey();
            // Constraint names must be unique, and the key above already uses the plain name for
            // the same pair of tables, so this one ends in 1.
            key._name = "FK_DSN_DokumentySprzedazyNaglowki_OPR_Operatorzy1";
            key._parent_column = "DSN_OPRIDZamykajacy";
            key._referenced_object = "OPR_Operatorzy";
            key._referenced_column = "OPR_ID";
            table.AddForeignKey(key);

            //FK_DSN_DokumentySprzedazyNaglowki_SSP_StanowiskaSprzedazy
            key = new DBForeignKey();
            key._name = "FK_DSN_DokumentySprzedazyNaglowki_SSP_StanowiskaSprzedazy";
            key._parent_column = "DSN_SSPID";
            key._referenced_object = "SSP_StanowiskaSprzedazy";
            key._referenced_column = "SSP_ID";
            table.AddForeignKey(key);

            //FK_DSN_DokumentySprzedazyNaglowki_ZDI_ZywienieDIety
            key = new DBForeignKey();
            key._name = "FK_DSN_DokumentySprzedazyNaglowki_ZDI_ZywienieDIety";
            key._parent_column = "DSN_ZDIID";
            key._referenced_object = "ZDI_ZywienieDiety";
            key._referenced_column = "ZDI_ID";
            table.AddForeignKey(key);

            //FK_DSN_DokumentySprzedazyNaglowki_ZGZ_ZywienieGrupyZywieniowe
            key = new DBForeignKey();
            key._name = "FK_DSN_DokumentySprzedazyNaglowki_ZGZ_ZywienieGrupyZywieniowe";
            key._parent_column = "DSN_ZGZID";
            key._referenced_object = "ZGZ_ZywienieGrupyZywieniowe";
            key._referenced_column = "ZGZ_ID";
            table.AddForeignKey(key);

            //FK_DSN_DokumentySprzedazyNaglowki_ZMZ_ZmianyZalogi
            key = new DBForeignKey();
            key._name = "FK_DSN_DokumentySprzedazyNaglowki_ZMZ_ZmianyZalogi";
            key._parent_column = "DSN_ZMZID";
            key._referenced_object = "ZMZ_ZmianyZalogi";
            key._referenced_column = "ZMZ_ID";
            table.AddForeignKey(key);

            // The caller receives the only reference to the newly built table.
            return table;
        }
    }
}
