
/*
 * Defines LXS_LalXSta as a DBTable that links a counter to a station, along with its counter type,
 * COM port number, counter number and port speed. Columns are added first, then a unique index
 * over station, counter number and port, then the clustered primary key on LXS_ID. Three foreign
 * keys to LAL_LicznikiAlkoholi, LAT_LicznikiAlkoholiTypy and STA_Stanowiska come last. Every call
 * builds a new DBTable.
 */
namespace GarleVia
{
    public class T_LXS
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "LXS_LalXSta";

            DBColumn c1 = new DBColumn(); // Column LXS_ID
            c1 = new DBColumn();
            c1._name = "LXS_ID"; //nazwa
            c1._type = DBTypes.INT; //typ

            c1._is_nullable = false;
            c1._column_prefix = DBColumnPrefixes.HIDE;
            c1._friendly_name = "Indeks";
            c1._description = "Identyfikator powiązania liczników alkoholi ze stanowiskami"; //opis			


            table.AddColumn(c1); //dodanie kolumny do tabeli

            DBColumn c2 = new DBColumn(); // Column LXS_LALID
            c2._name = "LXS_LALID"; //nazwa
            c2._type = DBTypes.INT; //typ

            c2._is_nullable = false;
            c2._friendly_name = "Licznik alkoholi";
            c2._description = "Identyfikator licznika alkoholi, dla którego ustalane są parametry podłączenia do stanowiska"; //opis			


            table.AddColumn(c2); //dodanie kolumny do tabeli

            DBColumn c3 = new DBColumn(); // Column LXS_STAID
            c3._name = "LXS_STAID"; //nazwa
            c3._type = DBTypes.INT; //typ

            c3._is_nullable = false;
            c3._friendly_name = "Stanowisko";
            c3._description = "Identyfikator stanowiska, do którego podłączony jest licznik alkoholi"; 
            				


            table.AddColumn(c3); //dodanie kolumny do tabeli

            // LXS_LATID, LXS_NrPortu and LXS_NrLicznika are TINYINT, so type ids, port numbers and
            // counter numbers stay within 0 to 255. LXS_PredkoscPortu is INT, so speeds above that
            // range still fit.
            DBColumn c4 = new DBColumn(); // Column LXS_LATID
            c4._name = "LXS_LATID"; //nazwa
            c4._type = DBTypes.TINYINT; //typ

            c4._is_nullable = false;
            c4._friendly_name = "Typ licznika alkoholi";
            c4._description = "Typ licznika alkoholi, który jest podłączony do stanowiska"; 
            				

            table.AddColumn(c4); //dodanie kolumny do tabeli

            DBColumn c5 = new DBColumn(); // Column LXS_NrPortu
            c5._name = "LXS_NrPortu"; //nazwa
            c5._type = DBTypes.TINYINT; //typ

            c5._is_nullable = false;
            c5._friendly_name = "Port";
            c5._description = " Numer portu COM do którego podłączony jest licznik alkoholi na danym stanowisku"; //opis			


            table.AddColumn(c5); //dodanie kolumny do tabeli

            // Among the data columns, only LXS_NrLicznika and LXS_PredkoscPortu skip setting
            // _is_nullable to false, so they keep the DBColumn default.
            DBColumn c6 = new DBColumn(); // Column LXS_NrLicznika
            c6._name = "LXS_NrLicznika"; //nazwa
            c6._type = DBTypes.TINYINT; //typ

            c6._friendly_name = "Numer licznika";
            c6._description = " Numer licznika na danym stanowisku"; //opis			


            table.AddColumn(c6); //dodanie kolumny do tabeli

            DBColumn c7 = new DBColumn(); // Column LXS_PredkoscPortu
            c7._name = "LXS_PredkoscPortu"; //nazwa
            c7._type = DBTypes.INT; //typ

            c7._friendly_name = "Prędkość portu";
            c7._description = " Prędkość portu COM do którego podłączony jest licznik alkoholi na danym stanowisku"; //opis			


            table.AddColumn(c7); //dodanie kolumny do tabeli

            // LXS_Timestamp is the last column and is required, as the timestamp columns in
            // HCS_HistoriaCenSprzedazy and KAN_KategorieNazwy are.
            DBColumn c8 = new DBColumn(); // Column LXS_Timestamp
            c8._name = "LXS_Timestamp"; //nazwa
            c8._type = DBTypes.TIMESTAMP; //typ

            c8._is_nullable = false;
            


            table.AddColumn(c8); //dodanie kolumny do tabeli

            //Indexy
            DBIndex index;
            // This unique index stops one station from having two rows with the same counter
            // number and port. For example, station 4 with counter 1 on port 3 may appear only
            // once, while counter 2 on port 3 is a different key and is allowed.
            index = new DBIndex();
            index._name = "IX_LXS_LalXSta";
            index._is_unique = true;
            index._is_constraint = true;
            index.AddField(1, "LXS_STAID", false, false);
            index.AddField(2, "LXS_NrLicznika", false, false);
            index.AddField(3, "LXS_NrPortu", false, false);
            table.AddIndex(index);

            // The clustered primary key is on LXS_ID alone, separate from the station-counter-port
            // key above.
            index = new DBIndex();
            index._name = "PK_LXS_LalXSta";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "LXS_ID", false);
            table.AddIndex(index);

            //CheckConstrainty
            DBCheckConstraint checkConstraint = new DBCheckConstraint();


            //FK
            DBForeignKey fk;
            // Each foreign key ties one column to the id of its target table: LXS_LALID to LAL_ID,
            // LXS_LATID to LAT_ID and LXS_STAID to STA_ID. A row therefore needs all three
            // referenced records to exist.
            fk = new DBForeignKey();
            fk._name = "FK_CD_LXS_LalXSta_LAL_LicznikiAlkoholi";
            fk._parent_column = "LXS_LALID";
            fk._referenced_object = "LAL_LicznikiAlkoholi";
            fk._referenced_column = "LAL_ID";
            table.AddForeignKey(fk);
            fk = new DBForeignKey();
            fk._name = "FK_CD_LXS_LalXSta_LAT_LicznikiAlkoholiTypy";
            fk._parent_column = "LXS_LATID";
            fk._referenced_object = "LAT_LicznikiAlkoholiTypy";
            fk._referenced_column = "LAT_ID";
            table.AddForeignKey(fk);
            fk = new DBForeignKey();
            fk._name = "FK_CD_LXS_LalXSta_STA_Stanowiska";
            fk._parent_column = "LXS_STAID";
            fk._referenced_object = "STA_Stanowiska";
            fk._referenced_column = "STA_ID";
            table.AddForeignKey(fk);
            return table;
        }

    }

}
