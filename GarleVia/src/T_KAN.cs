
/*
 * Defines KAN_KategorieNazwy as a DBTable that links a category (KAN_KATID) and a language
 * (KAN_JEZID) to a 50-character name and a longer description. After the columns come a unique
 * index on the language-category pair and the clustered primary key on KAN_ID. Foreign keys to
 * KAT_Kategorie and JEZ_Jezyki are added last.
 */
namespace GarleVia
{
    public class T_KAN
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "KAN_KategorieNazwy";

            DBColumn c1 = new DBColumn(); // Column KAN_ID
            c1 = new DBColumn();
            c1._name = "KAN_ID"; //nazwa
            c1._type = DBTypes.INT; //typ

            c1._is_nullable = false;
            c1._column_prefix = DBColumnPrefixes.HIDE;
            c1._friendly_name = "Indeks";
            c1._description = " Klucz główny tabeli nazw kategorii.";			


            table.AddColumn(c1); //dodanie kolumny do tabeli

            DBColumn c2 = new DBColumn(); // Column KAN_KATID
            c2._name = "KAN_KATID"; //nazwa
            c2._type = DBTypes.INT; //typ

            c2._is_nullable = false;
            c2._friendly_name = "Kategoria";
            c2._description = " Wskazanie na kategorię artykułu, dla której ustalana jest nazwa.";			


            table.AddColumn(c2); //dodanie kolumny do tabeli

            // KAN_JEZID is a TINYINT, so it can only hold language ids from 0 to 255.
            DBColumn c3 = new DBColumn(); // Column KAN_JEZID
            c3._name = "KAN_JEZID"; //nazwa
            c3._type = DBTypes.TINYINT; //typ

            c3._is_nullable = false;
            c3._friendly_name = "Jezyk";
            c3._description = " Wskazanie na język, w którym ustalana jest nazwa.";			


            table.AddColumn(c3); //dodanie kolumny do tabeli

            DBColumn c4 = new DBColumn(); // Column KAN_Nazwa
            c4._name = "KAN_Nazwa"; //nazwa
            c4._type = DBTypes.NVARCHAR_50_; //typ

            c4._is_nullable = false;
            c4._friendly_name = "Nazwa";
            c4._description = " Nazwa danej kategorii artykułu w danym języku.";			


            table.AddColumn(c4); //dodanie kolumny do tabeli

            DBColumn c5 = new DBColumn(); // Column KAN_Opis
            c5._name = "KAN_Opis"; //nazwa
            c5._type = DBTypes.NVARCHAR_1000_; //typ

            c5._friendly_name = "Opis";
            c5._description = " Opis danej kategorii artykułu w danym języku.";			

            table.AddColumn(c5); //dodanie kolumny do tabeli

            DBColumn c6 = new DBColumn(); // Column KAN_Timestamp
            c6._name = "KAN_Timestamp"; //nazwa
            c6._type = DBTypes.TIMESTAMP; //typ
			
            c6._is_nullable = false;
					

            table.AddColumn(c6); //dodanie kolumny do tabeli

            //Indexy
            DBIndex index;
            // This unique constraint makes the language-category pair a second key. For example,
            // category 7 in language 2 can have only one row, so a second insert with KAN_JEZID 2
            // and KAN_KATID 7 is rejected. Language is the leading column of the index.
            index = new DBIndex();
            index._name = "IX_KAN_KategorieNazwy";
            index._is_unique = true;
            index._is_constraint = true;
            index.AddField(1, "KAN_JEZID", false, false);
            index.AddField(2, "KAN_KATID", false, false);
            table.AddIndex(index);

            // The primary key is a separate clustered index on KAN_ID alone. Rows are identified
            // by KAN_ID, even though the pair above is also unique.
            index = new DBIndex();

            index._name = "PK_KAN_KategorieNazwy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KAN_ID", false);
            table.AddIndex(index);

            //CheckConstrainty
            DBCheckConstraint checkConstraint = new DBCheckConstraint();


            //FK
            DBForeignKey fk;
            // Both foreign keys point at the id columns of their target tables, so each name row
            // must refer to an existing category and an existing language.
            fk = new DBForeignKey();
            fk._name = "FK_CD_KAN_KategorieNazwy_KAT_Kategorie";
            fk._parent_column = "KAN_KATID";
            fk._referenced_object = "KAT_Kategorie";
            fk._referenced_column = "KAT_ID";
            table.AddForeignKey(fk);
            fk = new DBForeignKey();
            fk._name = "FK_KAN_KategorieNazwy_JEZ_Jezyki";
            fk._parent_column = "KAN_JEZID";
            fk._referenced_object = "JEZ_Jezyki";
            fk._referenced_column = "JEZ_ID";
            table.AddForeignKey(fk);
            return table;
        }

    }

}
