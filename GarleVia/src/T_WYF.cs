/*
 * Builds the schema description of a table of films shown on advertising displays. Each row ties
 * one film file to one display, with seven weekday flags, a show time and an optional loop length.
 * CreateTable adds the columns in order, then the clustered primary key, then a single foreign key
 * to the displays table. Every call creates and returns a new DBTable, so no state is shared
 * between calls.
 */
namespace GarleVia
{
    public class T_WYF
    {
        /// <summary>
        /// The order of the AddColumn calls below sets the order of the columns in the returned
        /// definition.
        /// </summary>
        public static GarleVia.DBTable CreateTable()
        {
            GarleVia.DBTable table = new GarleVia.DBTable();
            //
            // TABLE
            //
            table._Name = "WYF_WyswietlaczeFilmy";
            //
            // COLUMNS
            //
            GarleVia.DBColumn col = new GarleVia.DBColumn();

            // INT NOT NULL with no identity or default set here, so every insert must supply its
            // own WYF_ID.
            col = new GarleVia.DBColumn();
            col._name = "WYF_ID";
            col._type = GarleVia.DBTypes.INT;
            col._is_nullable = false;
            col._column_prefix = GarleVia.DBColumnPrefixes.HIDE;
            col._friendly_name = "Indeks filmu";
            table.AddColumn(col);

            // NOT NULL, so every film row must name a display. Together with the foreign key
            // below, that display must already exist.
            col = new GarleVia.DBColumn();
            col._name = "WYF_WYRID";
            col._type = GarleVia.DBTypes.INT;
            col._is_nullable = false;
            col._column_prefix = GarleVia.DBColumnPrefixes.HIDE;
            col._friendly_name = "Wyświetlacz";
            table.AddColumn(col);

            // Holds a file name of at most 50 characters. Nothing here makes names unique per
            // display, so the same file can be listed twice for one display, for example at two
            // different hours.
            col = new GarleVia.DBColumn();
            col._name = "WYF_Nazwa";
            col._type = GarleVia.DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            col._friendly_name = "Nazwa pliku filmu";
            table.AddColumn(col);

            // All seven day flags default to 1, so a new film plays every day unless days are
            // cleared explicitly.
            col = new GarleVia.DBColumn();
            col._name = "WYF_CzyPn";
            col._type = GarleVia.DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((1))";
            col._friendly_name = "Pn";
            col._description = "Czy wyświetlać w poniedziałek";
            table.AddColumn(col);

            // The day flags are independent columns. No check requires at least one day, so a row
            // may have all seven set to 0.
            col = new GarleVia.DBColumn();
            col._name = "WYF_CzyWt";
            col._type = GarleVia.DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((1))";
            col._friendly_name = "Wt";
            col._description = "Czy wyświetlać we wtorek";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "WYF_CzySr";
            col._type = GarleVia.DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((1))";
            col._friendly_name = "Śr";
            col._description = "Czy wyświetlać w środę";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "WYF_CzyCz";
            col._type = GarleVia.DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((1))";
            col._friendly_name = "Cz";
            col._description = "Czy wyświetlać w czwartek";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "WYF_CzyPt";
            col._type = GarleVia.DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((1))";
            col._friendly_name = "Pt";
            col._description = "Czy wyświetlać w piątek";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "WYF_CzySo";
            col._type = GarleVia.DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((1))";
            col._friendly_name = "So";
            col._description = "Czy wyświetlać w sobotę";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "WYF_CzyNd";
            col._type = GarleVia.DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((1))";
            col._friendly_name = "Nd";
            col._description = "Czy wyświetlać w niedzielę";
            table.AddColumn(col);

            // Stored as SMALLDATETIME, while the TIME prefix suggests only the time part is shown.
            // SMALLDATETIME has minute precision.
            col = new GarleVia.DBColumn();
            col._name = "WYF_GodzinaWyswietlenia";
            col._type = GarleVia.DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            col._column_prefix = GarleVia.DBColumnPrefixes.TIME;
            col._friendly_name = "Godzina";
            col._description = "Godzina wyświetlenia filmu reklamowego";
            table.AddColumn(col);

            // Nullable SMALLINT with a maximum of 32767 minutes; a null means no loop length is
            // set.
            col = new GarleVia.DBColumn();
            col._name = "WYF_IloscMinutOdtwarzaniaWPetli";
            col._type = GarleVia.DBTypes.SMALLINT;
            col._friendly_name = "Czas odtwarzania w pętli";
            col._description = "Ilość minut odtwarzania filmu w pętli";
            table.AddColumn(col);

            // SQL Server changes a TIMESTAMP (rowversion) value on every write to the row, so a
            // different value means the row changed since it was read.
            col = new GarleVia.DBColumn();
            col._name = "WYF_Timestamp";
            col._type = GarleVia.DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);


            //
            // INDEKSY
            //
            GarleVia.DBIndex idx = new GarleVia.DBIndex();

            // The clustered primary key is on WYF_ID alone. No index is declared on WYF_WYRID, and
            // nothing stops the same display, file and hour from being stored twice.
            idx = new GarleVia.DBIndex();
            idx._name = "PK_WYF_WyswietlaczeFilmy";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "WYF_ID", false, false);
            table.AddIndex(idx);


            //
            // CHECKS
            //
            GarleVia.DBCheckConstraint check = new GarleVia.DBCheckConstraint();


            //
            // FOREIGN KEY
            //
            GarleVia.DBForeignKey fk = new GarleVia.DBForeignKey();

            // Each film must belong to an existing display; that display cannot be deleted while
            // films reference it.
            fk = new GarleVia.DBForeignKey();
            fk._name = "FK_WYF_WyswietlaczeFilmy_WYR_WyswietlaczeReklam";
            fk._parent_column = "WYF_WYRID";
            fk._referenced_object = "WYR_WyswietlaczeReklam";
            fk._referenced_column = "WYR_ID";
            table.AddForeignKey(fk);


            // The table carries one primary key, one foreign key and no check constraints.
            return table;
        }
    }
}
