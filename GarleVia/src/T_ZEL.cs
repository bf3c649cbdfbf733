
/*
 * Describes ZEL_ZestawyLinijki as a DBTable in one pass: fourteen columns, a clustered primary
 * key, a two-column index, two check constraints and three foreign keys. The foreign keys point at
 * ZEN_ZestawyNaglowki, ART_Artykuly and ZGM_ZestawyGrupyModyfikacji. Each part is configured
 * inside its own braced block and added to the table before the next block starts. Nothing is sent
 * to a database here; the caller gets the finished DBTable and decides what to do with it. The
 * column names used in the constraint text and index fields must match the _name values set above
 * them, letter for letter.
 */
namespace GarleVia
{
    /// <summary>
    /// Builds the schema of the meal set lines table, one row per component of a set, with its
    /// price, quantity and discount rules.
    /// </summary>
    public class T_ZEL
    {
        /// <summary>
        /// Returns a new DBTable on every call, so callers can change the result without affecting
        /// other callers.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "ZEL_ZestawyLinijki";

            { //ZEL_ID
                // Each braced block scopes its own column, index, constraint or key variable, so
                // the same local name can be reused in every block.
                DBColumn column = new DBColumn();
                column._name = "ZEL_ID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                column._column_prefix = DBColumnPrefixes.HIDE;
                column._friendly_name = "Indeks";
                column._description = "Identyfikator linijki zestawu.";
                table.AddColumn(column);
            }

            { //ZEL_ZENID
                // ZEL_ZENID is NOT NULL and has a foreign key to ZEN_ID further down, so every
                // line must belong to an existing set header.
                DBColumn column = new DBColumn();
                column._name = "ZEL_ZENID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                column._friendly_name = "Zestaw";
                column._description = "Identyfikator zestawu.";
                table.AddColumn(column);
            }

            { //ZEL_ZGMID
                // This column and ZEL_ARTID never set _is_nullable, so they keep whatever value
                // DBColumn starts with. The check constraint below tests ZEL_ARTID IS NULL, which
                // only matters if that column accepts NULL.
                DBColumn column = new DBColumn();
                column._name = "ZEL_ZGMID";
                column._type = DBTypes.INT;
                column._friendly_name = "Grupa modyfikacji";
                column._description = "Identyfikator grupy modyfikacji przypisanej do linijki zestawu.";
                table.AddColumn(column);
            }

            { //ZEL_ARTID
                DBColumn column = new DBColumn();
                column._name = "ZEL_ARTID";
                column._type = DBTypes.INT;
                column._friendly_name = "Artykuł";
                column._description = "Identyfikator artykułu, który jest linijką zestawu.";
                table.AddColumn(column);
            }

            { //ZEL_Cena
                DBColumn column = new DBColumn();
                column._name = "ZEL_Cena";
                // DECIMAL(9,2) keeps two decimal places and at most seven digits before the point.
                // The largest price is 9,999,999.99, and a longer value fails on insert.
                column._type = DBTypes.DECIMAL_9_2_;
                column._friendly_name = "Cena";
                column._description = "Cena składnika zestawu.";
                table.AddColumn(column);
            }

            { //ZEL_Ilosc
                DBColumn column = new DBColumn();
                column._name = "ZEL_Ilosc";
                // DECIMAL(9,3) allows up to 999,999.999. The default of 1 also means a row
                // inserted without a quantity passes the nonzero-quantity check below.
                column._type = DBTypes.DECIMAL_9_3_;
                column._is_nullable = false;
                column._default_value = "((1))";
                column._friendly_name = "Ilość";
                column._description = "Ilość składnika zestawu ";
                table.AddColumn(column);
            }

            { //ZEL_Zawartosc
                // Like ZEL_Ilosc, this defaults to 1. No constraint here ties its value to the
                // quantity.
                DBColumn column = new DBColumn();
                column._name = "ZEL_Zawartosc";
                column._type = DBTypes.DECIMAL_9_3_;
                column._is_nullable = false;
                column._default_value = "((1))";
                column._friendly_name = "Zawartość";
                column._description = @" Zawartość artykułu w jednostkach zawartości.";
                table.AddColumn(column);
            }

