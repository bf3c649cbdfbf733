/*
 * Builds a DBTable that describes KML_KomunikacjaLog. Each row logs an event with its time, a
 * KTZID code, optional LOK and STA numbers, the name and row id of the table it concerns, an event
 * text and a free description. It declares only the primary key, with no check constraints or
 * foreign keys.
 */
using TortaDor;

namespace GarleVia
{
    public class T_KML
    {
        static public DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "KML_KomunikacjaLog";


            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "KML_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            // KML_ID is the only column in these definitions flagged with _is_identity, so its
            // values come from the database and inserts should not supply them.
            column._is_identity = true;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KML_Data";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            // The getdate() default fills KML_Data with the server's current date and time when an
            // insert omits it. SMALLDATETIME keeps that value only to the minute.
            column._default_value = "(getdate())";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KML_KTZID";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KML_LOKNr";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KML_STANr";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            // KML_TabelaNazwa together with KML_TabelaID points at a row of another table by text
            // name and id. No foreign key checks that the row exists.
            column._name = "KML_TabelaNazwa";
            column._type = DBTypes.NVARCHAR_250_;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KML_TabelaID";
            column._type = DBTypes.BIGINT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KML_Zdarzenie";
            column._type = DBTypes.NVARCHAR_1000_;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KML_Opis";
            // KML_Opis uses NVARCHAR_MAX_, while KML_Zdarzenie is limited to NVARCHAR_1000_.
            column._type = DBTypes.NVARCHAR_MAX_;
            table.AddColumn(column);


            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_KML_KomunikacjaLog";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KML_ID", false, false);
            table.AddIndex(index);


            DBCheckConstraint checkConstraint = new DBCheckConstraint();


            DBForeignKey foreignKey = new DBForeignKey();



            return table;


        }


    }
}
