using TortaDor;

namespace GarleVia
{
    public class T_KML
    {
        /// <summary>
        /// Builds the schema description of the communication log table; every call returns a new
        /// DBTable.
        /// </summary>
        static public DBTable CreateTable()
        {
            DBTable q1 = new DBTable();
            q1._Name = "KML_KomunikacjaLog";


            DBColumn q3 = new DBColumn();
            q3 = new DBColumn();
            // Log key. As an identity column it is filled by the server, so inserts must leave it
            // out.
            q3._name = "KML_ID";
            q3._type = DBTypes.BIGINT;
            q3._is_nullable = false;
            q3._is_identity = true;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "KML_Data";
            q3._type = DBTypes.SMALLDATETIME;
            q3._is_nullable = false;
            // The server stamps the entry time when the insert omits it. SMALLDATETIME keeps only
            // whole minutes, so entries within one minute share the same value and cannot be
            // ordered by it.
            q3._default_value = "(getdate())";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // Required and only TINYINT, so it allows at most 256 distinct values (0 to 255).
            q3._name = "KML_KTZID";
            q3._type = DBTypes.TINYINT;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "KML_LOKNr";
            q3._type = DBTypes.INT;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "KML_STANr";
            q3._type = DBTypes.INT;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // This column and KML_TabelaID together point at the logged row in any table. No
            // foreign key is declared for them, so the database does not check that the row
            // exists.
            q3._name = "KML_TabelaNazwa";
            q3._type = DBTypes.NVARCHAR_250_;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "KML_TabelaID";
            q3._type = DBTypes.BIGINT;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "KML_Zdarzenie";
            q3._type = DBTypes.NVARCHAR_1000_;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "KML_Opis";
            q3._type = DBTypes.NVARCHAR_MAX_;
            q1.AddColumn(q3);


            DBIndex q4 = new DBIndex();
            q4 = new DBIndex();
            q4._name = "PK_KML_KomunikacjaLog";
            q4._is_unique = true;
            q4._is_primary_key = true;
            q4._is_clustered = true;
            q4._is_constraint = true;
            q4.AddField(1, "KML_ID", false, false);
            q1.AddIndex(q4);


            // This table declares no check constraints or foreign keys; the empty objects are only
            // placeholders.
            DBCheckConstraint q6 = new DBCheckConstraint();


            DBForeignKey q7 = new DBForeignKey();



            return q1;


        }


    }
}
