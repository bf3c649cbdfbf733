
/*
 * Builds and returns a new in-memory DBTable describing FDE_FunkcjeDrugiegoEkranu. It has two
 * required columns, an identifier and a name, and a clustered primary key on the identifier. Each
 * call fills a fresh DBTable instead of reusing one.
 */
namespace GarleVia
{
    public class T_FDE
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "FDE_FunkcjeDrugiegoEkranu";

            DBColumn c1 = new DBColumn(); // Column FDE_ID
            c1 = new DBColumn();
            c1._name = "FDE_ID"; //nazwa
            c1._type = DBTypes.TINYINT; //typ

            c1._is_nullable = false;
            


            table.AddColumn(c1); //dodanie kolumny do tabeli

            DBColumn c2 = new DBColumn(); // Column FDE_Nazwa
            c2._name = "FDE_Nazwa"; //nazwa
            c2._type = DBTypes.NVARCHAR_50_; //typ

            c2._is_nullable = false;


            table.AddColumn(c2); //dodanie kolumny do tabeli

            //Indexy
            DBIndex index;
            // The primary key covers FDE_ID alone, at key position 1. Because that column is a
            // TINYINT, the table can hold at most 256 distinct ids, from 0 to 255.
            index = new DBIndex();

            index._name = "PK_FDE_FunkcjeDrugiegoEkranu";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "FDE_ID", false);
            table.AddIndex(index);

            //CheckConstrainty
            DBCheckConstraint checkConstraint = new DBCheckConstraint();


            //FK
            DBForeignKey fk;


            return table;
        }

    }

}
