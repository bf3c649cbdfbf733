
/*
 * Defines HCS_HistoriaCenSprzedazy as a DBTable whose rows hold an article id, a price-list id, a
 * sale price, a VAT percentage and a date. The columns are added first, then a three-column lookup
 * index and the clustered primary key. Last come two foreign keys, tying HCS_ARTID to ART_Artykuly
 * and HCS_CENID to CEN_Cenniki. Every call builds a new table.
 */
namespace GarleVia
{
    public class T_HCS
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "HCS_HistoriaCenSprzedazy";

            DBColumn c1 = new DBColumn(); // Column HCS_ID
            c1 = new DBColumn();
            c1._name = "HCS_ID"; //nazwa
            c1._type = DBTypes.INT; //typ

            c1._is_nullable = false;
            


            table.AddColumn(c1); //dodanie kolumny do tabeli

            // HCS_CENID is the only column here that never has _is_nullable set to false, so it
            // keeps whatever nullability a new DBColumn starts with.
            DBColumn c2 = new DBColumn(); // Column HCS_CENID
            c2._name = "HCS_CENID"; //nazwa
            c2._type = DBTypes.INT; //typ

            c2._friendly_name = "Cennik";
			


            table.AddColumn(c2); //dodanie kolumny do tabeli

            DBColumn c3 = new DBColumn(); // Column HCS_ARTID
            c3._name = "HCS_ARTID"; //nazwa
            c3._type = DBTypes.INT; //typ

            c3._is_nullable = false;
			c3._friendly_name = "Artykuł";			


            table.AddColumn(c3); //dodanie kolumny do tabeli

            DBColumn c4 = new DBColumn(); // Column HCS_Cena
            c4._name = "HCS_Cena"; //nazwa
            c4._type = DBTypes.DECIMAL_9_2_; //typ

            c4._is_nullable = false;
            // The default is the expression text ((0)), so a row inserted without a price gets
            // zero. HCS_ProcentVAT below does the same.
            c4._default_value = "((0))"; //wartość domyślna
            c4._friendly_name = "Cena sprzedaży";
			
            table.AddColumn(c4); //dodanie kolumny do tabeli

            // The VAT rate uses DECIMAL_9_4_ while the price uses DECIMAL_9_2_. A rate such as
            // 23.0000 therefore keeps four decimal places, while a price like 12.99 keeps two.
            DBColumn c5 = new DBColumn(); // Column HCS_ProcentVAT
            c5._name = "HCS_ProcentVAT"; //nazwa
            c5._type = DBTypes.DECIMAL_9_4_; //typ

            c5._is_nullable = false;
            c5._default_value = "((0))"; //wartość domyślna
            c5._friendly_name = "Procent VAT";
		
            table.AddColumn(c5); //dodanie kolumny do tabeli

            DBColumn c6 = new DBColumn(); // Column HCS_Data
            c6._name = "HCS_Data"; //nazwa
            c6._type = DBTypes.SMALLDATETIME; //typ

            c6._is_nullable = false;
            c6._default_value = "(((2000)-(1))-(1))"; //wartość domyślna
            c6._friendly_name = "Data";
			

            table.AddColumn(c6); //dodanie kolumny do tabeli

            DBColumn c7 = new DBColumn(); // Column HCS_Timestamp
            c7._name = "HCS_Timestamp"; //nazwa
            c7._type = DBTypes.TIMESTAMP; //typ

            c7._is_nullable = false;      


            table.AddColumn(c7); //dodanie kolumny do tabeli

            //Indexy
            DBIndex index;
            // Positions 1 to 3 make this index sort the history first by price list, then by
            // article, then by date. A fill factor of 70 is passed with it, which in SQL Server
            // terms fills index pages to 70 percent.
            index = new DBIndex();
            index._name = "HCS_Dodatkowy";
            index._index_fill_factor = 70;
            index.AddField(1, "HCS_CENID", false, false);
            index.AddField(2, "HCS_ARTID", false, false);
            index.AddField(3, "HCS_Data", false, false);
            table.AddIndex(index);

            index = new DBIndex();
            index._name = "PK_HCS_HistoriaCenSprzedazy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "HCS_ID", false);
            table.AddIndex(index);

            //CheckConstrainty
            DBCheckConstraint checkConstraint = new DBCheckConstraint();


            //FK
            DBForeignKey fk;
            // With these keys, HCS_ARTID must match an existing ART_Artykuly.ART_ID and HCS_CENID
            // must match an existing CEN_Cenniki.CEN_ID.
            fk = new DBForeignKey();
            fk._name = "FK_CD_HCS_HistoriaCenSprzedazy_ART_Artykuly";
            fk._parent_column = "HCS_ARTID";
            fk._referenced_object = "ART_Artykuly";
            fk._referenced_column = "ART_ID";
            table.AddForeignKey(fk);
            fk = new DBForeignKey();
            fk._name = "FK_CD_HCS_HistoriaCenSprzedazy_CEN_Cenniki";
            fk._parent_column = "HCS_CENID";
            fk._referenced_object = "CEN_Cenniki";
            fk._referenced_column = "CEN_ID";
            table.AddForeignKey(fk);
            return table;
        }

    }

}
