/*
 * Builds the DBTable for ZGS_ZgloszeniaSerwisowe: six columns and a clustered primary key on
 * ZGS_ID. ZGS_DataRozwiazania is the only column not marked NOT NULL. No checks or foreign keys
 * are added, so ZGS_OPRID is not tied to another table here.
 */
namespace GarleVia
{
    public class T_ZGS
    {
        public static GarleVia.DBTable CreateTable()
        {
            GarleVia.DBTable table = new GarleVia.DBTable();
            //
            // TABLE
            //
            table._Name = "ZGS_ZgloszeniaSerwisowe";
            //
            // COLUMNS
            //
            GarleVia.DBColumn col = new GarleVia.DBColumn();

            col = new GarleVia.DBColumn();
            col._name = "ZGS_ID";
            col._type = GarleVia.DBTypes.BIGINT;
            col._is_nullable = false;
            table.AddColumn(col);

            // ZGS_Identyfikator is required text of up to 50 characters, kept alongside the BIGINT
            // key. No index makes it unique.
            col = new GarleVia.DBColumn();
            col._name = "ZGS_Identyfikator";
            col._type = GarleVia.DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "ZGS_OPRID";
            col._type = GarleVia.DBTypes.INT;
            col._is_nullable = false;
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "ZGS_CzasZgloszenia";
            col._type = GarleVia.DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            table.AddColumn(col);

            // Because this column is not marked NOT NULL, a row can exist before it has this date.
            // Like ZGS_CzasZgloszenia it is SMALLDATETIME, which keeps minutes but not seconds.
            col = new GarleVia.DBColumn();
            col._name = "ZGS_DataRozwiazania";
            col._type = GarleVia.DBTypes.SMALLDATETIME;
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "ZGS_Timestamp";
            col._type = GarleVia.DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);


            //
            // INDEKSY
            //
            GarleVia.DBIndex idx = new GarleVia.DBIndex();

            idx = new GarleVia.DBIndex();
            idx._name = "PK_ZGS_ZgloszeniaSerwisowe";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "ZGS_ID", false, false);
            table.AddIndex(idx);


            //
            // CHECKS
            //
            GarleVia.DBCheckConstraint check = new GarleVia.DBCheckConstraint();


            //
            // FOREIGN KEY
            //
            GarleVia.DBForeignKey fk = new GarleVia.DBForeignKey();


            return table;
        }
    }
}
