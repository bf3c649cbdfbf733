
/*
 * Describes FVW_FakturyVATNazwyArtykulow as a DBTable. It has a hidden TINYINT identifier with a
 * display label, a required 50-character name column, and a clustered primary key on the
 * identifier. CreateTable adds the columns in order, then the key, and returns the new table.
 */
namespace GarleVia
{
    public class T_FVW
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "FVW_FakturyVATNazwyArtykulow";

            // FVW_ID gets a friendly name but no description, unlike FVW_Nazwa below. As a TINYINT
            // it can only hold ids from 0 to 255.
            DBColumn c1 = new DBColumn(); // Column FVW_ID
            c1 = new DBColumn();
            c1._name = "FVW_ID"; //nazwa
            c1._type = DBTypes.TINYINT; //typ

            c1._is_nullable = false;
            c1._column_prefix = DBColumnPrefixes.HIDE;
            c1._friendly_name = "Identyfikator tabeli";
            			


            table.AddColumn(c1); //dodanie kolumny do tabeli

            DBColumn c2 = new DBColumn(); // Column FVW_Nazwa
            c2._name = "FVW_Nazwa"; //nazwa
            c2._type = DBTypes.NVARCHAR_50_; //typ

            c2._is_nullable = false;
            c2._friendly_name = "Nazwa";
            c2._description = "Pole opisujące skąd pobierać nazwę artykułu do faktury";			


            table.AddColumn(c2); //dodanie kolumny do tabeli

            //Indexy
            DBIndex index;
            index = new DBIndex();

            // The key index is flagged unique, primary, clustered and a constraint all at once,
            // and it covers FVW_ID alone.
            index._name = "PK_FVW_FakturyVATNazwyArtykulow";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "FVW_ID", false);
            table.AddIndex(index);

            //CheckConstrainty
            DBCheckConstraint checkConstraint = new DBCheckConstraint();


            //FK
            DBForeignKey fk;


            return table;
        }

    }

}
