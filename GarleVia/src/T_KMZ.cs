
/*
 * Defines KMZ_KomunikacjaZadania as a DBTable of tasks. Each row carries a target site number and
 * station number, the task text, its result, a scheduled time and a completion time. The method
 * adds seven columns, an index over the two time columns and a clustered primary key on KMZ_ID. It
 * adds no foreign keys and no check constraints.
 */
namespace GarleVia
{
    public class T_KMZ
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "KMZ_KomunikacjaZadania";

            // KMZ_ID is the only column with _is_nullable set to false; every other column keeps
            // the DBColumn default.
            DBColumn c1 = new DBColumn(); // Column KMZ_ID
            c1 = new DBColumn();
            c1._name = "KMZ_ID"; //nazwa
            c1._type = DBTypes.INT; //typ

            c1._is_nullable = false;
            c1._friendly_name = "Indeks";
            c1._description = "Indeks w tabeli zadań komunikacji";
                              

            table.AddColumn(c1); //dodanie kolumny do tabeli

            // KMZ_LOKNr and KMZ_STANr are plain INT numbers with no foreign key in this
            // definition, so nothing here ties them to rows in other tables.
            DBColumn c2 = new DBColumn(); // Column KMZ_LOKNr
            c2._name = "KMZ_LOKNr"; //nazwa
            c2._type = DBTypes.INT; //typ

            c2._friendly_name = "Lokal";
            c2._description = "Numer lokalu dla którego zadanie jest przeznaczone";
                              			


            table.AddColumn(c2); //dodanie kolumny do tabeli

            DBColumn c3 = new DBColumn(); // Column KMZ_STANr
            c3._name = "KMZ_STANr"; //nazwa
            c3._type = DBTypes.INT; //typ

            c3._friendly_name = "Stanowisko";
            c3._description = "Numer stanowiska dla którego zadania jest przeznaczone";
                              			


            table.AddColumn(c3); //dodanie kolumny do tabeli

            // KMZ_Zadanie and KMZ_Wynik both use NVARCHAR_MAX_. Task text and result are therefore
            // not capped at 50 or 1000 characters, as the name and description columns in the
            // other tables are.
            DBColumn c4 = new DBColumn(); // Column KMZ_Zadanie
            c4._name = "KMZ_Zadanie"; //nazwa
            c4._type = DBTypes.NVARCHAR_MAX_; //typ

            c4._friendly_name = "Zadanie";
            c4._description = "Treść zadania do wykonania";
                              			

            table.AddColumn(c4); //dodanie kolumny do tabeli

            // KMZ_Wynik is the only column in this table given neither a friendly name nor a
            // description.
            DBColumn c5 = new DBColumn(); // Column KMZ_Wynik
            c5._name = "KMZ_Wynik"; //nazwa
            c5._type = DBTypes.NVARCHAR_MAX_; //typ


            table.AddColumn(c5); //dodanie kolumny do tabeli

            DBColumn c6 = new DBColumn(); // Column KMZ_DataDoWykonania
            c6._name = "KMZ_DataDoWykonania"; //nazwa
            c6._type = DBTypes.SMALLDATETIME; //typ

            c6._friendly_name = "Czas start";
            c6._description = "Czas określający kiedy zadanie ma zostać wykonane";
                              			


            table.AddColumn(c6); //dodanie kolumny do tabeli

            DBColumn c7 = new DBColumn(); // Column KMZ_DataWykonania
            c7._name = "KMZ_DataWykonania"; //nazwa
            c7._type = DBTypes.SMALLDATETIME; //typ

            c7._friendly_name = "Wykonane";
            c7._description = "Czas określający kiedy zadanie zostało wykonane";
                              			

            table.AddColumn(c7); //dodanie kolumny do tabeli

            //Indexy
            DBIndex index;
            // KMZ_DataWykonania comes first and KMZ_DataDoWykonania second. Entries sort by
            // completion time and, where completion times are equal, by scheduled time.
            index = new DBIndex();
            index._name = "IX_KMZ_Daty";
            index.AddField(1, "KMZ_DataWykonania", false, false);
            index.AddField(2, "KMZ_DataDoWykonania", false, false);
            table.AddIndex(index);

            index = new DBIndex();
            index._name = "PK_KMZ_KomunikacjaZadania";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KMZ_ID", false);
            table.AddIndex(index);

            //CheckConstrainty
            DBCheckConstraint checkConstraint = new DBCheckConstraint();


            //FK
            DBForeignKey fk;


            return table;
        }

    }

}
