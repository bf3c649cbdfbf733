namespace GarleVia
{
    public class T_ZGS
    {
        public static TortaDor.DBTable CreateTable()
        {
            TortaDor.DBTable db = new TortaDor.DBTable();
            //
            // TABLE
            //
            db._Name = "ZGS_ZgloszeniaSerwisowe";
            //
            // COLUMNS
            //
            TortaDor.DBColumn col = new TortaDor.DBColumn();

            // BIGINT key with no default, so the inserting code supplies the value.
            col = new TortaDor.DBColumn();
            col._name = "ZGS_ID";
            col._type = TortaDor.DBTypes.BIGINT;
            col._is_nullable = false;
            db.AddColumn(col);

            col = new TortaDor.DBColumn();
            col._name = "ZGS_Identyfikator";
            col._type = TortaDor.DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            db.AddColumn(col);

            // ZGS_OPRID is not null, but no foreign key is declared, so the value is not checked
            // against operators.
            col = new TortaDor.DBColumn();
            col._name = "ZGS_OPRID";
            col._type = TortaDor.DBTypes.INT;
            col._is_nullable = false;
            db.AddColumn(col);

            col = new TortaDor.DBColumn();
            col._name = "ZGS_CzasZgloszenia";
            col._type = TortaDor.DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            db.AddColumn(col);

            // Nullable: null while the request is unresolved.
            col = new TortaDor.DBColumn();
            col._name = "ZGS_DataRozwiazania";
            col._type = TortaDor.DBTypes.SMALLDATETIME;
            db.AddColumn(col);

            col = new TortaDor.DBColumn();
            col._name = "ZGS_Timestamp";
            col._type = TortaDor.DBTypes.TIMESTAMP;
            col._is_nullable = false;
            db.AddColumn(col);


            //
            // INDEKSY
            //
            TortaDor.DBIndex idx = new TortaDor.DBIndex();

            // The clustered key is the only index, so ZGS_Identyfikator may hold duplicates.
            idx = new TortaDor.DBIndex();
            idx._name = "PK_ZGS_ZgloszeniaSerwisowe";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "ZGS_ID", false, false);
            db.AddIndex(idx);


            //
            // CHECKS
            //
            TortaDor.DBCheckConstraint check = new TortaDor.DBCheckConstraint();


            //
            // FOREIGN KEY
            //
            TortaDor.DBForeignKey fk = new TortaDor.DBForeignKey();


            return db;
        }
    }
}
