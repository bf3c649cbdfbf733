using TortaDor;

namespace GarleVia
{
    public class T_FPT
    {
        /// <summary>
        /// Builds the dictionary of payment form types.
        /// </summary>
        static public DBTable CreateTable()
        {
            DBTable q1 = new DBTable();
            q1._Name = "FPT_FormyPlatnosciTypy";


            DBColumn q3 = new DBColumn();
            q3 = new DBColumn();
            // TINYINT limits the dictionary to 256 keys, and it is not an identity, so the keys
            // are assigned explicitly.
            q3._name = "FPT_ID";
            q3._type = DBTypes.TINYINT;
            q3._is_nullable = false;
            q3._column_prefix = DBColumnPrefixes.HIDE;
            q3._friendly_name = "Indeks";
            q3._description = " Klucz główny tabeli typów formy płatności";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // NCHAR(10) pads shorter values with trailing spaces, so "GOT" is stored as ten
            // characters.
            q3._name = "FPT_Skrot";
            q3._type = DBTypes.NCHAR_10_;
            q3._is_nullable = false;
            q3._friendly_name = "Symbol";
            q3._description = " Symbol typu formy formy płatności.";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "FPT_Nazwa";
            q3._type = DBTypes.NVARCHAR_50_;
            q3._is_nullable = false;
            q3._friendly_name = "Nazwa";
            q3._description = " Nazwa typu formy płatności";
            q1.AddColumn(q3);


            DBIndex q4 = new DBIndex();
            q4 = new DBIndex();
            q4._name = "PK_FPT_FormyPlatnosciTypy";
            q4._is_unique = true;
            q4._is_primary_key = true;
            q4._is_clustered = true;
            q4._is_constraint = true;
            q4.AddField(1, "FPT_ID", false, false);
            q1.AddIndex(q4);


            // No constraints or foreign keys are declared, so symbols and names may repeat.
            DBCheckConstraint q6 = new DBCheckConstraint();


            DBForeignKey q7 = new DBForeignKey();



            return q1;


        }


    }
}
