/*
 * Describes GOL_GodzinyOtwarciaLokalu, which holds the opening hours of a venue. Each row gives a
 * from and to time, one open flag for each weekday plus one for holidays, a closed flag and an
 * exception flag with a date range, and links to a venue through GOL_LOKID. CreateTable builds the
 * columns in that order, adds a clustered primary key on GOL_ID and a foreign key to LOK_Lokale,
 * and returns the DBTable.
 */
using TortaDor;

namespace GarleVia {
    //Tabela:
    //GOL_GodzinyOtwarciaLokalu 	 	

    //<summary>
    //Godziny otwarcia i zamknięcia lokali, w których można rezerwować miejsca (tabela dotyczy rezerwacji w "Hotelu Online", funkcja może nie działać w niektórych wersjach programu)
    //</summary>
    public class T_GOL {
        public static DBTable CreateTable()
        {
            //TABELA
            DBTable dbTable = new DBTable();
            dbTable._Name = "GOL_GodzinyOtwarciaLokalu";

            //KOLUMNY
            DBColumn column = new DBColumn();
            column = new DBColumn();
            // An INT id with no check constraint, so the primary key only requires that each value
            // is distinct.
            column._name = "GOL_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Identyfikator tabeli";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // The name is required, up to 50 characters, and is not unique.
            column._name = "GOL_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // Unlike its neighbours, this column does not set _is_nullable, so whether a row may
            // lack a venue depends on the DBColumn default. When a value is given, the foreign key
            // below requires it to exist as LOK_ID.
            column._name = "GOL_LOKID";
            column._type = DBTypes.INT;
            column._friendly_name = "Lokal";
            column._description = "Identyfikator lokalu";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "GOL_GodzinaOd";
            // SMALLDATETIME stores a full date and time rounded to the minute, so an opening time
            // of 08:30:45 is kept as 08:31.
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.TIME;
            column._friendly_name = "Czynny od godziny";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // The closing time is a separate column of the same type. No check constraint ties it
            // to GOL_GodzinaOd, so the two values are stored as given.
            column._name = "GOL_GodzinaDo";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.TIME;
            column._friendly_name = "Czynny do godziny";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "GOL_CzyPn";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            // With the default ((1)), a new row that omits this flag counts as open on Monday. The
            // other weekday flags and the holiday flag use the same default, so a bare insert
            // describes a venue that is open every day.
            column._default_value = "((1))";
            column._friendly_name = "Czynny w poniedziałek";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "GOL_CzyWt";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czynny we wtorek";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "GOL_CzySr";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czynny w środę";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "GOL_CzyCz";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czynny w czwartek";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "GOL_CzyPt";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czynny w piątek";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "GOL_CzySo";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czynny w sobotę";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "GOL_CzyNd";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czynny w niedzielę";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // The holiday flag is separate from the seven weekday flags and also defaults to open.
            column._name = "GOL_CzySwieto";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czynny w święto";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // Defaults to 0, so a new row is not marked closed unless this is set. Together with
            // the day flags, an insert that gives only the name, the hours and the venue describes
            // a venue open all week.
            column._name = "GOL_CzyNieczynny";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Czy nieczynny";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // Defaults to 0. When it is set, the friendly name calls for the date range in
            // GOL_WyjatekOdDnia and GOL_WyjatekDoDnia. The definition links the flag to those
            // dates only by meaning, not by a constraint.
            column._name = "GOL_CzyWyjatek";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Czy wyjątek - wymaga podania daty";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // The exception start is a SMALLDATETIME like the opening hours, so it also holds a
            // date and time to the minute. Like the end date below, it does not set _is_nullable.
            column._name = "GOL_WyjatekOdDnia";
            column._type = DBTypes.SMALLDATETIME;            
            column._friendly_name = "Wystąpienie wyjątku - data od";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "GOL_WyjatekDoDnia";
            column._type = DBTypes.SMALLDATETIME;            
            column._friendly_name = "Wystąpienie wyjątku - data do";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "GOL_Opis";
            // NVARCHAR(1000) caps the description at 1000 characters.
            column._type = DBTypes.NVARCHAR_1000_;
            column._friendly_name = "Opis";
            dbTable.AddColumn(column);
                                    
            column = new DBColumn();
            column._name = "GOL_Timestamp";
            // The row version, as in the other tables, is set by the database on each change.
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            dbTable.AddColumn(column);

            //INDEKSY
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_GOL_GodzinyOtwarciaLokalu";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            // Clustered on GOL_ID alone, so rows are stored in id order and each id appears once.
            index.AddField(1, "GOL_ID", false, false);
            dbTable.AddIndex(index);

            //WAŻNE OGRANICZENIA
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
			
            //KLUCZE OBCE
            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CD_GOL_GodzinyOtwarciaLokalu_GOL_GodzinyOtwarciaLokalu";
            // Links GOL_LOKID to LOK_Lokale.LOK_ID. A value with no matching venue is rejected,
            // and the venue table must exist before this key is created.
            foreignKey._parent_column = "GOL_LOKID";
            foreignKey._referenced_object = "LOK_Lokale";
            foreignKey._referenced_column = "LOK_ID";            
            dbTable.AddForeignKey(foreignKey);

            return dbTable;
        }
    }
}
