/*
 * Builds the DBTable descriptor for DMN_DokumentyMagazynoweNaglowki in four stages. It adds the
 * columns first, then thirteen indexes ending with the clustered primary key on DMN_ID, then four
 * check constraints that tie columns to each other, then six foreign keys. Indexes, constraint
 * text and foreign keys all name columns by string, so renaming a column means updating every
 * string that mentions it. Many columns also carry _friendly_name and _description strings
 * alongside their SQL type and nullability.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_DMN
    {
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "DMN_DokumentyMagazynoweNaglowki";
            DBColumn col = new DBColumn();
            // DMN_ID is the non-null BIGINT used by the clustered primary key and compared with
            // both linked-document columns in CK_DMNIDKOntrolaDokumentowZwiazanych.
            col = new DBColumn();
            col._name = @"DMN_ID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            col._friendly_name = @"Identyfikator nagłówka dokumentu magazynowego";
            Table.AddColumn(col);
            // DMN_DMNIDZwiazany and DMN_DMNIDNadrzedny leave _is_nullable unset. The
            // self-reference check below compares each of them with DMN_ID and with each other.
            col = new DBColumn();
            col._name = @"DMN_DMNIDZwiazany";
            col._type = DBTypes.BIGINT;
            col._friendly_name = @"Identyfikator dokumentu magazynowego, powiązanego z danym dokumentem magazynowym (Przyjęcie wewnętrzne - Wydanie wewnętrzne), relacja do tabeli DMN_DokumentyMagazynoweNaglowki";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DMN_DMNIDNadrzedny";
            col._type = DBTypes.BIGINT;
            Table.AddColumn(col);
            // DMN_FVNID, DMN_SNNID and DMN_DSNID each get their own index further down but no
            // foreign key in this method, so the database does not check them against other
            // tables.
            col = new DBColumn();
            col._name = @"DMN_FVNID";
            col._type = DBTypes.BIGINT;
            col._friendly_name = @"Identyfikator nagłówka faktury VAT zakupu powiązanego z danym dokumentem magazynowym (PZ), relacja do tabeli FakturyVatNaglowki";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DMN_SNNID";
            col._type = DBTypes.BIGINT;
            col._friendly_name = @"Identyfikator spisu z natury powiązanego z dokumentem magazynowym (różnic inwentaryzacyjnych), relacja do tabeli SpisyzNaturyNaglowki";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DMN_DSNID";
            col._type = DBTypes.BIGINT;
            col._friendly_name = @"Identyfikator powiązanego z dokumentem magazynowym (rozchodem) dokumentu sprzedaży, relacja do tabeli DokumentySprzedazyNaglowki";
            Table.AddColumn(col);
            // DMN_MAGID is required and is checked against MAG_Magazyny.
            // DMN_MAGIDDoPobraniaSurowcow is checked against the same table through a second key
            // whose name ends in 1, because constraint names must be unique within a schema.
            col = new DBColumn();
            col._name = @"DMN_MAGID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = @"Magazyn";
            col._description = @"Identyfikator magazynu, na którym wystawiono dany dokument, relacja do tabeli MAGazyny";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DMN_MAGIDDoPobraniaSurowcow";
            col._type = DBTypes.INT;
            Table.AddColumn(col);
            // DMN_KONID and DMN_KDDID are bound together by CK_DMN_WybranieDanychKontrahenta, so
            // they are either both filled or both NULL.
            col = new DBColumn();
            col._name = @"DMN_KONID";
            col._type = DBTypes.INT;
            col._friendly_name = @"Kontrahent";
            col._description = @"Identyfikator kontrahenta, na którego wystawiony jest dany dokument, relacja do tabeli KONtrahenci";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DMN_KDDID";
            col._type = DBTypes.INT;
            col._friendly_name = @"Identyfikator kontrahenta zapisanego w tabeli przechowującej dane kontrahentów zapisane w dokumentach, relacja do tabeli KontrahenciDoDokumentow";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DMN_OPRID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = @"Operator";
            col._description = @"Identyfikator pracownika, wystawiającego dany dokument, relacja do tabeli PRAcownicy";
            Table.AddColumn(col);
            // DMN_DORID is a required TINYINT. It is checked against DOR_DokumentyRodzaje.DOR_ID
            // and indexed by IX_DMNDORID.
            col = new DBColumn();
            col._name = @"DMN_DORID";
            col._type = DBTypes.TINYINT;
            col._is_nullable = false;
            col._friendly_name = @"Rodzaj dokumentu";
            col._description = @"Identyfikator typu dokumentu magazynowego, relacja do tabeli DOkumentyRodzaje";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DMN_DOGID";
            col._type = DBTypes.SMALLINT;
            Table.AddColumn(col);
            // CK_DMN_NumerWiekszyOdZera requires DMN_NrDokumentu to be greater than zero. For
            // example, an insert or update with 0 or -5 is rejected.
            col = new DBColumn();
            col._name = @"DMN_NrDokumentu";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = @";Numer dokumentu";
            Table.AddColumn(col);
            // The NVARCHAR 50 type limits the stored full number to 50 characters.
            col = new DBColumn();
            col._name = @"DMN_PelnyNrDokumentu";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            col._friendly_name = @"Numer";
            col._description = @"Pełny numer dokumentu (do wydruku)";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DMN_NumerDokumentuObcego";
            col._type = DBTypes.NVARCHAR_50_;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DMN_DataDokumentuObcego";
            col._type = DBTypes.SMALLDATETIME;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DMN_DataUtworzenia";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            col._friendly_name = @"Data utworzenia dokumentu";
            Table.AddColumn(col);
            // The getdate() default stores the server's current time, rounded to the minute, only
            // when an insert leaves DMN_DataModyfikacji out.
            col = new DBColumn();
            col._name = @"DMN_DataModyfikacji";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            col._default_value = @"(getdate())";
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = @"Data ostatnio dokonanej zmiany w dokumencie";
            Table.AddColumn(col);
            // DMN_DataDokumentu and DMN_DataUtworzenia are both required, and CK_DMN_KontrolaDaty
            // requires each to be later than the cutoff written in its text.
            col = new DBColumn();
            col._name = @"DMN_DataDokumentu";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            col._friendly_name = @"Data dokumentu - data ruchu magazynowego wykonanego poprzez dany dokument";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DMN_OpisDokumentu";
            col._type = DBTypes.NVARCHAR_1000_;
            col._friendly_name = @"Opis";
            col._description = @"Opis dokumentu";
            Table.AddColumn(col);
            // Both flags default to 0 through ((0)), so inserts may leave them out.
            col = new DBColumn();
            col._name = @"DMN_CzyBrutto";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = @"((0))";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DMN_CzyWyslane";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = @"((0))";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DMN_DataWplyniecia";
            col._type = DBTypes.SMALLDATETIME;
            col._friendly_name = @"Data fizycznego wpłynięcia dokumentu do osoby odpowiedzialnej za dany magazyn.";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DMN_ZMZID";
            col._type = DBTypes.TINYINT;
            Table.AddColumn(col);
            // SQL Server regenerates DMN_Timestamp on every write. Comparing the value read
            // earlier with the current one shows whether the row changed in the meantime.
            col = new DBColumn();
            col._name = @"DMN_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            Table.AddColumn(col);
            // _index_fill_factor sets how full SQL Server packs leaf pages when it builds the
            // index. A value of 75 leaves about a quarter of each page free for later inserts,
            // while 100 packs the pages full. Indexes without the setting get whatever DBIndex
            // holds by default.
            DBIndex idx = new DBIndex();
            idx = new DBIndex();
            idx._name = @"DMN_PomocniczySzukanieOdwrotne";
            idx._index_fill_factor = 75;
            idx.AddField(1, @"DMN_KONID", false, false);
            Table.AddIndex(idx);
            idx = new DBIndex();
            idx._name = @"DMN_PowiazanieDokumentow";
            idx.AddField(1, @"DMN_DMNIDNadrzedny", false, false);
            Table.AddIndex(idx);
            idx = new DBIndex();
            idx._name = @"ID_DMN_NR";
            idx._index_fill_factor = 100;
            idx.AddField(1, @"DMN_NrDokumentu", false, false);
            Table.AddIndex(idx);
            idx = new DBIndex();
            idx._name = @"IX_DMN_DataDokumentu";
            idx.AddField(1, @"DMN_DataDokumentu", false, false);
            Table.AddIndex(idx);
            idx = new DBIndex();
            idx._name = @"IX_DMN_DataDokumentuObcego";
            idx._index_fill_factor = 75;
            idx.AddField(1, @"DMN_DataDokumentuObcego", false, false);
            Table.AddIndex(idx);
            idx = new DBIndex();
            idx._name = @"IX_DMN_DMNIDZWIAZANY";
            idx._index_fill_factor = 75;
            idx.AddField(1, @"DMN_DMNIDZwiazany", false, false);
            Table.AddIndex(idx);
            idx = new DBIndex();
            idx._name = @"IX_DMN_DSNID";
            idx._index_fill_factor = 75;
            idx.AddField(1, @"DMN_DSNID", false, false);
            Table.AddIndex(idx);
            idx = new DBIndex();
            idx._name = @"IX_DMN_FVNID";
            idx.AddField(1, @"DMN_FVNID", false, false);
            Table.AddIndex(idx);
            idx = new DBIndex();
            idx._name = @"IX_DMN_MAGID";
            idx._index_fill_factor = 85;
            idx.AddField(1, @"DMN_MAGID", false, false);
            Table.AddIndex(idx);
            idx = new DBIndex();
            idx._name = @"IX_DMN_MAGIDDOCELOWY";
            idx.AddField(1, @"DMN_MAGIDDoPobraniaSurowcow", false, false);
            Table.AddIndex(idx);
            idx = new DBIndex();
            idx._name = @"IX_DMN_SNNID";
            idx._index_fill_factor = 75;
            idx.AddField(1, @"DMN_SNNID", false, false);
            Table.AddIndex(idx);
            idx = new DBIndex();
            idx._name = @"IX_DMNDORID";
            idx.AddField(1, @"DMN_DORID", false, false);
            Table.AddIndex(idx);
            // The primary key is the clustered index, so the table's rows are stored in DMN_ID
            // order.
            idx = new DBIndex();
            idx._name = @"PK_DMN_DokumentyMagazynoweNaglowki";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, @"DMN_ID", false, false);
            Table.AddIndex(idx);
            // Check constraints follow. Each _text is a raw SQL boolean expression that SQL Server
            // evaluates on every insert and update.
            DBCheckConstraint constr = new DBCheckConstraint();
            constr = new DBCheckConstraint();
            // The comparison is strictly greater, so a row dated exactly at the cutoff is
            // rejected. A row is also rejected when only DMN_DataUtworzenia falls too early.
            constr._name = @"CK_DMN_KontrolaDaty";
            constr._text = @"([DMN_DataDokumentu]>'2009.01.01' AND [DMN_DataUtworzenia]>'2009.01.01')";
            Table.AddCheckConstraint(constr);
            constr = new DBCheckConstraint();
            constr._name = @"CK_DMN_NumerWiekszyOdZera";
            constr._text = @"([DMN_NrDokumentu]>(0))";
            Table.AddCheckConstraint(constr);
            constr = new DBCheckConstraint();
            // AND binds tighter than OR in SQL, so the text reads as both NULL, or both not NULL.
            // For example, DMN_KONID = 5 with DMN_KDDID NULL makes both halves false, and the row
            // is rejected.
            constr._name = @"CK_DMN_WybranieDanychKontrahenta";
            constr._text = @"([DMN_KONID] IS NULL AND [DMN_KDDID] IS NULL OR [DMN_KONID] IS NOT NULL AND [DMN_KDDID] IS NOT NULL)";
            Table.AddCheckConstraint(constr);
            constr = new DBCheckConstraint();
            // SQL Server rejects a row only when a check is FALSE, not when it is UNKNOWN. With
            // DMN_DMNIDZwiazany NULL, DMN_ID = 7 and DMN_DMNIDNadrzedny = 7, the middle term is
            // FALSE, so the whole AND is FALSE and the row fails. With both linked columns NULL,
            // the result is UNKNOWN and the row passes.
            constr._name = @"CK_DMNIDKOntrolaDokumentowZwiazanych";
            constr._text = @"([DMN_ID]<>[DMN_DMNIDZwiazany] AND [DMN_ID]<>[DMN_DMNIDNadrzedny] AND [DMN_DMNIDNAdrzedny]<>[DMN_DMNIDZwiazany])";
            Table.AddCheckConstraint(constr);
            // Foreign keys follow. Each one pairs a column of this table with a table and column
            // it must match, and the referenced tables must exist before the keys can be created.
            DBForeignKey fKey = new DBForeignKey();
            fKey = new DBForeignKey();
            fKey._name = @"FK_DMN_DokumentyMagazynoweNaglowki_DOG_DokumentyGrupy";
            fKey._parent_column = @"DMN_DOGID";
            fKey._referenced_object = @"DOG_DokumentyGrupy";
            fKey._referenced_column = @"DOG_ID";
            Table.AddForeignKey(fKey);
            fKey = new DBForeignKey();
            fKey._name = @"FK_DMN_DokumentyMagazynoweNaglowki_DOR_DokumentyRodzaje";
            fKey._parent_column = @"DMN_DORID";
            fKey._referenced_object = @"DOR_DokumentyRodzaje";
            fKey._referenced_column = @"DOR_ID";
            Table.AddForeignKey(fKey);
            // DMN_KONID is checked against KON_Kontrahenci, while DMN_KDDID, its partner in the
            // pairing check, has no foreign key here. A NULL in a key column is not checked by its
            // foreign key.
            fKey = new DBForeignKey();
            fKey._name = @"FK_DMN_DokumentyMagazynoweNaglowki_KON_Kontrahenci";
            fKey._parent_column = @"DMN_KONID";
            fKey._referenced_object = @"KON_Kontrahenci";
            fKey._referenced_column = @"KON_ID";
            Table.AddForeignKey(fKey);
            fKey = new DBForeignKey();
            fKey._name = @"FK_DMN_DokumentyMagazynoweNaglowki_MAG_Magazyny";
            fKey._parent_column = @"DMN_MAGID";
            fKey._referenced_object = @"MAG_Magazyny";
            fKey._referenced_column = @"MAG_ID";
            Table.AddForeignKey(fKey);
            fKey = new DBForeignKey();
            fKey._name = @"FK_DMN_DokumentyMagazynoweNaglowki_MAG_Magazyny1";
            fKey._parent_column = @"DMN_MAGIDDoPobraniaSurowcow";
            fKey._referenced_object = @"MAG_Magazyny";
            fKey._referenced_column = @"MAG_ID";
            Table.AddForeignKey(fKey);
            fKey = new DBForeignKey();
            fKey._name = @"FK_DMN_DokumentyMagazynoweNaglowki_OPR_Operatorzy";
            fKey._parent_column = @"DMN_OPRID";
            fKey._referenced_object = @"OPR_Operatorzy";
            fKey._referenced_column = @"OPR_ID";
            Table.AddForeignKey(fKey);
            return Table;
        }
    }
}
