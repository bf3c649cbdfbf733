namespace GarleVia
{
    public class T_TNP
    {
        public static TortaDor.DBTable CreateTable()
        {
            TortaDor.DBTable db = new TortaDor.DBTable();
            //
            // TABLE
            //
            db._Name = "TNP_TabeleNazwyPrzyjazne";
            //
            // COLUMNS
            //
            TortaDor.DBColumn col = new TortaDor.DBColumn();

            // TNP_ID has no identity or default, so callers assign keys.
            col = new TortaDor.DBColumn();
            col._name = "TNP_ID";
            col._type = TortaDor.DBTypes.INT;
            col._is_nullable = false;
            col._column_prefix = TortaDor.DBColumnPrefixes.HIDE;
            col._friendly_name = "Indeks";
            col._description = "Indeks tabeli przyjaznych nazw";
            db.AddColumn(col);

            // Nothing enforces uniqueness on the source name, so one field can map to several
            // friendly names. Lookups must deal with duplicates.
            col = new TortaDor.DBColumn();
            col._name = "TNP_Nazwa";
            col._type = TortaDor.DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            col._friendly_name = "Nazwa pola";
            col._description = "Źródłowa nazwa pola tabeli";
            db.AddColumn(col);

            col = new TortaDor.DBColumn();
            col._name = "TNP_Przyjazna";
            col._type = TortaDor.DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            col._friendly_name = "Nazwa przyjazna";
            col._description = "Docelowa nazwa pola tabeli";
            db.AddColumn(col);

            col = new TortaDor.DBColumn();
            col._name = "TNP_Timestamp";
            col._type = TortaDor.DBTypes.TIMESTAMP;
            col._is_nullable = false;
            db.AddColumn(col);


            //
            // INDEKSY
            //
            TortaDor.DBIndex idx = new TortaDor.DBIndex();

            // The _1 suffix is part of the constraint name and must match the existing database
            // name exactly.
            idx = new TortaDor.DBIndex();
            idx._name = "PK_TNP_TabeleNazwyPrzyjazne_1";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "TNP_ID", false, false);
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