            { //ZEL_CzyWybrany
                DBColumn column = new DBColumn();
                column._name = "ZEL_CzyWybrany";
                column._type = DBTypes.BIT;
                column._is_nullable = false;
                column._default_value = "((0))";
                column._friendly_name = "Domyślnie wybrany";
                column._description = "Flaga określająca czy dany składnik zestawu ma być domyślnie wybrany.";
                table.AddColumn(column);
            }

            { //ZEL_ProcentRabatu
                DBColumn column = new DBColumn();
                column._name = "ZEL_ProcentRabatu";
                // No check limits this percentage. The DECIMAL(9,3) type alone admits anything up
                // to 999,999.999, so a value such as 150 is accepted, and because there is no
                // default, it can stay unset.
                column._type = DBTypes.DECIMAL_9_3_;
                column._column_prefix = DBColumnPrefixes.HIDE;
                column._friendly_name = "Procent rabatu";
                column._description = @" Procent rabatu dla wybranego składnika (o ile nie ustalono ceny). (Nie dziala dla pizzy)";
                table.AddColumn(column);
            }

            { //ZEL_CzyRabatGdyNajdrozszy
                // The most-expensive and cheapest flags both default to 0. No constraint stops
                // both from being 1 on the same line.
                DBColumn column = new DBColumn();
                column._name = "ZEL_CzyRabatGdyNajdrozszy";
                column._type = DBTypes.BIT;
                column._is_nullable = false;
                column._default_value = "((0))";
                column._column_prefix = DBColumnPrefixes.HIDE;
                column._friendly_name = "Rabat gdy najdroższy";
                column._description = @" Flaga określa, że rabat zadziała gdy wybrany składnik jest najdroższy ze składników zestawu. (Nie dziala dla pizzy)";
                table.AddColumn(column);
            }

            { //ZEL_CzyRabatGdyNajtanszy
                DBColumn column = new DBColumn();
                column._name = "ZEL_CzyRabatGdyNajtanszy";
                column._type = DBTypes.BIT;
                column._is_nullable = false;
                column._default_value = "((0))";
                column._column_prefix = DBColumnPrefixes.HIDE;
                column._friendly_name = "Rabat gdy najtańszy";
                column._description = @" Flaga określa, że rabat zadziała gdy wybrany składnik jest najtańszy ze składników zestawu. (Nie dziala dla pizzy)";
                table.AddColumn(column);
            }

            { //ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego
                // The three price flags that follow are independent NOT NULL bits defaulting to 0.
                // The schema does not make the add and subtract flags mutually exclusive.
                DBColumn column = new DBColumn();
                column._name = "ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego";
                column._type = DBTypes.BIT;
                column._is_nullable = false;
                column._default_value = "((0))";
                column._friendly_name = "Dodać cenę";
                column._description = @" Flaga określa, że cena jest dodawana do ceny artykułu bedącego zestawem. ";
                table.AddColumn(column);
            }

            { //ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego
                DBColumn column = new DBColumn();
                column._name = "ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego";
                column._type = DBTypes.BIT;
                column._is_nullable = false;
                column._default_value = "((0))";
                column._friendly_name = "Odjąć cenę";
                column._description = @" Flaga określa, że cena jest odejmowana od ceny artykułu bedącego zestawem";
                table.AddColumn(column);
            }

            { //ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu
                DBColumn column = new DBColumn();
                column._name = "ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu";
                column._type = DBTypes.BIT;
                column._is_nullable = false;
                column._default_value = "((0))";
                column._friendly_name = "Odjąć cenę poniżej";
                column._description = @" Flaga określa, że cena jest odejmowana od ceny artykułu bedącego zestawem nawet piniżej jego ceny wyjściowej.";
                table.AddColumn(column);
            }

