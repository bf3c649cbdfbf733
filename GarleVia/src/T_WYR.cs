
/*
 * Describes the table WYR_WyswietlaczeReklam as an in-memory DBTable. CreateTable sets the table
 * name, adds seven columns and one primary-key index, then returns the object. It runs no SQL, so
 * what becomes of the table is up to whoever reads the returned DBTable. Each column and the index
 * is built in its own braced block and passed to AddColumn or AddIndex only after all its fields
 * are set.
 */
namespace GarleVia
{
    /// <summary>
    /// Builds the schema of the advertising display table.
    /// </summary>
    public class T_WYR
    {
        /// <summary>
        /// Builds a new DBTable on each call, so no two callers ever share one instance.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "WYR_WyswietlaczeReklam";

            { //WYR_ID
                DBColumn column = new DBColumn();
                column._name = "WYR_ID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                column._column_prefix = DBColumnPrefixes.HIDE;
                column._friendly_name = "ID";
                column._description = " Identyfikator wyświetlacza";
                table.AddColumn(column);
            }

            { //WYR_Skrot
                DBColumn column = new DBColumn();
                column._name = "WYR_Skrot";
                // A fixed-length NCHAR(10) column pads shorter values with spaces. A
                // three-character symbol reads back with seven trailing spaces, and values longer
                // than ten characters do not fit.
                column._type = DBTypes.NCHAR_10_;
                column._is_nullable = false;
                column._friendly_name = "Symbol";
                column._description = " Symbol (skrót identyfikujący lub numer) wyświetlacza";
                table.AddColumn(column);
            }

            { //WYR_Nazwa
                DBColumn column = new DBColumn();
                column._name = "WYR_Nazwa";
                column._type = DBTypes.NVARCHAR_50_;
                column._is_nullable = false;
                column._friendly_name = "Nazwa";
                column._description = "Nazwa wyświetlacza";
                table.AddColumn(column);
            }

            { //WYR_KatalogReklam
                DBColumn column = new DBColumn();
                column._name = "WYR_KatalogReklam";
                column._type = DBTypes.NVARCHAR_200_;
                column._is_nullable = false;
                column._friendly_name = "Katalog reklam (obrazów)";
                column._description = "Katalog w którym przechowywane będą obrazy reklamowe";
                table.AddColumn(column);
            }

            { //WYR_KatalogFilmow
                DBColumn column = new DBColumn();
                column._name = "WYR_KatalogFilmow";
                column._type = DBTypes.NVARCHAR_200_;
                column._is_nullable = false;
                column._friendly_name = "Katalog reklam (filmów)";
                column._description = "Katalog w którym przechowywane będą filmy reklamowe";
                table.AddColumn(column);
            }

            { //WYR_CzyWyciszony
                DBColumn column = new DBColumn();
                column._name = "WYR_CzyWyciszony";
                column._type = DBTypes.BIT;
                column._is_nullable = false;
                // The default is written as "((0))", the doubled-parenthesis form in which SQL
                // Server reports stored defaults. Combined with NOT NULL, a row inserted without
                // this flag gets 0.
                column._default_value = "((0))";
                column._column_prefix = DBColumnPrefixes.HIDE;
                column._friendly_name = "Czy wyciszony";
                table.AddColumn(column);
            }

            { //WYR_Timestamp
                DBColumn column = new DBColumn();
                column._name = "WYR_Timestamp";
                // In SQL Server, TIMESTAMP is a rowversion that the server sets itself and changes
                // on every update of the row. Inserts and updates must therefore leave this column
                // out.
                column._type = DBTypes.TIMESTAMP;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //PK_WYR_WyswietlaczeReklam
                DBIndex index = new DBIndex();
                index._name = "PK_WYR_WyswietlaczeReklam";
                index._is_unique = true;
                index._is_primary_key = true;
                index._is_clustered = true;
                index._is_constraint = true;
                // Position 1 is the only key column. Because the key is clustered, rows are also
                // stored in WYR_ID order.
                index.AddField(1, "WYR_ID");
                table.AddIndex(index);
            }

            return table;
        }
    }
}
