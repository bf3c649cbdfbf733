/*
 * Builds an in-memory description of the ZAS_Zasoby table and returns it as a DBTable. It creates
 * one DBColumn at a time, sets its name, SQL type, nullability, default, display prefix and
 * labels, and passes it to table.AddColumn. It then describes the indexes and foreign keys in the
 * same way with DBIndex and DBForeignKey. Every call builds a new table, and nothing is shared
 * between calls.
 */
namespace GarleVia
{
    /// <summary>
    ///Zasoby czyli pokoje, sale, stoły itp.
    /// </summary>
    public class T_ZAS
    {
        /// <summary>
        /// Builds the ZAS_Zasoby table of bookable resources such as rooms, halls and tables. The
        /// table also carries fields for the hotel door lock, the heating and the guest-presence
        /// state.
        /// </summary>
        public static DBTable CreateTable()
        {
            // A new DBTable is created on each call, and _Name is set first so the table is named
            // before any column, index or key is attached.
            DBTable table = new DBTable();
            table._Name = "ZAS_Zasoby";
            // The single local is reused for every column, so each block must start with new
            // DBColumn(). Otherwise the settings would be written onto the object already passed
            // to the previous AddColumn call.
            DBColumn column;
            column = new DBColumn();
            column._name = "ZAS_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            // ZAS_ID is the clustered primary key declared further down, and it is hidden from
            // display through the HIDE prefix.
            column._column_prefix = DBColumnPrefixes.HIDE;
            // "<H>" is used as the display name of hidden columns here and in ZAS_ZSTID.
            column._friendly_name = @"<H>";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_Nr";
            column._type = DBTypes.INT;
            // ZAS_Nr is NOT NULL with no default, so every insert has to supply a number.
            column._is_nullable = false;
            column._friendly_name = @"Numer";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_Skrot";
            // NCHAR(10) is fixed-length in SQL Server, so shorter short codes are stored padded
            // with trailing spaces.
            column._type = DBTypes.NCHAR_10_;
            column._is_nullable = false;
            column._friendly_name = @"Skrót";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_Nazwa";
            column._type = DBTypes.NVARCHAR_200_;
            column._is_nullable = false;
            column._friendly_name = @"Nazwa";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_OPIS";
            column._type = DBTypes.NVARCHAR_1000_;
            column._friendly_name = @"Opis";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_ROZID";
            column._type = DBTypes.INT;
            // ZAS_ROZID is required and is tied by FK_ZAS_Zasoby_ROZ_RodzajeZasobow to
            // ROZ_RodzajeZasobow.ROZ_ID, so every resource needs an existing resource kind.
            column._is_nullable = false;
            column._friendly_name = @"Rodzaj zasobów";
            table.AddColumn(column);
            column = new DBColumn();
            // The article sold for the resource as a whole. ZAS_ARTIDMiejsce is the article sold
            // when the resource is sold as a single place. Both columns are nullable and both
            // reference ART_Artykuly.
            column._name = "ZAS_ARTIDCalosc";
            column._type = DBTypes.INT;
            // The friendly name ends with a space and the description begins with one. Both
            // strings are stored exactly as written.
            column._friendly_name = @"Artykuł powiązany ze sprzedażą ";
            column._description = @" Artykuł powiązany ze sprzedażą";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_ARTIDMiejsce";
            column._type = DBTypes.INT;
            // The per-place article is hidden from display, while ZAS_ARTIDCalosc above has no
            // prefix set.
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = @"Artykuł sprzedawany gdy zasób sprzedany jako miejsce";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_ZSTID";
            column._type = DBTypes.INT;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = @"<H>";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_Telefon";
            column._type = DBTypes.NVARCHAR_50_;
            // The phone number is text of up to 50 characters, so any formatting or separators are
            // kept as entered.
            column._friendly_name = @"Numer telefonu podpięty do zasobu";
            column._description = @"Numer telefonu podpięty do zasobu";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_NrZamka";
            // The lock identifier is text rather than a number, so values are compared as strings
            // up to 50 characters.
            column._type = DBTypes.NVARCHAR_50_;
            column._friendly_name = @"Numer zamka";
            column._description = @"Identyfikator zamka hotelowego związany z tym zasobem.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_KodKarty";
            column._type = DBTypes.NVARCHAR_50_;
            // The card code sits next to the lock number and is hidden from display like the other
            // lock and presence state columns.
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = @"Kod karty";
            column._description = @"Identyfikator karty aktualnie przypisanej do zasobu (zamka)";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_CzyPowtarzacInterwal";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            // "((0))" is the doubly parenthesised form in which SQL Server scripts default
            // constraints. The same form is used for every default in this table.
            column._default_value = "((0))";
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = @"Czy powtarzać interwał";
            table.AddColumn(column);
            column = new DBColumn();
            // The column is TINYINT to match the key type of TAR_Taryfy. The tariff is optional.
            column._name = "ZAS_TARID";
            column._type = DBTypes.TINYINT;
            column._friendly_name = @"Taryfa";
            table.AddColumn(column);
            column = new DBColumn();
            // The column is TINYINT, so floor numbers range from 0 to 255 and cannot be negative,
            // which means basement floors cannot be stored.
            column._name = "ZAS_NumerPietra";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = @"Numer piętra";
            column._description = @"Określa na jakim pietrze znajduje się zasób";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_CzyPosiadaWC";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = @"Czy posiada własną łązienkę i WC ?";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_CzyDlaInwalidy";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = @"Czy przystosowany dla inwalidy ?";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_CzyPokazywacWKT1";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            // This is the only BIT column here whose default is 1, so a new resource is shown in
            // KT1 unless it is switched off.
            column._default_value = "((1))";
            column._friendly_name = @"Czy pokazywać w KT1 ?";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_KolejnoscNaGrafiku";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            // Sort position on the schedule, defaulting to 1. The value is not unique, so ties can
            // occur.
            column._default_value = "((1))";
            column._friendly_name = @"Kolejność na grafiku";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_Kolor";
            // The schedule colour is an INT with no default set.
            column._type = DBTypes.INT;
            column._friendly_name = @"Kolor zasobu na grafiku";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_CzyZablokowany";
            column._type = DBTypes.BIT;
            // A new resource starts unblocked, because the flag defaults to 0.
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = @"Czy zablokowany ?";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_Ogrzewanie";
            // ZAS_Ogrzewanie is free text of up to 50 characters. The heating state itself is kept
            // in the INT columns ZAS_StanOgrzewania and ZAS_WymuszonyStanOgrzewania.
            column._type = DBTypes.NVARCHAR_50_;
            column._friendly_name = @"Sterowanie ogrzewaniem";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_StanOgrzewania";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            // The current heating state starts at 0. Its forced counterpart below starts at -1
            // instead.
            column._default_value = "((0))";
            column._column_prefix = DBColumnPrefixes.HIDE;
            // This friendly name and several after it begin with a space. Anything that matches
            // columns by label has to include that space.
            column._friendly_name = @" Stan systemu ogrzewania w pokoju";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_CzyGoscWPokoju";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            // Presence, window, do-not-disturb and clean-room flags are all NOT NULL BIT columns
            // defaulting to 0, so a new resource starts with every one of these states off.
            column._default_value = "((0))";
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = @" Czy gość jest w pokoju";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_CzyOtwarteOkno";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = @" Czy otwarte okno ?";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_CzyUstawionoNiePrzeszkadzac";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = @" Czy ustawiono nie przeszkadzac ?";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_CzyUstawionoPosprzatacPokoj";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = @" Czy ustawiono posprzatac pokój";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_TemperaturaUstawiona";
            // The temperature uses DECIMAL(9,4), which allows up to 5 integer digits and 4 decimal
            // places. It defaults to 0, so 0 cannot be told apart from "never set".
            column._type = DBTypes.DECIMAL_9_4_;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = @"Ustawiona temperatura w pokoju";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_ZmierzonaTemperaturaWPokoju";
            // The measured temperature has the same DECIMAL(9,4) type and 0 default as the set
            // temperature, so the two can be compared directly.
            column._type = DBTypes.DECIMAL_9_4_;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = @" Zmierzona temperatura w pokoju";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_WymuszonyStanOgrzewania";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            // The default of -1 differs from the 0 used by the other state columns, which
            // separates "no forced state" from a forced state of 0.
            column._default_value = "((-1))";
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = @" WymuszonyStanOgrzewania";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_HasloWiFi";
            column._type = DBTypes.NVARCHAR_50_;
            // The WiFi password is a visible column of up to 50 characters.
            column._friendly_name = @"Hasło WiFi";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_KONID";
            // The owner is optional. When set, it must match KON_Kontrahenci.KON_ID through
            // FK_ZAS_Zasoby_KON_Kontrahenci.
            column._type = DBTypes.INT;
            column._friendly_name = @"Właściciel zasobu";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZAS_Timestamp";
            // TIMESTAMP is the SQL Server rowversion type. The server sets it on every insert and
            // update, and inserts cannot supply a value for it.
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            // The timestamp column gets no friendly name or prefix, unlike most columns above.
            table.AddColumn(column);
            DBIndex index;
            // None of the lookup indexes on name, number, kind and short code is unique, so
            // duplicate room numbers or short codes are not rejected by the database.
            index = new DBIndex();
            index._name = "IX_ZAS_NAZWA";
            // Each index field is added with position 1 and two boolean flags that are false
            // throughout this table. Each of these four indexes covers one column.
            index.AddField(1, "ZAS_Nazwa", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_ZAS_NR";
            index.AddField(1, "ZAS_Nr", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_ZAS_ROZID";
            index.AddField(1, "ZAS_ROZID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_ZAS_SKROT";
            index.AddField(1, "ZAS_Skrot", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            // The primary key is named PK_ZAS_Zasoby and is flagged as unique, primary, clustered
            // and a constraint. Its single field is ZAS_ID at position 1.
            index._name = "PK_ZAS_Zasoby";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "ZAS_ID", false, false);
            table.AddIndex(index);
            DBForeignKey key;
            key = new DBForeignKey();
            key._name = "FK_ZAS_Zasoby_ART_Artykuly";
            // Both article keys point at ART_Artykuly.ART_ID, and their names differ only in the
            // trailing "1". Anything that finds a key by name has to use the exact spelling.
            key._parent_column = "ZAS_ARTIDCalosc";
            key._referenced_object = "ART_Artykuly";
            key._referenced_column = "ART_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            key._name = "FK_ZAS_Zasoby_ART_Artykuly1";
            key._parent_column = "ZAS_ARTIDMiejsce";
            key._referenced_object = "ART_Artykuly";
            key._referenced_column = "ART_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            key._name = "FK_ZAS_Zasoby_KON_Kontrahenci";
            key._parent_column = "ZAS_KONID";
            key._referenced_object = "KON_Kontrahenci";
            key._referenced_column = "KON_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            key._name = "FK_ZAS_Zasoby_ROZ_RodzajeZasobow";
            key._parent_column = "ZAS_ROZID";
            key._referenced_object = "ROZ_RodzajeZasobow";
            key._referenced_column = "ROZ_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            key._name = "FK_ZAS_Zasoby_TAR_Taryfy";
            // ZAS_TARID and the referenced TAR_ID must share the same key type for this key, which
            // is why the column is TINYINT.
            key._parent_column = "ZAS_TARID";
            key._referenced_object = "TAR_Taryfy";
            key._referenced_column = "TAR_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            // The status is nullable, so a resource may have no status. A status row cannot be
            // deleted while any resource refers to it.
            key._name = "FK_ZAS_Zasoby_ZST_ZasobyStatusy";
            key._parent_column = "ZAS_ZSTID";
            key._referenced_object = "ZST_ZasobyStatusy";
            key._referenced_column = "ZST_ID";
            table.AddForeignKey(key);
            // The table is returned with all columns, indexes and foreign keys attached, in the
            // order they were added.
            return table;
        }
    }
}