            { //ZEL_Timestamp
                // TIMESTAMP is a server-maintained rowversion that changes on every update, so
                // writers must not supply it.
                DBColumn column = new DBColumn();
                column._name = "ZEL_Timestamp";
                column._type = DBTypes.TIMESTAMP;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //PK_ZEstawyLinijki
                // The primary key covers ZEL_ID alone and is clustered, so rows are stored in
                // line-id order.
                DBIndex index = new DBIndex();
                index._name = "PK_ZEstawyLinijki";
                index._is_unique = true;
                index._is_primary_key = true;
                index._is_clustered = true;
                index._is_constraint = true;
                index.AddField(1, "ZEL_ID");
                table.AddIndex(index);
            }

            { //ZEL_ZENID_ZGMID
                // With ZEL_ZENID at position 1 and ZEL_ZGMID at position 2, this index serves
                // lookups by set alone as well as by set plus modification group. Lookups by group
                // alone cannot seek on it.
                DBIndex index = new DBIndex();
                index._name = "ZEL_ZENID_ZGMID";
                index.AddField(1, "ZEL_ZENID");
                index.AddField(2, "ZEL_ZGMID");
                table.AddIndex(index);
            }

            { //CK_ZEL_IDWiekszeODzera
                DBCheckConstraint constraint = new DBCheckConstraint();
                constraint._name = "CK_ZEL_IDWiekszeODzera";
                // A ZEL_ID of 0 or below is rejected on insert or update. For example, 5 passes
                // and 0 fails.
                constraint._text = @"([ZEL_ID]>(0))";
                table.AddCheckConstraint(constraint);
            }

            { //CK_ZEL_IloscRoznaOdZeraDlaArtykulow
                DBCheckConstraint constraint = new DBCheckConstraint();
                constraint._name = "CK_ZEL_IloscRoznaOdZeraDlaArtykulow";
                // The quantity may be zero only on a line with no article. With ZEL_ARTID = 7,
                // ZEL_Ilosc = 0 is rejected; with ZEL_ARTID NULL, ZEL_Ilosc = 0 is accepted. Since
                // ZEL_Ilosc is NOT NULL, this test never evaluates to unknown through that column.
                constraint._text = @"([ZEL_Ilosc]<>(0) OR [ZEL_ARTID] IS NULL)";
                table.AddCheckConstraint(constraint);
            }

            { //FK_CD_ZEL_ZestawyLinijki_ZEN_ZestawyNaglowki
                DBForeignKey key = new DBForeignKey();
                key._name = "FK_CD_ZEL_ZestawyLinijki_ZEN_ZestawyNaglowki";
                // Links each line to its header through ZEN_ID. A ZEL_ZENID with no matching
                // header row is refused.
                key._parent_column = "ZEL_ZENID";
                key._referenced_object = "ZEN_ZestawyNaglowki";
                key._referenced_column = "ZEN_ID";
                table.AddForeignKey(key);
            }

            { //FK_ZEL_ZestawyLinijki_ART_Artykuly
                DBForeignKey key = new DBForeignKey();
                key._name = "FK_ZEL_ZestawyLinijki_ART_Artykuly";
                // When ZEL_ARTID is NULL, SQL Server skips this foreign-key check. Only non-null
                // article ids must exist in ART_Artykuly.
                key._parent_column = "ZEL_ARTID";
                key._referenced_object = "ART_Artykuly";
                key._referenced_column = "ART_ID";
                table.AddForeignKey(key);
            }

            { //FK_ZEL_ZestawyLinijki_ZGM_ZestawyGrupyModyfikacji
                DBForeignKey key = new DBForeignKey();
                key._name = "FK_ZEL_ZestawyLinijki_ZGM_ZestawyGrupyModyfikacji";
                // As with the article key, a NULL ZEL_ZGMID is not checked against
                // ZGM_ZestawyGrupyModyfikacji.
                key._parent_column = "ZEL_ZGMID";
                key._referenced_object = "ZGM_ZestawyGrupyModyfikacji";
                key._referenced_column = "ZGM_ID";
                table.AddForeignKey(key);
            }

            // Returns the table with all columns, both indexes, both checks and all three keys
            // attached.
            return table;
        }
    }
}
