
/*
 * Returns a DBTable for currencies with a TINYINT key, two three-character symbols, a name, two
 * numeric settings and a timestamp, followed by a clustered primary key on WAL_ID. Columns are
 * added in order before the key index, and no foreign keys are declared.
 */
namespace GarleVia
{
    /// <summary>
    /// Builds the currency table; by its description, number 1 is the system's base currency.
    /// </summary>
    public class T_WAL
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "WAL_Waluty";

            { //WAL_ID
                DBColumn column = new DBColumn();
                column._name = "WAL_ID";
                // TINYINT allows ids from 0 to 255. The id is NOT NULL with no default, so each
                // insert must supply one, and the primary key rejects repeats.
                column._type = DBTypes.TINYINT;
                column._is_nullable = false;
                column._column_prefix = DBColumnPrefixes.READ_ONLY;
                column._friendly_name = "Numer waluty";
                column._description = @" Numer waluty, 1 - waluta podstawowa systemu.";
                table.AddColumn(column);
            }

            { //WAL_Skrot
                DBColumn column = new DBColumn();
                column._name = "WAL_Skrot";
                // CHAR(3) is fixed length, so a two-letter symbol comes back padded with one
                // space.
                column._type = DBTypes.CHAR_3_;
                column._is_nullable = false;
                column._friendly_name = "Symbol";
                column._description = "Symbol waluty";
                table.AddColumn(column);
            }

            { //WAL_Nazwa
                DBColumn column = new DBColumn();
                column._name = "WAL_Nazwa";
                column._type = DBTypes.NVARCHAR_50_;
                column._is_nullable = false;
                column._friendly_name = "Nazwa";
                column._description = "Nazwa waluty.";
                table.AddColumn(column);
            }

            { //WAL_KursZaIloscJednostek
                DBColumn column = new DBColumn();
                column._name = "WAL_KursZaIloscJednostek";
                column._type = DBTypes.DECIMAL_9_3_;
                column._is_nullable = false;
                // With 100 here and a rate of 450, one unit is worth 450 / 100 = 4.5. The default
                // of 1 makes the rate apply to a single unit.
                column._default_value = "((1))";
                column._friendly_name = "Kurs za ilość jednostek";
                column._description = "Ilość jednostek waluty, dla jakiej podawany jest kurs.";
                table.AddColumn(column);
            }

            { //WAL_MinimalnaJednostka
                DBColumn column = new DBColumn();
                column._name = "WAL_MinimalnaJednostka";
                // DECIMAL(9,2) keeps two decimals, so the smallest unit can be 0.01 but not 0.005,
                // which would be rounded to 0.01.
                column._type = DBTypes.DECIMAL_9_2_;
                column._is_nullable = false;
                column._default_value = "((0.01))";
                column._friendly_name = "Minimalna jednostka waluty";
                column._description = "Minimalna jednostka podziału waluty.";
                table.AddColumn(column);
            }

            { //WAL_SymbolBankowy
                DBColumn column = new DBColumn();
                column._name = "WAL_SymbolBankowy";
                // Unlike WAL_Skrot, the official symbol is not marked NOT NULL and may be left
                // empty.
                column._type = DBTypes.CHAR_3_;
                column._friendly_name = "Symbol oficjalny";
                table.AddColumn(column);
            }

            { //WAL_Timestamp
                DBColumn column = new DBColumn();
                column._name = "WAL_Timestamp";
                column._type = DBTypes.TIMESTAMP;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //PK_WAL_Waluty
                DBIndex index = new DBIndex();
                index._name = "PK_WAL_Waluty";
                index._is_unique = true;
                index._is_primary_key = true;
                index._is_clustered = true;
                index._is_constraint = true;
                index.AddField(1, "WAL_ID");
                table.AddIndex(index);
            }

            return table;
        }
    }
}
