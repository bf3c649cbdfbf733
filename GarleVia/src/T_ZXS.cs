/*
 * Builds the DBTable for ZXS_ZadXSta, whose rows pair a ZAD_Zadania row (ZXS_ZADID) with a
 * STA_Stanowiska row (ZXS_STAID) through two foreign keys, plus a SMALLDATETIME
 * ZXS_OstatnioWykonano. Besides the clustered primary key on ZXS_ID, it adds a second index on
 * ZXS_STAID. It is the only table here with two indexes.
 */
namespace GarleVia
{
    public class T_ZXS
    {
        public static GarleVia.DBTable CreateTable()
        {
            GarleVia.DBTable table = new GarleVia.DBTable();
            //
            // TABLE
            //
            table._Name = "ZXS_ZadXSta";
            //
            // COLUMNS
            //
            GarleVia.DBColumn col = new GarleVia.DBColumn();

            col = new GarleVia.DBColumn();
            col._name = "ZXS_ID";
            col._type = GarleVia.DBTypes.INT;
            col._is_nullable = false;
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "ZXS_ZADID";
            col._type = GarleVia.DBTypes.INT;
            col._is_nullable = false;
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "ZXS_STAID";
            col._type = GarleVia.DBTypes.INT;
            col._is_nullable = false;
            table.AddColumn(col);

            // ZXS_OstatnioWykonano is the only column not marked NOT NULL, so a row can be stored
            // before it has a value.
            col = new GarleVia.DBColumn();
            col._name = "ZXS_OstatnioWykonano";
            col._type = GarleVia.DBTypes.SMALLDATETIME;
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "ZXS_Timestamp";
            col._type = GarleVia.DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);


            //
            // INDEKSY
            //
            GarleVia.DBIndex idx = new GarleVia.DBIndex();

            // IX_ZXS_STAID sets neither the unique nor the clustered flag, unlike the primary key.
            // It lets lookups by ZXS_STAID avoid scanning the table, including the check SQL
            // Server makes on this foreign key when a STA_Stanowiska row is deleted. ZXS_ZADID has
            // no such index.
            idx = new GarleVia.DBIndex();
            idx._name = "IX_ZXS_STAID";
            idx.AddField(1, "ZXS_STAID", false, false);
            table.AddIndex(idx);

            idx = new GarleVia.DBIndex();
            idx._name = "PK_ZXS_ZadXSta";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "ZXS_ID", false, false);
            table.AddIndex(idx);


            //
            // CHECKS
            //
            GarleVia.DBCheckConstraint check = new GarleVia.DBCheckConstraint();


            //
            // FOREIGN KEY
            //
            GarleVia.DBForeignKey fk = new GarleVia.DBForeignKey();

            // Both references are mandatory because ZXS_STAID and ZXS_ZADID are NOT NULL, so each
            // row must point at an existing STA_Stanowiska row and an existing ZAD_Zadania row.
            fk = new GarleVia.DBForeignKey();
            fk._name = "FK_ZXS_ZadXSta_STA_Stanowiska";
            fk._parent_column = "ZXS_STAID";
            fk._referenced_object = "STA_Stanowiska";
            fk._referenced_column = "STA_ID";
            table.AddForeignKey(fk);

            fk = new GarleVia.DBForeignKey();
            fk._name = "FK_ZXS_ZadXSta_ZAD_Zadania";
            fk._parent_column = "ZXS_ZADID";
            fk._referenced_object = "ZAD_Zadania";
            fk._referenced_column = "ZAD_ID";
            table.AddForeignKey(fk);


            return table;
        }
    }
}
