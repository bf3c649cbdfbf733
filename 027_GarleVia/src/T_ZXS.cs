namespace GarleVia
{
    public class T_ZXS
    {
        public static TortaDor.DBTable CreateTable()
        {
            TortaDor.DBTable db = new TortaDor.DBTable();
            //
            // TABLE
            //
            db._Name = "ZXS_ZadXSta";
            //
            // COLUMNS
            //
            TortaDor.DBColumn col = new TortaDor.DBColumn();

            // ZXS_ID carries no default or identity flag here, so inserts must supply the key.
            col = new TortaDor.DBColumn();
            col._name = "ZXS_ID";
            col._type = TortaDor.DBTypes.INT;
            col._is_nullable = false;
            db.AddColumn(col);

            col = new TortaDor.DBColumn();
            col._name = "ZXS_ZADID";
            col._type = TortaDor.DBTypes.INT;
            col._is_nullable = false;
            db.AddColumn(col);

            col = new TortaDor.DBColumn();
            col._name = "ZXS_STAID";
            col._type = TortaDor.DBTypes.INT;
            col._is_nullable = false;
            db.AddColumn(col);

            // Nullable: a null means the task has not yet been run for this station.
            col = new TortaDor.DBColumn();
            col._name = "ZXS_OstatnioWykonano";
            col._type = TortaDor.DBTypes.SMALLDATETIME;
            db.AddColumn(col);

            col = new TortaDor.DBColumn();
            col._name = "ZXS_Timestamp";
            col._type = TortaDor.DBTypes.TIMESTAMP;
            col._is_nullable = false;
            db.AddColumn(col);


            //
            // INDEKSY
            //
            TortaDor.DBIndex idx = new TortaDor.DBIndex();

            // Supports lookups and FK checks by station. There is no index on ZXS_ZADID, and no
            // uniqueness over task plus station, so duplicate pairs are allowed.
            idx = new TortaDor.DBIndex();
            idx._name = "IX_ZXS_STAID";
            idx.AddField(1, "ZXS_STAID", false, false);
            db.AddIndex(idx);

            idx = new TortaDor.DBIndex();
            idx._name = "PK_ZXS_ZadXSta";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "ZXS_ID", false, false);
            db.AddIndex(idx);


            //
            // CHECKS
            //
            TortaDor.DBCheckConstraint check = new TortaDor.DBCheckConstraint();


            //
            // FOREIGN KEY
            //
            TortaDor.DBForeignKey fk = new TortaDor.DBForeignKey();

            // Both references are required, since the columns are non-nullable. Deleting a station
            // or task that is still referenced fails.
            fk = new TortaDor.DBForeignKey();
            fk._name = "FK_ZXS_ZadXSta_STA_Stanowiska";
            fk._parent_column = "ZXS_STAID";
            fk._referenced_object = "STA_Stanowiska";
            fk._referenced_column = "STA_ID";
            db.AddForeignKey(fk);

            fk = new TortaDor.DBForeignKey();
            fk._name = "FK_ZXS_ZadXSta_ZAD_Zadania";
            fk._parent_column = "ZXS_ZADID";
            fk._referenced_object = "ZAD_Zadania";
            fk._referenced_column = "ZAD_ID";
            db.AddForeignKey(fk);


            return db;
        }
    }
}
