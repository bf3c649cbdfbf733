
namespace GarleVia
{
    /// <summary>
    /// Builds KPL_KontrahenciPunktyLog, a log of customer point-balance rows that carries the
    /// LOG-time, operator, workstation and operation type fields.
    /// </summary>
    public class T_KPL
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "KPL_KontrahenciPunktyLog";

            DBColumn c1 = new DBColumn(); // Column KPL_ID
            // Only this second DBColumn instance is configured and added.
            c1 = new DBColumn();
            c1._name = "KPL_ID"; //nazwa
            c1._type = DBTypes.INT; //typ

            c1._is_nullable = false;
            


            table.AddColumn(c1); //dodanie kolumny do tabeli

            // Holds the balance row identifier. No foreign key is declared, so log rows can remain
            // after the balance row they describe is removed.
            DBColumn c2 = new DBColumn(); // Column KPL_KOPID
            c2._name = "KPL_KOPID"; //nazwa
            c2._type = DBTypes.INT; //typ

            c2._is_nullable = false;
            c2._friendly_name = "Identyfikator";
            c2._description = "Identyfikator salda przypisanego do klienta.";
                            

            table.AddColumn(c2); //dodanie kolumny do tabeli

            DBColumn c3 = new DBColumn(); // Column KPL_KONID
            c3._name = "KPL_KONID"; //nazwa
            c3._type = DBTypes.INT; //typ

            c3._is_nullable = false;
            c3._friendly_name = "Kontrahent";
            c3._description = "Kontrahent do którego przypisano saldo.";
                            

            table.AddColumn(c3); //dodanie kolumny do tabeli

            DBColumn c4 = new DBColumn(); // Column KPL_SSGID
            c4._name = "KPL_SSGID"; //nazwa
            // Nullable SMALLINT. Per its description, each workstation group keeps its own
            // account, so a customer can have several balances.
            c4._type = DBTypes.SMALLINT; //typ
			c4._friendly_name = "Grupa stanowisk sprzedaży";
            c4._description = "Każda grupa stanowisk sprzedaży prowadzi własne konto"; 
			

            table.AddColumn(c4); //dodanie kolumny do tabeli

            DBColumn c5 = new DBColumn(); // Column KPL_Saldo
            c5._name = "KPL_Saldo"; //nazwa
            // DECIMAL(19,3) keeps fractional points, for example 12.345, the same scale as
            // FRB_KosztPunktow.
            c5._type = DBTypes.DECIMAL_19_3_; //typ

            c5._is_nullable = false;
            c5._friendly_name = "Saldo";
			c5._description = "Saldo zebranych punktów"; //opis

            table.AddColumn(c5); //dodanie kolumny do tabeli

            DBColumn c6 = new DBColumn(); // Column KPL_OstatniaZmiana
            c6._name = "KPL_OstatniaZmiana"; //nazwa
            c6._type = DBTypes.SMALLDATETIME; //typ
			
            c6._is_nullable = false;
            c6._friendly_name = "Data ostatniej zmiany";
            c6._description = "Data ostatniej zmiany salda"; //opis					

            table.AddColumn(c6); //dodanie kolumny do tabeli

            DBColumn c7 = new DBColumn(); // Column KPL_LogTime
            c7._name = "KPL_LogTime"; //nazwa
            c7._type = DBTypes.DATETIME; //typ

            c7._friendly_name = "LOG-Data";
            c7._description = "Czas w którym dokonano zapisu w logu"; //opis			


            table.AddColumn(c7); //dodanie kolumny do tabeli

            DBColumn c8 = new DBColumn(); // Column KPL_LogOPRID
            c8._name = "KPL_LogOPRID"; //nazwa
            c8._type = DBTypes.INT; //typ

            c8._friendly_name = "LOG-Operator";
            c8._description = "Operator którym zmieniał rekord"; 	
			

            table.AddColumn(c8); //dodanie kolumny do tabeli

            DBColumn c9 = new DBColumn(); // Column KPL_LogSTAID
            c9._name = "KPL_LogSTAID"; //nazwa
            c9._type = DBTypes.INT; //typ
			c9._friendly_name = "LOG-Stanowisko";
            c9._description = "Stanowisko z którego dokonano zmiany rekordu"; 
			

            table.AddColumn(c9); //dodanie kolumny do tabeli

            DBColumn c10 = new DBColumn(); // Column KPL_LogType
            c10._name = "KPL_LogType"; //nazwa
            // CHAR(3) holds a single code I, B, A or D, padded. An update writes two rows: B holds
            // the values before and A the values after.
            c10._type = DBTypes.CHAR_3_; //typ
			c10._friendly_name = "LOG-Operacja";
            c10._description = "Typ operacji I-insert, B-update before, A-update after, D-delete"; 
			

            table.AddColumn(c10); //dodanie kolumny do tabeli

            DBColumn c11 = new DBColumn(); // Column KPL_CzyWyslane
            c11._name = "KPL_CzyWyslane"; //nazwa
            c11._type = DBTypes.BIT; //typ

            table.AddColumn(c11); //dodanie kolumny do tabeli

            DBColumn c12 = new DBColumn(); // Column KPL_Timestamp
            c12._name = "KPL_Timestamp"; //nazwa
            c12._type = DBTypes.TIMESTAMP; //typ

            table.AddColumn(c12); //dodanie kolumny do tabeli

            //Indexy
            DBIndex index;
            index = new DBIndex();

            // Only the primary key is indexed, so lookups by customer or balance scan the table.
            index._name = "PK_KPL_KontrahenciPunktyLog";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KPL_ID", false);
            table.AddIndex(index);

            //CheckConstrainty
            DBCheckConstraint checkConstraint = new DBCheckConstraint();


            //FK
            DBForeignKey fk;


            return table;
        }

    }

}
